/*
 * Drives a filter-settings page that talks to a device over a serial or CAN connection, using one
 * state field to track where each exchange stands. Reading or writing first checks the connection.
 * It then walks a fixed list of parameters one message at a time, and each device reply moves the
 * index on to the next entry. After a read finishes, a 200 ms timer polls the device status and
 * colours a label from a status bit. Connection callbacks are sent on to the owner form's UI
 * thread, so all state changes and control updates happen there.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Arction.WinForms.Charting;
using System.Reflection;
using System.Drawing;

namespace ZENRIVEX
{
    /// <summary>
    /// Owns the request/reply sequence for the filter parameters, and holds the connection's
    /// receive and timeout handlers from construction on.
    /// </summary>
    class Filters : IDisposable
    {
        #region definitions
        /// <summary>
        /// Set by Check_Connection. The connection-check reply reads it to choose between the read
        /// sequence and the write sequence.
        /// </summary>
        private bool reading_params;

        public Connection connectedDevice;

        /// <summary>
        /// Cursor into paramsList, shared by the read and write sequences. It is reset to -1, so
        /// the first pre-increment in ReadNextValue or WriteNextValue lands on entry 0.
        /// </summary>
        private int messageIdx;

        private MainForm owner;
        private Button btSend;
        private CheckBox cbSaveToNVM;
        /// <summary>
        /// Per-filter table indexed by cbFilterType.SelectedIndex. Display_Calculated_SPS reads
        /// each entry's sps rate from it.
        /// </summary>
        private List<filter_setting> active_filter_list;

        /// <summary>
        /// Decides how MessageHandler reads each incoming message and which error MessageTimeout
        /// reports.
        /// </summary>
        private DeviceAccessState state;
        /// <summary>
        /// Order matters: the filter mode entry must come right before the filter level entry,
        /// because WriteFilterLevelToGui reads the mode from the previous index.
        /// </summary>
        private readonly List<DeviceDataValue> paramsList;
        /// <summary>
        /// True only during the re-read that Settings_WriteComplete starts. It hides the
        /// "successfully read" status so the "written" message stays visible.
        /// </summary>
        private bool postWriteReadInProgress;

        private System.Windows.Forms.Timer gpTimer;
        /// <summary>
        /// Saved so that polling can put the stability label back to its original colour when a
        /// message has no status data.
        /// </summary>
        private Color signal_stab_default_color;

        private delegate void MsgRxHandler(string data);
        private delegate string MsgTxHandler();
        #endregion

        #region functions
        /// <summary>
        /// Takes over the connection: it cancels any pending timeout, drops buffered messages and
        /// installs this object's handlers. It then builds the parameter table and starts a full
        /// read at once.
        /// </summary>
        public Filters(MainForm mf, Connection c, Button btSend, CheckBox cbSaveToNVM, List<filter_setting> active_filter_list)
        {
            this.owner = mf;
            this.btSend = btSend;
            this.cbSaveToNVM = cbSaveToNVM;
            this.active_filter_list = active_filter_list;

            connectedDevice = c;
            connectedDevice.CancelTimeoutTimer();
            connectedDevice.FlushMessageBuffer();
            connectedDevice.SetHandlers(ReceivedMessageHandler, MessageTimeoutHandler);

            messageIdx = -1;

            this.state = DeviceAccessState.IDLE;

            postWriteReadInProgress = false;

            gpTimer = new System.Windows.Forms.Timer();
            gpTimer.Tick += new EventHandler(gpTimer_Tick);
            // A Windows Forms timer ticks on the UI thread, so gpTimer_Tick can change state
            // without marshalling.
            gpTimer.Interval = 200;
            gpTimer.Enabled = false;

            signal_stab_default_color = owner.lbMotionDetectionSignalStable.ForeColor;

            paramsList = new List<DeviceDataValue>();

            // Filter mode and filter level share cbFilterType. One combo index holds both, as mode
            // * 9 + level.
            paramsList.Add(new DeviceDataValue
            (
                MsgIndex.FM_GET_SET_FILTER_MODE,
                owner.cbFilterType,
                owner.labelFilterModeChange,
                WriteFilterModeToGui,
                ReadFilterModeFromGui
            ));

            paramsList.Add(new DeviceDataValue
            (
                MsgIndex.FL_GET_SET_FILTER_SETTING,
                owner.cbFilterType,
                owner.labelFilterLevelChange,
                WriteFilterLevelToGui,
                ReadFilterLevelFromGui
            ));

            // The update rate has no device-to-GUI delegate. How its reply reaches cbUpdateRate
            // depends on DeviceDataValue.
            paramsList.Add(new DeviceDataValue
            (
                MsgIndex.UR_GET_SET_UPDATE_RATE,
                owner.cbUpdateRate,
                owner.labelUpdateRateChange,
                null,
                ReadUpdateRateFromGui
            ));

            // The no-motion range and time use the shorter constructor, with no custom conversion
            // delegates.
            paramsList.Add(new DeviceDataValue
            (
                MsgIndex.NR_GET_SET_NO_MOTION_RANGE,
                owner.udNR,
                owner.lbNR_Change
            ));

            paramsList.Add(new DeviceDataValue
            (
                MsgIndex.NT_GET_SET_NO_MOTION_TIME,
                owner.udNT,
                owner.lbNT_Change
            ));

            StartRead();
        }

        /// <summary>
        /// Only stops and disposes the poll timer. The handlers registered on the connection stay
        /// in place.
        /// </summary>
        protected virtual void Dispose(bool disp)
        {
            if (disp)
            {
                gpTimer.Enabled = false;
                gpTimer.Dispose();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        #region message_handling
        #region reading
        /// <summary>
        /// Start to read all parameters.
        /// </summary>
        public void StartRead()
        {
            // Polling is stopped first, so a status request can't interleave with the parameter
            // sequence.
            gpTimer.Enabled = false;
            messageIdx = -1;
            state = DeviceAccessState.CHECK_CONNECTION;

            Check_Connection_For_Reading_Params();
        }

        /// <summary>
        /// Function to check connection before reading params.
        /// </summary>
        private void Check_Connection_For_Reading_Params()
        {
            Check_Connection(true);
        }

        /// <summary>
        /// Function to check connection before writing params.
        /// </summary>
        private void Check_Connection_For_Writing_Params()
        {
            Check_Connection(false);
        }

        /// <summary>
        /// Function to check connection before reading or writing params.
        /// </summary>
        private void Check_Connection(bool reading_params)
        {
            this.reading_params = reading_params;
            state = DeviceAccessState.CHECK_CONNECTION;

            if (connectedDevice.GetConnectionType() == ConnectionType.SERIAL)
            {
                int netAddr = connectedDevice.netAddress;
                connectedDevice.SendMessage(MsgIndex.OP_SERIAL_OPEN_DEVICE, netAddr, CallBackIndex.NONE, 100, 1);
            }
            else
            {
                connectedDevice.SendMessage(MsgIndex.FPN_GET_OK, CallBackIndex.NONE, 100, 1);
            }
        }

        /// <summary>
        /// Moves to the next parameter and requests it. Entries whose display control is hidden are
        /// skipped, except index 0, which is always read. Once past the end, it reports success,
        /// compares GUI and device values, and starts polling.
        /// </summary>
        private void ReadNextValue()
        {
            do
            {
                messageIdx++;
            }
            // The messageIdx > 0 test ends the loop at entry 0 even when its control is hidden.
            // For example, from -1 the index goes to 0 and is sent.
            while ((messageIdx < paramsList.Count) &&
                   (messageIdx > 0) &&
                   (!paramsList[messageIdx].displayComponent.Visible)
                  );

            if (messageIdx < paramsList.Count)
            {
                connectedDevice.SendMessage(paramsList[messageIdx].msgIndex, CallBackIndex.NONE, 100, 1);
                state = DeviceAccessState.READING_PARAMS;
            }
            else
            {
                if (postWriteReadInProgress == false)
                    owner.StatusStripNeutral("Filter settings successfully read.");
                postWriteReadInProgress = false;

                // Runs after all device values are stored, so the owner can compare them with the
                // GUI.
                owner.CheckForFilterChanges();

                gpTimer.Enabled = true;
                state = DeviceAccessState.POLLING;
            }
        }

        /// <summary>
        /// Check writable values for validity
        /// </summary>
        public bool ValidateValues()
        {
            if (state == DeviceAccessState.READING_PARAMS)
                return false;

            bool anyChange = false;
            foreach (DeviceDataValue ddv in paramsList)
            {
                if (ddv.GuiValueIsValid())
                {
                    ddv.hasChanged = (ddv.currentValue != ddv.deviceValue);
                    anyChange |= ddv.hasChanged;
                    if (ddv.changeComponent != null)
                    {
                        ddv.changeComponent.Visible = ddv.hasChanged;
                    }
                }
            }
            return anyChange;
        }
        #endregion

        #region writing
        /// <summary>
        /// The hasChanged flags that ValidateValues sets choose which entries WriteNextValue sends.
        /// The state becomes CHECK_CONNECTION inside Check_Connection.
        /// </summary>
        public void StartFilterWrite()
        {
            gpTimer.Enabled = false;
            messageIdx = -1;

            Check_Connection_For_Writing_Params();
        }

        /// <summary>
        /// Sends the next entry whose hasChanged flag is set. After the last one, it either sends
        /// WP_WRITE_PARAMS to store the values in non-volatile memory, or finishes at once. The
        /// send button and NVM box are disabled while the store is pending.
        /// </summary>
        private void WriteNextValue()
        {
            do
            {
                messageIdx++;
            }
            while ((messageIdx < paramsList.Count) && (!paramsList[messageIdx].hasChanged));

            if (messageIdx < paramsList.Count)
            {
                DeviceDataValue d = paramsList[messageIdx];
                connectedDevice.SendMessage(d.msgIndex, d.currentValue, CallBackIndex.NONE, 100, 1);
                state = DeviceAccessState.WRITING_PARAMS;
            }
            else
            {
                if (cbSaveToNVM.Checked)
                {
                    connectedDevice.SendMessage(MsgIndex.WP_WRITE_PARAMS, CallBackIndex.NONE, 100, 1);
                    state = DeviceAccessState.STORING_PARAMS_NVM;
                    btSend.Enabled = false;
                    cbSaveToNVM.Enabled = false;
                }
                else
                    Settings_WriteComplete();
            }
        }

        /// <summary>
        /// Reports success using the NVM box as it stands, then clears and disables the box. It
        /// starts a full re-read so device values and change markers match what was written.
        /// </summary>
        private void Settings_WriteComplete()
        {
            btSend.Enabled = false;
            if (cbSaveToNVM.Checked)
            {
                owner.StatusStripNeutral("Filter settings successfully written to NVM.");
            }
            else
            {
                owner.StatusStripNeutral("Filter settings successfully written.");
            }
            cbSaveToNVM.Checked = false;
            cbSaveToNVM.Enabled = false;
            postWriteReadInProgress = true;
            StartRead();
        }
        #endregion

        /// <summary>
        /// Stores the received mode only when the reply data is an int; otherwise it returns false.
        /// It doesn't touch the combo box, because WriteFilterLevelToGui sets the combined index
        /// once the level arrives.
        /// </summary>
        private bool WriteFilterModeToGui(Connection c, out int fm)
        {
            bool res = false;
            fm = 0;
            if (c.extractedMsgData is int) // Valid int received.
            {
                fm = (int)c.extractedMsgData;
                res = true;
            }
            return res;
        }

        private bool ReadFilterModeFromGui(out int fm)
        {
            // Combo indices 0 to 8 are mode 0 and indices 9 and up are mode 1. For example, index
            // 12 gives mode 1.
            fm = ((owner.cbFilterType.SelectedIndex > 8) ? 1 : 0);
            return true;
        }

        private bool WriteFilterLevelToGui(Connection c, out int fl)
        {
            bool res = false;
            fl = 0;
            if (c.extractedMsgData is int) // Valid int received.
            {
                fl = (int)c.extractedMsgData;
                // Uses the mode value stored just before for entry messageIdx - 1. For example,
                // mode 1 and level 3 select combo index 1 * 9 + 3 = 12.
                int filter_mode = paramsList[messageIdx - 1].deviceValue;
                owner.cbFilterType.SelectedIndex = (filter_mode * 9) + fl;
                res = true;
            }
            return res;
        }

        /// <summary>
        /// Inverse of the combined index. For example, index 12 gives level 12 - 9 = 3, and index 4
        /// gives level 4.
        /// </summary>
        private bool ReadFilterLevelFromGui(out int fl)
        {
            if (owner.cbFilterType.SelectedIndex > 8)
                fl = owner.cbFilterType.SelectedIndex - 9;
            else
                fl = owner.cbFilterType.SelectedIndex;
            return true;
        }

        private bool WriteUpdateRateToGui(string resp, out int ur)
        {
            bool valid;
            if (resp.StartsWith("!£$%^"))
            {
                valid = int.TryParse(resp.Substring(5), out ur);
            }
            else
            {
                valid = int.TryParse(resp.Substring(6), out ur);
            }

            if (valid)
            {
                owner.cbUpdateRate.SelectedIndex = ur;
            }
            return valid;
        }

        /// <summary>
        /// The update rate is sent as the combo index itself, which Display_Calculated_SPS treats
        /// as a power of two divider.
        /// </summary>
        private bool ReadUpdateRateFromGui(out int ur)
        {
            ur = owner.cbUpdateRate.SelectedIndex;
            return true;
        }

        /// <summary>
        /// Queues MessageTimeout onto the owner form's UI thread with BeginInvoke, so state and
        /// controls are touched only there.
        /// </summary>
        public void MessageTimeoutHandler(Connection c)
        {
            owner.BeginInvoke(
                (MethodInvoker)delegate ()
                {
                    MessageTimeout();
                });
        }

        /// <summary>
        /// Reports the failure that matches the current state and resets the page with
        /// Filter_GUI_Init(false). A polling timeout is the exception: it greys the stability label
        /// and switches to CHECK_CONNECTION_FOR_POLLING, so the next timer tick sends a connection
        /// check instead of a status request, and the page stays as it is.
        /// </summary>
        public void MessageTimeout()
        {
            bool initGUI = true;
            switch (state)
            {
                case DeviceAccessState.CHECK_CONNECTION:
                    owner.StatusStripFail("Error connecting to device!");
                    break;
                case DeviceAccessState.CHECK_CONNECTION_FOR_POLLING:
                    owner.StatusStripFail("Error connecting to device for polling status!");
                    break;
                case DeviceAccessState.READING_PARAMS:
                    owner.StatusStripFail("Error reading filter settings!");
                    break;
                case DeviceAccessState.WRITING_PARAMS:
                    owner.StatusStripFail("Error writing filter settings!");
                    break;
                case DeviceAccessState.STORING_PARAMS_NVM:
                    owner.StatusStripFail("Error saving filter settings (WP)!");
                    break;
                case DeviceAccessState.POLLING:
                    owner.lbMotionDetectionSignalStable.ForeColor = Color.Silver;
                    state = DeviceAccessState.CHECK_CONNECTION_FOR_POLLING;
                    owner.StatusStripFail("Error polling device!");
                    initGUI = false;
                    break;
            }
            if (initGUI)
                owner.Filter_GUI_Init(false);
        }

        /// <summary>
        /// Queues MessageHandler onto the UI thread with BeginInvoke, in the same way as the
        /// timeout handler.
        /// </summary>
        public void ReceivedMessageHandler(Connection c)
        {
            owner.BeginInvoke(
                (MethodInvoker)delegate ()
                {
                    MessageHandler();
                });
        }

        /// <summary>
        /// Drains every buffered message and handles each one according to the current state. A
        /// matching reply cancels the timeout and flushes the buffer before the next request goes
        /// out, so stale replies are not matched against it.
        /// </summary>
        public void MessageHandler()
        {
            object msg;
            while ((msg = connectedDevice.GetMessage()) != null)
            {
                bool polling_case_doneflag = false;
                switch (state)
                {
                    case DeviceAccessState.CHECK_CONNECTION:
                        bool deviceOk = false;
                        if (connectedDevice.GetConnectionType() == ConnectionType.SERIAL)
                        {
                            msg = connectedDevice.ExtractMessageData(MsgIndex.OP_SERIAL_OPEN_DEVICE, msg);
                        }
                        else if (connectedDevice.GetConnectionType() == ConnectionType.CAN)
                        {
                            // CAN replies to FPN_GET_OK are turned into an int and checked with
                            // IsValidEm100Model. The bool result then takes the same path as the
                            // serial reply.
                            msg = Globals.IsValidEm100Model(Convert.ToInt32(connectedDevice.ExtractMessageData(MsgIndex.FPN_GET_OK, msg)));
                        }
                        // For other connection types the raw message counts only if it is itself a
                        // bool.
                        if ((msg != null) && (msg.GetType() == typeof(bool)))
                            deviceOk = (bool)msg;

                        if (deviceOk)
                        {
                            connectedDevice.CancelTimeoutTimer();
                            GUI_Enable();
                            if (this.reading_params)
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
                    // Recovery after a polling timeout. Polling resumes only if the timer is still
                    // running. On CAN, the connection is closed and reopened while connectionState
                    // is kept as it was.
                    case DeviceAccessState.CHECK_CONNECTION_FOR_POLLING:
                        deviceOk = false;
                        if (connectedDevice.GetConnectionType() == ConnectionType.SERIAL)
                        {
                            msg = connectedDevice.ExtractMessageData(MsgIndex.OP_SERIAL_OPEN_DEVICE, msg);
                        }
                        else if (connectedDevice.GetConnectionType() == ConnectionType.CAN)
                        {
                            msg = Globals.IsValidEm100Model(Convert.ToInt32(connectedDevice.ExtractMessageData(MsgIndex.FPN_GET_OK, msg)));
                        }
                        if ((msg != null) && (msg.GetType() == typeof(bool)))
                            deviceOk = (bool)msg;

                        if (deviceOk)
                        {
                            connectedDevice.CancelTimeoutTimer();
                            GUI_Enable();
                            if (gpTimer.Enabled)
                            {
                                connectedDevice.FlushMessageBuffer();
                                owner.StatusStripNeutral("Connection to device re-established");
                                if (connectedDevice.GetConnectionType() == ConnectionType.CAN)
                                {
                                    ConnectionState cs = connectedDevice.connectionState;
                                    connectedDevice.Close();
                                    connectedDevice.Open();
                                    connectedDevice.connectionState = cs;
                                }
                                state = DeviceAccessState.POLLING;
                            }
                        }
                        break;
                    case DeviceAccessState.READING_PARAMS:
                        // A reply that DeviceDataValue rejects is reported only after the first
                        // entry. At index 0 it is dropped silently, and the pending timeout still
                        // applies.
                        if (paramsList[messageIdx].ProcessReceivedData(msg, connectedDevice))
                        {
                            connectedDevice.CancelTimeoutTimer();
                            connectedDevice.FlushMessageBuffer();
                            ReadNextValue();
                        }
                        else if (messageIdx > 0)
                        {
                            owner.StatusStripFail("Error reading filter settings!");
                        }
                        break;
                    case DeviceAccessState.WRITING_PARAMS:
                        if (connectedDevice.IsWriteAck(paramsList[messageIdx].msgIndex, msg))
                        {
                            connectedDevice.CancelTimeoutTimer();
                            connectedDevice.FlushMessageBuffer();
                            WriteNextValue();
                        }
                        break;
                    case DeviceAccessState.STORING_PARAMS_NVM:
                        if (connectedDevice.IsWriteAck(MsgIndex.WP_WRITE_PARAMS, msg))
                        {
                            connectedDevice.CancelTimeoutTimer();
                            connectedDevice.FlushMessageBuffer();
                            Settings_WriteComplete();
                        }
                        break;
                    case DeviceAccessState.POLLING:
                        msg = connectedDevice.ExtractMessageData(MsgIndex.IS_GET_STATUS, msg);
                        if (msg != null)
                        {
                            connectedDevice.CancelTimeoutTimer();
                            connectedDevice.FlushMessageBuffer();
                            // Bit 0x100 of the status word gives the stability flag. For example,
                            // 0x0100 shows green and 0x0000 shows red.
                            uint data = (uint)msg;
                            bool motion_sig_is_stable = (data & 0x100u) > 0 ? true : false;  
                            owner.lbMotionDetectionSignalStable.ForeColor = motion_sig_is_stable ? Color.Green : Color.Red;
                            polling_case_doneflag = true;
                        }
                        // Any message without status data resets the label to its saved default
                        // colour.
                        if (!polling_case_doneflag)
                            owner.lbMotionDetectionSignalStable.ForeColor = signal_stab_default_color;
                        break;
                }
            }
        }

        /// <summary>
        /// While a connection check for polling is pending, each tick flushes the buffer and
        /// resends the check. CAN uses a shorter timeout argument here. Otherwise each tick
        /// requests IS_GET_STATUS every 200 ms.
        /// </summary>
        private void gpTimer_Tick(Object sender, System.EventArgs e)
        {
            if (state == DeviceAccessState.CHECK_CONNECTION_FOR_POLLING)
            {
                connectedDevice.FlushMessageBuffer();
                if (connectedDevice.GetConnectionType() == ConnectionType.SERIAL)
                {
                    int netAddr = connectedDevice.netAddress;
                    connectedDevice.SendMessage(MsgIndex.OP_SERIAL_OPEN_DEVICE, netAddr, CallBackIndex.NONE, 100, 1);
                }
                else
                {
                    connectedDevice.SendMessage(MsgIndex.FPN_GET_OK, CallBackIndex.NONE, 50, 1);
                }
            }
            else
            {
                state = DeviceAccessState.POLLING;
                connectedDevice.SendMessage(MsgIndex.IS_GET_STATUS, CallBackIndex.NONE, 100, 1);
            }
        }
        #endregion

        /// <summary>
        /// Shows the expected output rate: the selected filter's sps divided by 2 raised to the
        /// update-rate index. For example, 1200 SPS at update-rate index 2 gives 1200 / 4 = 300. A
        /// negative index, or an update-rate index above 7, shows "???". Serial and CAN connections
        /// then add a note about whether the line speed suits that rate.
        /// </summary>
        public void Display_Calculated_SPS()
        {
            if (
                (owner.cbFilterType.SelectedIndex < 0) ||
                (owner.cbFilterType.SelectedIndex > active_filter_list.Count) ||
                (owner.cbUpdateRate.SelectedIndex < 0) ||
                (owner.cbUpdateRate.SelectedIndex > 7)
               )
            {
                owner.tbExpectedSPS.Text = "???";
            }
            else
            {
                int conn_speed;
                float sps = (float)active_filter_list[owner.cbFilterType.SelectedIndex].sps / (float)Utils.Raise_2_To_Positive_Power((uint)owner.cbUpdateRate.SelectedIndex);
                owner.tbExpectedSPS.Text = sps.ToString() + " SPS\r\n";
                if (connectedDevice.GetConnectionType() == ConnectionType.SERIAL)
                {
                    conn_speed = connectedDevice.GetConnectionSpeed();
                    bool baudrate_condition_warning = true;

                    // Speeds above 115200, and rates below 100 SPS, keep the flag true without
                    // checking the table.
                    if ((conn_speed > Globals.SERIAL_BAUD_115200) || (sps < 100.0))
                    {
                        baudrate_condition_warning = true;
                    }
                    else
                    {
                        // For each listed baud rate, a rate above its limit clears the flag. For
                        // example, 400 SPS at 57600 is above 300. A speed not listed keeps the
                        // flag true.
                        switch (conn_speed)
                        {
                            case Globals.SERIAL_BAUD_115200:
                                if (sps > 600)
                                    baudrate_condition_warning = false;
                                break;
                            case Globals.SERIAL_BAUD_57600:
                                if (sps > 300)
                                    baudrate_condition_warning = false;
                                break;
                            case Globals.SERIAL_BAUD_38400:
                                if (sps > 200)
                                    baudrate_condition_warning = false;
                                break;
                            case Globals.SERIAL_BAUD_19200:
                                if (sps > 150)
                                    baudrate_condition_warning = false;
                                break;
                            case Globals.SERIAL_BAUD_9600:
                                if (sps > 100)
                                    baudrate_condition_warning = false;
                                break;
                        }
                    }
                    // A true flag gives the "should support" text in the success colour, and a
                    // false flag gives "may not support" in the fail colour.
                    if (baudrate_condition_warning)
                    {
                        owner.tbExpectedSPS.Text += "(baudrate=" + conn_speed.ToString() + " should support " + sps.ToString() + " SPS)";
                        owner.tbExpectedSPS.ForeColor = Globals.TEXT_COLOR_SUCCESS;
                    }
                    else
                    {
                        owner.tbExpectedSPS.Text += "(baudrate=" + conn_speed.ToString() + " may not support " + sps.ToString() + " SPS)";
                        owner.tbExpectedSPS.ForeColor = Globals.TEXT_COLOR_FAIL;
                    }
                }
                else if (connectedDevice.GetConnectionType() == ConnectionType.CAN)
                {
                    // The stored CAN speed is a PCAN baud-rate code, which is converted to kbit/s
                    // before the comparison.
                    conn_speed = PCANBus.GetSpeed_kbitsec((Peak.Can.Basic.TPCANBaudrate)(ushort)connectedDevice.GetConnectionSpeed());
                    bool baudrate_condition_warning = true;
                    // Only speeds under 250 kbit/s are checked against the table. For example, 125
                    // kbit/s at 700 SPS clears the flag.
                    if (conn_speed < 250)
                    {
                        switch (conn_speed)
                        {
                            case 125:
                                if (sps > 600)
                                    baudrate_condition_warning = false;
                                break;
                            case 50:
                                if (sps > 300)
                                    baudrate_condition_warning = false;
                                break;
                            case 20:
                                if (sps > 100)
                                    baudrate_condition_warning = false;
                                break;
                            case 10:
                                if (sps > 50)
                                    baudrate_condition_warning = false;
                                break;
                        }
                    }

                    if (baudrate_condition_warning)
                    {
                        owner.tbExpectedSPS.Text += "(bitrate = " + conn_speed.ToString() + "kbits/sec should support SPS)";
                        owner.tbExpectedSPS.ForeColor = Globals.TEXT_COLOR_SUCCESS;
                    }
                    else
                    {
                        owner.tbExpectedSPS.Text += "(bitrate = " + conn_speed.ToString() + "kbits/sec may not support SPS)";
                        owner.tbExpectedSPS.ForeColor = Globals.TEXT_COLOR_FAIL;
                    }
                }
            }
        }

        #region GUI
        /// <summary>
        /// Called once a connection check succeeds, so the filter and motion-detection groups can
        /// be used only after the device has answered.
        /// </summary>
        private void GUI_Enable()
        {
            owner.gbFilter.Enabled = true;
            owner.gbMotionDetection.Enabled = true;
        }
        #endregion
    }
}
