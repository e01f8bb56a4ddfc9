/*
 * Runs the calibration page for a connected weighing device: it reads a list of parameters into
 * form controls, writes changed ones back, can save them to NVM, runs zero, gain and
 * installation-zero calibrations, and between these polls net weight, gross weight, status and ADC
 * sample. The engine is a state machine on calState. gpTimer ticks send the request that starts a
 * cycle. Device replies come in through ReceivedMessageHandler and are marshalled onto the form's
 * thread, where RxMessageHandler sends the next request and moves the state on; timeouts follow
 * the same path into MessageTimeout. calsList pairs each device message with its control, and
 * calMessageIdx is the one cursor shared by reading and writing. A calibration request only sets a
 * flag, which is picked up when a polling round reaches its ADC-sample reply.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Arction.WinForms.Charting.Axes;
using System.Threading;
using System.Reflection;

namespace ZENRIVEX
{
    /// <summary>
    /// An instance owns a WinForms timer, so it must be disposed to stop ticks. Every control
    /// access runs on the form's thread, because replies and timeouts reach this class through
    /// BeginInvoke.
    /// </summary>
    class Calibrations : IDisposable 
    {
        #region Local Types
        /// <summary>
        /// The state names the request last sent or the reply now awaited; RxMessageHandler reads
        /// each incoming message according to this value.
        /// </summary>
        public enum CalibrationState
        {
            INIT,
            IDLE,
            CHECK_CONNECTION,
            CHECK_CONNECTION_FOR_POLLING,
            READING_PARAM,
            CHECK_TAC_FOR_PARAMS,
            WRITING_PARAM,
            STORING_DATA_NVM_TAC,
            STORING_DATA_NVM,
            POLLING_NET_WEIGHT, 
            /// <summary>
            /// An alias with the same underlying value as POLLING_NET_WEIGHT. The next member
            /// carries on counting from that shared value, so no state is added. A switch may use
            /// only one of the two names as a case label.
            /// </summary>
            POLLING_WEIGHT = POLLING_NET_WEIGHT,
            POLLING_GROSS_WEIGHT,
            POLLING_STATUS,
            POLLING_ADC_SAMPLE,
            CHECK_TAC_FOR_CAL,
            CAL_ZERO,
            UPDATE_ZC,
            CAL_GAIN,
            UPDATE_GC,
            INSTALLATION_ZERO,
            STOP
        };
        #endregion

        #region Fields

        /// <summary>
        /// Every request and every reply of this class goes through this connection.
        /// </summary>
        public Connection device;
        
        /// <summary>
        /// Chooses what a successful CHECK_CONNECTION reply leads to: true starts reading
        /// parameters, false starts writing them.
        /// </summary>
        bool reading_params = false;
        /// <summary>
        /// Cursor into calsList. It starts at -1 because the read and write steps increment it
        /// before use, so the first request uses entry 0.
        /// </summary>
        int calMessageIdx = -1;
        MainForm owner;
        System.Windows.Forms.Timer gpTimer;
        /// <summary>
        /// The order of this list is the order in which parameters are read and written.
        /// </summary>
        readonly List<DeviceDataValue> calsList;

        public CalibrationState calState = CalibrationState.INIT;
        /// <summary>
        /// True while the re-read after a write is running. It suppresses the "Wait ..." and "read"
        /// status messages so the write-success message stays visible.
        /// </summary>
        bool postWriteReadInProgress = false;

        // DELEGATES

        private delegate void CalMsgRxHandler(string data);
        private delegate string CalMsgTxHandler();
        #endregion

        // 1. TIMER TICK HANDLER
        void gpTimer_Tick(object sender, EventArgs e)
        {
            // A tick only starts a cycle or reacts to a stop; every later step of a sequence is
            // sent from RxMessageHandler when its reply arrives.
            switch (calState)
            {
                case CalibrationState.INIT:
                    // A device type ending in "-A" hides the tare options and the NV-zero
                    // checkbox.
                    bool singleDisplay = !device.deviceType.EndsWith("-A");

                    owner.pnlTareOptions.Visible = singleDisplay;
                    owner.cbZN.Visible = singleDisplay;

                    // Display-format controls are hidden on CAN connections and shown otherwise.
                    bool showTabDisplayOptions = device.GetConnectionType() == ConnectionType.CAN;

                    // DISPLAY INFORMATION
                    owner.cbRangeInfo.Visible = !showTabDisplayOptions;
                    owner.cbShowDp.Visible = !showTabDisplayOptions;
                    owner.lbEM100OF.Visible = !showTabDisplayOptions;

                    owner.btnReadCals.Enabled = true;

                    // StartCalParamRead leaves the state at CHECK_CONNECTION, so the next tick
                    // falls to the default branch and disables the timer. INIT therefore runs only
                    // once.
                    StartCalParamRead();
                    
                    break;
                // Entered after a polling timeout. Each tick flushes the buffer and asks again
                // until a reply moves the state back to polling.
                case CalibrationState.CHECK_CONNECTION_FOR_POLLING:
                    device.FlushMessageBuffer();
                    if (device.GetConnectionType() == ConnectionType.SERIAL)
                    {
                        int netAddr = device.netAddress;
                        device.SendMessage(MsgIndex.OP_SERIAL_OPEN_DEVICE, netAddr, CallBackIndex.NONE, device.EstimateResponseTime(), 1 /* RETRIES */);
                    }
                    else
                        device.SendMessage(MsgIndex.FPN_GET_OK, CallBackIndex.NONE, device.EstimateResponseTime(), 1 /* RETRIES */);
                    break;
                // Each tick while the state is still POLLING_NET_WEIGHT flushes the buffer and
                // sends a fresh net-weight request. Once that reply arrives, the state moves on
                // and the rest of the round is sent from RxMessageHandler.
                case CalibrationState.POLLING_NET_WEIGHT:
                    device.FlushMessageBuffer();
                    device.SendMessage(MsgIndex.GN_GET_NET_WEIGHT, CallBackIndex.NONE, device.EstimateResponseTime(), 1 /* RETRIES */);
                    break;
                // Timer_Stop_Polling depends on this branch: it sets STOP and re-enables the timer
                // so that this tick turns the timer off.
                case CalibrationState.STOP:
                    gpTimer.Enabled = false;
                    break;
                // These states are waiting for replies inside a polling round, so the tick sends
                // nothing and keeps the timer running for the next round.
                case CalibrationState.POLLING_GROSS_WEIGHT:
                case CalibrationState.POLLING_STATUS:
                case CalibrationState.POLLING_ADC_SAMPLE:
                    break;
                // During reading, writing and calibrating the timer is switched off.
                // Timer_Start_Polling_Weight switches it on again.
                default:
                    gpTimer.Enabled = false;
                    break;
            }
        }

        /// <summary>
        /// Cancels any pending timeout and flushes queued replies, so an earlier page's traffic is
        /// not read as an answer here. It then starts the timer at 5 ms, so the INIT branch runs
        /// right after construction.
        /// </summary>
        public Calibrations(MainForm mf, Connection c)
        {
            owner = mf;
            device = c;

            device.CancelTimeoutTimer();
            device.FlushMessageBuffer();

            gpTimer = new System.Windows.Forms.Timer();
            gpTimer.Tick += new EventHandler(gpTimer_Tick);
            gpTimer.Interval = 5;
            gpTimer.Enabled = true;

            calMessageIdx = -1;

            calState = CalibrationState.INIT;
            postWriteReadInProgress = false;

            // Limits for the CI and CM entries: six digits (±999999) on -A and -G models, five
            // digits (±99999) otherwise.
            int csMax, csMin;
            if (device.Is_Connected_To_EM100_A_or_G())      // -A and -G
            {
                csMax = 999999;
                csMin = -999999;
            }
            else
            {
                csMax = 99999;
                csMin = -99999;
            }

            // list of calibration parameters
            calsList = new List<DeviceDataValue>();
            // The DeviceDataValue overloads differ. Some take delegates that move the device value
            // into a control and back, some take a minimum and maximum, and some take only a
            // control and an optional display delegate.
            calsList.Add(new DeviceDataValue(MsgIndex.DP_GET_SET_DECIMAL_POINT_POS, owner.cbDP, owner.labelDecimalPointChange, WriteDpValToGui, ReadDpValFromGui));
            calsList.Add(new DeviceDataValue(MsgIndex.DS_GET_SET_DISPLAY_STEP, owner.cbDS, owner.labelStepSizeChange, WriteDsValToGui, ReadDsValFromGui));
            calsList.Add(new DeviceDataValue(MsgIndex.WT_GET_SET_WARMUP_TIME, owner.udWT, owner.labelWarmupTimeChange, null, ReadWtValFromGui));
            calsList.Add(new DeviceDataValue(MsgIndex.CI_GET_SET_MIN_VALUE, owner.tbCI, owner.labelMinOutputChange, csMin, 0));
            calsList.Add(new DeviceDataValue(MsgIndex.CM1_GET_SET_MAX_VAL_1, owner.tbCM1, owner.labelMaxOutputChange1, 1, csMax));
            calsList.Add(new DeviceDataValue(MsgIndex.CM2_GET_SET_MAX_VAL_2, owner.tbCM2, owner.labelMaxOutputChange2, 0, csMax));
            calsList.Add(new DeviceDataValue(MsgIndex.CM3_GET_SET_MAX_VAL_3, owner.tbCM3, owner.labelMaxOutputChange3, 0, csMax));
            calsList.Add(new DeviceDataValue(MsgIndex.MR_GET_SET_MULTI_RANGE, owner.rbMultiRange, owner.labelMultirangeChange, WriteMrValToGui, ReadMrValFromGui));
            calsList.Add(new DeviceDataValue(MsgIndex.ZR_GET_SET_ZERO_RANGE, owner.tbZR, owner.labelZeroRangeChange, 0, 999999));
            calsList.Add(new DeviceDataValue(MsgIndex.ZI_GET_SET_INITIAL_ZERO_RANGE, owner.tbZI, owner.labelInitialZeroChange, 0, 999999));
            calsList.Add(new DeviceDataValue(MsgIndex.ZT_GET_SET_ZERO_TRACKING, owner.udZT, owner.labelZeroTrackChange, WriteZtValToGui, ReadZtValFromGui));
            // A second entry for the CM1 message. Reading it again only refreshes the "1% of CM1"
            // label through WriteCM1_1pc.
            calsList.Add(new DeviceDataValue(MsgIndex.CM1_GET_SET_MAX_VAL_1, owner.lbCM1_1pc, WriteCM1_1pc));
            // This read fills tbTAC, which Send_TAC_Value parses before every write and every
            // calibration.
            calsList.Add(new DeviceDataValue(MsgIndex.CE_GET_SET_TAC_VAL, owner.tbTAC));
            calsList.Add(new DeviceDataValue(MsgIndex.ZC_GET_ADC_FOR_ZERO_CAL, owner.tbZC, WriteZCValToGui));
            calsList.Add(new DeviceDataValue(MsgIndex.GC_GET_ADC_FOR_GAIN_CAL, owner.tbGC, WriteGCValToGui));
            calsList.Add(new DeviceDataValue(MsgIndex.CG_EXEC_CAL_GAIN, owner.tbCG));
            // The absolute-zero range of -33000..33000 is the same range ReadAgMvValFromGui
            // accepts for the mV gain value.
            calsList.Add(new DeviceDataValue(MsgIndex.AZ_GET_SET_ABS_ZERO, owner.tbAZ, owner.labelAbsoluteZeroChange, -33000, 33000));
            calsList.Add(new DeviceDataValue(MsgIndex.AG_GET_SET_ABS_GAIN_MVV, owner.tbAgMv, owner.labelAbsoluteGainChange1, WriteAgMvValToGui, ReadAgMvValFromGui));
            calsList.Add(new DeviceDataValue(MsgIndex.AG_GET_SET_ABS_GAIN_INC, owner.tbAgInc, owner.labelAbsoluteGainChange2, WriteAgIncValToGui, ReadAgIncValFromGui));
            // Tare-mode, NV-tare and NV-zero parameters are listed only for models other than -A.
            if (!device.Is_Connected_To_EM100_A())
            {
                calsList.Add(new DeviceDataValue(MsgIndex.TM_GET_SET_TARE_MODE, owner.cbNegTare, owner.labelTareModeChange, WriteTmValToGui, ReadTmValFromGui));
                calsList.Add(new DeviceDataValue(MsgIndex.TN_GET_SET_NV_TARE, owner.cbTN, owner.labelNvTareChange, null, ReadTnValFromGui));
                calsList.Add(new DeviceDataValue(MsgIndex.ZN_GET_SET_NV_ZERO, owner.cbZN, owner.labelNvZeroChange, null, ReadZnValFromGui));
            }

            // need to show tab if display mode is off on USB Display (not applicable to a CAN device)
            if (device.GetConnectionType() == ConnectionType.SERIAL)
            {
                // On serial links, the preset tare comes back as a string with a decimal point,
                // and WriteSPValToGui builds the input mask from it.
                calsList.Add(new DeviceDataValue(MsgIndex.OF_GET_SET_OUTPUT_FORMAT, owner.cbRangeInfo, owner.labelOpFormatChange, WriteOfValToGui, ReadOfValFromGui));
                calsList.Add(new DeviceDataValue(MsgIndex.SP_GET_SET_PRESET_TARE, owner.mtbSP, owner.lbSPchange, WriteSPValToGui, ReadSPValFromGui));
            }
            else if (device.GetConnectionType() == ConnectionType.CAN)
            {
                // On CAN links, the preset tare is a plain integer, so the mask is cleared and a
                // 0..csMaxSP range is used.
                owner.mtbSP.Mask = "";
                int csMaxSP;
                if (device.Is_Connected_To_EM100_A() || device.Is_Connected_To_EM100_G())
                    csMaxSP = 999999;
                else
                    csMaxSP = 99999;

                // csMaxSP is 999999 for -A or -G models and 99999 otherwise, the same split as
                // csMax.
                calsList.Add(new DeviceDataValue(MsgIndex.SP_GET_SET_PRESET_TARE, owner.mtbSP, owner.lbSPchange, 0, csMaxSP));
            }

            // Edits to the preset-tare box are routed to the form's decimal-point change handler.
            owner.mtbSP.TextChanged += new EventHandler(owner.cbDP_SelectedIndexChanged);



            // The item index equals the decimal-point count sent to the device: WriteDpValToGui
            // sets SelectedIndex from it and ReadDpValFromGui sends SelectedIndex. For example,
            // index 2 shows "9999.99" on six-digit models and "999.99" on five-digit ones.
            owner.cbDP.Items.Clear();
            if (device.Is_Connected_To_EM100_A_or_G())
                owner.cbDP.Items.AddRange(new object[] {
                    "999999",
                    "99999.9",
                    "9999.99",
                    "999.999",
                    "99.9999",
                    "9.99999",
                    ".999999"});
            else
                owner.cbDP.Items.AddRange(new object[] {
                    "99999",
                    "9999.9",
                    "999.99",
                    "99.999",
                    "9.9999",
                    ".99999"});
        }

        /// <summary>
        /// Sets the state to STOP before disposing the timer. Any reply handled afterwards then
        /// falls to the default case and is ignored.
        /// </summary>
        protected virtual void Dispose(bool disp)
        {
            if (disp)
            {
                Timer_Stop_Polling();
                System.Threading.Thread.Sleep(100);
                gpTimer.Dispose();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Starts a full read of calsList. The connection check's reply begins the reading, and the
        /// last reply hands over to weight polling.
        /// </summary>
        public void StartCalParamRead()
        {
            calMessageIdx = -1;

            Timer_Stop_Polling();
            System.Threading.Thread.Sleep(100);
            // Timer_Stop_Polling sets STOP, but this call sets CHECK_CONNECTION at once. The next
            // tick then disables the timer through the default branch.
            Check_Connection_For_Reading_Params();

            if (!postWriteReadInProgress)
                owner.StatusStripNeutral("Wait ...");
        }

        void Check_Connection_For_Reading_Params()
        {
            device.FlushMessageBuffer();

            Check_Connection(true);
        }

        /// <summary>
        /// On serial links the device is opened by its network address; on other links an OK query
        /// is sent. The reply is judged in the CHECK_CONNECTION case of RxMessageHandler.
        /// </summary>
        void Check_Connection(bool reading_params)
        {
            this.reading_params = reading_params;
            calState = CalibrationState.CHECK_CONNECTION;
            if (device.GetConnectionType() == ConnectionType.SERIAL)
            {
                int netAddr = device.netAddress;
                device.SendMessage(MsgIndex.OP_SERIAL_OPEN_DEVICE, netAddr, CallBackIndex.NONE, device.EstimateResponseTime(), 1 /* RETRIES */);
            }
            else
                device.SendMessage(MsgIndex.FPN_GET_OK, CallBackIndex.NONE, device.EstimateResponseTime(), 1 /* RETRIES */);
        }


        /// <summary>
        /// Each call requests the next entry, and each good reply calls this again. With N entries,
        /// the call that raises the cursor to N ends the read instead of sending.
        /// </summary>
        void ReadNextCalibrationValue()
        {
            if (++calMessageIdx < calsList.Count)
            {
                device.SendMessage(calsList[calMessageIdx].msgIndex, CallBackIndex.NONE, device.EstimateResponseTime(), 1 /* RETRIES */);
                calState = CalibrationState.READING_PARAM;
            }
            else
            {
                if (!postWriteReadInProgress)
                    owner.StatusStripNeutral("Calibration values successfully read.");
                postWriteReadInProgress = false;
                // IDLE is set before polling restarts, so ValidateCalibrationValues stops refusing
                // (it returns false only while READING_PARAM).
                calState = CalibrationState.IDLE;

                // Runs only after every device value has been read, so the form can compare its
                // controls with a complete set.
                owner.CheckForCalChanges();

                Timer_Start_Polling_Weight();
            }
        }

        /// <summary>
        /// Uses the hasChanged flags set by ValidateCalibrationValues, so that method must have run
        /// since the last edit or nothing new is written.
        /// </summary>
        public void StartCalParameterWrite()
        {
            Timer_Stop_Polling();
            System.Threading.Thread.Sleep(100);

            calMessageIdx = -1;
            GetNextParamWrite();

            owner.StatusStripNeutral("Wait ...");
        }

        void GetNextParamWrite()
        {
            // just loop through re write settings
            do
            {
                // Skips entries that are not writable or not changed. The bounds check comes first
                // in the condition, so calsList is never indexed past its end.
                calMessageIdx++;

            } while (calMessageIdx < calsList.Count && (!calsList[calMessageIdx].isWritable || !calsList[calMessageIdx].hasChanged));

            if (calMessageIdx < calsList.Count)
            {
                // Every parameter write is preceded by sending the TAC value. Its acknowledgement
                // in CHECK_TAC_FOR_PARAMS triggers WriteNextParamValue.
                Send_TAC_Value();
                calState = CalibrationState.CHECK_TAC_FOR_PARAMS;
                return;
            }
            else
            {
                // After the last changed entry: if saving to NVM is ticked, TAC is sent, and its
                // acknowledgement leads to the save command. Otherwise the write ends here and all
                // values are re-read.
                if (owner.cbSaveToNVM.Checked)
                {
                    Send_TAC_Value();

                    calState = CalibrationState.STORING_DATA_NVM_TAC;
                    return;
                }
                else
                {
                    ParamWriteComplete();
                    // Set after ParamWriteComplete has posted its message, so the re-read keeps
                    // that message on the status strip.
                    postWriteReadInProgress = true;
                    StartCalParamRead();
                }
            }
        }

        /// <summary>
        /// Disables the send button and clears and disables the NVM checkbox, so a later write
        /// saves to NVM only if that box is ticked again.
        /// </summary>
        void ParamWriteComplete()
        {
            owner.btnSendCals.Enabled = false;

            if (owner.cbSaveToNVM.Checked)
                owner.StatusStripNeutral("Calibration values successfully written to NVM.");
            else
                owner.StatusStripNeutral("Calibration values successfully written.");

            owner.cbSaveToNVM.Enabled = false;
            owner.cbSaveToNVM.Checked = false;
        }

        void WriteNextParamValue()
        {
            DeviceDataValue ddv = calsList[calMessageIdx];

            // On serial links both absolute-gain entries send one combined text command built from
            // both text boxes. Whichever entry changed, the mV and increment values are therefore
            // sent together.
            if ((ddv.msgIndex == MsgIndex.AG_GET_SET_ABS_GAIN_MVV || 
                ddv.msgIndex == MsgIndex.AG_GET_SET_ABS_GAIN_INC) &&
                device.GetConnectionType() == ConnectionType.SERIAL)
            {
                int agMv;
                int agDiv;

                ReadAgMvValFromGui(out agMv);
                ReadAgIncValFromGui(out agDiv);

                // With the values 2000 and 30000, the text sent is "AG 2000 30000\r".
                device.SendMessage(string.Format("AG {0} {1}\r", agMv, agDiv), device.EstimateResponseTime(), 1 /* RETRIES */);
            }
            else
            {
                int retryms = device.EstimateResponseTime();
                // Other entries send the value held in currentValue, not the text in the control.
                device.SendMessage(calsList[calMessageIdx].msgIndex, ddv.currentValue, CallBackIndex.NONE, retryms, 1 /* RETRIES */);
            }

            // The acknowledgement for this message is matched in the WRITING_PARAM case against
            // the same calsList entry.
            calState = CalibrationState.WRITING_PARAM;
        }

        // 2. MESSAGE TIMEOUT HANDLER
        // --------------------------
        public void MessageTimeoutHandler(Connection c)
        {
            // BeginInvoke runs MessageTimeout on the form's thread, in order with reply handling
            // and timer ticks.
            owner.BeginInvoke((MethodInvoker)(() => { MessageTimeout(); }));
        }

        /// <summary>
        /// Also called directly when a write is refused, which then reports a writing error.
        /// </summary>
        public void MessageTimeout()
        {
            // Most failures reset the calibration controls through Cals_GUI_Init. A polling
            // failure only switches to reconnect mode.
            bool guiInit = true;

            switch (calState)
            {
                case CalibrationState.CHECK_CONNECTION:
                    owner.StatusStripFail("Error connecting to device!");
                    break;
                case CalibrationState.READING_PARAM:
                    owner.StatusStripFail("Error reading calibration settings!");
                    break;
                case CalibrationState.WRITING_PARAM:
                    owner.StatusStripFail("Error writing calibration settings!");
                    break;
                case CalibrationState.STORING_DATA_NVM:
                    owner.StatusStripFail("Error saving calibration settings!");
                    break;
                // The state is not changed here, so with the timer still running the tick keeps
                // sending connection checks.
                case CalibrationState.CHECK_CONNECTION_FOR_POLLING:
                    owner.StatusStripFail("Error connecting to device for polling!");
                    break;
                // A lost poll switches to CHECK_CONNECTION_FOR_POLLING. The timer stays on, so
                // each tick retries the connection, and the form's controls are left as they are.
                case CalibrationState.POLLING_NET_WEIGHT:
                case CalibrationState.POLLING_GROSS_WEIGHT:
                case CalibrationState.POLLING_STATUS:
                case CalibrationState.POLLING_ADC_SAMPLE:
                    calState = CalibrationState.CHECK_CONNECTION_FOR_POLLING;
                    owner.StatusStripFail("Error polling device!");
                    guiInit = false;
                    break;
                default:
                    owner.StatusStripFail("Error reading/writing calibration settings!");
                    break;
            }

            if (guiInit)
                owner.Cals_GUI_Init();
        }

        // 3. MESSAGE RECEIVED HANDLER
        // ---------------------------
        public void ReceivedMessageHandler(Connection c)
        {
            owner.BeginInvoke((MethodInvoker)(() => { RxMessageHandler(); }));
        }

        bool isDoingCal = false;
        MsgIndex calMsgIndex;

        /// <summary>
        /// Drains every queued message. Each message is read according to the state current when it
        /// is taken, so a message that changes the state changes how the next message in the same
        /// batch is read.
        /// </summary>
        public void RxMessageHandler()
        {
            object msgValue;

            while ((msgValue = device.GetMessage()) != null)
            {
                bool IsOpChecked = false;

                switch (calState)
                {
                    case CalibrationState.CHECK_CONNECTION:
                        IsOpChecked = false;
                        if (device.GetConnectionType() == ConnectionType.SERIAL)
                            msgValue = device.ExtractMessageData(MsgIndex.OP_SERIAL_OPEN_DEVICE, msgValue);
                        else if (device.GetConnectionType() == ConnectionType.CAN)
                            msgValue = Globals.IsValidEm100Model(Convert.ToInt32(device.ExtractMessageData(MsgIndex.FPN_GET_OK, msgValue)));

                        // Only a bool true counts as connected. Anything else is ignored, and the
                        // timeout reports the failure.
                        if (msgValue != null && msgValue.GetType() == typeof(bool))
                            IsOpChecked = (bool)msgValue;

                        if (IsOpChecked)
                        {
                            device.CancelTimeoutTimer();
                            GUI_Enable();
                            // For a read, ReadNextCalibrationValue sends the request for entry 0,
                            // because the cursor was reset to -1.
                            if (reading_params)
                            {
                                calState = CalibrationState.READING_PARAM;
                                ReadNextCalibrationValue();
                            }
                            else // writing
                            {
                                calState = CalibrationState.WRITING_PARAM;
                                WriteNextParamValue();
                            }
                        }
                        break;
                    case CalibrationState.CHECK_CONNECTION_FOR_POLLING:
                        IsOpChecked = false;
                        if (device.GetConnectionType() == ConnectionType.SERIAL)
                            msgValue = device.ExtractMessageData(MsgIndex.OP_SERIAL_OPEN_DEVICE, msgValue);
                        else if (device.GetConnectionType() == ConnectionType.CAN)
                            msgValue = Globals.IsValidEm100Model(Convert.ToInt32(device.ExtractMessageData(MsgIndex.FPN_GET_OK, msgValue)));

                        if (msgValue != null && msgValue.GetType() == typeof(bool))
                            IsOpChecked = (bool)msgValue;

                        if (IsOpChecked)
                        {
                            device.CancelTimeoutTimer();
                            GUI_Enable();
                            // Polling resumes only if the timer is still on. If polling was
                            // stopped in the meantime, the reply is accepted but nothing more is
                            // sent.
                            if (gpTimer.Enabled)
                            {
                                device.FlushMessageBuffer();
                                owner.StatusStripNeutral("Connection to device re-established");
                                if (device.GetConnectionType() == ConnectionType.CAN)
                                {
                                    // On CAN links the connection is closed and reopened;
                                    // connectionState is saved first and restored afterwards.
                                    ConnectionState restoreState = device.connectionState;
                                    device.Close();
                                    device.Open();
                                    device.connectionState = restoreState;
                                }

                                // The next tick sends the net-weight request that starts a new
                                // polling round.
                                calState = CalibrationState.POLLING_NET_WEIGHT;
                            }
                        }
                        break;
                    case CalibrationState.READING_PARAM:
                        {
                            DeviceDataValue currDDV = calsList[calMessageIdx];

                            // A false result at entry 0 is ignored, and the read waits for the
                            // right reply or a timeout. At a later entry it stops the read and
                            // falls back to polling.
                            if (currDDV.ProcessReceivedData(msgValue, device))
                            {
                                if (currDDV.msgIndex == MsgIndex.AZ_GET_SET_ABS_ZERO)
                                {
                                    int MV_x_10 = currDDV.deviceValue;
                                    // The absolute-zero value is also shown as a mV/V text with 4
                                    // places through Globals.mVVToString.
                                    owner.lbAZmVV.Text = "= " + Globals.mVVToString(MV_x_10, 4, true);
                                }

                                device.CancelTimeoutTimer();
                                ReadNextCalibrationValue();
                            }
                            else if (calMessageIdx > 0)
                            {
                                owner.StatusStripFail("Error reading calibration value!");
                                Timer_Start_Polling_Weight();
                            }
                        }
                        break;
                    case CalibrationState.CHECK_TAC_FOR_PARAMS:
                        // A TAC acknowledgement allows the pending parameter, still at
                        // calMessageIdx, to be written.
                        if (device.IsWriteAck(MsgIndex.CE_GET_SET_TAC_VAL, msgValue))
                        {
                            device.CancelTimeoutTimer();
                            WriteNextParamValue();
                        }
                        break;
                    case CalibrationState.WRITING_PARAM:
                        // An acknowledgement moves on to the next changed entry. A refusal reports
                        // a writing error through MessageTimeout, which resets the controls.
                        if (device.IsWriteAck(calsList[calMessageIdx].msgIndex, msgValue))
                        {
                            device.CancelTimeoutTimer();
                            GetNextParamWrite();
                        }
                        else if (device.IsWriteNAck(calsList[calMessageIdx].msgIndex, msgValue))
                        {
                            device.CancelTimeoutTimer();
                            MessageTimeout();
                        }
                        break;
                    case CalibrationState.STORING_DATA_NVM_TAC:
                        if (device.IsWriteAck(MsgIndex.CE_GET_SET_TAC_VAL, msgValue))
                        {
                            device.CancelTimeoutTimer();
                            // The save command gets 150 ms more than the normal estimated response
                            // time.
                            int csretryms = device.EstimateResponseTime() + 150;            // longer timeout because NVM takes a while
                            device.SendMessage(MsgIndex.CS_EXEC_CALIBRATION_SAVE, CallBackIndex.NONE, csretryms, 1 /* RETRIES */);
                            calState = CalibrationState.STORING_DATA_NVM;
                            owner.btnSaveCals.Enabled = false;
                        }
                        break;
                    case CalibrationState.STORING_DATA_NVM:
                        // After the save, every value is read back so the form shows what the
                        // device now holds.
                        if (device.IsWriteAck(MsgIndex.CS_EXEC_CALIBRATION_SAVE, msgValue))
                        {
                            device.CancelTimeoutTimer();
                            ParamWriteComplete();
                            postWriteReadInProgress = true;
                            StartCalParamRead();
                        }
                        break;
                    case CalibrationState.POLLING_NET_WEIGHT:
                        // A polling round is GN, then GG, then IS, then GS, then back to GN on the
                        // next tick. Each step is sent only while the timer is on, so stopping
                        // polling ends the round after the reply in progress.
                        msgValue = device.ExtractMessageData(MsgIndex.GN_GET_NET_WEIGHT, msgValue);
                        if (msgValue != null)
                        {
                            device.CancelTimeoutTimer();
                            // The weight is formatted with nof_dps, which WriteDpValToGui sets
                            // from the decimal-point parameter.
                            owner.tbNetWeight.Text = Globals.WeightToString((float)msgValue, device.nof_dps);
                            if (gpTimer.Enabled)
                            {
                                device.SendMessage(MsgIndex.GG_GET_GROSS_WEIGHT, CallBackIndex.NONE, device.EstimateResponseTime(), 1 /* RETRIES */);
                                calState = CalibrationState.POLLING_GROSS_WEIGHT;
                            }
                        }
                        break;
                    case CalibrationState.POLLING_GROSS_WEIGHT:
                        msgValue = device.ExtractMessageData(MsgIndex.GG_GET_GROSS_WEIGHT, msgValue);
                        if (msgValue != null)
                        {
                            device.CancelTimeoutTimer();
                            owner.tbGrossWeight.Text = Globals.WeightToString((float)msgValue, device.nof_dps);
                            if (gpTimer.Enabled)
                            {
                                device.SendMessage(MsgIndex.IS_GET_STATUS, CallBackIndex.NONE, device.EstimateResponseTime(), 1 /* RETRIES */);
                                calState = CalibrationState.POLLING_STATUS;
                            }
                        }
                        break;
                    case CalibrationState.POLLING_STATUS:
                        msgValue = device.ExtractMessageData(MsgIndex.IS_GET_STATUS, msgValue);
                        if (msgValue != null)
                        {
                            device.CancelTimeoutTimer();
                            // Bit 8 of the status word marks a stable signal. For example, 0x0105
                            // & 0x100 is non-zero, so the label turns green; 0x0005 turns it red.
                            bool isStable = ((uint)msgValue & 0x100) != 0;			// Check bit 8 - stable reading?
                            owner.labelSignalStable.ForeColor = isStable ? System.Drawing.Color.Green : System.Drawing.Color.Red;
                            if (gpTimer.Enabled)
                            {
                                device.SendMessage(MsgIndex.GS_GET_ADC_SAMPLE, CallBackIndex.NONE, device.EstimateResponseTime(), 1 /* RETRIES */);
                                calState = CalibrationState.POLLING_ADC_SAMPLE;
                            }
                        }
                        break;
                    case CalibrationState.POLLING_ADC_SAMPLE:
                        msgValue = device.ExtractMessageData(MsgIndex.GS_GET_ADC_SAMPLE, msgValue);
                        int adcData;
                        // A reply that is not an int shows "???" and leaves the timeout running.
                        if (msgValue is int)
                        {
                            device.CancelTimeoutTimer();

                            adcData = (int)msgValue;
                            owner.tbAdcSample.Text = adcData.ToString("N0");
                        }
                        else
                        {
                            owner.tbAdcSample.Text = "???";
                        }

                        // A requested calibration starts here, at the end of a full polling round,
                        // so its commands do not interleave with poll requests. Whichever branch
                        // runs, the sequence begins with a TAC send.
                        if (isDoingCal == true)
                        {
                            isDoingCal = false;

                            // A save request goes to STORING_DATA_NVM_TAC and shares the NVM path
                            // of the write sequence, which ends by re-reading all parameters.
                            if (calMsgIndex == MsgIndex.CS_EXEC_CALIBRATION_SAVE)
                                calState = CalibrationState.STORING_DATA_NVM_TAC;
                            else
                                calState = CalibrationState.CHECK_TAC_FOR_CAL;

                            Send_TAC_Value();       // check TAC value

                            break;
                        }

                        // Without a pending calibration, the round ends; the next tick sends the
                        // net-weight request.
                        calState = CalibrationState.POLLING_NET_WEIGHT;
                        break;
                    case CalibrationState.CHECK_TAC_FOR_CAL:
                        if (device.IsWriteAck(MsgIndex.CE_GET_SET_TAC_VAL, msgValue))
                        {
                            device.CancelTimeoutTimer();
                            // calMsgIndex, set by one of the Calibrate... methods, selects the
                            // command to send after the TAC acknowledgement.
                            switch (calMsgIndex)
                            {
                                case MsgIndex.CZ_EXEC_CAL_ZERO:
                                    calState = CalibrationState.CAL_ZERO;
                                    device.SendMessage(MsgIndex.CZ_EXEC_CAL_ZERO, CallBackIndex.NONE, device.EstimateResponseTime(), 1 /* RETRIES */);
                                    break;
                                case MsgIndex.CG_EXEC_CAL_GAIN:
                                    {
                                        calState = CalibrationState.CAL_GAIN;
                                        string mvvGainString = owner.tbCG.Text;
                                        // The gain figure is taken from tbCG as an integer;
                                        // int.Parse throws on text that is not an integer.
                                        int mvvGain = int.Parse(mvvGainString);
                                        device.SendMessage(MsgIndex.CG_EXEC_CAL_GAIN, mvvGain, CallBackIndex.NONE, device.EstimateResponseTime(), 1 /* RETRIES */);
                                    }
                                    break;
                                case MsgIndex.IZ_SET_ZERO_CORRECTION:
                                    {
                                        calState = CalibrationState.INSTALLATION_ZERO;
                                        device.SendMessage(MsgIndex.IZ_SET_ZERO_CORRECTION, CallBackIndex.NONE, device.EstimateResponseTime(), 1 /* RETRIES */);
                                    }
                                    break;
                                default:
                                    Timer_Start_Polling_Weight();
                                    break;
                            }
                        }
                        break;
                    case CalibrationState.CAL_ZERO:
                        if (device.IsWriteAck(MsgIndex.CZ_EXEC_CAL_ZERO, msgValue))
                        {
                            device.CancelTimeoutTimer();
                            // After the zero calibration is acknowledged, the new zero ADC count
                            // is read back for display.
                            device.SendMessage(MsgIndex.ZC_GET_ADC_FOR_ZERO_CAL, CallBackIndex.NONE, device.EstimateResponseTime(), 1 /* RETRIES */);
                            calState = CalibrationState.UPDATE_ZC;
                        }
                        break;
                    case CalibrationState.UPDATE_ZC:
                        msgValue = device.ExtractMessageData(MsgIndex.ZC_GET_ADC_FOR_ZERO_CAL, msgValue);
                        if (msgValue != null)
                        {
                            device.CancelTimeoutTimer();
                            int zc = (int)msgValue;
                            Display_ZC(zc);
                            owner.StatusStripNeutral("Zero calibration successful.");
                            // Save is enabled so the new calibration can be stored to NVM.
                            owner.btnSaveCals.Enabled = true;
                            Timer_Start_Polling_Weight();
                        }
                        break;
                    case CalibrationState.CAL_GAIN:
                        if (device.IsWriteAck(MsgIndex.CG_EXEC_CAL_GAIN, msgValue))
                        {
                            device.CancelTimeoutTimer();
                            device.SendMessage(MsgIndex.GC_GET_ADC_FOR_GAIN_CAL, CallBackIndex.NONE, device.EstimateResponseTime(), 1 /* RETRIES */);
                            calState = CalibrationState.UPDATE_GC;
                        }
                        else if (device.IsWriteNAck(MsgIndex.CG_EXEC_CAL_GAIN, msgValue))
                        {
                            device.CancelTimeoutTimer();
                            owner.StatusStripFail("Calibration attempt rejected!");
                            Timer_Start_Polling_Weight();
                        }
                        break;
                    case CalibrationState.UPDATE_GC:
                        msgValue = device.ExtractMessageData(MsgIndex.GC_GET_ADC_FOR_GAIN_CAL, msgValue);
                        if (msgValue != null)
                        {
                            device.CancelTimeoutTimer();
                            int gc = (int)msgValue;
                            Display_GC(gc);
                            owner.StatusStripNeutral("Gain / span calibration successful.");
                            owner.btnSaveCals.Enabled = true;
                            Timer_Start_Polling_Weight();
                        }
                        break;
                    case CalibrationState.INSTALLATION_ZERO:
                        if (device.IsWriteAck(MsgIndex.IZ_SET_ZERO_CORRECTION, msgValue))
                        {
                            device.CancelTimeoutTimer();
                            owner.StatusStripNeutral("Installation zero successfully set.");
                            owner.btnSaveCals.Enabled = true;
                            Timer_Start_Polling_Weight();
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// On serial links the preset is a string with a decimal point. Each '.' is kept in the
        /// mask and every other character becomes a required digit. For example, "012.50" gives the
        /// mask "000.00", and removing the dot gives the value 1250.
        /// </summary>
        bool WriteSPValToGui(Connection c, out int val)
        {
            val = 0;
            bool valid = false;

            if (c.extractedMsgData is string)
            {
                // PRESET AGREED AS STRING BECAUSE OF DECIMAL POINT

                var xxc = (string)c.extractedMsgData;

                StringBuilder sb = new StringBuilder();
                foreach (var cx in xxc)
                {
                    // to set mask
                    if (cx == '.')
                        sb.Append('.');
                    else
                        sb.Append('0');
                }

                owner.mtbSP.Mask = sb.ToString();
                owner.mtbSP.Text = xxc;

                valid = int.TryParse(xxc.Replace(".", ""), out val);

            }
            else if (c.extractedMsgData is int)
            {
                // CAN DEVICE PRESET DATA COMES INT UNIT

                owner.mtbSP.Mask = "";

                // On CAN links the preset comes as an int and is shown unformatted, with no mask.
                val = (int)c.extractedMsgData;
                owner.mtbSP.Text = val.ToString();

                valid = true;
            }

            return valid;
        }
        /// <summary>
        /// The inverse of the string form: the dots are removed before parsing, so "12.50" gives
        /// 1250.
        /// </summary>
        bool ReadSPValFromGui(out int sp)
        {
            var t3 = owner.mtbSP.Text.Replace(".", "");
            return int.TryParse(t3, out sp);
        }

        /// <summary>
        /// nof_dps is set even when the reply is not an int, and in that case it becomes 0. Polling
        /// uses it to format weights.
        /// </summary>
        bool WriteDpValToGui(Connection c, out int dp)
        {
            bool valid = false;
            dp = 0;

            if (c.extractedMsgData is int)
            {
                dp = (int)c.extractedMsgData;
                // SelectedIndex selects the display pattern, so values 0..5 or 0..6 match the
                // items added in the constructor.
                owner.cbDP.SelectedIndex = dp;
                valid = true;
            }

            // extra for reading decimal points
            c.nof_dps = dp;

            return valid;
        }

        bool WriteCM1_1pc(Connection c, out int cm1)
        {
            bool valid = false;
            cm1 = 0;

            if (c.extractedMsgData is int)
            {
                cm1 = (int)c.extractedMsgData;
                // Float division then truncation toward zero: 12345 becomes 123.45, then 123.
                int oneperc = (int)(cm1 / 100f);
                owner.lbCM1_1pc.Text = "1% of CM1 = " + oneperc.ToString();

                valid = true;
            }

            return valid;
        }

        bool WriteZCValToGui(Connection c, out int zc)
        {
            bool valid = false;
            zc = 0;

            if (c.extractedMsgData is int)
            {
                zc = (int)c.extractedMsgData;
                Display_ZC(zc);
                valid = true;
            }

            return valid;
        }

        private void Display_ZC(int zc)
        {
            owner.tbZC.Text = zc.ToString("N0");
        }

        bool WriteGCValToGui(Connection c, out int gc)
        {
            bool valid = false;
            gc = 0;

            if (c.extractedMsgData is int)
            {
                gc = (int)c.extractedMsgData;
                Display_GC(gc);
                valid = true;
            }

            return valid;
        }

        private void Display_GC(int gc)
        {
            owner.tbGC.Text = gc.ToString("N0");
        }

        bool ReadDpValFromGui(out int dp)
        {
            dp = owner.cbDP.SelectedIndex;
            return true;
        }

        bool WriteDsValToGui(Connection c, out int stepSize)
        {
            bool valid = false;
            stepSize = 0;

            if (c.extractedMsgData is int)
            {
                stepSize = (int)c.extractedMsgData;
                valid = false;

                // The item must start with "{n} inc". A value of 5 matches "5 inc..." but not "50
                // inc", because the space follows the number. If no item matches, the result is
                // invalid.
                string begins = string.Format("{0} inc", stepSize);
                foreach (string itmString in owner.cbDS.Items)
                {
                    if (itmString.StartsWith(begins))
                    {
                        owner.cbDS.SelectedItem = itmString;
                        valid = true;
                        break;
                    }
                }
            }

            return valid;
        }

        /// <summary>
        /// The inverse of WriteDsValToGui: the text before the first space is parsed, so "20 inc"
        /// gives 20. If nothing is selected, SelectedItem is null and this throws.
        /// </summary>
        bool ReadDsValFromGui(out int ds)
        {
            var sz = owner.cbDS.SelectedItem.ToString();
            var idx = sz.IndexOf(' ');
            ds = int.Parse(sz.Substring(0, idx));


            return true;
        }

        bool ReadWtValFromGui(out int wt)
        {
            // The cast from decimal drops any fraction.
            wt = (int)owner.udWT.Value;
            return true;
        }

        bool WriteMrValToGui(Connection c, out int mr)
        {
            bool valid = false;
            mr = 0;

            if (c.extractedMsgData is int)
            {
                mr = (int)c.extractedMsgData;
                // A non-zero value selects multi-range; zero selects multi-interval.
                bool ismulti = (mr != 0);
                owner.rbMultiRange.Checked = ismulti;
                owner.rbMultiInterval.Checked = !ismulti;

                valid = true;
            }

            return valid;
        }

        bool ReadMrValFromGui(out int mr)
        {
            mr = owner.rbMultiRange.Checked ? 1 : 0;

            return true;
        }

        bool WriteZtValToGui(Connection c, out int zt)
        {
            bool valid = false;
            zt = 0;

            if (c.extractedMsgData is int)
            {
                zt = (int)c.extractedMsgData;
                // The device value is twice the number shown, so 3 is shown as 1.5.
                owner.udZT.Value = (decimal)zt / 2;

                valid = true;
            }

            return valid;
        }

        bool ReadZtValFromGui(out int zt)
        {
            // The inverse: 1.5 is sent as 3. The cast truncates, so 1.25 would be sent as 2.
            decimal d = (owner.udZT.Value * 2);
            zt = (int)d;
            return true;
        }

        bool ReadZnValFromGui(out int zn)
        {
            zn = owner.cbZN.Checked ? 1 : 0;
            return true;
        }

        bool WriteTmValToGui(Connection c, out int tm)
        {
            bool valid = false;
            tm = 0;
            if (c.extractedMsgData is int)
            {
                tm = (int)c.extractedMsgData;
                // A clear bit 0 ticks the negative-tare box, and a clear bit 1 ticks
                // clear-preset-tare. So tm = 0 ticks both and tm = 3 ticks neither.
                bool pos = ((tm & 1) == 0);             // bit 1 is negative tare bit
                owner.cbNegTare.Checked = pos;

                bool cpt = ((tm & 2) == 0);             // bit 2 is clear preset tare bit
                owner.cbClearPresetTare.Checked = cpt;

                valid = true;
            }

            return valid;
        }

        bool ReadTmValFromGui(out int tm)
        {
            // The inverse of WriteTmValToGui: a ticked box gives a clear bit, so both ticked gives
            // 0 and neither ticked gives 3.
            tm = owner.cbNegTare.Checked ? 0 : 1;       // bit 1
            tm |= owner.cbClearPresetTare.Checked ? 0 : 2;      // bit 2

            return true;
        }

        bool ReadTnValFromGui(out int tn)
        {
            tn = owner.cbTN.Checked ? 1 : 0;
            return true;
        }

        bool WriteOfValToGui(Connection c, out int of)
        {
            bool valid = false;
            of = 0;
            if (c.extractedMsgData is int)
            {
                of = (int)c.extractedMsgData;
                // Bit 0 is range info and bit 1 is the decimal-point option. For example, of = 3
                // ticks both boxes.
                owner.cbRangeInfo.Checked = (of & 1) != 0;      // LSB is range info
                owner.cbShowDp.Checked = (of & 2) != 0;     // next bit is decimal point suppress

                valid = true;
            }

            return valid;
        }

        bool ReadOfValFromGui(out int of)
        {
            // The inverse packing: range info gives 1 and the decimal-point option gives 2.
            of = owner.cbRangeInfo.Checked ? 1 : 0;
            of |= owner.cbShowDp.Checked ? 2 : 0;
            return true;
        }

        bool WriteAgMvValToGui(Connection c, out int agMv)
        {
            bool valid = false;
            agMv = 0;

            if (c.extractedMsgData is int)
            {
                agMv = (int)c.extractedMsgData;
                valid = true;
            }
            else if (c.extractedMsgData is string)
            {
                // EM100-A AG QUERY COMES AS A STRING
                string[] split = ((string)c.extractedMsgData).Substring(1).Split(',');
                if (split.Length == 2)
                {
                    valid = int.TryParse(split[0], out agMv);
                }
                else
                {
                    agMv = 0;
                }
            }

            if (valid)
            {
                owner.tbAgMv.Text = agMv.ToString();
                // The label shows the mV gain as mV/V with 4 places, as for absolute zero.
                owner.lbAGmVV.Text = "= " + Globals.mVVToString(agMv, 4, true);
            }

            return valid;
        }

        bool ReadAgMvValFromGui(out int agMv)
        {
            return (int.TryParse(owner.tbAgMv.Text, out agMv) && agMv >= -33000 && agMv <= 33000);
        }

        bool WriteAgIncValToGui(Connection c, out int agInc)
        {
            bool valid = false;
            agInc = 0;

            if (c.extractedMsgData is int)
            {
                agInc = (int)c.extractedMsgData;
                valid = true;
            }
            else if (c.extractedMsgData is string)
            {
                // EM100-A AG QUERY COMES AS A STRING
                string[] split = ((string)c.extractedMsgData).Substring(1).Split(',');
                if (split.Length == 2)
                {
                    valid = int.TryParse(split[1], out agInc);
                }
                else
                {
                    agInc = 0;
                }
            }

            if (valid)
            {
                owner.tbAgInc.Text = agInc.ToString();
                // With 30000 the label reads "= 30,000 divs", depending on the culture's group
                // separator.
                owner.lbAGdivisions.Text = "= " + agInc.ToString("N0") + " divs";
            }

            return valid;
        }

        bool ReadAgIncValFromGui(out int agInc)
        {
            // Accepts 0..999999 increments; text that does not parse or is out of range returns
            // false.
            return (int.TryParse(owner.tbAgInc.Text, out agInc) && agInc >= 0 && agInc <= 999999);
        }

        /// <summary>
        /// Sets only a request flag. The zero calibration starts at the next ADC-sample reply, so
        /// it waits until weight polling reaches that step.
        /// </summary>
        public void CalibrateZeroPoint()
        {
            calMsgIndex = MsgIndex.CZ_EXEC_CAL_ZERO;
            isDoingCal = true;
        }

        /// <summary>
        /// Gain calibration is started the same way; the gain figure is read from tbCG only when
        /// the command is sent.
        /// </summary>
        public void CalibrateGainPoint()
        {
            calMsgIndex = MsgIndex.CG_EXEC_CAL_GAIN;
            isDoingCal = true;
        }

        public void SetInstallationZero()
        {
            calMsgIndex = MsgIndex.IZ_SET_ZERO_CORRECTION;
            isDoingCal = true;
        }

        /// <summary>
        /// A save request reached through polling goes straight to the NVM-save path, skipping the
        /// CHECK_TAC_FOR_CAL dispatch.
        /// </summary>
        public void StoreCalValuesToNVM()
        {
            calMsgIndex = MsgIndex.CS_EXEC_CALIBRATION_SAVE;
            isDoingCal = true;
        }

        // only valid values that are different to current values return true
        public bool ValidateCalibrationValues()
        {
            // While a read is running, device values are incomplete, so nothing counts as changed
            // or valid.
            if (calState == CalibrationState.READING_PARAM)
                return false;

            bool anyChanged = false;
            bool allValid = true;
            bool anyChangeKeysVisible = false;

            foreach (var ddv in calsList)
            {
                // Only visible, writable entries are checked, so entries on hidden controls keep
                // their last hasChanged flag.
                if (ddv.displayComponent.Visible && ddv.isWritable)
                {
                    if (ddv.GuiValueIsValid())
                    {
                        // VALUE IN CELL IS VALID (IS IN A VALID RANGE)
                        // SO NO RED HIGHLIGHT, OR RED FONT
                        if (ddv.displayComponent is TextBox || ddv.displayComponent is MaskedTextBox || ddv.displayComponent is NumericUpDown)
                            ddv.displayComponent.BackColor = Globals.VALID_CAL_VAL_COLOUR;

                        // hasChanged, which GetNextParamWrite uses, is updated only for valid
                        // entries. An invalid entry keeps its previous flag.
                        ddv.hasChanged = (ddv.currentValue != ddv.deviceValue);

                        anyChanged |= ddv.hasChanged;

                        // SET CHANGE SYMBOL VISIBLE OR NOT
                        if (ddv.changeComponent != null)
                        {
                            ddv.changeComponent.Visible = ddv.hasChanged;
                            anyChangeKeysVisible |= ddv.hasChanged;
                        }
                    }
                    else
                    {
                        // VALUE IN CELL IS NOT VALID (IS OUT A RANGE)
                        // SO HIGHLIGHT RED

                        ddv.displayComponent.BackColor = Globals.INVALID_CAL_VAL_COLOUR;
                        allValid = false;
                    }
                }
            }

            owner.labelValueChanged.Visible = anyChangeKeysVisible;
            owner.labelChangeSymbol.Visible = anyChangeKeysVisible;

            // True only when every checked entry is valid and at least one differs from the device
            // value.
            return (allValid && anyChanged);
        }

        void Send_TAC_Value()
        {
            // The TAC text comes from the last parameter read; int.Parse throws if the box holds
            // no integer.
            int tacVal = int.Parse(owner.tbTAC.Text);

            device.SendMessage(MsgIndex.CE_GET_SET_TAC_VAL, tacVal, CallBackIndex.NONE, device.EstimateResponseTime(), 1 /* RETRIES */);
        }

        /// <summary>
        /// The first tick at the 200 ms interval sends the net-weight request that starts a round.
        /// </summary>
        void Timer_Start_Polling_Weight()
        {
            calState = CalibrationState.POLLING_NET_WEIGHT;
            gpTimer.Interval = 200;
            gpTimer.Enabled = true;
        }

        void Timer_Stop_Polling()
        {
            calState = CalibrationState.STOP;
            // Callers that set another state right after this rely on the default tick branch to
            // disable the timer instead.
            gpTimer.Enabled = true;     // next tick in STOP state disables the timer
        }

        void GUI_Enable()
        {
            // The calibration group is enabled only while its checkbox is ticked; the status group
            // is always enabled.
            owner.gbCalScale.Enabled = owner.cbEnableCalibration.Checked;
            owner.gbCalScaleStatus.Enabled = true;
        }
    }
}
