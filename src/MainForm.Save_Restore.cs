using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ZENRIVEX
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// One script command: its group, its ident in the CSV script, the type its value parses
        /// to and the device message it is read and written with. A null param2_value means the
        /// script gave no value, so the entry is not written.
        /// </summary>
        public class param_descriptor
        {
            public save_restore_group group;
            public string param1_ident;
            public Type param2_value_type;
            public MsgIndex param_msgindex;
            public object param2_value;

            public param_descriptor(save_restore_group group, string param1_ident, Type param2_value_type, MsgIndex param_msgindex)
            {
                this.group = group;
                this.param1_ident = param1_ident;
                this.param2_value_type = param2_value_type;
                this.param_msgindex = param_msgindex;
                param2_value = null;
            }

            public void param2_value_set(object value)
            {
                param2_value = value;
            }

            public string Get_param1_param2_as_string()
            {
                return string.Format(ZENRIVEX.DeviceCulture, "{0},{1}", param1_ident, param2_value);
            }
        }

        public abstract partial class Save_Restore
        {
            protected MainForm mainForm;

            protected param_descriptor[] param_array;
            protected List<MsgIndex> read_param_list;
            protected List<param_descriptor> write_param_list;
            protected List<string> param_error_list;

            /// <summary>
            /// The EM100 TAC value read before writing, sent back ahead of every calibration entry.
            /// </summary>
            public int TAC;
            public bool Got_TAC;

            int read_index;
            int write_index;

            public Save_Restore(MainForm mf)
            {
                mainForm = mf;
                param_error_list = new List<string>();
            }

            public abstract void Populate_read_param_list(Connection c);
            public abstract void Populate_write_param_list(Connection c);

            public void Init_read_index()
            {
                read_index = -1;
            }

            public MsgIndex Get_Next_MsgIndex_In_read_param_list()
            {
                read_index++;
                return Get_Current_MsgIndex_To_Read();
            }

            /// <summary>
            /// INVALID_MSG_INDEX marks the end of the read list.
            /// </summary>
            public MsgIndex Get_Current_MsgIndex_To_Read()
            {
                MsgIndex msgIndex = MsgIndex.INVALID_MSG_INDEX;

                if (read_index >= 0 && read_index < read_param_list.Count)
                {
                    msgIndex = read_param_list[read_index];
                }
                return msgIndex;
            }

            public void Init_For_Write(Connection c)
            {
                TAC = 0;
                Got_TAC = false;
                Populate_write_param_list(c);
                write_index = -1;
            }

            /// <summary>
            /// Outside the write list this gives an entry of group NONE, which marks the end.
            /// </summary>
            public param_descriptor Get_Current_Param_To_Write()
            {
                if (write_index >= 0 && write_index < write_param_list.Count)
                {
                    return write_param_list[write_index];
                }
                return new param_descriptor(save_restore_group.NONE, "", typeof(string), MsgIndex.INVALID_MSG_INDEX);
            }

            public param_descriptor Get_Next_Valid_Param_To_Write()
            {
                write_index++;
                return Get_Current_Param_To_Write();
            }

            /// <summary>
            /// The first table entry with this message gives the ident, so "HT" is found in the
            /// EM100 setpoint group.
            /// </summary>
            public string Get_param1_ident_by_msgIndex(MsgIndex msgIndex)
            {
                string ident = "";

                foreach (param_descriptor p in param_array)
                {
                    if (p.param_msgindex == msgIndex)
                    {
                        ident = p.param1_ident;
                        break;
                    }
                }
                return ident;
            }

            public void Reset_param_array_param2_value()
            {
                foreach (param_descriptor p in param_array)
                {
                    p.param2_value = null;
                }
            }
        }

        /// <summary>
        /// A TR2 needs no serial open, so the first parameter of the read list is asked for
        /// straight away.
        /// </summary>
        private void TR2_StartReadingSettings(Connection c)
        {
            c.SetHandlers(TR2_ReadSettingsReceivedMessageHandler, ReadSettingsMessageTimeoutHandler);

            if (c.GetConnectionType() == ConnectionType.SERIAL)
            {
                Read_Device_Script_Append("CONNECTION,SERIAL");
            }
            else
            {
                Read_Device_Script_Append("CONNECTION,CAN");
            }

            MsgIndex currMsgIndex = save_restore.Get_Next_MsgIndex_In_read_param_list();
            c.SendMessage(currMsgIndex, CallBackIndex.NONE, c.EstimateResponseTime(), 1);
        }

        public void TR2_ReadSettingsReceivedMessageHandler(Connection c)
        {
            this.BeginInvoke(new MethodInvoker(() => { TR2_ReadSettingsMessageHandler(c); }));
        }

        public void TR2_ReadSettingsMessageHandler(Connection c)
        {
            object objMsg;

            while ((objMsg = c.GetMessage()) != null)
            {
                // Only the reply to the parameter being read is taken. Anything else is dropped
                // and a missing reply is reported by the timeout handler.
                if (save_restore.Get_Current_MsgIndex_To_Read() != c.msgIndex)
                    continue;

                object data = c.ExtractMessageData(c.msgIndex, objMsg);
                if (data == null)
                    continue;

                c.CallBackCleanUp();

                string param_value = null;
                switch (c.msgIndex)
                {
                    case MsgIndex.FFV_GET_FENSAREN_FW_VERSION:
                        // CAN gives the version as a number, serial as text.
                        if (data is uint)
                        {
                            param_value = Globals.TR2_CAN_Get_FFV_From_U32((uint)data);
                        }
                        else
                        {
                            param_value = Globals.TR2_Serial_Get_FFV_From_String((string)data);
                        }
                        break;
                    case MsgIndex.EG_DG_IS_GRAVITY_COMP:
                        // Bit 0x10 of the status word is gravity compensation on.
                        param_value = (((uint)data & 0x10) == 0x10) ? "1" : "0";
                        break;
                    case MsgIndex.GV_GET_SET_GRAVITY_AT_CURRENT_SITE:
                        Gravity.ConvertMicroGToDeviceGravityString((int)data, out param_value);
                        break;
                    case MsgIndex.UD_GET_SET_USER_DATA1:
                    case MsgIndex.UD_GET_SET_USER_DATA2:
                    case MsgIndex.UD_GET_SET_USER_DATA3:
                        TR2_save_restore.UD_CAN_Append((string)data);
                        break;
                    case MsgIndex.UD_GET_SET_USER_DATA4:
                        // Over CAN the four 8 character parts go into the script as one UD line.
                        TR2_save_restore.UD_CAN_Append((string)data);
                        Read_Device_Script_Append(MsgIndex.UD_GET_SET_USER_DATA, TR2_save_restore.UD_CAN_str);
                        break;
                    default:
                        param_value = data.ToString();
                        break;
                }

                if (param_value != null)
                {
                    Read_Device_Script_Append(c.msgIndex, param_value);
                }

                MsgIndex currMsgIndex = save_restore.Get_Next_MsgIndex_In_read_param_list();
                if (currMsgIndex != MsgIndex.INVALID_MSG_INDEX)
                {
                    c.SendMessage(currMsgIndex, CallBackIndex.NONE, c.EstimateResponseTime(), 1);
                }
                else
                {
                    StatusStripSuccess("Parameters Read");
                }
            }
        }

        /// <summary>
        /// The write list already holds the password unlock, the values, CS when saving to NVM
        /// is ticked and the PW 0 lock, so each acknowledged entry sends the next one.
        /// </summary>
        private void TR2_StartWritingSettings(Connection c)
        {
            c.SetHandlers(TR2_WriteSettingsReceivedMessageHandler, WriteSettingsMessageTimeoutHandler);
            TR2_Write_Next_Param(c);
        }

        public void TR2_WriteSettingsReceivedMessageHandler(Connection c)
        {
            this.BeginInvoke((MethodInvoker)delegate
            {
                TR2_WriteSettingsMessageHandler(c);
            });
        }

        public void TR2_WriteSettingsMessageHandler(Connection c)
        {
            object obj;

            while ((obj = c.GetMessage()) != null)
            {
                c.CallBackCleanUp();
                if (c.IsWriteAck(c.msgIndex, obj))
                {
                    Params_Written_Append_LF(" = OK");
                    TR2_Write_Next_Param(c);
                }
                else
                {
                    // A rejected write stops the sequence; the remaining entries are not sent.
                    StatusStripFail("Failed to write param to device");
                    Params_Written_Append_LF(" = Not OK");
                    tbParamsWrittenLog.BackColor = Color.Salmon;
                }
            }
        }

        /// <summary>
        /// Reports the end of a write list, EM100 or TR2, on the status bar and in the log.
        /// </summary>
        private void Params_Write_Complete()
        {
            string write_complete_msg;
            if (ckb_Device_Save_To_NVM.Checked)
            {
                write_complete_msg = "Parameters Written (saved to NVM)";
            }
            else
            {
                write_complete_msg = "Parameters Written (not saved)";
            }
            StatusStripSuccess(write_complete_msg);
            Params_Written_Append_LF(write_complete_msg);
        }

        private void TR2_Write_Next_Param(Connection c)
        {
            param_descriptor p = save_restore.Get_Next_Valid_Param_To_Write();

            if (p.group == save_restore_group.NONE)
            {
                Params_Write_Complete();
                return;
            }

            Params_Written_Append_No_LF(p.Get_param1_param2_as_string());

            switch (p.param_msgindex)
            {
                case MsgIndex.EG_DG_IS_GRAVITY_COMP:
                    // Gravity compensation has no value to set: EG switches it on, DG off.
                    MsgIndex msgIdx = ((int)p.param2_value != 0) ? MsgIndex.EG_EXEC_ENABLE_GRAVITY_COMP : MsgIndex.DG_EXEC_DISABLE_GRAVITY_COMP;
                    c.SendMessage(msgIdx, CallBackIndex.NONE, c.EstimateResponseTime(), 1);
                    break;
                case MsgIndex.GV_GET_SET_GRAVITY_AT_CURRENT_SITE:
                    // Serial takes the gravity as text, CAN in micro-g.
                    if (c.GetConnectionType() == ConnectionType.SERIAL)
                    {
                        c.SendMessage(p.param_msgindex, ((decimal)p.param2_value).ToString(ZENRIVEX.DeviceCulture), CallBackIndex.NONE, c.EstimateResponseTime(), 1);
                    }
                    else
                    {
                        c.SendMessage(p.param_msgindex, decimal.ToInt32((decimal)p.param2_value * 1000000), CallBackIndex.NONE, c.EstimateResponseTime(), 1);
                    }
                    break;
                default:
                    if (p.param2_value == null)
                    {
                        // Password, lock and save commands carry their value in the command. Saving
                        // to NVM takes the device longer than a plain write.
                        int delay = c.EstimateResponseTime();
                        if (p.group == save_restore_group.SAVE_PARAMS)
                        {
                            delay += 200;
                        }
                        c.SendMessage(p.param_msgindex, CallBackIndex.NONE, delay, 1);
                    }
                    else
                    {
                        c.SendMessage(p.param_msgindex, p.param2_value, CallBackIndex.NONE, c.EstimateResponseTime(), 1);
                    }
                    break;
            }
        }
    }
}
