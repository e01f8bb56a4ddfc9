/*
 * Drives the weighing tab as a polling state machine over a device connection. A 200 ms Windows
 * Forms timer starts each cycle by sending a status request. Replies are marshalled onto the UI
 * thread and passed to a family-specific handler, which updates labels and chains the next request
 * (status, optional extended status, gross, net, then tare or mV/V) until it restarts the timer.
 * Timeouts switch to a reconnect-probe state. Tare, zero, password, engineering-mode and
 * digital-output commands take over the same state variable. On RS485 they are queued and sent
 * only after a poll cycle finishes.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace ZENRIVEX
{
    /** Weighing-tab-specific code.
     */    
    public class Weighing : IDisposable
    {
        /// <summary>
        /// Form that owns the weighing controls; every label, button and status-strip update goes
        /// through it.
        /// </summary>
        MainForm          owner;
        /// <summary>
        /// Connection that every request goes through and every reply is read from; this class
        /// cancels its timeout timer, flushes its buffer and reopens it.
        /// </summary>
        Connection        device;
        /// <summary>
        /// Ticks on the UI thread every 200 ms. It is disabled while a request is outstanding and
        /// re-enabled by StartPollingWeight or by MessageTimeout, so usually only one request is in
        /// flight.
        /// </summary>
        System.Windows.Forms.Timer pollingTimer;
	    /// <summary>
	    /// Single state shared by the timer tick, the command senders, the timeout handler and both
	    /// reply handlers. It decides which MsgIndex the next reply is matched against.
	    /// </summary>
	    private WeighingState weighingState;
        /// <summary>
        /// False until the first TR2 status reply has been seen. It is never reset here, so the
        /// engineering-mode query runs once per instance.
        /// </summary>
        private bool tr2_initial_IS_read_done;
        /// <summary>
        /// Bit 3 (value 8) of the first TR2 status word, later passed to
        /// owner.TR2_Set_PW_EM_Controls.
        /// </summary>
        private bool tr2_initial_cal_mode_status;
        /// <summary>
        /// True when the first TR2 engineering-mode reply was non-zero; passed with the cal-mode
        /// flag to the form.
        /// </summary>
        private bool tr2_initial_eng_mode_status;

        /// <summary>
        /// Set when an RS485 command is waiting for the current poll cycle to end. The EM100
        /// handler clears it when it sends the command; non-RS485 sends clear it too.
        /// </summary>
        bool         is_rs485_cmd_ready;
        /// <summary>
        /// Command waiting to be sent when is_rs485_cmd_ready is true. It is only meaningful while
        /// that flag is set.
        /// </summary>
        MsgIndex     rs485_cmd;
        /// <summary>
        /// Protocol-specific mask built by SendDigitalOutput. It is sent immediately, or later from
        /// the RS485 queue.
        /// </summary>
        int digitalOutputMask;
        /// <summary>
        /// Output command remembered until the mask write is acknowledged. It is then converted to
        /// a protocol value and sent.
        /// </summary>
        DigitalOutputCommand digitalOutputCommand;

        /// <summary>
        /// States of the polling and command cycle. READING_* states wait for a data reply,
        /// SENDING_* states wait for a write ACK or NAK, and STOP keeps the timer off.
        /// </summary>
        private enum WeighingState
        {
            /// <summary>
            /// Waiting for the next timer tick, which will start a fresh status read;
            /// StartPollingWeight sets this.
            /// </summary>
            IDLE = 0,
            CHECK_CONNECTION_FOR_POLLING = 1,
            READING_STATUS = 2,
            READING_EXT_STATUS = 3,
            READING_GROSS = 4,
            READING_NET = 5,
            READING_TARE = 6,
            READING_TARE_OR_mVV = 7,
            SENDING_SET_TARE = 8,
            SENDING_RESET_TARE = 9,
            SENDING_SET_SYS_ZERO = 10,
            SENDING_RESET_SYS_ZERO = 11,
            SENDING_DIGITAL_OUTPUT_MASK = 12,
            SENDING_DIGITAL_OUTPUT_COMMAND = 13,
            /// <summary>
            /// These five states are reached only through the TR2 handler or through TR2 commands
            /// sent by SendMessageByIndex.
            /// </summary>
            READING_ENGINEERING_MODE_STATUS_TR2 = 14,
            SENDING_SET_PASSWORD_TR2 = 15,
            SENDING_RESET_PASSWORD_TR2 = 16,
            SENDING_SET_ENGINEERING_MODE_TR2 = 17,
            SENDING_RESET_ENGINEERING_MODE_TR2 = 18,
            STOP = 19,
        }

        /// <summary>
        /// Prepares the connection and the timer. It starts in the reconnect-probe state if the
        /// serial bus is open, otherwise in IDLE, so the first tick either probes the device or
        /// starts a status read.
        /// </summary>
        public Weighing(MainForm mf, Connection c)
        {
            owner = mf;
            device = c;

            // Clears any timeout and buffered data left from the previous user of the shared
            // connection before this tab starts its own request cycle.
            device.CancelTimeoutTimer();
            device.FlushMessageBuffer();

            // Only SerialBus.IsOpen is checked, even for non-serial connection types.
            if (SerialBus.IsOpen)
            {
                weighingState = WeighingState.CHECK_CONNECTION_FOR_POLLING;
            }
            else
                weighingState = WeighingState.IDLE;

	        pollingTimer = new System.Windows.Forms.Timer();
            // 200 ms between ticks. A busy cycle keeps the timer disabled, so the real poll rate
            // also depends on reply times.
            pollingTimer.Interval = 200;
	        pollingTimer.Tick += new EventHandler(PollingTimer_Tick);
            // Enabling the timer here means polling starts as soon as the object exists;
            // StopPollingWeight or Dispose is needed to end it.
            pollingTimer.Enabled = true;

        }


        // Called by OS timer.
        void PollingTimer_Tick(object sender, EventArgs e)
        {
            // Stays false in the STOP branch; only the probe branch reports a failed send.
            bool res = false;

            // Every tick first cancels the pending timeout and flushes the buffer. In the probe
            // state the timer keeps running, so each new probe supersedes the previous one.
            device.CancelTimeoutTimer();
            device.FlushMessageBuffer();

            switch (weighingState)
            {
            // Reconnect probing. The timer stays enabled, so a probe is sent every tick until the
            // EM100 or TR2 handler sees a positive reply and calls StartPollingWeight.
            case WeighingState.CHECK_CONNECTION_FOR_POLLING:
                // We're trying to re-establish connection to devide after a comm error.
                if (device.GetConnectionType() == ConnectionType.SERIAL)
                {
                    // Try sending a open message which returns OK if device is already open.
                    if (device.deviceFamily == DeviceFamily.TR2_CATALOG)
                    {
                        // TR2 devices on a serial link are probed with the same FPN_GET_OK request
                        // that non-serial links use.
                        res = device.SendMessage(MsgIndex.FPN_GET_OK, CallBackIndex.NONE, device.EstimateResponseTime(), 0);
                    }
                    else
                    {
                        int addr = device.netAddress;
                        // Non-TR2 serial devices are probed with an open request carrying the
                        // device's network address.
                        res = device.SendMessage(MsgIndex.OP_SERIAL_OPEN_DEVICE, addr, CallBackIndex.NONE, device.EstimateResponseTime(), 0);
                    }
                }
                else
                {
                    // CAN and other non-serial links use FPN_GET_OK. The EM100 handler turns its
                    // reply into a bool through Globals.IsValidEm100Model.
                    res = device.SendMessage(MsgIndex.FPN_GET_OK, CallBackIndex.NONE, device.EstimateResponseTime(), 0);
                }

                // Only a failed send is reported here. A send that succeeds but gets no reply is
                // handled by MessageTimeout.
                if (!res)
                {
                    owner.StatusStripFail("Failed to send message!");
                }
                break;

            // Entered after StopPollingWeight. Disabling again guards against a tick that was
            // already queued.
            case WeighingState.STOP:
                // We're on another tab clear polling.
                pollingTimer.Enabled = false;
                break;

            // Covers IDLE and every other state, so any tick that arrives mid-cycle also restarts
            // the cycle with a status request.
            default:
                // We're polling for weight display.
                pollingTimer.Enabled = false;      // Stop until message reponse gets us back here.
                // The send result is not checked on this path. If nothing comes back, the timeout
                // path moves the state to probing.
                res = device.SendMessage(MsgIndex.IS_GET_STATUS, CallBackIndex.NONE, device.EstimateResponseTime(), 1);
                // The state is set after sending. Replies are handled through BeginInvoke on this
                // same UI thread, so the reply handler cannot run before this assignment.
                weighingState = WeighingState.READING_STATUS;
                break;
            }           
        }

        // Stops polling and releases the timer.
        protected virtual void Dispose(bool disp)
        {
            // Only the explicit Dispose path releases anything; the class has no finalizer that
            // passes false.
            if (disp)
            {
                // Sets STOP before the timer is disposed, so a tick already queued sees STOP and
                // does nothing.
                StopPollingWeight();
                // On RS485 the UI thread is blocked for 100 ms before the timer is released.
                if (device.interfaceType == InterfaceType.RS485)
                {
                    Thread.Sleep(100);
                }
                pollingTimer.Dispose();
            }
        }

        // Implements IDisposable.Dispose().
        public void Dispose()
        {
            // Calls the protected overload with true and then tells the GC there is no finalizer
            // work left.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Sends a tare, zero, password or engineering-mode command and switches the state so the
        /// reply handler waits for its ACK or NAK. On RS485 the command is only queued until the
        /// current poll cycle ends.
        /// </summary>
        public void SendMessageByIndex(MsgIndex idx)
        {
            // Non-RS485 links send immediately, even if a poll request is still outstanding.
            if (device.interfaceType != InterfaceType.RS485)
            {
                // Drops any command still queued from an earlier RS485 use, so only this immediate
                // send is tracked.
                is_rs485_cmd_ready = false;

                // The timer and state change only when the send succeeds. After a failed send the
                // poll cycle continues and nothing tracks the command.
                if (device.SendMessage(idx, CallBackIndex.NONE, device.EstimateResponseTime(), 1))
                {
                    pollingTimer.Enabled = false;      // Stop until message reponse gets us back here.
                    // The mV/V tare commands share the weight-tare states. Any MsgIndex not listed
                    // still stops the timer but leaves the state unchanged.
                    switch (idx)
                    {
                        case MsgIndex.ST_EXEC_SET_TARE:
                            weighingState = WeighingState.SENDING_SET_TARE;
                            break;

                        case MsgIndex.RT_EXEC_RESET_TARE:
                            weighingState = WeighingState.SENDING_RESET_TARE;
                            break;

                        case MsgIndex.SZ_EXEC_SET_SYS_ZERO:
                            weighingState = WeighingState.SENDING_SET_SYS_ZERO;
                            break;

                        case MsgIndex.RZ_EXEC_RESET_SYS_ZERO:
                            weighingState = WeighingState.SENDING_RESET_SYS_ZERO;
                            break;

                        // Same state as ST_EXEC_SET_TARE. The EM100 handler tells the two apart by
                        // reading the MsgIndex stored in btnSetTare.Tag.
                        case MsgIndex.TMV_EXEC_SET_TARE_MVV:
                            weighingState = WeighingState.SENDING_SET_TARE;
                            break;

                        case MsgIndex.RMV_EXEC_RESET_TARE_MVV:
                            weighingState = WeighingState.SENDING_RESET_TARE;
                            break;

                        // Password and engineering-mode states are handled only by the TR2 reply
                        // handler.
                        case MsgIndex.PW_CAL_MODE_PASSWORD_632111:
                            weighingState = WeighingState.SENDING_SET_PASSWORD_TR2;
                            break;

                        case MsgIndex.PW_CAL_MODE_PASSWORD_0:
                            weighingState = WeighingState.SENDING_RESET_PASSWORD_TR2;
                            break;

                        case MsgIndex.EM_SET_ENGINEERING_MODE:
                            weighingState = WeighingState.SENDING_SET_ENGINEERING_MODE_TR2;
                            break;

                        case MsgIndex.EM_RESET_ENGINEERING_MODE:
                            weighingState = WeighingState.SENDING_RESET_ENGINEERING_MODE_TR2;
                            break;
                    }
                }
            }
            else
            {
                // A newer call overwrites an unsent queued command, so at most one RS485 command
                // waits at a time.
                rs485_cmd = idx;
                is_rs485_cmd_ready = true;
            }

            // Shown on every call, including when the send failed or the command was only queued.
            owner.StatusStripNeutral("Wait ...");
        }


        /* Creates mask setting both, one or none of digital outputs in the 
         * format needed by the choosen communication interface protocol.
         */
        int Get_Digital_Output_Mask(Connection c, DigitalOutputMask dom)
        {
            int mask = 0; 

            // Serial connections and all others use different values for the same selection; an
            // unlisted enum value gives 0.
            if (c.GetConnectionType() == ConnectionType.SERIAL)
            // 'SERIAL_COM_ANYBUS' uses 'SERIAL_COM' transport protocol.
            {
                switch (dom)
                {
                    case DigitalOutputMask.BOTH_DISABLED:
                        mask = 0;
                        break;

                    case DigitalOutputMask.OP1_ONLY_ENABLED:
                        mask = 1;
                        break;

                    case DigitalOutputMask.OP2_ONLY_ENABLED:
                        // On serial, output 2 alone is 10 and both outputs are 11.
                        mask = 10;
                        break;

                    case DigitalOutputMask.BOTH_ENABLED:
                        mask = 11;
                        break;
                }
            }
            else
            // SERIAL_USB, SERIAL_COM_BUS, CAN, and CAN_TR2.
            {
                switch (dom)
                {
                    case DigitalOutputMask.BOTH_DISABLED:
                        mask = 0;
                        break;

                    case DigitalOutputMask.OP1_ONLY_ENABLED:
                        mask = 1;
                        break;

                    case DigitalOutputMask.OP2_ONLY_ENABLED:
                        // Elsewhere each output is one bit: OP1 = 1, OP2 = 2, both = 1 | 2 = 3.
                        mask = 2;
                        break;

                    case DigitalOutputMask.BOTH_ENABLED:
                        mask = 3;
                        break;
                }
            }
            // Example: OP2_ONLY_ENABLED gives 10 on a serial connection and 2 on CAN.
            return mask;
        }

        /* Creates digital output command required by the choosen communication interface protocol.
         */
        int Get_Digital_Output_Command(Connection c, DigitalOutputCommand doc)
        {
            // Both OFF commands give 0 and OP1_ON gives 1. Only OP2_ON depends on the connection
            // type, matching the OP2 mask value on each type.
            int cmd = 0;

            switch (doc)
            {
                case DigitalOutputCommand.OP1_OFF:
                    cmd = 0;
                    break;

                case DigitalOutputCommand.OP1_ON:
                    cmd = 1;
                    break;

                // OFF is 0 for either output, because the mask already chose which output the
                // command applies to.
                case DigitalOutputCommand.OP2_OFF:
                    cmd = 0;
                    break;

                case DigitalOutputCommand.OP2_ON:
                    // Example: OP2_ON gives 10 on serial and 2 otherwise, the same value as the
                    // OP2-only mask.
                    if (c.GetConnectionType() == ConnectionType.SERIAL)
                    {                        
                        cmd = 10;
                    }
                    else
                    // SERIAL_USB, SERIAL_COM_BUS, CAN, and CAN_TR2.
                    {
                        cmd = 2;
                    }
                    break;
            }
            return cmd;
        }

        /* Sets mask and send digital output command to scale's digital output example  */
        public void SendDigitalOutput(DigitalOutputCommand cmd)
        {          
            // Stored now because the command value is sent only after the mask write is
            // acknowledged, in a later reply-handler call.
            digitalOutputCommand = cmd;

            // User selects to switch just one digital output,either DO1 or DO2.
            if (cmd == DigitalOutputCommand.OP1_OFF || cmd == DigitalOutputCommand.OP1_ON)
            {
                // Set just DO1 in digital output mask.
                digitalOutputMask = Get_Digital_Output_Mask(device, DigitalOutputMask.OP1_ONLY_ENABLED);
            }
            else
            {
                // Set just DO2 in digital output mask.
                digitalOutputMask = Get_Digital_Output_Mask(device, DigitalOutputMask.OP2_ONLY_ENABLED);
            }
           
            // The mask goes out now, or is queued for RS485. Either way the reply handler then
            // sends the command from digitalOutputCommand.
            if (device.interfaceType != InterfaceType.RS485)
            {
                is_rs485_cmd_ready = false;

                // Uses the overload that carries a value, here the mask just computed for this
                // connection type.
                if (device.SendMessage(MsgIndex.OM_GET_SET_DIGITAL_OUTPUT_MASK, digitalOutputMask, CallBackIndex.NONE, device.EstimateResponseTime(), 1))
                {
                    pollingTimer.Enabled = false;      // Stop until message reponse gets us back here.
                    weighingState = WeighingState.SENDING_DIGITAL_OUTPUT_MASK;
                }
            }
            else
            {
                // The RS485 dispatch sends digitalOutputMask, not a value captured here, so a
                // later call can change the mask before it goes out.
                rs485_cmd = MsgIndex.OM_GET_SET_DIGITAL_OUTPUT_MASK;
                is_rs485_cmd_ready = true;
            }

            owner.StatusStripNeutral("Wait ...");
        }


        /// <summary>
        /// Ends a cycle. IDLE makes the next tick start a fresh status read, and re-enabling the
        /// timer schedules that tick.
        /// </summary>
        private void StartPollingWeight()
        {
            this.weighingState = WeighingState.IDLE;
            pollingTimer.Enabled = true;
        }

        /// <summary>
        /// STOP makes any queued tick do nothing. Polling resumes only when StartPollingWeight
        /// runs.
        /// </summary>
        private void StopPollingWeight()
        {
            this.weighingState = WeighingState.STOP;
            pollingTimer.Enabled = false;
        }

        /// <summary>
        /// Can be called off the UI thread. BeginInvoke queues MessageTimeout on the form's thread
        /// and returns at once.
        /// </summary>
        public void MessageTimeoutHandler(Connection c)
        {
            // The Connection argument is ignored; the class always works with its own device.
            owner.BeginInvoke((MethodInvoker)delegate() { MessageTimeout(); });
        }

        /// <summary>
        /// On a timeout during a poll or command, it switches to probing and reports a polling
        /// error. On a timeout while already probing, it reports a connection error and calls
        /// owner.Weighing_GUI_Init.
        /// </summary>
        public void MessageTimeout()
        {
            // Starts true and is cleared only on the path that starts probing, so
            // owner.Weighing_GUI_Init runs only when a probe timed out.
            bool diconnect = true;

            // The probe state leaves the timer running, so probing continues after this report.
            if (weighingState == WeighingState.CHECK_CONNECTION_FOR_POLLING)
            {
                owner.StatusStripFail("Error connecting to device for polling!");
            }
            else
            {
                // Any other state means a poll or command got no reply. The timer is restarted so
                // ticks begin sending probes.
                weighingState = WeighingState.CHECK_CONNECTION_FOR_POLLING;
                pollingTimer.Enabled = true;
                owner.StatusStripFail("Error polling device!");
                diconnect = false;
            }

            if (diconnect)
            {
                owner.Weighing_GUI_Init();
            }          
        }

        /// <summary>
        /// Picks the TR2 or EM100 handler from the device family and queues it on the UI thread
        /// with BeginInvoke.
        /// </summary>
        public void ReceivedMessageHandler(Connection c)
        {
            // The family is read from the Connection argument here, while the handlers themselves
            // use the device field.
            if (c.deviceFamily == DeviceFamily.TR2_CATALOG)
            {
                owner.BeginInvoke((MethodInvoker)delegate() { Weighing_TR2_MessageHandler(); });
            }
            else
            {
                owner.BeginInvoke((MethodInvoker)delegate() { Weighing_EM100_MessageHandler(); });
            }
        }

        // Called when device message is received.
        public void Weighing_EM100_MessageHandler()
        {
            // Drains every queued reply, handling each one against the current state. A state
            // change made while handling one reply affects how the next reply in the same loop is
            // matched.
            object response;

            // Poll until no more messages in the queue.
            while ((response = device.GetMessage()) != null)
            {
                // Runs for every reply, so the weighing controls become usable as soon as the
                // device answers.
                GUI_Enable();

                switch (weighingState)
                {
                    // A reply while probing counts only if it converts to true. Anything else
                    // leaves the state and timer as they are, and the next tick probes again.
                    case WeighingState.CHECK_CONNECTION_FOR_POLLING:
                        // Check if connection to device has been re-established.
                        bool connectOk = false;
                        // Serial replies are read as the open-device reply. CAN replies to
                        // FPN_GET_OK are converted to an integer and checked by
                        // Globals.IsValidEm100Model. Other connection types leave response
                        // unchanged.
                        if (device.GetConnectionType() == ConnectionType.SERIAL)
                        {                            
                            // Look for reply from device indicating it has been opened.
                            response = device.ExtractMessageData(MsgIndex.OP_SERIAL_OPEN_DEVICE, response);
                        }
                        else if (device.GetConnectionType() == ConnectionType.CAN)
                        {
                            // Testing with known command.
                            response = Globals.IsValidEm100Model(Convert.ToInt32(device.ExtractMessageData(MsgIndex.FPN_GET_OK, response)));
                        }

                        // A non-bool result, including null, leaves connectOk false.
                        if (response is bool) connectOk = (bool)response;

                        if (connectOk)
                        {
                            device.CancelTimeoutTimer();
                            owner.StatusStripNeutral("Connection to device re-established");

                            // Only CAN reopens the channel. Saving and restoring connectionState
                            // keeps the value from before Close and Open.
                            if (device.GetConnectionType() == ConnectionType.CAN)
                            {
                                // Close and open channel to reset pending messages.
                                ConnectionState connectionState = device.connectionState;
                                device.Close();
                                device.Open();
                                device.connectionState = connectionState;
                            }

                            // Probing ends here; the next tick starts a normal status read.
                            StartPollingWeight();
                        }
                        break;

                    // Each cycle starts here. A null extraction means the reply did not match, so
                    // the state stays and the loop waits for another reply.
                    case WeighingState.READING_STATUS:                        
                        // Status is always requested.
                        response = device.ExtractMessageData(MsgIndex.IS_GET_STATUS, response);
                        if (response != null)
                        {
                            device.CancelTimeoutTimer();
                            device.FlushMessageBuffer();

                            // The cast requires ExtractMessageData to return a boxed uint for
                            // IS_GET_STATUS; any other type throws InvalidCastException.
                            uint is_status = (uint)response;
                            IS_Display_Status(is_status, device.deviceFamily);

                            // Serial connections skip the extended-status step and go straight to
                            // gross weight.
                            if (device.GetConnectionType() == ConnectionType.SERIAL)
                            {
                                device.SendMessage(MsgIndex.GG_GET_GROSS_WEIGHT, CallBackIndex.NONE, device.EstimateResponseTime(), 1);
                                weighingState = WeighingState.READING_GROSS;
                            }
                            else
                            {
                                // Non-serial connections read extended status first; its two low
                                // bits decide whether gross and net are read at all.
                                device.SendMessage(MsgIndex.GET_EXT_STATUS, CallBackIndex.NONE, device.EstimateResponseTime(), 1);
                                weighingState = WeighingState.READING_EXT_STATUS;
                            }
                        }
                        break;

                    // Only reached on non-serial connections, because the serial path goes
                    // straight to READING_GROSS.
                    case WeighingState.READING_EXT_STATUS:                       
                        // Only SERIAL_USB, SERIAL_COM_BUS, CAN, and CAN_TR2 use this message.
                        response = device.ExtractMessageData(MsgIndex.GET_EXT_STATUS, response);
                        if (response != null)
                        {
                            device.CallBackCleanUp();
                            int ext_status = (int)response;

                            // With both low bits clear, reading continues normally with gross
                            // weight.
                            if ((ext_status & 3) == 0)
                            {
                                device.SendMessage(MsgIndex.GG_GET_GROSS_WEIGHT, CallBackIndex.NONE, device.EstimateResponseTime(), 1);
                                weighingState = WeighingState.READING_GROSS;
                            }
                            else
                            {
                                float w;

                                // Bit 0 set gives -2e+09 and otherwise bit 1 is set, giving
                                // +2e+09. Example: ext_status 2 shows +2e+09 in both gross and
                                // net.
                                if ((ext_status & 1) != 0)
                                    w = -2e+09f;
                                else
                                    w = 2e+09f;

                                // This WeightToString call passes no decimal-places count, unlike
                                // the gross and net readings.
                                string eout = Globals.WeightToString(w);

                                owner.labelGross.Text = eout;
                                owner.labelNet.Text = eout;

                                // The gross and net reads are skipped, but the cycle still
                                // restarts. With the tare option it goes back to status; otherwise
                                // it reads mV/V and then finishes normally.
                                if (owner.rbDisplayTare.Checked)
                                {
                                    // Polling single values gross, net and tare.
                                    device.SendMessage(MsgIndex.IS_GET_STATUS, CallBackIndex.NONE, device.EstimateResponseTime(), 1);
                                    weighingState = WeighingState.READING_STATUS;
                                }
                                else
                                {
                                    // Polling single mV/V value.
                                    device.SendMessage(MsgIndex.GMV_GET_NET_MVV, CallBackIndex.NONE, device.EstimateResponseTime(), 1);
                                    weighingState = WeighingState.READING_TARE_OR_mVV;
                                }
                            }
                        }
                        break;

                    // A gross reply updates its label with the device's decimal places, then
                    // requests net.
                    case WeighingState.READING_GROSS:
                        response = device.ExtractMessageData(MsgIndex.GG_GET_GROSS_WEIGHT, response);
                        if (response != null)
                        {
                            device.CallBackCleanUp();
                            // The cast requires a boxed float reply.
                            owner.labelGross.Text = Globals.WeightToString((float)response, device.nof_dps);
                            device.SendMessage(MsgIndex.GN_GET_NET_WEIGHT, CallBackIndex.NONE, device.EstimateResponseTime(), 1);
                            weighingState = WeighingState.READING_NET;
                        }
                        break;

                    // A net reply updates its label, then requests tare or mV/V depending on the
                    // radio button at this moment.
                    case WeighingState.READING_NET:
                        response = device.ExtractMessageData(MsgIndex.GN_GET_NET_WEIGHT, response);
                        if (response != null)
                        {
                            device.CallBackCleanUp();
                            owner.labelNet.Text = Globals.WeightToString((float)response, device.nof_dps);

                            // The same radio button is checked again when the reply arrives. If
                            // the user changes it in between, the extraction looks for the other
                            // message.
                            MsgIndex msg_index = owner.rbDisplayTare.Checked ? MsgIndex.GT_GET_TARE_WEIGHT : MsgIndex.GMV_GET_NET_MVV;
                            device.SendMessage(msg_index, CallBackIndex.NONE, device.EstimateResponseTime(), 1);
                            weighingState = WeighingState.READING_TARE_OR_mVV;
                        }
                        break;

                    // Last poll step. After showing the value, it either sends a queued RS485
                    // command or ends the cycle.
                    case WeighingState.READING_TARE_OR_mVV:
                        //Both SERIAL_COM and SERIAL_COM_BUS can read mVV.
                        if (owner.rbDisplayTare.Checked)
                        {
                            response = device.ExtractMessageData(MsgIndex.GT_GET_TARE_WEIGHT, response);
                        }
                        else
                        {                           
                            response = device.ExtractMessageData(MsgIndex.GMV_GET_NET_MVV, response);
                        }

                        // Both the tare and mV/V values go into lbWeighTare, so that one label
                        // shows whichever the user chose.
                        if (response != null)
                        {
                            device.CallBackCleanUp();
                            if (owner.rbDisplayTare.Checked)
                                owner.lbWeighTare.Text = Globals.WeightToString((float)response, device.nof_dps);
                            else
                                owner.lbWeighTare.Text = Globals.mVVToString((Int32)response, 4u, false);

                            // Queued RS485 commands are sent only here, between poll cycles. The
                            // timer is still disabled, so the command's reply is the next one
                            // handled.
                            if(is_rs485_cmd_ready)                            
                            {
                                is_rs485_cmd_ready = false;
                                switch(rs485_cmd)
                                {
                                    // Each case sets the wait state before sending, mirroring
                                    // SendMessageByIndex.
                                    case MsgIndex.ST_EXEC_SET_TARE:
                                    case MsgIndex.TMV_EXEC_SET_TARE_MVV:
                                        weighingState = WeighingState.SENDING_SET_TARE;
                                        device.SendMessage(rs485_cmd, CallBackIndex.NONE, device.EstimateResponseTime(), 1);
                                        break;

                                    case MsgIndex.RT_EXEC_RESET_TARE:
                                    case MsgIndex.RMV_EXEC_RESET_TARE_MVV:
                                        weighingState = WeighingState.SENDING_RESET_TARE;
                                        device.SendMessage(rs485_cmd, CallBackIndex.NONE, device.EstimateResponseTime(), 1);
                                        break;

                                    case MsgIndex.SZ_EXEC_SET_SYS_ZERO:
                                        weighingState = WeighingState.SENDING_SET_SYS_ZERO;
                                        device.SendMessage(rs485_cmd, CallBackIndex.NONE, device.EstimateResponseTime(), 1);
                                        break;

                                    case MsgIndex.RZ_EXEC_RESET_SYS_ZERO:
                                        weighingState = WeighingState.SENDING_RESET_SYS_ZERO;
                                        device.SendMessage(rs485_cmd, CallBackIndex.NONE, device.EstimateResponseTime(), 1);
                                        break;

                                    // Sends the stored digitalOutputMask. Its ACK then triggers
                                    // the output command, just as on other links.
                                    case MsgIndex.OM_GET_SET_DIGITAL_OUTPUT_MASK:
                                        weighingState = WeighingState.SENDING_DIGITAL_OUTPUT_MASK;
                                        device.SendMessage(MsgIndex.OM_GET_SET_DIGITAL_OUTPUT_MASK, digitalOutputMask, CallBackIndex.NONE, device.EstimateResponseTime(), 1);
                                        break;


                                    // Queued password or engineering-mode commands also land here,
                                    // so the cycle restarts without sending them.
                                    default:     // Should never get here.                                        
                                        StartPollingWeight();
                                        break;
                                }
                            }
                            else
                            {
                                // All done so start next cycle.
                                StartPollingWeight();
                            }
                        }
                        break;

                    // Set-tare ACK or NAK. Any other reply leaves the state unchanged, and the
                    // loop waits for another reply.
                    case WeighingState.SENDING_SET_TARE:
                        // The button's Tag holds the MsgIndex that was sent, ST or TMV, so the ACK
                        // is matched against the right one. A Tag that is not a MsgIndex throws on
                        // this cast.
                        MsgIndex idx_st = (MsgIndex)owner.btnSetTare.Tag;
                        if (device.IsWriteAck(idx_st, response))
                        {
                            device.CallBackCleanUp();
                            owner.StatusStripNeutral("Tare set.");
                            StartPollingWeight();
                        }
                        else if (device.IsWriteNAck(idx_st, response))
                        {
                            device.CallBackCleanUp();
                            owner.StatusStripFail("Tare command rejected.");
                            StartPollingWeight();
                        }
                        break;

                    // Same pattern for reset tare, using btnResetTare.Tag to choose between RT and
                    // RMV.
                    case WeighingState.SENDING_RESET_TARE:
                        MsgIndex idx_rt = (MsgIndex)owner.btnResetTare.Tag;
                        if (device.IsWriteAck(idx_rt, response))
                        {
                            device.CallBackCleanUp();
                            owner.StatusStripNeutral("Tare reset.");
                            StartPollingWeight();
                        }
                        else if (device.IsWriteNAck(idx_rt, response))
                        {
                            device.CallBackCleanUp();
                            owner.StatusStripFail("Reset tare command rejected.");
                            StartPollingWeight();
                        }
                        break;

                    // An ACK or a NAK both restart polling; only the status message differs.
                    case WeighingState.SENDING_SET_SYS_ZERO:
                        if (device.IsWriteAck(MsgIndex.SZ_EXEC_SET_SYS_ZERO, response))
                        {
                            device.CallBackCleanUp();
                            owner.StatusStripNeutral("System zero set.");
                            StartPollingWeight();
                        }
                        else if (device.IsWriteNAck(MsgIndex.SZ_EXEC_SET_SYS_ZERO, response))
                        {
                            device.CallBackCleanUp();
                            owner.StatusStripFail("Set system zero command rejected.");
                            StartPollingWeight();
                        }
                        break;

                    case WeighingState.SENDING_RESET_SYS_ZERO:
                        if (device.IsWriteAck(MsgIndex.RZ_EXEC_RESET_SYS_ZERO, response))
                        {
                            device.CallBackCleanUp();
                            owner.StatusStripNeutral("System zero reset.");
                            StartPollingWeight();
                        }
                        else if (device.IsWriteNAck(MsgIndex.RZ_EXEC_RESET_SYS_ZERO, response))
                        {
                            device.CallBackCleanUp();
                            owner.StatusStripFail("Reset system zero command rejected.");
                            StartPollingWeight();
                        }
                        break;

                    // Step one of a two-step output write. Only an ACK of the mask sends the
                    // command.
                    case WeighingState.SENDING_DIGITAL_OUTPUT_MASK:
                        // Read current status of digital outputs.
                        if (device.IsWriteAck(MsgIndex.OM_GET_SET_DIGITAL_OUTPUT_MASK, response))
                        {
                            device.CallBackCleanUp();
                            owner.StatusStripNeutral("Digital Output Mask set.");
                            // Converted here from digitalOutputCommand, which SendDigitalOutput
                            // stored earlier. Example: OP2_ON on CAN sends 2.
                            int cmd = Get_Digital_Output_Command(device, digitalOutputCommand);
                            device.SendMessage(MsgIndex.IO_GET_SET_DIGITAL_OUTPUT_STATUS, cmd, CallBackIndex.NONE, device.EstimateResponseTime(), 1);
                            weighingState = WeighingState.SENDING_DIGITAL_OUTPUT_COMMAND;
                        }
                        else if (device.IsWriteNAck(MsgIndex.OM_GET_SET_DIGITAL_OUTPUT_MASK, response))
                        {
                            device.CallBackCleanUp();
                            owner.StatusStripFail("Set Digital Output Mask command rejected.");
                            StartPollingWeight();
                        }
                        break;

                    // Step two. An ACK or a NAK restarts polling and ends the output write.
                    case WeighingState.SENDING_DIGITAL_OUTPUT_COMMAND:

                        if (device.IsWriteAck(MsgIndex.IO_GET_SET_DIGITAL_OUTPUT_STATUS, response))
                        {
                            device.CallBackCleanUp();
                            owner.StatusStripNeutral("Digital Output state set.");
                            StartPollingWeight();
                        }
                        else if (device.IsWriteNAck(MsgIndex.IO_GET_SET_DIGITAL_OUTPUT_STATUS, response))
                        {
                            device.CallBackCleanUp();
                            owner.StatusStripFail("Set Digital Output state command rejected.");
                            StartPollingWeight();
                        }
                        break;

                    // Next 5 cases in TR2 only.
                    case WeighingState.READING_ENGINEERING_MODE_STATUS_TR2:
                    // These states and STOP are ignored by the EM100 handler, so a reply that
                    // arrives in them is dropped.
                    case WeighingState.SENDING_SET_PASSWORD_TR2:
                    case WeighingState.SENDING_RESET_PASSWORD_TR2:
                    case WeighingState.SENDING_SET_ENGINEERING_MODE_TR2:
                    case WeighingState.SENDING_RESET_ENGINEERING_MODE_TR2:                  
                    case WeighingState.STOP:
                    default:
                        break;
                }
            }  // while()
        }


        /// <summary>
        /// Lights the status indicators from one status word. TR2 uses bits 0 to 6, and other
        /// families use bits 8 to 15.
        /// </summary>
        private void IS_Display_Status(uint is_status, DeviceFamily df)
        {
            bool b0, b1, b2, b3, b4, b5, b6, b7;

            // Decode status bits depending on device family.
            if (df == DeviceFamily.TR2_CATALOG)
            {
                // TR2: each indicator bN is bit N. Example: 0x48 (72) lights B3 and B6.
                b0 = (is_status & 1u) > 0;
                b1 = (is_status & 2u) > 0;
                b2 = (is_status & 4u) > 0;
                b3 = (is_status & 8u) > 0;
                b4 = (is_status & 16u) > 0;
                b5 = (is_status & 32u) > 0;
                b6 = (is_status & 64u) > 0;
                // TR2 has no eighth indicator bit, and B7's colour is left as it was.
                b7 = false;
            }
            else
            {
                // Other families use the high byte, with bit 8 mapped to B0. Example: 0x0300 (768)
                // lights B0 and B1, while the same word lights nothing on TR2.
                b0 = (is_status & 256u) > 0;
                b1 = (is_status & 512u) > 0;
                b2 = (is_status & 1024u) > 0;
                b3 = (is_status & 2048u) > 0;
                b4 = (is_status & 4096u) > 0;
                b5 = (is_status & 8192u) > 0;
                b6 = (is_status & 16384u) > 0;
                b7 = (is_status & 32768u) > 0;

                // Only non-TR2 families set B7's colour.
                owner.lblSignalB7.ForeColor = b7 ? Globals.LED_ON_COLOUR : Globals.LED_OFF_COLOUR;
            }

            // B0 to B6 are updated for both families.
            owner.lblSignalB0.ForeColor = b0 ? Globals.LED_ON_COLOUR : Globals.LED_OFF_COLOUR;
            owner.lblSignalB1.ForeColor = b1 ? Globals.LED_ON_COLOUR : Globals.LED_OFF_COLOUR;
            owner.lblSignalB2.ForeColor = b2 ? Globals.LED_ON_COLOUR : Globals.LED_OFF_COLOUR;
            owner.lblSignalB3.ForeColor = b3 ? Globals.LED_ON_COLOUR : Globals.LED_OFF_COLOUR;
            owner.lblSignalB4.ForeColor = b4 ? Globals.LED_ON_COLOUR : Globals.LED_OFF_COLOUR;
            owner.lblSignalB5.ForeColor = b5 ? Globals.LED_ON_COLOUR : Globals.LED_OFF_COLOUR;
            owner.lblSignalB6.ForeColor = b6 ? Globals.LED_ON_COLOUR : Globals.LED_OFF_COLOUR;
        }


        /// <summary>
        /// Runs for every reply. It enables the weighing group and the tare buttons, and enables
        /// the zero buttons only when the tare display option is selected.
        /// </summary>
        private void GUI_Enable()
        {
            owner.gbWeighing.Enabled = true;

            owner.btnSetZero.Enabled =   owner.rbDisplayTare.Checked? true : false;
            owner.btnResetZero.Enabled = owner.rbDisplayTare.Checked ? true : false;
            owner.btnSetTare.Enabled = true;
            owner.btnResetTare.Enabled = true;
        }
       

        /** TR2_specific protocol handler.
        */
        public void Weighing_TR2_MessageHandler()
        {
            // Mirrors the EM100 handler without extended status, mV/V, digital outputs or RS485
            // queue handling. It adds a one-time engineering-mode read and the password and
            // engineering-mode replies.
            object response;
            // Poll until no more messages in the queue.
            while ((response = device.GetMessage()) != null)
            {
                GUI_Enable();

                switch (weighingState)
                {
                    // TR2 probes always use FPN_GET_OK, so the extracted value must be a true
                    // bool.
                    case WeighingState.CHECK_CONNECTION_FOR_POLLING:
                        // Check if connection to device has been re-established.
                        bool connectOk = false;

                        // Testing with known command.
                        response = device.ExtractMessageData(MsgIndex.FPN_GET_OK, response);
                        // Null or a non-bool reply keeps probing.
                        if (response is bool) connectOk = (bool)response;

                        if (connectOk)
                        {
                            device.CancelTimeoutTimer();
                            owner.StatusStripNeutral("Connection to device re-established");

                            // Only CAN_TR2 reopens the channel, keeping the saved connectionState.
                            if (device.GetConnectionType() == ConnectionType.CAN_TR2)
                            {
                                // Close and open channel to reset pending messages.
                                ConnectionState connectionState = device.connectionState;
                                device.Close();
                                device.Open();
                                device.connectionState = connectionState;
                            }

                            StartPollingWeight();
                        }
                        break;

                    // The first status reply per instance detours through the engineering-mode
                    // read; later cycles go straight to gross.
                    case WeighingState.READING_STATUS:
                        response = device.ExtractMessageData(MsgIndex.IS_GET_STATUS, response);
                        if (response != null)
                        {
                            device.CallBackCleanUp();
                            uint is_status = (uint)response;
                            IS_Display_Status(is_status, device.deviceFamily);

                            // The TR2 poll requests pass 0 as the last argument, where the EM100
                            // poll requests pass 1.
                            if (tr2_initial_IS_read_done)
                            {
                                device.SendMessage(MsgIndex.GG_GET_GROSS_WEIGHT, CallBackIndex.NONE, device.EstimateResponseTime(), 0);
                                weighingState = WeighingState.READING_GROSS;
                            }
                            else
                            {
                                // First time.
                                tr2_initial_IS_read_done = true;
                                // Bit 3 of the first status word is recorded for the form's
                                // password and engineering-mode controls.
                                tr2_initial_cal_mode_status = (is_status & 8u) > 0;

                                // Check for EM status.
                                device.SendMessage(MsgIndex.EM_GET_SET_ENGINEERING_MODE, CallBackIndex.NONE, device.EstimateResponseTime(), 0);
                                weighingState = WeighingState.READING_ENGINEERING_MODE_STATUS_TR2;
                            }
                        }
                        break;

                    // Reached once per instance. A non-zero reply counts as engineering mode on,
                    // and the form's controls are set before weight polling continues.
                    case WeighingState.READING_ENGINEERING_MODE_STATUS_TR2:
                        response = device.ExtractMessageData(MsgIndex.EM_GET_SET_ENGINEERING_MODE, response);
                        if (response != null)
                        {
                            device.CallBackCleanUp();
                            uint em_status = (uint)response;
                            // The cast requires a boxed uint reply.
                            tr2_initial_eng_mode_status = (em_status != 0);

                            // Configure PW and EM gui.
                            owner.TR2_Set_PW_EM_Controls(tr2_initial_cal_mode_status, tr2_initial_eng_mode_status);

                            // Start weight polling.
                            device.SendMessage(MsgIndex.GG_GET_GROSS_WEIGHT, CallBackIndex.NONE, device.EstimateResponseTime(), 0);
                            // Continues into the normal gross, net and tare chain.
                            weighingState = WeighingState.READING_GROSS;
                        }
                        break;

                    // TR2 weights are formatted without the device's decimal-places count.
                    case WeighingState.READING_GROSS:
                        response = device.ExtractMessageData(MsgIndex.GG_GET_GROSS_WEIGHT, response);
                        if (response != null)
                        {
                            device.CallBackCleanUp();
                            owner.labelGross.Text = Globals.WeightToString((float)response);
                            device.SendMessage(MsgIndex.GN_GET_NET_WEIGHT, CallBackIndex.NONE, device.EstimateResponseTime(), 0);
                            weighingState = WeighingState.READING_NET;
                        }
                        break;

                    case WeighingState.READING_NET:
                        response = device.ExtractMessageData(MsgIndex.GN_GET_NET_WEIGHT, response);
                        if (response != null)
                        {
                            device.CallBackCleanUp();
                            owner.labelNet.Text = Globals.WeightToString((float)response);
                            device.SendMessage(MsgIndex.GT_GET_TARE_WEIGHT, CallBackIndex.NONE, device.EstimateResponseTime(), 0);
                            weighingState = WeighingState.READING_TARE;
                        }
                        break;

                    // TR2 always reads tare, never mV/V, and ends the cycle after it.
                    case WeighingState.READING_TARE:
                        response = device.ExtractMessageData(MsgIndex.GT_GET_TARE_WEIGHT, response);
                        if (response != null)
                        {
                            device.CallBackCleanUp();
                            owner.lbWeighTare.Text = Globals.WeightToString((float)response);
                            // Sets IDLE and restarts the timer for the next cycle.
                            StartPollingWeight();
                        }
                        break;

                    // TR2 tare and zero replies are matched against fixed message indices, not
                    // button tags.
                    case WeighingState.SENDING_SET_TARE:
                        if (device.IsWriteAck(MsgIndex.ST_EXEC_SET_TARE, response))
                        {
                            device.CallBackCleanUp();
                            owner.StatusStripNeutral("Tare set.");
                            StartPollingWeight();
                        }
                        else if (device.IsWriteNAck(MsgIndex.ST_EXEC_SET_TARE, response))
                        {
                            device.CallBackCleanUp();
                            owner.StatusStripFail("Tare command rejected.");
                            StartPollingWeight();
                        }
                        break;

                    case WeighingState.SENDING_RESET_TARE:
                        if (device.IsWriteAck(MsgIndex.RT_EXEC_RESET_TARE, response))
                        {
                            device.CallBackCleanUp();
                            owner.StatusStripNeutral("Tare reset.");
                            StartPollingWeight();
                        }
                        else if (device.IsWriteNAck(MsgIndex.RT_EXEC_RESET_TARE, response))
                        {
                            device.CallBackCleanUp();
                            owner.StatusStripFail("Reset tare command rejected.");
                            StartPollingWeight();
                        }
                        break;

                    case WeighingState.SENDING_SET_SYS_ZERO:
                        if (device.IsWriteAck(MsgIndex.SZ_EXEC_SET_SYS_ZERO, response))
                        {
                            device.CallBackCleanUp();
                            owner.StatusStripNeutral("System zero set.");
                            StartPollingWeight();
                        }
                        else if (device.IsWriteNAck(MsgIndex.SZ_EXEC_SET_SYS_ZERO, response))
                        {
                            device.CallBackCleanUp();
                            owner.StatusStripFail("Set system zero command rejected.");
                            StartPollingWeight();
                        }
                        break;

                    case WeighingState.SENDING_RESET_SYS_ZERO:

                        if (device.IsWriteAck(MsgIndex.RZ_EXEC_RESET_SYS_ZERO, response))
                        {
                            device.CallBackCleanUp();
                            owner.StatusStripNeutral("System zero reset.");
                            StartPollingWeight();
                        }
                        else if (device.IsWriteNAck(MsgIndex.RZ_EXEC_RESET_SYS_ZERO, response))
                        {
                            device.CallBackCleanUp();
                            owner.StatusStripFail("Reset system zero command rejected.");
                            StartPollingWeight();
                        }
                        break;

                    // An ACK shows cal mode set and a NAK shows the password rejected; either way
                    // polling restarts.
                    case WeighingState.SENDING_SET_PASSWORD_TR2:
                        if (device.IsWriteAck(MsgIndex.PW_CAL_MODE_PASSWORD_632111, response))
                        {
                            device.CallBackCleanUp();
                            owner.StatusStripNeutral("Cal Mode set (password ok)");
                            StartPollingWeight();
                        }
                        else if (device.IsWriteNAck(MsgIndex.PW_CAL_MODE_PASSWORD_632111, response))
                        {
                            device.CallBackCleanUp();
                            owner.StatusStripFail("Password rejected.");
                            StartPollingWeight();
                        }
                        break;

                    // The ACK is matched against PW_CAL_MODE_PASSWORD_0 and the NAK against
                    // PW_CAL_MODE_PASSWORD_632111.
                    case WeighingState.SENDING_RESET_PASSWORD_TR2:
                        if (device.IsWriteAck(MsgIndex.PW_CAL_MODE_PASSWORD_0, response))
                        {
                            device.CallBackCleanUp();
                            owner.StatusStripNeutral("Cal Mode off");
                            StartPollingWeight();
                        }
                        else if (device.IsWriteNAck(MsgIndex.PW_CAL_MODE_PASSWORD_632111, response))
                        {
                            device.CallBackCleanUp();
                            owner.StatusStripFail("Password rejected.");
                            StartPollingWeight();
                        }
                        break;

                    // The ACK is matched against EM_SET_ENGINEERING_MODE and the NAK against
                    // EM_GET_SET_ENGINEERING_MODE.
                    case WeighingState.SENDING_SET_ENGINEERING_MODE_TR2:
                        if (device.IsWriteAck(MsgIndex.EM_SET_ENGINEERING_MODE, response))
                        {
                            device.CallBackCleanUp();
                            owner.StatusStripNeutral("Engineering Mode set.");
                            StartPollingWeight();
                        }
                        else if (device.IsWriteNAck(MsgIndex.EM_GET_SET_ENGINEERING_MODE, response))
                        {
                            device.CallBackCleanUp();
                            owner.StatusStripFail("Engineering Mode Set command rejected.");
                            StartPollingWeight();
                        }
                        break;

                    // Same pattern for turning engineering mode off. Either outcome restarts
                    // polling.
                    case WeighingState.SENDING_RESET_ENGINEERING_MODE_TR2:                        
                        if (device.IsWriteAck(MsgIndex.EM_RESET_ENGINEERING_MODE, response))
                        {
                            device.CallBackCleanUp();
                            owner.StatusStripNeutral("Engineering Mode off.");
                            StartPollingWeight();
                        }
                        else if (device.IsWriteNAck(MsgIndex.EM_GET_SET_ENGINEERING_MODE, response))
                        {
                            device.CallBackCleanUp();
                            owner.StatusStripFail("Engineering Mode Reset command rejected.");
                            StartPollingWeight();
                        }
                        break;
                }
            }
        }
    }
}
