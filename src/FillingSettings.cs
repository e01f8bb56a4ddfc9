/*
 * Reads and writes a fixed list of filling/bottling parameters between the connected device and
 * controls on the main form, one message at a time. The state field drives a small state machine:
 * each run first probes the connection, then steps messageIdx through paramsList, sending one get
 * or set request and advancing only when MessageHandler sees the matching reply or write
 * acknowledgement. Connection callbacks are marshalled onto the form's thread with BeginInvoke,
 * and a timeout reports a failure for the current state and reinitialises the filling GUI. After a
 * write finishes, with an optional NVM save, a read starts again so the GUI shows the device's
 * values. The hasChanged flags, which ValidateValues sets, decide which parameters a write sends.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZENRIVEX
{
    public class FillingSettings
    {
        /// <summary>
        /// Set by Check_Connection; once the connection is confirmed, it selects whether the read
        /// or the write sequence starts.
        /// </summary>
        private bool reading_params;
        public  Connection connectedDevice;
        /// <summary>
        /// Index into paramsList of the parameter whose reply is awaited. It is -1 before the first
        /// step and reaches paramsList.Count when a sequence ends.
        /// </summary>
        private int messageIdx;
        private MainForm owner;
        private Button btSend;              // GUI elements controlling the device
        private CheckBox cbSaveToNVM;
        /// <summary>
        /// Decides how MessageHandler interprets each incoming message and which error
        /// MessageTimeout reports.
        /// </summary>
        private DeviceAccessState state;
        private readonly List<DeviceDataValue> paramsList;      // list of parameters to be read from or written to the device

        /// <summary>
        /// True only during the read that follows a write, so its completion does not replace the
        /// "written" status text; ReadNextValue clears it at the end.
        /// </summary>
        private bool postWriteReadInProgress;

        private delegate void MsgRxHandler(String data);
        private delegate String MsgTxHandler() ;

        public FillingSettings(MainForm mf, Connection c, Button btSend, CheckBox cbSaveToNVM)
        {
            owner = mf;
            this.btSend = btSend;
            this.cbSaveToNVM = cbSaveToNVM;
            this.connectedDevice = c;
            // Cancelling the timer and flushing the buffer before installing the handlers keeps a
            // pending timeout or buffered reply from earlier traffic from reaching this object.
            this.connectedDevice.CancelTimeoutTimer();
            connectedDevice.FlushMessageBuffer();
            this.connectedDevice.SetHandlers(ReceivedMessageHandler, MessageTimeoutHandler);
            messageIdx = -1;
            state = DeviceAccessState.IDLE;
            postWriteReadInProgress = false;

            // List order is the order of read and write messages. Entry 0 (PD1) is read even when
            // its control is hidden, and a bad reply for it shows no error.
            paramsList = new List<DeviceDataValue>();
            // PD1 gets custom conversion callbacks because its one device value is packed from two
            // combo boxes.
            paramsList.Add(new DeviceDataValue(MsgIndex.PD1_GET_SET_PREFILL_MODE, owner.cbPD1_Prefill1, owner.lbPD1_Prefill1_Change, Write_PD1_ToGui, Read_PD1_FromGui));
            paramsList.Add(new DeviceDataValue(MsgIndex.PD2_GET_SET_INFLIGHT_CORR, owner.udPD2, owner.lbPD2Change));
            paramsList.Add(new DeviceDataValue(MsgIndex.PD3_GET_SET_ZERO_CHK_TIME, owner.udPD3, owner.lbPD3Change));
            paramsList.Add(new DeviceDataValue(MsgIndex.PD4_GET_SET_TARE_DELAY, owner.udPD4, owner.lbPD4Change));
            paramsList.Add(new DeviceDataValue(MsgIndex.PD5_GET_SET_TARE_AV_TIME, owner.udPD5, owner.lbPD5Change));
            paramsList.Add(new DeviceDataValue(MsgIndex.PD6_GET_SET_DELAY_AFTER_PREFILL, owner.udPD6, owner.lbPD6Change));
            paramsList.Add(new DeviceDataValue(MsgIndex.PD7_GET_SET_BLANKING_TIME, owner.udPD7, owner.lbPD7Change));
            paramsList.Add(new DeviceDataValue(MsgIndex.PD8_GET_SET_INFLIGHT_DELAY, owner.udPD8, owner.lbPD8Change));
            paramsList.Add(new DeviceDataValue(MsgIndex.PD9_GET_SET_FILL_WT_AV_TIME, owner.udPD9, owner.lbPD9Change));
            paramsList.Add(new DeviceDataValue(MsgIndex.PD10_GET_SET_ZERO_TOL, owner.udPD10, owner.lbPD10Change));
            paramsList.Add(new DeviceDataValue(MsgIndex.PD11_GET_SET_TARE_REF, owner.udPD11, owner.lbPD11Change));
            paramsList.Add(new DeviceDataValue(MsgIndex.PD12_GET_SET_TARE_TOL, owner.udPD12, owner.lbPD12Change));
            paramsList.Add(new DeviceDataValue(MsgIndex.PD13_GET_SET_PREFILL_LEVEL1, owner.udPD13, owner.lbPD13Change));
            paramsList.Add(new DeviceDataValue(MsgIndex.PD14_GET_SET_FINE_FILL_WT, owner.udPD14, owner.lbPD14Change));
            paramsList.Add(new DeviceDataValue(MsgIndex.PD15_GET_SET_FILLING_WT, owner.udPD15, owner.lbPD15Change));
            paramsList.Add(new DeviceDataValue(MsgIndex.PD16_GET_SET_INFLIGHT_WT, owner.udPD16, owner.lbPD16Change));
            paramsList.Add(new DeviceDataValue(MsgIndex.PD17_GET_SET_PREFILL_LEVEL2, owner.udPD17, owner.lbPD17Change));
            paramsList.Add(new DeviceDataValue(MsgIndex.PD18_GET_SET_FILLING_TIMEOUT, owner.udPD18, owner.lbPD18Change));
            paramsList.Add(new DeviceDataValue(MsgIndex.PD19_GET_SET_UNDERWT_FILL_TIME, owner.udPD19, owner.lbPD19Change));
            paramsList.Add(new DeviceDataValue(MsgIndex.PD20_GET_SET_TARE_INTERVAL, owner.udPD20, owner.lbPD20Change));
            paramsList.Add(new DeviceDataValue(MsgIndex.PD21_GET_SET_BAG_RUPT_BLANKING, owner.udPD21, owner.lbPD21Change));

            // Construction immediately starts reading, so the GUI fills with device values without
            // a separate call.
            StartRead();            
        }

        public void StartRead()
        {
            messageIdx = -1;
            Check_Connection_For_Reading_Params();
        }

        private void Check_Connection_For_Reading_Params()
        {
            Check_Connection(true);
        }

        private void Check_Connection_For_Writing_Params()
        {
            Check_Connection(false);
        }

        /// <summary>
        /// Stores the direction and sends the probe suited to the link type; the reply is handled
        /// in MessageHandler's CHECK_CONNECTION case.
        /// </summary>
        private void Check_Connection(bool reading_params)
        {
            this.reading_params = reading_params;
            state = DeviceAccessState.CHECK_CONNECTION;
            if (connectedDevice.GetConnectionType() == ConnectionType.SERIAL)
            {
                int addr = connectedDevice.netAddress;
                connectedDevice.SendMessage(MsgIndex.OP_SERIAL_OPEN_DEVICE, addr, CallBackIndex.NONE, 100, 1);
            }
            else
            {
                connectedDevice.SendMessage(MsgIndex.FPN_GET_OK, CallBackIndex.NONE, 100, 1);
            }
        }

        private void ReadNextValue()
        {
            // The do-while advances at least once, so from -1 the first candidate is 0. Entries
            // after index 0 whose display control is hidden are skipped: if 3 and 4 are hidden, a
            // read after 2 goes to 5.
            do
            {
                messageIdx++;
            } while (messageIdx < paramsList.Count && (messageIdx > 0 && !paramsList[messageIdx].displayComponent.Visible));

            if (messageIdx < paramsList.Count)
            {
                connectedDevice.SendMessage(paramsList[messageIdx].msgIndex, CallBackIndex.NONE, 100, 1);
                state = DeviceAccessState.READING_PARAMS;
            }
            else
            {
                // Past the last entry: the read is finished and the object goes back to IDLE.
                if (!postWriteReadInProgress)
                {
                    owner.StatusStripNeutral("Filling / Bottling settings successfully read.");
                }
                postWriteReadInProgress = false;
                owner.CheckForFillingSettingsChanges();
                state = DeviceAccessState.IDLE;
            }
        }

        /// <summary>
        /// Refuses while a read is running, since deviceValue entries may be only partly refreshed.
        /// Returns true if any valid GUI value differs from its device value; entries with an
        /// invalid GUI value keep their previous hasChanged flag.
        /// </summary>
        public bool ValidateValues()
        {
            if (state == DeviceAccessState.READING_PARAMS)
            {
                return false;
            }
            bool somethingforWriting = false;
            foreach (DeviceDataValue item in paramsList)
            {
                if (item.GuiValueIsValid())
                {
                    item.hasChanged = item.currentValue != item.deviceValue;
                    somethingforWriting |= item.hasChanged;
                    if (item.changeComponent != null)
                    {
                        // The change label shows whether this field differs from the device.
                        item.changeComponent.Visible = item.hasChanged;
                    }
                }
            }
            return somethingforWriting;
        }

        public void StartWrite()
        {
            messageIdx = -1;
            Check_Connection_For_Writing_Params();
        }

        private void WriteNextValue()
        {
            // Skips unchanged entries: if only entries 2 and 7 changed, a set is sent for 2, then
            // after its acknowledgement for 7, then the sequence ends.
            do
            {
                messageIdx++;
            } while (messageIdx < paramsList.Count && !paramsList[messageIdx].hasChanged);

            if (messageIdx < paramsList.Count)
            {
                var param = paramsList[messageIdx];
                connectedDevice.SendMessage(param.msgIndex, param.currentValue, CallBackIndex.NONE, 100, 1);
                state = DeviceAccessState.WRITING_PARAMS;
            }
            else
            {
                // With the NVM box ticked, a save command follows the last set, and the button and
                // checkbox are disabled until its acknowledgement.
                if (cbSaveToNVM.Checked)
                {
                    connectedDevice.SendMessage(MsgIndex.SDD_EXEC_SAVE_DOSING_PARAMS, CallBackIndex.NONE, 100, 1);
                    state = DeviceAccessState.STORING_PARAMS_NVM;
                    btSend.Enabled = false;
                    cbSaveToNVM.Enabled = false;
                }
                else
                {
                    Settings_WriteComplete();
                }
            }
        }

        /// <summary>
        /// Reached directly after the last set or after the save acknowledgement. The checkbox is
        /// still ticked here, so it picks the status text before it is cleared; the re-read then
        /// runs with postWriteReadInProgress set so that text stays visible.
        /// </summary>
        private void Settings_WriteComplete()
        {
            btSend.Enabled = false;
            if (cbSaveToNVM.Checked)
            {
                owner.StatusStripNeutral("Filling / Bottling settings successfully written to NVM.");
            }
            else
            {
                owner.StatusStripNeutral("Filling / Bottling settings successfully written.");
            }
            cbSaveToNVM.Checked = false;
            cbSaveToNVM.Enabled = false;
            postWriteReadInProgress = true;
            StartRead();
        }

        /// <summary>
        /// Splits the packed PD1 value: remainder by 4 selects Prefill1, quotient selects Prefill2.
        /// For 9, Prefill1 gets index 1 and Prefill2 index 2. Returns false with pd1 = 0 when the
        /// extracted data is not an int.
        /// </summary>
        private bool Write_PD1_ToGui(Connection c, out int pd1)
        {
            bool success = false;
            pd1 = 0;
            if (c.extractedMsgData is int)
            {
                pd1 = (int)c.extractedMsgData;
                owner.cbPD1_Prefill1.SelectedIndex = (pd1 % 4);
                owner.cbPD1_Prefill2.SelectedIndex = (pd1 / 4);
                success = true;
            }
            return success;
        }

        /// <summary>
        /// Inverse packing: Prefill1 index plus 4 times Prefill2 index, e.g. 1 + 2 * 4 = 9; it
        /// matches the split only while Prefill1's index is below 4.
        /// </summary>
        private bool Read_PD1_FromGui(out int pd1)
        {
            pd1 = owner.cbPD1_Prefill1.SelectedIndex + owner.cbPD1_Prefill2.SelectedIndex * 4;
            return true;
        }

        /// <summary>
        /// BeginInvoke runs MessageTimeout on the form's thread, so GUI updates happen there
        /// whichever thread raises the callback.
        /// </summary>
        private void MessageTimeoutHandler(Connection c)
        {
            owner.BeginInvoke((MethodInvoker)delegate
            {
                MessageTimeout();
            });
        }

        /// <summary>
        /// Reports an error matching the step that timed out; the GUI is reinitialised in every
        /// state, IDLE included, and state itself is not changed here.
        /// </summary>
        private void MessageTimeout()
        {
            switch (state)
            {
                case DeviceAccessState.CHECK_CONNECTION:
                    owner.StatusStripFail("Error connecting to device!");
                    break;
                case DeviceAccessState.READING_PARAMS:
                    owner.StatusStripFail("Error reading filling settings!");
                    break;
                case DeviceAccessState.WRITING_PARAMS:
                    owner.StatusStripFail("Error writing filling settings!");
                    break;
                case DeviceAccessState.STORING_PARAMS_NVM:
                    owner.StatusStripFail("Error saving filling settings (SD)!");
                    break;
                default:
                    break;
            }
            owner.Filling_GUI_Init();
        }

        private void ReceivedMessageHandler(Connection c)
        {
            owner.BeginInvoke((MethodInvoker)delegate
            {
                MessageHandler();
            });
        }

        /// <summary>
        /// Drains every queued message and interprets each by the current state. A step that
        /// advances changes state inside the loop, which is why a successful step flushes the
        /// buffer.
        /// </summary>
        private void MessageHandler()
        {
            object msg;
            while ((msg = connectedDevice.GetMessage()) != null)
            {
                switch (state)
                {
                    case DeviceAccessState.CHECK_CONNECTION:
                        {
                            bool isConnected = false;
                            if (connectedDevice.GetConnectionType() == ConnectionType.SERIAL)
                            {
                                // Serial probe reply is expected to decode to a bool.
                                msg = connectedDevice.ExtractMessageData(MsgIndex.OP_SERIAL_OPEN_DEVICE, msg);
                            }
                            else if (connectedDevice.GetConnectionType() == ConnectionType.CAN)
                            {
                                // CAN reply carries a model number, turned into a bool by the
                                // model check. For any other link type msg stays raw and, unless
                                // it is a bool, counts as not connected.
                                msg = Globals.IsValidEm100Model(Convert.ToInt32(connectedDevice.ExtractMessageData(MsgIndex.FPN_GET_OK, msg)));
                            }
                            if (msg != null && msg.GetType() == typeof(bool))
                            {
                                isConnected = (bool)msg;
                            }
                            // A false or non-bool reply is ignored and the state stays
                            // CHECK_CONNECTION.
                            if (isConnected)
                            {
                                connectedDevice.CancelTimeoutTimer();
                                GUI_Enable();
                                if (reading_params)
                                {
                                    state = DeviceAccessState.READING_PARAMS;
                                    ReadNextValue();
                                }
                                else
                                {
                                    state = DeviceAccessState.WRITING_PARAMS;
                                    WriteNextValue();
                                }
                            }
                            break;
                        }

                    case DeviceAccessState.READING_PARAMS:
                        {
                            // Only the awaited parameter parses the reply. On success the timer is
                            // cancelled, leftovers are flushed and the next read is requested;
                            // otherwise the request stays pending.
                            if (paramsList[messageIdx].ProcessReceivedData(msg, connectedDevice))
                            {
                                connectedDevice.CancelTimeoutTimer();
                                connectedDevice.FlushMessageBuffer();
                                ReadNextValue();
                            }
                            else
                            {
                                if (messageIdx > 0)
                                {
                                    owner.StatusStripFail("Error reading filling settings!");
                                }
                            }
                            break;
                        }
                    case DeviceAccessState.WRITING_PARAMS:
                        {
                            // Only an acknowledgement for the parameter just sent advances the
                            // write; any other message is ignored.
                            if (connectedDevice.IsWriteAck(paramsList[messageIdx].msgIndex, msg))
                            {
                                connectedDevice.CancelTimeoutTimer();
                                connectedDevice.FlushMessageBuffer();
                                WriteNextValue();
                            }
                            break;
                        }
                    case DeviceAccessState.STORING_PARAMS_NVM:
                        {
                            if (connectedDevice.IsWriteAck(MsgIndex.SDD_EXEC_SAVE_DOSING_PARAMS, msg))
                            {
                                connectedDevice.CancelTimeoutTimer();
                                connectedDevice.FlushMessageBuffer();
                                Settings_WriteComplete();
                            }
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            }
            return;
        }

        /// <summary>
        /// The settings group is enabled only after a connection probe succeeds.
        /// </summary>
        private void GUI_Enable()
        {
            owner.gbFillingSettings.Enabled = true;
        }
   } // public class FillingSettings
} // namespace ZENRIVEX
