/*
 * Writes a parsed CSV settings script to a device one parameter at a time, and runs the CAN and
 * serial terminal tabs. A write starts with Check_Script_OK_For_Writing, which must pass.
 * EM100_StartWritingSettings then installs the write handlers and sends the first request. Each
 * reply arrives through a connection callback and is moved onto the UI thread with BeginInvoke,
 * where EM100_WriteSettingsMessageHandler advances through the parameters held by save_restore.
 * The terminal tabs share current_connection, tab_entered and the per-family terminal objects;
 * both device lists are rebuilt from lvConnections in the same order, so a list index also indexes
 * lvConnections.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace ZENRIVEX
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Parses the script text against the connection and returns true only when the parse
        /// succeeds. On success it shows the script tab with "No errors"; on failure it shows the
        /// errors tab in salmon and a message box, and nothing is written.
        /// </summary>
        bool Check_Script_OK_For_Writing(Connection c)
        {
            bool all_script_ok = false;

            if(save_restore.Parse_Read_CSV_Script(txbScriptText.Text, c))
            {
                tabControlSaveRestoreLogs.SelectTab(tabPageSaveRestoreScript);
                // Color.Empty puts back the default background after an earlier failed check
                // turned it salmon.
                txbScriptErrorText.BackColor = Color.Empty;
                txbScriptErrorText.Text = "No errors";
                all_script_ok = true;
            }
            else
            {
                tabControlSaveRestoreLogs.SelectTab(tabPageSaveRestoreErrors);
                txbScriptErrorText.BackColor = Color.Salmon;
                save_restore.Display_Script_Errors();
                MessageBox.Show("Nothing written - Errors need to be fixed before writing allowed", "Errors detected");
            }
            return all_script_ok;
        }
        /// <summary>
        /// Starts the write sequence. The handlers are installed before the first SendMessage so
        /// that the first reply already reaches the write handler. Serial connections first open
        /// the device; every other connection type goes straight to reading the TAC value.
        /// </summary>
        private void EM100_StartWritingSettings(Connection c)
        {
            c.SetHandlers(EM100_WriteSettingsReceivedMessageHandler, WriteSettingsMessageTimeoutHandler);
            if(c.GetConnectionType() == ConnectionType.SERIAL)
            {
                // For serial connections the port number is carried in netAddress.
                int port = (int)c.netAddress; 
                c.SendMessage(MsgIndex.OP_SERIAL_OPEN_DEVICE, port, CallBackIndex.NONE, c.EstimateResponseTime(), 1);
            }
            else
            {
                c.SendMessage(MsgIndex.CE_GET_SET_TAC_VAL, CallBackIndex.NONE, c.EstimateResponseTime(), 1);
            }
        }
        // Async handler to bring message handling back into UI thread
        public void EM100_WriteSettingsReceivedMessageHandler(Connection c)
        {
            // BeginInvoke queues the call and returns at once, so the connection callback is not
            // held up, and all control updates happen on the UI thread.
            this.BeginInvoke((MethodInvoker)delegate
            {
                EM100_WriteSettingsMessageHandler(c); // runs on UI thread
            });
        }
        /// <summary>
        /// Drains every queued message and picks a branch by c.msgIndex. The order is: an
        /// open-device ack leads to the TAC request; the first TAC reply is read and stored; each
        /// later reply acknowledges the parameter just sent, and an ack sends the next one. When a
        /// reply is not an ack, or the TAC read does not give an int, next_param_flag stays false,
        /// nothing more is sent, and the sequence stops there.
        /// </summary>
        public void EM100_WriteSettingsMessageHandler(Connection c)
        {
            // Set by a branch below when the reply allows the next parameter to go out; it is
            // cleared again before the next parameter is fetched, so each reply triggers at most
            // one send.
            bool next_param_flag = false;
            object obj;
            while((obj = c.GetMessage()) != null)
            {
                if(c.msgIndex == MsgIndex.OP_SERIAL_OPEN_DEVICE)
                {
                    // If the open request is not acknowledged, no TAC request follows.
                    if(c.IsWriteAck(c.msgIndex, obj))
                    {
                        c.CallBackCleanUp();
                        c.SendMessage(MsgIndex.CE_GET_SET_TAC_VAL, CallBackIndex.NONE, c.EstimateResponseTime(), 1);
                    }
                }
                else if(c.msgIndex == MsgIndex.CE_GET_SET_TAC_VAL)
                {
                    c.CallBackCleanUp();
                    // Got_TAC separates the first TAC reply, which carries the value read from the
                    // device, from a later reply that acknowledges the TAC being written back.
                    // That later TAC reply never appends " = OK" to the log, because no parameter
                    // text was logged for it.
                    if (save_restore.Got_TAC)
                    {
                        next_param_flag = c.IsWriteAck(c.msgIndex, obj);
                    }
                    else
                    {   
                        // If the extracted data is not an int, TAC is left unset and the flag
                        // stays false.
                        obj = c.ExtractMessageData(c.msgIndex, obj);
                        if (obj is int)
                        {
                            save_restore.TAC = (int)obj;
                            save_restore.Got_TAC = true;
                            next_param_flag = true;
                        }
                    }
                }
                else
                {
                    // Replies are matched against the parameter that was last sent. A reply for
                    // any other msgIndex is ignored, without CallBackCleanUp.
                    param_descriptor save_result = save_restore.Get_Current_Param_To_Write();
                    if(save_result.param_msgindex == c.msgIndex)
                    {
                        c.CallBackCleanUp();
                        if (c.IsWriteAck(c.msgIndex, obj))
                        {
                            next_param_flag = true;
                            // Completes the line started by Params_Written_Append_No_LF when the
                            // parameter was sent, so each parameter reads as "<param> = OK" on one
                            // log line.
                            Params_Written_Append_LF(" = OK");
                        }
                        else
                        {
                            // On a rejected write the log turns salmon. The flag stays false, so
                            // no later parameter is sent.
                            StatusStripFail("Failed to write param to device");
                            Params_Written_Append_LF(" = Not OK");
                            tbParamsWrittenLog.BackColor = Color.Salmon;
                        }
                    }
                }
                if (next_param_flag)
                {
                    next_param_flag = false;
                    
                    // Advances save_restore to the next valid parameter; group NONE marks the end
                    // of the list and finishes the write.
                    param_descriptor save_result = save_restore.Get_Next_Valid_Param_To_Write();
                    
                    if(save_result.group == save_restore_group.NONE)
                    {
                        Params_Write_Complete();
                    }
                    else
                    {
                        if(save_result.group == save_restore_group.SAVE_PARAMS)
                        {
                            Params_Written_Append_No_LF(save_result.Get_param1_param2_as_string());
                            // A SAVE_PARAMS command is sent without data and gets 200 more than
                            // the estimated response time, for example an estimate of 300 becomes
                            // 500.
                            int saveparams_delay = c.EstimateResponseTime() + 200;
                            c.SendMessage(save_result.param_msgindex, CallBackIndex.NONE, saveparams_delay, 1);
                        }
                        else 
                        {
                            object msgdata;
                            // Writing the TAC sends back the value read at the start instead of
                            // param2_value, and nothing is logged for it.
                            if(save_result.param_msgindex == MsgIndex.CE_GET_SET_TAC_VAL)
                            {
                                msgdata = save_restore.TAC;
                            }
                            else
                            {
                                Params_Written_Append_No_LF(save_result.Get_param1_param2_as_string());
                                msgdata = save_result.param2_value;
                            }
                            c.SendMessage(save_result.param_msgindex, msgdata, CallBackIndex.NONE, c.EstimateResponseTime(), 1);
                        }
                    }
                }
            }
        }
        // Async handler to bring message handling back into UI thread
        public void WriteSettingsMessageTimeoutHandler(Connection c)
        {
            // Moves the timeout onto the UI thread, as the received-message handler does.
            this.BeginInvoke((MethodInvoker)delegate
            {
                WriteSettingsMessageTimeout(); // runs on UI thread
            });
        }

        // Handler for timeout processing 
        public void WriteSettingsMessageTimeout()
        {
            // No message is sent after a timeout, so the write sequence ends here. The blank
            // append first ends any parameter line left open by Params_Written_Append_No_LF, so
            // the error starts on its own line.
            StatusStripFail("Timed out trying to write to device");
            Params_Written_Append_LF("");
            Params_Written_Append_LF("ERROR - Timed out trying to write to device");
            tbParamsWrittenLog.BackColor = Color.Salmon;
        }

// ************* CAN TERMINAL TAB ************
        private void tpCanTerminal_Enter(object sender, EventArgs e)
        {
            // The tab_entered guard stops the setup from running again when Enter fires while this
            // tab is already active.
            if (tab_entered == tpCanTerminal)
                return;
            tab_entered = tpCanTerminal;

            Display_Default_Form_Text();
            // The device list is rebuilt in lvConnections order, so the same index selects the
            // matching connection in both lists.
            CAN_Terminal_Populate_List();

            if(lvCanTermDevices.Items.Count > 0)
            {
                // The device selected on the connections tab becomes the terminal's device.
                int index = lvConnections.SelectedItems[0].Index;
                current_connection = (Connection)lvConnections.Items[index].Tag;
                can_terminal_deviceFamily = current_connection.deviceFamily;
                // The family is fixed on entry from that device. can_terminal_deviceFamily then
                // decides which terminal object every button handler below uses.
                if(can_terminal_deviceFamily == DeviceFamily.TR2_CATALOG)
                {
                    grbCANTerminalCommands.Text = "  Command  [Message ID]";
                    gbCanManualSend.Text = "  Manual Send    [MessageID] [RTR] [Data 0-7]";
                    lbCanManualId.Text = "MsgID (hex):";
                    ckbCanManualRTR.Enabled = true;
                    lbCanManualRTR.Enabled = true;
                    // TR2 message IDs are typed in, up to 8 hex digits. The CANopen branch locks
                    // the ID to 3 read-only digits, because it is derived from the node address.
                    tbCanManualId.MaxLength = 8;
                    tbCanManualId.ReadOnly = false;
                    cbCanopenTermSpecifier.Visible = false;
                    // Only the old TR2 terminal is disposed here; the new one is created by
                    // lvCanTermDevices_ItemSelectionChanged once the item is selected below.
                    can_TR2_Terminal?.Dispose();
                    CANConnectionTR2.PopulateCanTR2CommandListControl(lbCanOpenCmds);
                }
                else // CAN 2.0 CANOPEN Devices
                {
                    grbCANTerminalCommands.Text = "  Command  [SDO Index, SubIndex]";
                    gbCanManualSend.Text = "  Manual SDO Send  (0x600+NodeID)";
                    lbCanManualId.Text = "ID (hex):";
                    ckbCanManualRTR.Enabled = false;
                    lbCanManualRTR.Enabled = false;
                    tbCanManualId.MaxLength = 3;
                    tbCanManualId.ReadOnly = true;
                    cbCanopenTermSpecifier.Visible = true;
                    // The CANopen terminal is rebuilt here and again by the selection handler when
                    // the item is selected. Each rebuild disposes the previous instance first.
                    canOpenTerminal?.Dispose();
                    CANOpenConnection.CanOpenCommandListControl(lbCanOpenCmds, current_connection.deviceType);
                    // Remembered so that the selection handler reloads the command list only when
                    // a different device type is selected.
                    last_deviceType = current_connection.deviceType;
                    canOpenTerminal = new CANOpenTerminal(this, (CANOpenConnection) current_connection);
                    current_connection.SetHandlers(canOpenTerminal.ReceivedMessageHandler, canOpenTerminal.MessageTimeoutHandler);
                    Populate_CanOpen_Manual_Id(current_connection);
                }
                // Selected only once the device family is known, as the selection handler creates
                // the terminal for that family.
                lvCanTermDevices.Items[index].Selected = true;
                // The shortcut list is reset to unused entries before the registry data for this
                // family and connection type is read. The buttons are relabelled only after both
                // steps.
                CAN_Shortcuts_Init();
                ReadRegistryTerminalData(current_connection.deviceFamily, current_connection.GetConnectionType());
                UpdateCanShortcutKeys();
                StatusStripClear();
            }
        }

        // Populate the list of CAN devices ready for use
        private void CAN_Terminal_Populate_List()
        {
            // BeginUpdate and EndUpdate suppress repainting while every item is cleared and
            // re-added.
            lvCanTermDevices.BeginUpdate();
            lvCanTermDevices.Items.Clear();
            for (int i = 0; i < lvConnections.Items.Count; i++)
            {
                Connection new_can_terminal_connection = (Connection)lvConnections.Items[i].Tag;
                ListViewItem lvi = new ListViewItem(new_can_terminal_connection.deviceType);
                lvi.Font = new Font("Arial", 10);
                lvi.SubItems.Add(new_can_terminal_connection.Get_serialNumber_as_String());
                // CAN devices show the short PCAN channel name from portNum, where the serial list
                // shows portName.
                lvi.SubItems.Add(PCANBus.GetShortChannelName((ushort)new_can_terminal_connection.portNum));
                lvi.SubItems.Add(new_can_terminal_connection.netAddress.ToString());
                lvCanTermDevices.Items.Add(lvi);
            }
            lvCanTermDevices.EndUpdate();
        }

        private void tpCanTerminal_Leave(object sender, EventArgs e)
        {
            // tab_entered is cleared only if it still names this tab, so a value already set by
            // another tab's Enter is kept.
            if (tab_entered == tpCanTerminal)
                tab_entered = null;
            // Puts back the window title, which Display_Selected_CAN_Device_Description may have
            // replaced.
            Display_Selected_Connection_In_Form_Text(); // In case CAN Terminal changed it
            // Disposes the terminal of the family chosen on entry, then clears current_connection
            // before Connection_Tab_Set_Null_Handlers runs.
            if(can_terminal_deviceFamily == DeviceFamily.TR2_CATALOG)
            {
                can_TR2_Terminal?.Dispose();
            }
            else
            {
                canOpenTerminal?.Dispose();
            }
            current_connection = null;
            Connection_Tab_Set_Null_Handlers();
        }

        /// <summary>
        /// Also fires on deselection, which only clears current_connection. On selection, the item
        /// index picks the connection from lvConnections. Any previous terminal of that family is
        /// disposed, and a new terminal is created and bound to that connection's messages.
        /// </summary>
        private void lvCanTermDevices_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (e.IsSelected)
            {
                int item_num = e.ItemIndex;
                current_connection = (Connection)lvConnections.Items[item_num].Tag;

                // Required for sending messages from 
                if(can_terminal_deviceFamily == DeviceFamily.TR2_CATALOG)
                {
                    can_TR2_Terminal?.Dispose();
                    can_TR2_Terminal = new CAN_TR2_Terminal(this, (CANConnectionTR2)current_connection);
                    current_connection.SetHandlers(can_TR2_Terminal.ReceivedMessageHandler, can_TR2_Terminal.MessageTimeoutHandler);
                }
                else // CANOPEN Devices
                {
                    canOpenTerminal?.Dispose();
                    if (current_connection.deviceType != last_deviceType)
                    {
                        // Reloading the command list only on a type change keeps the current
                        // selection when switching between devices of the same type.
                        CANOpenConnection.CanOpenCommandListControl(lbCanOpenCmds, current_connection.deviceType);
                        last_deviceType = current_connection.deviceType;
                    }
                    canOpenTerminal = new CANOpenTerminal(this, (CANOpenConnection)current_connection);
                    current_connection.SetHandlers(canOpenTerminal.ReceivedMessageHandler, canOpenTerminal.MessageTimeoutHandler);
                    Populate_CanOpen_Manual_Id(current_connection);
                }
                // Avoid logging the initial construction of the list of Available Devices - just the 'clicks'
                if (nof_lvCanTermDevices_clicks >= 1)
                {
                    // item_num + 1 gives a 1-based number, so the second device shows as "Selected
                    // Device #2". The counter skips the first selection, made when the tab is
                    // entered.
                    Display_Selected_CAN_Device_Description(current_connection, item_num + 1);
                }
                nof_lvCanTermDevices_clicks++;
            }
            else
            {
                current_connection = null;
            }

        }
        private void Populate_CanOpen_Manual_Id(Connection c)
        {
            // CANopen SDO requests go to COB-ID 0x600 plus the node address, shown as three hex
            // digits: address 5 gives "605", address 0x7F gives "67F".
            tbCanManualId.Text = (0x600 + c.netAddress).ToString("X3");
        }
        private void btnCanTermRead_Click(object sender, EventArgs e)
        {
            // Every terminal button handler below dispatches on can_terminal_deviceFamily, and the
            // null-conditional calls do nothing when no terminal exists.
            if (can_terminal_deviceFamily == DeviceFamily.TR2_CATALOG)
            {
                can_TR2_Terminal?.SendReadMessage();
            }
            else // CANOPEN Devices
            {
                canOpenTerminal?.SendReadMessage();
            }
        }
        private void btnCanTermCopy_Click(object sender, EventArgs e)
        {
            // With an empty list the clipboard is left unchanged. The StringBuilder capacity is
            // the line count, which is only a starting size.
            int c = lbCanOpenTerm.Items.Count;

            if (c > 0)
            {
                StringBuilder t = new StringBuilder(c);
                foreach (String s in lbCanOpenTerm.Items)
                {
                    t.AppendLine(s);
                }

                Clipboard.SetText(t.ToString());
            }
        }

        private void btnCanTermClear_Click(object sender, EventArgs e)
        {
            lbCanOpenTerm.Items.Clear();
        }

        private void btnCanTermWrite_Click(object sender, EventArgs e)
        {
            if (can_terminal_deviceFamily == DeviceFamily.TR2_CATALOG)
            {
                TR2_CanWrite();
            }
            else // CANOPEN Devices
            {
                EM100_CanOpenWrite();
            }
        }
        /// <summary>
        /// Parses the write data to fit the data type of the selected CANopen command, then sends
        /// it as an int. Only a lowercase "0x" prefix selects hex parsing, and hex parsing takes no
        /// sign, so negative Int32 values must be typed in decimal. For example "0xFF" is 255 for a
        /// byte, while "256" fails for a byte and reports its range.
        /// </summary>
        private void EM100_CanOpenWrite()
        {
            int val = 0;
            bool success = false;
            NumberStyles numStyle;
            // Also the message shown when the command's data type matches none of the four handled
            // types.
            string reason = "Illegal Value - Only Integer or Hex value (prefixed with 0x) supported";

            // Trimming first means leading spaces do not hide the "0x" prefix.
            string cmd_data = tbCanWriteData.Text.Trim();
            if (cmd_data.StartsWith("0x"))
            {
                cmd_data = cmd_data.Remove(0, 2);
                numStyle = NumberStyles.HexNumber;
            }
            else
            {
                numStyle = NumberStyles.Integer;
            }

            CANopen_Terminal_Item canopen_item = (CANopen_Terminal_Item)lbCanOpenCmds.SelectedItem;

            if (canopen_item.datatype.Equals(typeof(byte)))
            {
                byte result;
                // Parsing uses the invariant culture. NumberStyles.Integer allows a leading sign
                // but byte rejects negatives, so "-1" fails.
                success = byte.TryParse(cmd_data, numStyle, System.Globalization.CultureInfo.InvariantCulture, out result);
                if (success)
                {
                    val = result;
                }
                else
                {
                    reason = "Illegal value entered: Parameter expects 8bit unsigned int value (0 to 255)";
                }
            }
            else if (canopen_item.datatype.Equals(typeof(UInt16)))
            {
                UInt16 result;
                success = UInt16.TryParse(cmd_data, numStyle, System.Globalization.CultureInfo.InvariantCulture, out result);
                if (success)
                {
                    val = result;
                }
                else
                {
                    reason = "Illegal value entered: Parameter expects 16bit unsigned int value (0 to 65535)";
                }
            }
            else if (canopen_item.datatype.Equals(typeof(UInt32)))
            {
                UInt32 result;
                success = UInt32.TryParse(cmd_data, numStyle, System.Globalization.CultureInfo.InvariantCulture, out result);
                if (success)
                {
                    // UInt32 values above Int32.MaxValue keep their bit pattern in the int, so
                    // 4294967295 is sent as -1.
                    val = (int)result;
                }
                else
                {
                    reason = "Illegal value entered: Parameter expects 32bit unsigned int value (0 to +4294967295)";
                }

            }
            else if (canopen_item.datatype.Equals(typeof(Int32)))
            {
                Int32 result;
                success = Int32.TryParse(cmd_data, numStyle, System.Globalization.CultureInfo.InvariantCulture, out result);
                if (success)
                {
                    val = result;
                }
                else
                {
                    reason = "Illegal value entered: Parameter expects 32bit signed int value (-2147483648 to +2147483647 )";
                }
            }
            else
            {
                success = false;
            }
            if (success)
            {
                canOpenTerminal?.SendWriteMessage(val);
                StatusStripClear();
            }
            else
            {
                StatusStripFail(reason);
            }
        }

        /// <summary>
        /// SET data is parsed as a signed 32-bit int, decimal or hex after "0x". Hex takes up to 8
        /// digits and keeps the bit pattern, so "0xFFFFFFFF" gives -1. EXECUTE sends 0 as its data.
        /// Any other command type sends nothing and leaves the status strip unchanged.
        /// </summary>
        private void TR2_CanWrite()
        {
            CommandType cmd_type = ((CAN_TR2_Terminal_Item)lbCanOpenCmds.SelectedItem).Get_CommandType();
            switch (cmd_type)
            {
                case CommandType.SET:
                    int val;
                    bool success = false;
                    string cmd_data = tbCanWriteData.Text.Trim();
                    if (cmd_data.StartsWith("0x"))
                    {
                        cmd_data = cmd_data.Remove(0, 2);
                        success = int.TryParse(cmd_data, NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out val);
                    }
                    else
                    {
                        success = int.TryParse(cmd_data, NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out val);
                    }
                    if (success)
                    {
                        can_TR2_Terminal?.SendWriteMessage(val);
                        StatusStripClear();
                    }
                    else
                    {
                        StatusStripFail("Illegal Data - Only 32bit integer or Hex value (prefixed with 0x) supported");
                    }
                    break;
                case CommandType.EXECUTE:
                    can_TR2_Terminal?.SendWriteMessage(0);
                    StatusStripClear();
                    break;
            }
        }

        private void lbCanOpenCmds_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (can_terminal_deviceFamily == DeviceFamily.TR2_CATALOG)
            {
                // The terminal enables the read and write buttons to suit the newly selected
                // command.
                can_TR2_Terminal?.EnableDisableReadWriteButtons();
            }
            else // CANOPEN Devices
            {
                canOpenTerminal?.EnableDisableReadWriteButton();
            }
        }

        private void btnCanTermBrowse_Click(object sender, EventArgs e)
        {
            // The dialog starts from the current file name. An existing file that is picked is
            // deleted at once, so a new log starts empty.
            logFileDialog.FileName = tbCanTermFileName.Text;
            if (logFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                tbCanTermFileName.Text = logFileDialog.FileName;

                if (System.IO.File.Exists(logFileDialog.FileName))
                {
                    System.IO.File.Delete(logFileDialog.FileName);
                }
            }
        }

        private void cbCanTermLog_CheckedChanged(object sender, EventArgs e)
        {
            if (can_terminal_deviceFamily == DeviceFamily.TR2_CATALOG)
            {
                can_TR2_Terminal?.LogCheckboxChanged();
            }
            else // CANOPEN Devices
            {
                canOpenTerminal?.LogCheckboxChanged();
            }
        }

        /// <summary>
        /// Enter sends the manual message and is consumed. Otherwise only hex digits, backspace
        /// (8), tab (9) and space (32) reach the box; every other key is marked handled and
        /// dropped.
        /// </summary>
        private void tbCanManualData_KeyPress(object sender, KeyPressEventArgs e)
        {
            char ch = e.KeyChar;
            if (ch == (char)Keys.Return) // <Enter> key
            {
                btnCanManualSend_Click(sender, e);
                e.Handled = true;
                return;
            }
            if ((ch < '0' || ch > '9') && (ch < 'a' || ch > 'f') && (ch < 'A' || ch > 'F'))
            {
                // Check if its a control char (note: control character types only available prior to C# 9 - so numeric check used)
                if(ch != (char)8 && ch != (char)9 && ch != (char)32)
                {
                    e.Handled = true;
                }
            }
        }

        private void btnCanManualSend_Click(object sender, EventArgs e)
        {
            if (can_terminal_deviceFamily == DeviceFamily.TR2_CATALOG)
            {
                can_TR2_Terminal?.SendManualMessage();
            }
            else // CANOPEN Devices
            {
                canOpenTerminal?.SendManualMessage();
            }
        }


// ------------------------------- SHORTCUT HANDLING -------------------------
        // Generic Send Shortcut Buttons
        private void btnCanTermShort1_Click(object sender, EventArgs e)
        {
            // All CAN shortcut buttons share this handler. The MsgIndex in the button's Tag was
            // set by UpdateCanShortcutKeys.
            if(can_terminal_deviceFamily == DeviceFamily.TR2_CATALOG)
            {
                can_TR2_Terminal?.SendMessageByIndex((MsgIndex)((Button)sender).Tag);
            }
            else
            {
                canOpenTerminal?.SendMessageByIndex((MsgIndex)((Button)sender).Tag);
            }
        }

        // Display shortcut Keys as <number>: <message> (remove [index] prefix if present)
        private void UpdateCanShortcutKeys()
        {
            // Shows only the second piece of the split on "] ": "[0x2000,1] Speed" becomes
            // "Speed", and "[A] B] C" becomes "B". Text without "] " is shown whole. The "&" turns
            // the number into an Alt-key mnemonic, and the MsgIndex goes into Tag for the click
            // handler.
            for (int i = 0; i < SHORTCUT_COUNT; i++)
            {
                Tuple<Button, string, MsgIndex> tuple = canShortcuts[i];
                string[] temp = tuple.Item2.Split(new string[] { "] " }, StringSplitOptions.None);
                // Special case AD12CATALOG type messages where send message name containes trailing ]
                // Index -> readback serial from bootloader -> shown as [12] 
                // Store the serial by returning [12] shortcut -> would be displayed as [12] if no action taken here
                string display_shortcut = (temp.Length >= 2) ? temp[1] : temp[0];
                tuple.Item1.Text = $"&{i + 1}: {display_shortcut}";
                tuple.Item1.Tag = tuple.Item3;
            }
        }

        // Setup shortcut assignments dialog for the CAN terminal
        private void btnCanTermAssign_Click(object sender, EventArgs e)
        {
            // Shortcuts are saved to the registry for the current family and connection type, and
            // the buttons relabelled, only when the dialog returns OK. This needs
            // current_connection to be set.
            CanShortcutsForm shortcutsForm = new CanShortcutsForm(this, current_connection.GetConnectionType());
            if (shortcutsForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                WriteRegistryTerminalShortCutData(current_connection.deviceFamily, current_connection.GetConnectionType());
                UpdateCanShortcutKeys();
            }
        }

        private void CAN_Shortcuts_Init()
        {
            // Eight entries, one per button, each marked unused with INVALID_MSG_INDEX.
            canShortcuts = new List<Tuple<Button, string, MsgIndex>>(SHORTCUT_COUNT)
            {
                Tuple.Create(btnCanTermShort1, "<Unused>", MsgIndex.INVALID_MSG_INDEX),
                Tuple.Create(btnCanTermShort2, "<Unused>", MsgIndex.INVALID_MSG_INDEX),
                Tuple.Create(btnCanTermShort3, "<Unused>", MsgIndex.INVALID_MSG_INDEX),
                Tuple.Create(btnCanTermShort4, "<Unused>", MsgIndex.INVALID_MSG_INDEX),
                Tuple.Create(btnCanTermShort5, "<Unused>", MsgIndex.INVALID_MSG_INDEX),
                Tuple.Create(btnCanTermShort6, "<Unused>", MsgIndex.INVALID_MSG_INDEX),
                Tuple.Create(btnCanTermShort7, "<Unused>", MsgIndex.INVALID_MSG_INDEX),
                Tuple.Create(btnCanTermShort8, "<Unused>", MsgIndex.INVALID_MSG_INDEX)
            };
        }

        private void Display_Selected_CAN_Device_Description(Connection c, int item_num)
        {
            // Writes the line to the terminal and also replaces the window title; the Leave
            // handler puts the title back.
            string message = "Selected Device #" + item_num.ToString() + " = " + c.Get_Device_Connection_Description();
            lbCanOpenTerm.Items.Add(message);
            this.Text = "Terminal " + message;
        }

        private void btnCanTermDispInfo_Click(object sender, EventArgs e)
        {
            // Adds a legend for the frame layout of the current family to the terminal output.
            string terminal_msg;
            if (can_terminal_deviceFamily == DeviceFamily.TR2_CATALOG)
            {
                terminal_msg = "[MSG ID] D0 D1 D2 D3 D4 D5 D6 D7 (RTR = Remote Transmit Request)";
            }
            else // CANOPEN Devices
            {
                terminal_msg = "[COB-ID] [Specifier] [Index Lo][Index Hi][Sub-Index][D0][D1][D2][D3]";
            }
            lbCanOpenTerm.Items.Add(terminal_msg);
            return;
        }

// ***************************** SERIAL TERMINAL ************************

// ------------------------ SERIAL TERMINAL MESSAGING/LOGGING ---------------
        private void Serial_Terminal_Log_Init()
        {
            // Every 3000 ms the buffered log lines are written to file. This Windows Forms timer
            // ticks on the UI thread, the same thread AddMessageToTerminalView runs on to fill the
            // buffer.
            terminalLogTimer = new Timer();
            terminalLogTimer.Interval = 3000;
            terminalLogTimer.Tick += TerminalLogTimer_Tick;
            terminalLogBuffer = new List<string>();
            // Allows one "written" status message after the first successful flush.
            terminalLogFirstSuccess = true;
        }

        /// <summary>
        /// Serial tab entry: picks the device selected on the connections tab, or device 0 if that
        /// index is beyond the list. Selecting the item raises
        /// lvTerminalDevices_ItemSelectionChanged, which already sets the connection, handlers and
        /// bus connection. The lines after it repeat those steps for the same index, after flushing
        /// queued messages.
        /// </summary>
        private void tpSerialTerminal_Enter(object sender, EventArgs e)
        {
            if (tab_entered == tpSerialTerminal)
                return;
            tab_entered = tpSerialTerminal;

            Display_Default_Form_Text();
            Serial_Terminal_Populate_List();
            // Select either the currently selected device or device 0 (if any)
            if (lvTerminalDevices.Items.Count > 0)
            {
                int index = lvConnections.SelectedItems[0].Index;
                if(index >= lvTerminalDevices.Items.Count)
                {
                    index = 0;
                }

                lvTerminalDevices.Items[index].Selected = true;
                current_connection = (Connection) lvConnections.Items[index].Tag;
                // Discards messages queued on the connection before the terminal handlers take
                // them over.
                current_connection.FlushMessageBuffer();
                Set_Terminal_Handlers(current_connection);
                btnTerminalTx.Enabled = true;
                Connect_To_Device_Over_Bus();
                // The shortcuts are reset before the registry read and relabelled afterwards, as
                // on the CAN tab.
                Serial_Shortcuts_Init();
                ReadRegistryTerminalData(current_connection.deviceFamily, current_connection.GetConnectionType());
                UpdateSerialShortcutKeys();
            }
            else // No displayed serial devices
            {
                current_connection = null;
                btnTerminalTx.Enabled = false;
                StatusStripFail("No connected device.");
            }
        }

        /// <summary>
        /// Builds the list in lvConnections order with nothing selected or focused, so the Enter
        /// handler's explicit selection is the one that counts.
        /// </summary>
        private void Serial_Terminal_Populate_List()
        {
            lvTerminalDevices.BeginUpdate();
            lvTerminalDevices.Items.Clear();
            for (int i = 0; i < lvConnections.Items.Count; i++)
            {
                Connection new_connection = (Connection)lvConnections.Items[i].Tag;
                ListViewItem lvi = new ListViewItem(new_connection.deviceType);
                lvi.Font = new Font("Arial", 10);
                lvi.SubItems.Add(new_connection.Get_serialNumber_as_String());
                lvi.SubItems.Add(new_connection.portName);
                lvi.SubItems.Add(new_connection.netAddress.ToString());
                lvi.Selected = false;
                lvi.Focused = false;
                lvTerminalDevices.Items.Add(lvi);
            }
            lvTerminalDevices.SelectedItems.Clear();
            lvTerminalDevices.EndUpdate();
        }

        private void tpSerialTerminal_Leave(object sender, EventArgs e)
        {
            if (tab_entered == tpSerialTerminal)
                tab_entered = null;
            Display_Selected_Connection_In_Form_Text(); // In case terminal changed it
            // Unchecking cbPeriodic raises its CheckedChanged handler, which stops the periodic
            // timer before the connection is released.
            cbPeriodic.Checked = false;
            current_connection = null;
            Connection_Tab_Set_Null_Handlers();
        }
       
        /// <summary>
        /// The selected index also indexes lvConnections. Each selection reinstalls the terminal
        /// handlers and reconnects, and every selection after the first is logged.
        /// </summary>
        private void lvTerminalDevices_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (lvTerminalDevices.SelectedItems.Count > 0)
            {
                int index = lvTerminalDevices.SelectedItems[0].Index;
                current_connection = (Connection)lvConnections.Items[index].Tag;
                // Avoid logging the initial construction of the list of Available Devices - just the 'clicks'
                if(nof_lvTerminalDevices_clicks >= 1)
                {
                    Display_Selected_Serial_Device_Description(current_connection, index + 1);
                }
                nof_lvTerminalDevices_clicks++;
                Set_Terminal_Handlers(current_connection);
                Connect_To_Device_Over_Bus();
            }
            else
            {
                current_connection = null;
            }
        }

        private void Connect_To_Device_Over_Bus()
        {
            // A connection is attempted only while SerialBus is open; otherwise the status strip
            // is just cleared.
            if (SerialBus.IsOpen) // Should only try to open when bus is up and running
            {
                bool terminal_set_comms_succeeded = current_connection.Open_Comms_Channel_Blocking();
                
                if (terminal_set_comms_succeeded)
                {
                    StatusStripSuccess("Connected to AD" + current_connection.netAddress.ToString());
                }
                else
                {
                    StatusStripFail("Error: Could not connect to AD" + current_connection.netAddress.ToString());
                }
            }
            else
            {
                StatusStripClear();
            }
        }

// ------------------------- SERIAL TERMINAL MESSAGES ----------------------
        private void btnTerminalTx_Click(object sender, EventArgs e)
        {
            // Sends the typed text, optionally clears the box, and returns focus to it for the
            // next command.
            SendTerminalCommand(tbTxMsg.Text);
            if (cbClearSend.Checked)
            {
                tbTxMsg.Clear();
            }
            tbTxMsg.Focus();
        }

        // Common send routine for Send and Periodic Timers
        private void SendTerminalCommand(string command)
        {
            // The text is trimmed. Any typed backslash-r pair becomes a real carriage return, and
            // one more is always appended, so "ver\rreset" is sent as "ver", CR, "reset", CR. Text
            // that is empty after trimming is not sent. The echo appears only if SendMessage
            // succeeds and Show Request is checked.
            string cmd = command.Trim();
            cmd = cmd.Replace(@"\r", "\r");
            if (!string.IsNullOrEmpty(cmd))
            {
                if (current_connection != null)
                {
                    bool success = current_connection.SendMessage($"{cmd}\r", 0, 0);
                    if (success && cbShowRequest.Checked)
                    {
                        AddMessageToTerminalView(cmd);
                    }
                }
            }
        }

        private void tbTxMsg_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                btnTerminalTx_Click(sender, e);
                // SuppressKeyPress keeps the Enter key out of the text box.
                e.SuppressKeyPress = true;
            }
        }

        private void TransmitPeriodicMessage()
        {
            SendTerminalCommand(periodicMsgStr);
        }

        /// <summary>
        /// The message and period are copied when the box is checked, so later edits to tbTxMsg are
        /// not sent until Periodic is checked again. With empty text the box unchecks itself; that
        /// raises this handler again, which takes the same branch and leaves the timer off.
        /// </summary>
        private void cbPeriodic_CheckedChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(tbTxMsg.Text.Trim()))
            {
                if (cbPeriodic.Checked)
                {
                    periodicMsgStr = tbTxMsg.Text.Trim();
                    TerminalMsgPeriod = (int)udTerminalMsgPeriod.Value;
                    terminalTimer.Interval = TerminalMsgPeriod;
                    terminalTimer.Enabled = true;
                }
                else
                {
                    terminalTimer.Enabled = false;
                }
            }
            else
            {
                cbPeriodic.Checked = false;
                terminalTimer.Enabled = false;
            }
        }

        private void terminalTimer_Tick(object sender, EventArgs e)
        {
            // The period is reapplied on each tick, so a new value from the up-down control takes
            // effect from the next tick without rechecking Periodic.
            terminalTimer.Interval = TerminalMsgPeriod;
            TransmitPeriodicMessage();
        }

        private void udTerminalMsgPeriod_ValueChanged(object sender, EventArgs e)
        {
            TerminalMsgPeriod = (int)udTerminalMsgPeriod.Value;
        }

        private void btnTerminalClear_Click(object sender, EventArgs e)
        {
            lbTerminal.Items.Clear();
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            int c = lbTerminal.Items.Count;

            if (c > 0)
            {
                StringBuilder t = new StringBuilder(c);
                foreach (String s in lbTerminal.Items)
                {
                    t.AppendLine(s);
                }

                Clipboard.SetText(t.ToString());
            }
        }

// ------------------------------- SHORTCUT HANDLING -------------------------
        // Generic send shortcut button
        private void btnSerialShortcut1_Click(object sender, EventArgs e)
        {
            // Tag holds the command string set by UpdateSerialShortcutKeys. Unused shortcuts carry
            // an empty string, which SendTerminalCommand ignores.
            SendTerminalCommand((string)((Button)sender).Tag);
        }

        private void cbTerminalLog_CheckedChanged(object sender, EventArgs e)
        {
            // While logging is on, the file name and browse button are locked, so the target file
            // cannot change between flushes. Turning logging off writes out whatever is still
            // buffered.
            bool state = cbTerminalLog.Checked;
            tbLogFileName.Enabled = !state;
            btnBrowse.Enabled = !state;
            terminalLogTimer.Enabled = state;
            // Dump any remaining data to file when writing is turned off 
            if (!state)
            {
                DumpTerminalDataToLog();
            }
        }

        // Display shortcut Keys as <number>: <shortcut>
        private void UpdateSerialShortcutKeys()
        {
            for (int i = 0; i < SHORTCUT_COUNT; i++)
            {
                Tuple<Button, string, string> tuple = serialShortcuts[i];
                // Serial shortcuts show their name unchanged, with the command text stored in Tag.
                tuple.Item1.Text = $"&{i + 1}: {tuple.Item2}";
                tuple.Item1.Tag = tuple.Item3;
            }
        }

        // Setup shortcut assignments dialog
        private void btnAssignShortcuts_Click(object sender, EventArgs e)
        {
            ShortcutsForm shortcutsForm = new ShortcutsForm(this);
            if (shortcutsForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // As on the CAN tab, only an OK result saves the shortcuts for the current device
                // and refreshes the buttons.
                WriteRegistryTerminalShortCutData(current_connection.deviceFamily, current_connection.GetConnectionType());
                UpdateSerialShortcutKeys();
            }
        }

        /// <summary>
        /// Appends the buffered lines to the log file in order. Each line is removed from the
        /// buffer only after its WriteLine call, so if an exception stops the write, the lines not
        /// yet written stay for the next flush. A failure is reported every time, a success only on
        /// the first flush.
        /// </summary>
        private void DumpTerminalDataToLog()
        {
            if (!string.IsNullOrEmpty(tbLogFileName.Text.Trim()))
            {
                if (terminalLogBuffer.Count > 0)
                {
                    bool sucess;
                    try
                    {
                        using (StreamWriter sw = new StreamWriter(tbLogFileName.Text, true))
                        {
                            while (terminalLogBuffer.Count > 0)
                            {
                                sw.WriteLine(terminalLogBuffer[0]);
                                terminalLogBuffer.RemoveAt(0);
                            }
                        }
                        sucess = true;
                    }
                    catch
                    {
                        sucess = false;
                    }
                    if (sucess)
                    {
                        if(terminalLogFirstSuccess)
                        {
                            StatusStripNeutral("Terminal log output written");
                            terminalLogFirstSuccess = false;
                        }
                    }
                    else
                    {
                        StatusStripFail("Terminal log output failed!");
                    }
                }
            }
        }
        private void TerminalLogTimer_Tick(object sender, EventArgs e)
        {
            // Flushes only while logging is enabled and there is something to write.
            if (cbTerminalLog.Checked && (terminalLogBuffer.Count > 0))
            {
                DumpTerminalDataToLog();
            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // Shares logFileDialog with the CAN terminal. An existing file that is picked is
            // deleted, so the log starts afresh and later flushes append to it.
            logFileDialog.FileName = tbLogFileName.Text;
            if (logFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                tbLogFileName.Text = logFileDialog.FileName;

                if (System.IO.File.Exists(logFileDialog.FileName))
                {
                    System.IO.File.Delete(logFileDialog.FileName);
                }
            }
        }

        /// <summary>
        /// Adds a line to the serial terminal view and, while logging, to the log buffer;
        /// whitespace-only messages are dropped. The line number is the count plus one before
        /// adding, so with 41 lines it shows "00042: ". Device-selection lines added directly to
        /// lbTerminal are not numbered or logged, but they do count toward later numbers.
        /// </summary>
        public void AddMessageToTerminalView(string msg)
        {
            if (!string.IsNullOrWhiteSpace(msg.Trim()))
            {
                string prefix_line_num = cbLineNumbers.Checked ? String.Format("{0:00000}: ", lbTerminal.Items.Count + 1) : ""; 
                string prefix_timestamp = cbTimestamp.Checked ? DateTime.Now.ToString("[HH:mm:ss.fff] ") : ""; ;
                string formatted_msg = $"{prefix_line_num}{prefix_timestamp}{msg}";
                lbTerminal.Items.Add(formatted_msg);

                if (cbTerminalLog.Checked)
                {
                    // A .csv log uses commas instead of ": " and a space. The number is taken
                    // after adding, so it matches the view, for example
                    // "00042,[12:03:04.005],msg". The timestamp is read again and can differ from
                    // the displayed one by a few milliseconds.
                    if (tbLogFileName.Text.Trim().EndsWith(".csv"))
                    {
                        prefix_line_num = cbLineNumbers.Checked ? String.Format("{0:00000},", lbTerminal.Items.Count) : "";
                        prefix_timestamp = cbTimestamp.Checked ? DateTime.Now.ToString("[HH:mm:ss.fff],") : "";
                        terminalLogBuffer.Add($"{prefix_line_num}{prefix_timestamp}{msg}");
                    }
                    else
                    {
                        terminalLogBuffer.Add(formatted_msg);
                    }
                }
                if (!cbPause.Checked)
                {
                    // Scrolls to the newest line unless Pause is checked.
                    lbTerminal.TopIndex = lbTerminal.Items.Count - 1;
                }
            }
        }
        private void Serial_Shortcuts_Init()
        {                        
            // Eight unused serial shortcuts, each with an empty command in Tag.
            serialShortcuts = new List<Tuple<Button, string, string>>(SHORTCUT_COUNT)
            {                // Button            Text        Tag
                Tuple.Create(btnSerialShortcut1, "<Unused>", ""),
                Tuple.Create(btnSerialShortcut2, "<Unused>", ""),
                Tuple.Create(btnSerialShortcut3, "<Unused>", ""),
                Tuple.Create(btnSerialShortcut4, "<Unused>", ""),
                Tuple.Create(btnSerialShortcut5, "<Unused>", ""),
                Tuple.Create(btnSerialShortcut6, "<Unused>", ""),
                Tuple.Create(btnSerialShortcut7, "<Unused>", ""),
                Tuple.Create(btnSerialShortcut8, "<Unused>", "")
            };
        }

        private void Display_Selected_Serial_Device_Description(Connection c, int item_num)
        {
            // Writes the selection to the serial terminal and sets the window title; the Leave
            // handler puts the title back.
            string message = "Selected Device #" + item_num.ToString() + " = " + c.Get_Device_Connection_Description();
            lbTerminal.Items.Add(message);
            this.Text = "Terminal " + message;
        }

        private void cb_Trig_TE_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only changes made while the control holds focus trigger the trigger-settings check;
            // changes made while it is unfocused, such as setting it from code, are ignored.
            if (cb_Trig_TE.ContainsFocus)
            {
                CheckForTriggerSettingsChanges();
            }
        }

        private void ud_Trig_TL_ValueChanged(object sender, EventArgs e)
        {
            // Same focus guard as the trigger edge combo box.
            if (ud_Trig_TL.ContainsFocus)
            {
                CheckForTriggerSettingsChanges();
            }
        }
    }
}
