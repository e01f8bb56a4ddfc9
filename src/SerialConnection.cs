/*
 * Carries text commands to a weighing device over a serial line and turns its replies back into
 * typed values. An RS485 link goes through the shared SerialBus with serialPort left null, while
 * any other link owns a SerialPort whose receive event assembles CR-terminated replies. Requests
 * come from a MsgIndex through one of two command tables chosen by deviceFamily, and the reply is
 * parsed by the matching ExtractMessageData table. Each send sets connectionInteraction, which
 * tells the receive handler to queue and announce a reply through rxMessageHandler, or to wake a
 * caller blocked on RxMsgAvailable.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;

namespace ZENRIVEX
{
    public class SerialConnection : Connection
    {

        #region SerialConnection

        // Valid serial connection speed values
        public static string[] validComSpeeds           = { "9600 bps", "19200 bps", "38400 bps", "57600 bps", "115200 bps", "230400 bps", "460800 bps" };
        /// <summary>
        /// validComSpeeds and validComSpeedValues are parallel arrays: the label at index n
        /// describes the rate at index n, so 57600 sits at index 3 next to "57600 bps". A new rate
        /// must go into both arrays at the same position, and the BR reply check in
        /// EM100_ExtractMessageData keeps its own hard-coded list of the same seven rates.
        /// </summary>
        public static int[] validComSpeedValues         = { 9600,       19200,       38400,       57600,       115200,       230400,       460800};

        /// <summary>
        /// The TR2_ pair follows the same parallel layout but holds only 115200; Get_Speed_Index
        /// searches the general arrays, never these two.
        /// </summary>
        public static string[] TR2_validComSpeeds       = { "115200 bps" };
        public static int[] TR2_validComSpeedValues     = {  115200 };

        // .NET serial port object
        public SerialPort serialPort { get; set; }

        // Constructor
        public SerialConnection(DeviceFamily df, InterfaceType ifacetype, string port, int speed)
        {
            // The connection starts in INTERFACE_CLOSED with non-blocking interaction, and no
            // point-to-point port is opened here, so Open must run before any traffic on such a
            // link. connectionSpeedStr uses the same "<rate> bps" form as validComSpeeds, so a
            // speed of 19200 gives "19200 bps".
            isConnected = false;
            isOpen = false;

            deviceFamily = df;
            interfaceType = ifacetype;
            portName  = port;
            connectionSpeed = speed;
            connectionSpeedStr = $"{speed} bps";
            connectionState = ConnectionState.INTERFACE_CLOSED;
            connectionInteraction = ConnectionInteraction.NON_BLOCKING;
            // Created for both paths because FlushMessageBuffer clears it unconditionally, even on
            // a bus connection where DataRxHandler is never attached.
            rxMsgInProgress = new StringBuilder();
            lastSentMessage = "";

            // Only a point-to-point link gets a SerialPort. For an RS485 bus the property stays
            // null, and that null is what SendMessage, Read_Serial_Blocking, Close and
            // FlushMessageBuffer test when they choose the bus route.
            if (GetConnectionPhysical() == ConnectionPhysical.P2P)
            {
                // Create new SerialPort object with stipulated settings
                try
                {
                    serialPort = new SerialPort();
                }
                catch (OutOfMemoryException)
                {
                    // If the SerialPort cannot be allocated, the instance is left without a port,
                    // and Open then returns false for this point-to-point link.
                    serialPort = null;
                }
                
                if (serialPort != null)
                {
                    // The frame format is fixed at 8 data bits, no parity and one stop bit, and
                    // only the port name and baud rate come from the caller. Handshake and
                    // timeouts are not set, so the SerialPort defaults apply to them.
                    serialPort.StopBits = StopBits.One;
                    serialPort.Parity = Parity.None;
                    serialPort.DataBits = 8;
                    serialPort.PortName = portName;
                    serialPort.BaudRate = connectionSpeed;
                    // SerialPort raises DataReceived on one of its own threads, not the caller's.
                    // That is why rxMessageBuffer is locked and RxMsgAvailable hands replies
                    // across to a waiting caller.
                    serialPort.DataReceived += new SerialDataReceivedEventHandler(DataRxHandler);
                }
            }
            else
            {
                // On a bus the shared SerialBus is opened right here with the constructor's port
                // and speed, before Open is ever called; Open then only reports SerialBus.IsOpen.
                SerialBus.Open(port, speed);
            }
        }
        

        /// <summary>
        /// Holds the characters of the reply still being received. It is cleared when a CR
        /// completes the reply and on every FlushMessageBuffer, so a fragment never carries over
        /// into the next reply.
        /// </summary>
        private StringBuilder rxMsgInProgress;
        /// <summary>
        /// The last complete reply. DataRxHandler writes it on the receive thread and
        /// Read_Serial_Blocking reads it after RxMsgAvailable is signalled; a later line that
        /// arrives before that read replaces it.
        /// </summary>
        private string rxMsg;

        /// <summary>
        /// Each SerialConnection instance has its own wake-up event.
        /// Auto-reset means each Set releases exactly one WaitOne.
        /// </summary>
        private AutoResetEvent RxMsgAvailable = new AutoResetEvent(false);

        public override ConnectionPhysical GetConnectionPhysical()
        {
            // Only InterfaceType.RS485 counts as a bus. RS232, USB_CDC and any other type are
            // treated as point-to-point and get their own SerialPort.
            return interfaceType == InterfaceType.RS485 ? ConnectionPhysical.BUS : ConnectionPhysical.P2P;
        }

        public override ConnectionType GetConnectionType()
        {
            return ConnectionType.SERIAL;
        }

        public override int GetConnectionSpeed()
        {
            // Returns the baud rate given to the constructor, not a value read back from the port,
            // so it is the same whether or not Open succeeded.
            return connectionSpeed;
        }

        // Open the serial port and start the communication callback
        public override bool Open()
        {
            // Returns whether traffic is possible and records the answer in isOpen. On a bus it
            // mirrors SerialBus.IsOpen, because the constructor already opened the bus. On a
            // point-to-point link it opens the SerialPort and turns any exception, such as a
            // missing or busy port, into a false result. connectionState moves to INTERFACE_OPEN
            // only on the point-to-point success path.
            bool portOpen = false;

            if (GetConnectionPhysical() == ConnectionPhysical.BUS)
            {
                portOpen = SerialBus.IsOpen;
            }
            else if (serialPort != null)
            {
                // Try to open a serial port
                try
                {
                    serialPort.Open();
                    portOpen = true;
                    connectionState = ConnectionState.INTERFACE_OPEN;
                }
                catch
                {
                }
            }

            isOpen = portOpen;
            return portOpen;
        }

        // Close the serial port(s)
        override public void Close()
        {
            // Without a port, which is the bus path, Close only marks the connection closed and
            // leaves SerialBus untouched. Neither branch changes connectionState.
            if (serialPort == null)
            {
                isOpen = false;
                return;
            }

            // An already closed port is skipped, so a second Close does nothing and isOpen keeps
            // its last value.
            if ((serialPort != null) && serialPort.IsOpen)
            {
                serialPort.Close();
                isOpen = false;
            }
        }

        /// <summary>
        /// Sends a command with no argument and does not wait for the reply. msgIndex and
        /// callBackIndex are stored before the write, so whatever later handles the reply through
        /// rxMessageHandler can read which request it answers. The text on the wire is the command
        /// followed by CR; for example, GN_GET_NET_WEIGHT from the EM100 table becomes "GN\r".
        /// </summary>
        public override bool SendMessage(MsgIndex i, CallBackIndex cbi, int timeoutMs = 0, int maxRetryCount = 0)
        {
            msgIndex = i;
            callBackIndex = cbi;
            connectionInteraction = ConnectionInteraction.NON_BLOCKING;
            string txMsg = string.Format("{0}\r", GetMessageCommand(deviceFamily, i));
            return SendMessage(txMsg, timeoutMs, maxRetryCount);
        }

        /// <summary>
        /// Same as the overload above, but one space and the argument follow the command. A string
        /// argument is inserted as it is. Anything else is unboxed as int, so data must be a boxed
        /// int or a string; any other type, or null, throws from the cast. For example,
        /// DP_GET_SET_DECIMAL_POINT_POS with data 3 gives "DP 3\r".
        /// </summary>
        public override bool SendMessage(MsgIndex i, object data, CallBackIndex cbi, int timeoutMs = 0, int maxRetryCount = 0)
        {
            msgIndex = i;
            callBackIndex = cbi;
            connectionInteraction = ConnectionInteraction.NON_BLOCKING;
            string txMsg;

            if (data is string)
            {
                txMsg = string.Format("{0} {1}\r", GetMessageCommand(deviceFamily, i), (string)data);
            }
            else
            {
                txMsg = string.Format("{0} {1}\r", GetMessageCommand(deviceFamily, i), (int)data);
            }

            return SendMessage(txMsg, timeoutMs, maxRetryCount);
        }

        /// <summary>
        /// Sends prepared text and does not wait. msg must be a string. On a bus the text and
        /// timeout go to SerialBus.Read_Message_NonBlocking together with this connection. On a
        /// point-to-point link the text is written directly; the method returns false if the port
        /// is closed or the write raises IOException, and the IOException also sets
        /// INTERFACE_ERROR. Only IOException is caught here, so any other exception from Write
        /// reaches the caller.
        /// </summary>
        public override bool SendMessage(object msg, int msgTimeoutMs = 0, int maxRetries = 0)
        {
            string txMsg = (string)msg;
            bool result = false;
            connectionInteraction = ConnectionInteraction.NON_BLOCKING;

            if (serialPort == null)
            {
                result = SerialBus.Read_Message_NonBlocking(this, txMsg, msgTimeoutMs);
            }
            else
            {
                if (serialPort == null)
                {
                    return false;
                }

                // result starts as the port's open state, so a closed port returns false without
                // writing anything or changing connectionState.
                result = serialPort.IsOpen;
                if (result)
                {
                    try
                    {
                        // SerialPort.Write(string) encodes the text with the port's Encoding,
                        // which is ASCII unless changed.
                        serialPort.Write(txMsg);
                        result = true;
                    }
                    catch (System.IO.IOException)
                    {
                        result = false;
                        // INTERFACE_ERROR stays set after a later successful write; within this
                        // class only a successful Open moves the state back to INTERFACE_OPEN.
                        connectionState = ConnectionState.INTERFACE_ERROR;
                    }

                    if (result)
                    {
                        // A zero timeout means no reply timer. timeoutTimer is armed, and
                        // msgRetryCounter loaded with maxRetries, only when the timeout is
                        // nonzero.
                        if (msgTimeoutMs != 0)
                        {
                            timeoutTimer.Interval = msgTimeoutMs;
                            timeoutTimer.Enabled = true;
                            msgRetryCounter = maxRetries;
                        }

                        // The text and its timeout are recorded only after a successful write, so
                        // after a failed write they still describe the previous message that
                        // actually went out.
                        lastSentMessage = txMsg;
                        lastMsgTimeout = msgTimeoutMs;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Sends a command with no argument and waits for one reply. The raw reply string comes
        /// back boxed in rxdata; turning it into a value is left to ExtractMessageData with the
        /// same MsgIndex.
        /// </summary>
        public override bool Read_Message_Blocking(MsgIndex i, out object rxdata, int timeoutMs = 0, int maxRetryCount = 0)
        {
            string rxString = "";
            rxdata = null;

            // Only commands without an argument can be built here. On a point-to-point link the
            // reply is not matched to the request, so whatever line completes first is returned.
            string txMsg = string.Format("{0}\r", GetMessageCommand(deviceFamily, i));

            bool result = Read_Serial_Blocking(txMsg, out rxString, timeoutMs);

            if (result)
            {
                // rxdata stays null when the exchange fails, so callers must check the return
                // value before using it.
                rxdata = rxString;
            }

            return result;
        }

        // Function to send blocking messages over serial connections
        public override bool Read_Serial_Blocking(string txcmd, out string rxdata, int timeoutMs = 0)
        {
            // Sends txcmd and waits for the next complete reply; it returns false if the port is
            // closed, the write fails or the wait times out. It first switches
            // connectionInteraction to BLOCKING, so the receive handler sets RxMsgAvailable
            // instead of calling rxMessageHandler. The flag stays BLOCKING until the next
            // non-blocking send.
            bool result = false;
            rxdata = "";
            connectionInteraction = ConnectionInteraction.BLOCKING;

            // A bus connection, which owns no port, sends the request through SerialBus. A zero
            // timeout is replaced by an estimate based on baud rate and duplex.
            if (serialPort == null)
            {
                if (timeoutMs == 0)
                {
                    // On a 9600 bps RS485 link the estimate is 60 + 250000/9600 = 60 + 26 = 86 ms,
                    // plus txDelay when isFullDuplex is false.
                    timeoutMs = EstimateResponseTime();
                }
                result = SerialBus.Read_Message_Blocking(txcmd, out rxdata, timeoutMs);
            }
            else
            {
                // On a point-to-point link the timeout is used exactly as given. A zero is not
                // replaced by an estimate here, and WaitOne(0) only tests the event without
                // waiting.
                result = serialPort.IsOpen;
                if (result)
                {
                    // The order of these steps matters. Queued replies, bytes still in the driver,
                    // any half-built line and the event are all cleared before the command is
                    // written. Otherwise a stale reply, or a signal left over from an earlier
                    // exchange, could end the wait that follows.
                    FlushMessageBuffer();
                    RxMsgAvailable.Reset();

                    try
                    {
                        serialPort.Write(txcmd);
                        result = true;
                    }
                    catch (System.IO.IOException)
                    {
                        result = false;
                        connectionState = ConnectionState.INTERFACE_ERROR;
                    }

                    if (result)
                    {
                        // WaitOne returns true only after DataRxHandler has completed a
                        // CR-terminated line and set the event. rxMsg then holds that line without
                        // its CR.
                        result = RxMsgAvailable.WaitOne(timeoutMs);
                        if (result)
                        {
                            rxdata = rxMsg;
                        }
                    }
                }
            }
            return result;
        }

        // Open a communication channel using the network address in the ConnectionInterface object. 
        // Blocking call.
        public override bool Open_Comms_Channel_Blocking()
        {
            // Builds "OP <netAddress>\r" and waits for the reply. It succeeds only if the reply,
            // trimmed and upper-cased, is exactly "OK", so " ok " counts while "OK1" or an empty
            // reply does not.
            string txMsg = string.Format("OP {0}\r", netAddress);
            string rxMsg = "";
            // The wait comes from EstimateResponseTime rather than from a caller, so on a USB_CDC
            // link it is 60 ms.
            bool result = Read_Serial_Blocking(txMsg, out rxMsg, EstimateResponseTime());
            if (result)
            {
                result = (rxMsg.Trim().ToUpper() == "OK");
            }
            return result;
        }

        public override void FlushMessageBuffer()
        {
            // Clears the base-class queue first, then the driver's receive buffer (point-to-point
            // only), then the partly assembled line. Clearing that last one keeps a fragment of an
            // abandoned reply from being glued to the front of the next one.
            base.FlushMessageBuffer();
            if (serialPort != null)
            {
                serialPort.DiscardInBuffer();
            }
            rxMsgInProgress.Clear();
        }
        

        /// <summary>
        /// Returns an estimated reply wait in milliseconds. It starts at 60 ms; RS232 and the
        /// default branch add 250000 divided by the baud rate in integer arithmetic, and the
        /// default branch (RS485 and any type other than RS232 or USB_CDC) also adds txDelay when
        /// isFullDuplex is false. At 115200 an RS232 link gives 60 + 2 = 62 ms, and USB_CDC gives
        /// 60 at any rate. A speed of zero throws DivideByZeroException in the two dividing
        /// branches.
        /// </summary>
        public override int EstimateResponseTime()
        {
            int responseTime = 60;
            switch (interfaceType)
            {
                // RS-232 assume full duplex interface
                case InterfaceType.RS232:

                    // calc approx time it will take to transmit a message at the current baud rate
                    responseTime += 250000 / GetConnectionSpeed();
                    break;

                // USB dongle - no 
                case InterfaceType.USB_CDC:
                    break;

                // estimate time it will take for a message at the current baud on the RS-485 bus
                default:
                    // calc approx time it will take to transmit a message at the current baud rate
                    responseTime += 250000 / GetConnectionSpeed();
                    responseTime += isFullDuplex ? 0 : txDelay;   // if half duplex, obtain tx prop delay time
                    break;
            }
            return responseTime;
        }


        #region Serial port callback handler

        // Handles incoming serial data bytes. Called by .NET framework. Blocking call! Keep the processing short!
        private void DataRxHandler(object sender, SerialDataReceivedEventArgs e)
        {
            // Runs on the SerialPort receive thread and drains every byte available at the time,
            // one at a time. Several replies in one event are all handled, and a reply split
            // across events is joined through rxMsgInProgress. Each byte is widened straight to a
            // char, so only single-byte characters arrive unchanged. CR ends a reply and is not
            // stored; every other byte, LF included, becomes part of the reply.
            while (serialPort.IsOpen && (serialPort.BytesToRead > 0))
            {
                byte rxByte = (byte)serialPort.ReadByte();

                // look for CR which terminates msg
                if (rxByte != '\r')
                {
                    rxMsgInProgress.Append((char)rxByte);
                    continue;
                }

                // Each completed line is published in order: first to rxMsg for a blocking reader,
                // then to rxMessageBuffer, then to either the callback or the event. A lone CR
                // publishes an empty line in the same way.
                rxMsg = rxMsgInProgress.ToString();

                // The add happens under a lock on the list itself, which is the object any code on
                // another thread must lock before touching the queue.
                lock (rxMessageBuffer)
                {
                    rxMessageBuffer.Add(rxMsg);
                }

                // The builder is cleared only after publishing; ToString has already produced a
                // separate string, so clearing it does not change rxMsg.
                rxMsgInProgress.Clear();

                // The mode is read as each line completes. A reply that arrives after a blocking
                // call has given up, but before the next send changes the mode, sets
                // RxMsgAvailable instead of reaching rxMessageHandler. The next blocking call
                // resets the event before it writes.
                if (connectionInteraction == ConnectionInteraction.NON_BLOCKING)
                {
                    // With no handler attached, the line is still kept in rxMessageBuffer.
                    rxMessageHandler?.Invoke(this);
                }
                else
                {
                    // this wakes up the foreground thread that send a serial message and waits for a reply
                    RxMsgAvailable.Set();
                }
            }
        }

        #endregion

        
        #endregion

        // Return the index of the speed in the list of valid baud rates, or -1 if not found
        public static int Get_Speed_Index(int speed)
        {
            // A linear search of validComSpeedValues that returns the first matching position, or
            // -1 if there is none. For 115200 the result is 4; for 14400, which is not listed, it
            // is -1.
            int iSpeed = - 1;
            for (int i = 0; i < validComSpeedValues.Length; i++)
            {
                if (speed == validComSpeedValues[i])
                {
                    iSpeed = i;
                    break;
                }
            }
            return iSpeed;
        }


        #region Protocol

        // Return a command string for the correct device
        public static string GetMessageCommand(DeviceFamily df, MsgIndex idx)
        {
            // Chooses the command table by device family: TR2_CATALOG uses TR2_GetMessageCommand
            // and every other family uses EM100_GetMessageCommand. Each table throws
            // NotImplementedException for a MsgIndex it does not list, so a request must use only
            // indices that its family's table covers.
            return (df == DeviceFamily.TR2_CATALOG) ? TR2_GetMessageCommand(idx) : EM100_GetMessageCommand(idx);
        }

        // Provide the command part of the communication string. Obtained from EM-100 manual Rev 1.92
        public static string EM100_GetMessageCommand(MsgIndex idx)
        {
            // Maps each request to the command text that begins the line sent to the device.
            // Several indices share one command: IS for both status requests, AG for three gain
            // variants, and FPN for two part-number requests. They differ only in how
            // EM100_ExtractMessageData parses the reply.
            switch (idx)
            {
                case MsgIndex.GN_GET_NET_WEIGHT:            return "GN";
                case MsgIndex.GG_GET_GROSS_WEIGHT:          return "GG";
                case MsgIndex.GW_GET_NET_GROSS_STATUS:      return "GW";
                case MsgIndex.GT_GET_TARE_WEIGHT:           return "GT";
                case MsgIndex.GMV_GET_NET_MVV:              return "GMV";
                case MsgIndex.IS_GET_STATUS:                return "IS";
                case MsgIndex.GET_EXT_STATUS:               return "IS";
                case MsgIndex.DP_GET_SET_DECIMAL_POINT_POS: return "DP";
                case MsgIndex.DS_GET_SET_DISPLAY_STEP:      return "DS";
                case MsgIndex.WT_GET_SET_WARMUP_TIME:       return "WT";
                case MsgIndex.CI_GET_SET_MIN_VALUE:         return "CI";
                case MsgIndex.CM1_GET_SET_MAX_VAL_1:        return "CM1";
                case MsgIndex.CM2_GET_SET_MAX_VAL_2:        return "CM2";
                case MsgIndex.CM3_GET_SET_MAX_VAL_3:        return "CM3";
                case MsgIndex.MR_GET_SET_MULTI_RANGE:       return "MR";
                case MsgIndex.ZR_GET_SET_ZERO_RANGE:        return "ZR";
                case MsgIndex.ZI_GET_SET_INITIAL_ZERO_RANGE:return "ZI";
                case MsgIndex.ZT_GET_SET_ZERO_TRACKING:     return "ZT";
                case MsgIndex.ZN_GET_SET_NV_ZERO:           return "ZN";
                case MsgIndex.SP_GET_SET_PRESET_TARE:       return "SP";
                case MsgIndex.TM_GET_SET_TARE_MODE:         return "TM";
                case MsgIndex.TN_GET_SET_NV_TARE:           return "TN";
                case MsgIndex.AZ_GET_SET_ABS_ZERO:          return "AZ";
                case MsgIndex.AG_GET_SET_ABS_GAIN_MVV:      return "AG";
                case MsgIndex.AG_GET_SET_ABS_GAIN_INC:      return "AG";
                case MsgIndex.AG_GET_SET_ABS_GAIN_MVV_INC:  return "AG";
                case MsgIndex.WP_WRITE_PARAMS:              return "WP";
                case MsgIndex.FM_GET_SET_FILTER_MODE:       return "FM";
                case MsgIndex.FL_GET_SET_FILTER_SETTING:    return "FL";
                case MsgIndex.UR_GET_SET_UPDATE_RATE:       return "UR";
                case MsgIndex.NR_GET_SET_NO_MOTION_RANGE:   return "NR";
                case MsgIndex.NT_GET_SET_NO_MOTION_TIME:    return "NT";
                case MsgIndex.FFV_GET_FENSAREN_FW_VERSION:   return "FFV";
                case MsgIndex.AA_ANNOUNCE_ADDRESS_MSG:      return "AA";
                case MsgIndex.IF_GET_INTERFACE_TYPE:        return "IF";
                case MsgIndex.CE_GET_SET_TAC_VAL:           return "CE";
                case MsgIndex.ZC_GET_ADC_FOR_ZERO_CAL:      return "ZC";
                case MsgIndex.GC_GET_ADC_FOR_GAIN_CAL:      return "GC";
                case MsgIndex.CG_EXEC_CAL_GAIN:             return "CG";
                case MsgIndex.GS_GET_ADC_SAMPLE:            return "GS";
                case MsgIndex.CS_EXEC_CALIBRATION_SAVE:     return "CS";
                case MsgIndex.CZ_EXEC_CAL_ZERO:             return "CZ";
                case MsgIndex.IZ_SET_ZERO_CORRECTION:       return "IZ";
                case MsgIndex.OF_GET_SET_OUTPUT_FORMAT:     return "OF";
                case MsgIndex.ST_EXEC_SET_TARE:             return "ST";
                case MsgIndex.RT_EXEC_RESET_TARE:           return "RT";
                case MsgIndex.SZ_EXEC_SET_SYS_ZERO:         return "SZ";
                case MsgIndex.RZ_EXEC_RESET_SYS_ZERO:       return "RZ";
                case MsgIndex.TMV_EXEC_SET_TARE_MVV:        return "TMV";
                case MsgIndex.RMV_EXEC_RESET_TARE_MVV:      return "RMV";
                case MsgIndex.OM_GET_SET_DIGITAL_OUTPUT_MASK:       return "OM";
                case MsgIndex.IO_GET_SET_DIGITAL_OUTPUT_STATUS:     return "IO";
                case MsgIndex.FPN_GET_OK:                   return "FPN";
                case MsgIndex.FPN_GET_FENSAREN_PART_NUM:     return "FPN";
                case MsgIndex.RS_GET_SERIAL_NUMBER:         return "RS";
                case MsgIndex.OP_SERIAL_OPEN_DEVICE:        return "OP";
                case MsgIndex.BR_GET_SET_BAUDRATE:          return "BR";
                case MsgIndex.AD_GET_ADDRESS:               return "AD";
                case MsgIndex.DX_GET_SET_DUPLEX:            return "DX";
                case MsgIndex.TD_GET_SET_TX_DELAY:          return "TD";
                case MsgIndex.STR_GET_SET_RS485_TERM_RES:   return "STR";
                case MsgIndex.SBR_GET_SET_RS485_BIAS_RES:   return "SBR";
                // This entry carries its own argument, so the line already reads "NS 2" before the
                // argument overload adds a further space and its data. The TR2 table writes the
                // same index as "NS2".
                case MsgIndex.NS_2_GET_SET_CAN_BUS_SPEED:   return "NS 2";
                case MsgIndex.NA_GET_SET_CAN_ADDRESS:       return "NA";
                case MsgIndex.CTR_GET_SET_CAN_TERM_RES:     return "CTR";
                case MsgIndex.SYNC_GET_SET_SYNC_MODE:       return "SYNC";
                case MsgIndex.SFQ_GET_SET_MASTER_SYNC_FREQ: return "SFQ";
                case MsgIndex.A0_GET_SET_SETPOINT_ALLOCATION:       return "A0";
                case MsgIndex.A1_GET_SET_SETPOINT_ALLOCATION:       return "A1";
                case MsgIndex.S0_GET_SET_SETPOINT_VALUE:            return "S0";
                case MsgIndex.S1_GET_SET_SETPOINT_VALUE:            return "S1";
                case MsgIndex.H0_GET_SET_SETPOINT_HYSTERESIS_VALUE: return "H0";
                case MsgIndex.H1_GET_SET_SETPOINT_HYSTERESIS_VALUE: return "H1";
                case MsgIndex.SS_SAVE_SETPOINTS:                    return "SS";

                case MsgIndex.TE_GET_SET_TRIGGER_EDGE:      return "TE";
                case MsgIndex.TL_GET_SET_TRIG_LEVEL:        return "TL";
                case MsgIndex.SD_GET_SET_STRT_DLY:          return "SD";
                case MsgIndex.MT_GET_SET_MEAS_TIME:         return "MT";
                case MsgIndex.TW_GET_SET_TARING_WINDOW:     return "TW";
                case MsgIndex.TI_GET_SET_TARING_TIME:       return "TI";
                case MsgIndex.HT_GET_SET_HOLD_TIME:         return "HT";
                case MsgIndex.RW_GET_SET_TRIG_WINDOW:       return "RW";
                case MsgIndex.DT_GET_SET_SHORT_TIME_AV:     return "DT";
                case MsgIndex.TT_GET_SET_RETRIG_AV_TIME:    return "TT";
                case MsgIndex.TS_GET_SET_RETRIG_STOP_VAL:   return "TS";

                case MsgIndex.PD1_GET_SET_PREFILL_MODE:         return "PD1";
                case MsgIndex.PD2_GET_SET_INFLIGHT_CORR:        return "PD2";
                case MsgIndex.PD3_GET_SET_ZERO_CHK_TIME:        return "PD3";
                case MsgIndex.PD4_GET_SET_TARE_DELAY:           return "PD4";
                case MsgIndex.PD5_GET_SET_TARE_AV_TIME:         return "PD5";
                case MsgIndex.PD6_GET_SET_DELAY_AFTER_PREFILL:  return "PD6";
                case MsgIndex.PD7_GET_SET_BLANKING_TIME:        return "PD7";
                case MsgIndex.PD8_GET_SET_INFLIGHT_DELAY:       return "PD8";
                case MsgIndex.PD9_GET_SET_FILL_WT_AV_TIME:      return "PD9";
                case MsgIndex.PD10_GET_SET_ZERO_TOL:            return "PD10";
                case MsgIndex.PD11_GET_SET_TARE_REF:            return "PD11";
                case MsgIndex.PD12_GET_SET_TARE_TOL:            return "PD12";
                case MsgIndex.PD13_GET_SET_PREFILL_LEVEL1:      return "PD13";
                case MsgIndex.PD14_GET_SET_FINE_FILL_WT:        return "PD14";
                case MsgIndex.PD15_GET_SET_FILLING_WT:          return "PD15";
                case MsgIndex.PD16_GET_SET_INFLIGHT_WT:         return "PD16";
                case MsgIndex.PD17_GET_SET_PREFILL_LEVEL2:      return "PD17";
                case MsgIndex.PD18_GET_SET_FILLING_TIMEOUT:     return "PD18";
                case MsgIndex.PD19_GET_SET_UNDERWT_FILL_TIME:   return "PD19";
                case MsgIndex.PD20_GET_SET_TARE_INTERVAL:       return "PD20";
                case MsgIndex.PD21_GET_SET_BAG_RUPT_BLANKING:   return "PD21";
                case MsgIndex.SDD_EXEC_SAVE_DOSING_PARAMS:      return "SDD";

                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Parses a raw reply with the parser that matches deviceFamily, mirroring the table choice
        /// in GetMessageCommand. The result is kept in extractedMsgData and also returned. A null
        /// result means the reply lacked the expected prefix, did not parse or was out of range; an
        /// index that neither parser lists throws NotImplementedException.
        /// </summary>
        public override object ExtractMessageData(MsgIndex i, object msg)
        {
            if (deviceFamily == DeviceFamily.TR2_CATALOG)
            {
                extractedMsgData = TR2_ExtractMessageData(i, msg);
            }
            else
            {
                extractedMsgData = EM100_ExtractMessageData(i, msg);
            }
            return extractedMsgData;
        }


        /// <summary>
        /// Parser for every family except TR2_CATALOG. Each case checks the prefix the device sends
        /// for that request, parses the text after it and range-checks the value, returning null at
        /// the first failure. The boxed type differs from case to case (float, int, uint, string,
        /// char, bool, byte, tuple or InterfaceType), so callers must unbox to the type that case
        /// returns. msg must be a non-null string, and StartsWith and TryParse both use the current
        /// culture here.
        /// </summary>
        private object EM100_ExtractMessageData(MsgIndex i, object msg)
        {
            int iVal;
            uint uiVal;
            float fVal;
            bool result = false;
            extractedMsgData = null;
            string s = (string)msg;

            switch (i)
            {
                case MsgIndex.GN_GET_NET_WEIGHT:
                    // A weight is accepted only if Globals.DeviceStringToWeight returns a number
                    // above -1e10. Anything lower yields null, and so does NaN, because NaN fails
                    // every comparison. The whole reply, prefix included, is passed to the
                    // converter.
                    if (!s.StartsWith("N")) { return null; }
                    if (!((fVal = Globals.DeviceStringToWeight(s)) > -1e+10f)) { return null; }
                    return fVal;

                case MsgIndex.GG_GET_GROSS_WEIGHT:
                    if (!s.StartsWith("G")) { return null; }
                    if (!((fVal = Globals.DeviceStringToWeight(s)) > -1e+10f)) { return null; }
                    return fVal;

                case MsgIndex.GS_GET_ADC_SAMPLE:
                    if (!s.StartsWith("S+")) { return null; }
                    // An ADC sample is "S+" followed by a non-negative integer; "S+123456" gives
                    // 123456, and a negative value is rejected.
                    if (!int.TryParse(s.Substring(2), out iVal) || (iVal < 0)) { return null; }
                    return iVal;

                case MsgIndex.GMV_GET_NET_MVV:
                    if (!s.StartsWith("M")) { return null; }
                    // Any sign right after the M stays in the parsed text, so "M-42" gives -42 and
                    // "M+42" gives 42.
                    if (!int.TryParse(s.Substring(1), out iVal)) { return null; }
                    return iVal;

                case MsgIndex.DP_GET_SET_DECIMAL_POINT_POS:
                    // The position follows the fixed prefix "P+0000", so "P+00003" gives 3. Only 0
                    // to 6 pass.
                    if (!s.StartsWith("P+0000")) { return null; }
                    if (!int.TryParse(s.Substring(6), out iVal) || (iVal < 0) || (iVal > 6)) { return null; }
                    return iVal;

                case MsgIndex.DS_GET_SET_DISPLAY_STEP:
                    // The step follows "S+00", so "S+0050" gives 50. The accepted range is 1 to
                    // 500.
                    if (!s.StartsWith("S+00")) { return null; }
                    if (!int.TryParse(s.Substring(4), out iVal)) { return null; }
                    if ((iVal < 1) || (iVal > 500)) { return null; }
                    return iVal;

                case MsgIndex.WT_GET_SET_WARMUP_TIME:
                    if (!s.StartsWith("W+")) { return null; }
                    if (!int.TryParse(s.Substring(2), out iVal)) { return null; }
                    if ((iVal < 0) || (iVal > 65535)) { return null; }
                    return iVal;

                case MsgIndex.CI_GET_SET_MIN_VALUE:
                    if (!s.StartsWith("I")) { return null; }
                    if (!int.TryParse(s.Substring(1), out iVal)) { return null; }
                    // Only zero or a negative number passes, from -999999 to 0. "I-1000" gives
                    // -1000, while "I+5" is rejected.
                    if ((iVal < -999999) || (iVal > 0)) { return null; }
                    return iVal;

                case MsgIndex.CM1_GET_SET_MAX_VAL_1:
                    if (!s.StartsWith("M+")) { return null; }
                    if (!int.TryParse(s.Substring(2), out iVal)) { return null; }
                    // CM1 must be at least 1, while CM2 and CM3 below also allow 0. All three
                    // share the "M+" prefix and the 999999 ceiling.
                    if ((iVal < 1) || (iVal > 999999)) { return null; }
                    return iVal;

                case MsgIndex.CM2_GET_SET_MAX_VAL_2:
                    if (!s.StartsWith("M+")) { return null; }
                    if (!int.TryParse(s.Substring(2), out iVal)) { return null; }
                    if ((iVal < 0) || (iVal > 999999)) { return null; }
                    return iVal;

                case MsgIndex.CM3_GET_SET_MAX_VAL_3:
                    if (!s.StartsWith("M+")) { return null; }
                    if (!int.TryParse(s.Substring(2), out iVal)) { return null; }
                    if ((iVal < 0) || (iVal > 999999)) { return null; }
                    return iVal;

                case MsgIndex.MR_GET_SET_MULTI_RANGE:
                    // A 0/1 flag follows the fixed "M:0000" prefix, so "M:00001" gives 1.
                    if (!s.StartsWith("M:0000")) { return null; }
                    if (!int.TryParse(s.Substring(6), out iVal) || (iVal < 0) || (iVal > 1)) { return null; }
                    return iVal;

                case MsgIndex.ZR_GET_SET_ZERO_RANGE:
                    // ZR and ZI replies look the same, "R+" followed by 0 to 999999; only the
                    // request index tells them apart.
                    if (!s.StartsWith("R+")) { return null; }
                    if (!int.TryParse(s.Substring(2), out iVal) || (iVal < 0) || (iVal > 999999)) { return null; }
                    return iVal;

                case MsgIndex.ZI_GET_SET_INITIAL_ZERO_RANGE:
                    if (!s.StartsWith("R+")) { return null; }
                    if (!int.TryParse(s.Substring(2), out iVal) || (iVal < 0) || (iVal > 999999)) { return null; }
                    return iVal;

                case MsgIndex.ZT_GET_SET_ZERO_TRACKING:
                    if (!s.StartsWith("Z:")) { return null; }
                    // Zero tracking accepts any value from 0 to 255 after "Z:".
                    if (!int.TryParse(s.Substring(2), out iVal) || (iVal < 0) || (iVal > 255)) { return null; }
                    return iVal;

                case MsgIndex.SP_GET_SET_PRESET_TARE:
                    if (!s.StartsWith("T+")) { return null; }
                    // The tare is returned as the text after "T+", not as a number, once it parses
                    // as a float from 0 to 999999; "T+12.5" returns the string "12.5". This
                    // float.TryParse uses the current culture, whereas GT_GET_TARE_WEIGHT below
                    // parses with DeviceCulture.
                    string sVal = s.Remove(0, 2);
                    float fTareVal;
                    // The negated comparisons also reject NaN, should the parse ever produce it.
                    if (!float.TryParse(sVal, out fTareVal) || !(fTareVal >= 0.0f) || !(fTareVal <= 999999f)) { return null; }
                    return sVal;

                case MsgIndex.ZN_GET_SET_NV_ZERO:
                    // ZN, TM and TN each read a value after a four-character prefix. ZN and TN are
                    // 0/1 flags and TM allows 0 to 3; TM and TN share "T:00", so the request index
                    // decides which range applies.
                    if (!s.StartsWith("Z:00")) { return null; }
                    if (!int.TryParse(s.Substring(4), out iVal) || (iVal < 0) || (iVal > 1)) { return null; }
                    return iVal;
                case MsgIndex.TM_GET_SET_TARE_MODE:
                    if (!s.StartsWith("T:00")) { return null; }
                    if (!int.TryParse(s.Substring(4), out iVal) || (iVal < 0) || (iVal > 3)) { return null; }
                    return iVal;
                case MsgIndex.TN_GET_SET_NV_TARE:
                    if (!s.StartsWith("T:00")) { return null; }
                    if (!int.TryParse(s.Substring(4), out iVal) || (iVal < 0) || (iVal > 1)) { return null; }
                    return iVal;

                case MsgIndex.AZ_GET_SET_ABS_ZERO:
                    if (!s.StartsWith("Z")) { return null; }
                    // The absolute zero is signed and limited to ±33000, so "Z-1200" gives -1200.
                    if (!int.TryParse(s.Substring(1), out iVal) || (iVal < -33000) || (iVal > 33000)) { return null; }
                    return iVal;

                case MsgIndex.AG_GET_SET_ABS_GAIN_MVV:
                    if (!s.StartsWith("G")) { return null; }
                    // The reply has two fixed-width fields: "G" plus 7 characters, a comma at
                    // index 8, then 7 more characters, as in "G+001234,+005000". This case returns
                    // the first field (1234, which must be within ±33000) and only validates the
                    // second (5000, which must be 1 to 999999). A reply shorter than 16 characters
                    // makes Substring throw ArgumentOutOfRangeException instead of returning null.
                    if (!int.TryParse(s.Substring(1,7), out iVal) || (iVal < -33000) || (iVal > 33000)) { return null; }
                    // iValIgnored is declared in this case, but the whole switch block is one
                    // scope, so the case below reuses it. Removing or moving this case would break
                    // that one.
                    int iValIgnored;
                    if (!int.TryParse(s.Substring(9,7), out iValIgnored) || (iValIgnored <= 0) || (iValIgnored > 999999) || (s[8] != ',')) { return null; }
                    return iVal;

                case MsgIndex.AG_GET_SET_ABS_GAIN_INC:
                    if (!s.StartsWith("G")) { return null; }
                    // Same layout as the case above with the roles swapped: "G+001234,+005000" now
                    // returns 5000 and only validates 1234.
                    if (!int.TryParse(s.Substring(1, 7), out iValIgnored) || (iValIgnored < -33000) || (iValIgnored > 33000)) { return null; }
                    if (!int.TryParse(s.Substring(9, 7), out iVal) || (iVal <= 0) || (iVal > 999999) || (s[8] != ',')) { return null; }
                    return iVal;

                case MsgIndex.CE_GET_SET_TAC_VAL:
                    if (!s.StartsWith("E+")) { return null; }
                    // The TAC value is an integer from 0 to 65535 after "E+".
                    if (!int.TryParse(s.Substring(2), out iVal) || (iVal < 0) || (iVal > 65535)) { return null; }
                    return iVal;

                case MsgIndex.ZC_GET_ADC_FOR_ZERO_CAL:
                    // ZC and GC return a non-negative integer after "Z+" and "G+" respectively.
                    if (!s.StartsWith("Z+")) { return null; }
                    if (!int.TryParse(s.Substring(2), out iVal) || (iVal < 0)) { return null; }
                    return iVal;

                case MsgIndex.GC_GET_ADC_FOR_GAIN_CAL:
                    if (!s.StartsWith("G+")) { return null; }
                    if (!int.TryParse(s.Substring(2), out iVal) || (iVal < 0)) { return null; }
                    return iVal;

                case MsgIndex.CG_EXEC_CAL_GAIN:
                    if (!s.StartsWith("G+")) { return null; }
                    // CG shares the "G+" prefix with GC but must be 1 to 999999, so a zero reply
                    // is rejected here.
                    if (!int.TryParse(s.Substring(2), out iVal) || (iVal <= 0) || (iVal > 999999)) { return null; }
                    return iVal;

                case MsgIndex.GW_GET_NET_GROSS_STATUS:
                    // Parsing is left to Globals.GetWeightStringFromGwMsgResponse. Its tuple is
                    // returned as it is unless the third item is -1, which this case treats as
                    // failure.
                    Tuple<string, string, short> wt = Globals.GetWeightStringFromGwMsgResponse(s); 
                    if (wt.Item3 == -1) { return null; }
                    return wt;

                case MsgIndex.IS_GET_STATUS:
                case MsgIndex.GET_EXT_STATUS:
                    // The status reply must be exactly eight characters: "S:" followed by two
                    // three-digit fields. The last field must read 0, and the first (0 to 255) is
                    // shifted into the second byte, so "S:012000" gives 12 << 8 = 3072.
                    // GET_EXT_STATUS is parsed the same way.
                    if (!s.StartsWith("S:") || (s.Length != 8)) { return null; }
                    if (!uint.TryParse(s.Substring(5,3), out uiVal) || (uiVal != 0)) { return null; }
                    if (!uint.TryParse(s.Substring(2, 3), out uiVal) || (uiVal > 255)) { return null; }
                    return uiVal<<8;

                case MsgIndex.GT_GET_TARE_WEIGHT:
                    // Uses NumberStyles.Number with DeviceCulture, so decimal and group separators
                    // follow that culture rather than the machine's, and a sign is allowed.
                    if (!s.StartsWith("T") ||
                        !float.TryParse(s.Substring(1), System.Globalization.NumberStyles.Number, ZENRIVEX.DeviceCulture, out fVal))
                    {
                        return null;
                    }
                    return fVal;

                case MsgIndex.OF_GET_SET_OUTPUT_FORMAT:
                    // The output format is 0 to 3 after the fixed "F:0000" prefix.
                    if (!s.StartsWith("F:0000")) { return null; }
                    if (!int.TryParse(s.Substring(6), out iVal) || (iVal < 0) || (iVal > 3)) { return null; }
                    return iVal;

                case MsgIndex.FPN_GET_OK:
                    // Always returns a bool, never null. It is true only for a nine-character
                    // "P:EM100-" reply ending in A, C, F, G or L, and false for anything else,
                    // including a well-formed reply with another letter.
                    if (s.StartsWith("P:EM100-") && (s.Length == 9))
                    {
                        string pn = s.Substring(8);
                        if ((pn == "A") || (pn == "C") || (pn == "F") || (pn == "G") || (pn == "L"))
                        {
                            return true;
                        }
                    }
                    return false;

                case MsgIndex.FPN_GET_FENSAREN_PART_NUM:
                    // Returns the single part letter as a boxed char, not a string; "P:EM100-C"
                    // gives 'C', which callers must unbox as char.
                    if (!s.StartsWith("P:EM100-") || (s.Length != 9)) { return null; }
                    return s[8];

                case MsgIndex.OP_SERIAL_OPEN_DEVICE:
                    // An exact, case-sensitive comparison: only "OK" gives true. The TR2 parser
                    // returns null for this index instead.
                    return (s == "OK");

                case MsgIndex.BR_GET_SET_BAUDRATE:
                    result = false;
                    iVal = 0;
                    // Only the seven rates also found in validComSpeedValues pass. "B:115200"
                    // gives 115200, while "B:14400" or a reply without "B:" gives null.
                    if (s.StartsWith("B:"))
                    {
                        if (int.TryParse(s.Substring(2), out iVal))
                        {
                            switch (iVal)
                            {
                                case 9600:
                                case 19200:
                                case 38400:
                                case 57600:
                                case 115200:
                                case 230400:
                                case 460800:
                                    result = true;
                                    break;
                            }
                        }
                    }
                    if (!result) { return null; }
                    return iVal;

                case MsgIndex.AD_GET_ADDRESS:
                    if (!s.StartsWith("A:")) { return null; }
                    // This address may be 0 to 255, while NA_GET_SET_CAN_ADDRESS below allows only
                    // 1 to 127.
                    if (!int.TryParse(s.Substring(2), out iVal) || (iVal < 0) || (iVal > 255)) { return null; }
                    return iVal;

                case MsgIndex.DX_GET_SET_DUPLEX:
                    // DX, STR and SBR are 0/1 flags and TD is 0 to 255. The prefixes "T:" and "B:"
                    // repeat across cases, so only the request index tells STR from CTR, or SBR
                    // from BR.
                    if (!s.StartsWith("X:")) { return null; }
                    if (!int.TryParse(s.Substring(2), out iVal) || (iVal < 0) || (iVal > 1)) { return null; }
                    return iVal;

                case MsgIndex.TD_GET_SET_TX_DELAY:
                    if (!s.StartsWith("T+")) { return null; }
                    if (!int.TryParse(s.Substring(2), out iVal) || (iVal < 0) || (iVal > 255)) { return null; }
                    return iVal;

                case MsgIndex.STR_GET_SET_RS485_TERM_RES:
                    if (!s.StartsWith("T:")) { return null; }
                    if (!int.TryParse(s.Substring(2), out iVal) || (iVal < 0) || (iVal > 1)) { return null; }
                    return iVal;

                case MsgIndex.SBR_GET_SET_RS485_BIAS_RES:
                    if (!s.StartsWith("B:")) { return null; }
                    if (!int.TryParse(s.Substring(2), out iVal) || (iVal < 0) || (iVal > 1)) { return null; }
                    return iVal;

                case MsgIndex.NS_2_GET_SET_CAN_BUS_SPEED:
                    result = false;
                    iVal = 0;
                    // The CAN speed must be one of the eight listed values, so "B:250" gives 250
                    // and "B:300" gives null.
                    if (s.StartsWith("B:"))
                    {
                        if (int.TryParse(s.Substring(2), out iVal))
                        {
                            switch (iVal)
                            {
                                case 10:
                                case 20:
                                case 50:
                                case 125:
                                case 250:
                                case 500:
                                case 800:
                                case 1000:
                                    result = true;
                                    break;
                            }
                        }
                    }
                    if (!result) { return null; }
                    return iVal;

                case MsgIndex.NA_GET_SET_CAN_ADDRESS:
                    if (!s.StartsWith("A:")) { return null; }
                    if (!int.TryParse(s.Substring(2), out iVal) || (iVal < 1) || (iVal > 127)) { return null; }
                    return iVal;

                case MsgIndex.CTR_GET_SET_CAN_TERM_RES:
                    if (!s.StartsWith("T:")) { return null; }
                    if (!int.TryParse(s.Substring(2), out iVal) || (iVal < 0) || (iVal > 1)) { return null; }
                    return iVal;

                case MsgIndex.SYNC_GET_SET_SYNC_MODE:
                    if (!s.StartsWith("S:")) { return null; }
                    // The sync mode may be 0 to 2; the master sync frequency below may be 1 to
                    // 600.
                    if (!int.TryParse(s.Substring(2), out iVal) || (iVal < 0) || (iVal > 2)) { return null; }
                    return iVal;

                case MsgIndex.SFQ_GET_SET_MASTER_SYNC_FREQ:
                    if (!s.StartsWith("F:")) { return null; }
                    if (!int.TryParse(s.Substring(2), out iVal) || (iVal < 1) || (iVal > 600)) { return null; }
                    return iVal;

                case MsgIndex.A0_GET_SET_SETPOINT_ALLOCATION:
                    // Setpoint replies carry the setpoint number in their prefix ("A0:", "S1:",
                    // "H0:" and so on), so a reply for setpoint 1 is rejected when setpoint 0 was
                    // requested. Allocations may be 0 to 2, and setpoint and hysteresis values are
                    // signed within ±999999.
                    if (!s.StartsWith("A0:")) { return null; }
                    if (!int.TryParse(s.Substring(3), out iVal) || (iVal < 0) || (iVal > 2)) { return null; }
                    return iVal;

                case MsgIndex.A1_GET_SET_SETPOINT_ALLOCATION:
                    if (!s.StartsWith("A1:")) { return null; }
                    if (!int.TryParse(s.Substring(3), out iVal) || (iVal < 0) || (iVal > 2)) { return null; }
                    return iVal;

                case MsgIndex.S0_GET_SET_SETPOINT_VALUE:
                    if (!s.StartsWith("S0:")) { return null; }
                    if (!int.TryParse(s.Substring(3), out iVal) || (iVal < -999999) || (iVal > 999999)) { return null; }
                    return iVal;

                case MsgIndex.S1_GET_SET_SETPOINT_VALUE:
                    if (!s.StartsWith("S1:")) { return null; }
                    if (!int.TryParse(s.Substring(3), out iVal) || (iVal < -999999) || (iVal > 999999)) { return null; }
                    return iVal;

                case MsgIndex.H0_GET_SET_SETPOINT_HYSTERESIS_VALUE:
                    if (!s.StartsWith("H0:")) { return null; }
                    if (!int.TryParse(s.Substring(3), out iVal) || (iVal < -999999) || (iVal > 999999)) { return null; }
                    return iVal;

                case MsgIndex.H1_GET_SET_SETPOINT_HYSTERESIS_VALUE:
                    if (!s.StartsWith("H1:")) { return null; }
                    if (!int.TryParse(s.Substring(3), out iVal) || (iVal < -999999) || (iVal > 999999)) { return null; }
                    return iVal;

                case MsgIndex.TE_GET_SET_TRIGGER_EDGE:
                    // The cases from here to TS share one shape: prefix, integer, range. Most
                    // allow 0 to 65535; the trigger level allows up to 999999, the measuring time
                    // up to 3000, and the trigger edge only 0 or 1.
                    if (!s.StartsWith("E:"))
                    {
                        return null;
                    }
                    if (!int.TryParse(s.Substring(2), out iVal) || (iVal < 0) || (iVal > 1))
                    {
                        return null;
                    }
                    return iVal;
                case MsgIndex.TL_GET_SET_TRIG_LEVEL:
                    if (!s.StartsWith("T+"))
                    {
                        return null;
                    }
                    if (!int.TryParse(s.Substring(2), out iVal) || (iVal < 0) || (iVal > 999999))
                    {
                        return null;
                    }
                    return iVal;
                case MsgIndex.SD_GET_SET_STRT_DLY:
                    if (!s.StartsWith("S+"))
                    {
                        return null;
                    }
                    if (!int.TryParse(s.Substring(2), out iVal) || (iVal < 0) || (iVal > 65535))
                    {
                        return null;
                    }
                    return iVal;
                case MsgIndex.MT_GET_SET_MEAS_TIME:
                    if (!s.StartsWith("M+"))
                    {
                        return null;
                    }
                    if (!int.TryParse(s.Substring(2), out iVal) || (iVal < 0) || (iVal > 3000))
                    {
                        return null;
                    }
                    return iVal;
                case MsgIndex.TW_GET_SET_TARING_WINDOW:
                    if (!s.StartsWith("W+"))
                    {
                        return null;
                    }
                    if (!int.TryParse(s.Substring(2), out iVal) || (iVal < 0) || (iVal > 65535))
                    {
                        return null;
                    }
                    return iVal;
                case MsgIndex.TI_GET_SET_TARING_TIME:
                    if (!s.StartsWith("T+"))
                    {
                        return null;
                    }
                    if (!int.TryParse(s.Substring(2), out iVal) || (iVal < 0) || (iVal > 65535))
                    {
                        return null;
                    }
                    return iVal;
                case MsgIndex.HT_GET_SET_HOLD_TIME:
                    if (!s.StartsWith("T+"))
                    {
                        return null;
                    }
                    if (!int.TryParse(s.Substring(2), out iVal) || (iVal < 0) || (iVal > 65535))
                    {
                        return null;
                    }
                    return iVal;
                case MsgIndex.RW_GET_SET_TRIG_WINDOW:
                    if (!s.StartsWith("R+"))
                    {
                        return null;
                    }
                    if (!int.TryParse(s.Substring(2), out iVal) || (iVal < 0) || (iVal > 65535))
                    {
                        return null;
                    }
                    return iVal;
                case MsgIndex.DT_GET_SET_SHORT_TIME_AV:
                    if (!s.StartsWith("T+"))
                    {
                        return null;
                    }
                    if (!int.TryParse(s.Substring(2), out iVal) || (iVal < 0) || (iVal > 65535))
                    {
                        return null;
                    }
                    return iVal;
                case MsgIndex.TT_GET_SET_RETRIG_AV_TIME:
                    if (!s.StartsWith("T+"))
                    {
                        return null;
                    }
                    if (!int.TryParse(s.Substring(2), out iVal) || (iVal < 0) || (iVal > 65535))
                    {
                        return null;
                    }
                    return iVal;
                case MsgIndex.TS_GET_SET_RETRIG_STOP_VAL:
                    if (!s.StartsWith("T+"))
                    {
                        return null;
                    }
                    if (!int.TryParse(s.Substring(2), out iVal) || (iVal < 0) || (iVal > 65535))
                    {
                        return null;
                    }
                    return iVal;

                case MsgIndex.PD1_GET_SET_PREFILL_MODE:
                    // Dosing replies carry the parameter number and a '+' in the prefix, as in
                    // "P1:+5". Every case parses from index 4, so for a two-digit number such as
                    // "P10:+250" the parsed text is "+250", which int.TryParse still reads as 250.
                    if (!s.StartsWith("P1:+"))
                    {
                        return null;
                    }
                    // PD1 allows 0 to 15 and PD2 0 to 50; PD3 to PD21 all allow 0 to 999999.
                    if (!int.TryParse(s.Substring(4), out iVal) || (iVal < 0) || (iVal > 15))
                    {
                        return null;
                    }
                    return iVal;
                case MsgIndex.PD2_GET_SET_INFLIGHT_CORR:
                    if (!s.StartsWith("P2:+"))
                    {
                        return null;
                    }
                    if (!int.TryParse(s.Substring(4), out iVal) || (iVal < 0) || (iVal > 50))
                    {
                        return null;
                    }
                    return iVal;
                case MsgIndex.PD3_GET_SET_ZERO_CHK_TIME:
                    if (!s.StartsWith("P3:+"))
                    {
                        return null;
                    }
                    if (!int.TryParse(s.Substring(4), out iVal) || (iVal < 0) || (iVal > 999999))
                    {
                        return null;
                    }
                    return iVal;
                case MsgIndex.PD4_GET_SET_TARE_DELAY:
                    if (!s.StartsWith("P4:+"))
                    {
                        return null;
                    }
                    if (!int.TryParse(s.Substring(4), out iVal) || (iVal < 0) || (iVal > 999999))
                    {
                        return null;
                    }
                    return iVal;
                case MsgIndex.PD5_GET_SET_TARE_AV_TIME:
                    if (!s.StartsWith("P5:+"))
                    {
                        return null;
                    }
                    if (!int.TryParse(s.Substring(4), out iVal) || (iVal < 0) || (iVal > 999999))
                    {
                        return null;
                    }
                    return iVal;
                case MsgIndex.PD6_GET_SET_DELAY_AFTER_PREFILL:
                    if (!s.StartsWith("P6:+"))
                    {
                        return null;
                    }
                    if (!int.TryParse(s.Substring(4), out iVal) || (iVal < 0) || (iVal > 999999))
                    {
                        return null;
                    }
                    return iVal;
                case MsgIndex.PD7_GET_SET_BLANKING_TIME:
                    if (!s.StartsWith("P7:+"))
                    {
                        return null;
                    }
                    if (!int.TryParse(s.Substring(4), out iVal) || (iVal < 0) || (iVal > 999999))
                    {
                        return null;
                    }
                    return iVal;
                case MsgIndex.PD8_GET_SET_INFLIGHT_DELAY:
                    if (!s.StartsWith("P8:+"))
                    {
                        return null;
                    }
                    if (!int.TryParse(s.Substring(4), out iVal) || (iVal < 0) || (iVal > 999999))
                    {
                        return null;
                    }
                    return iVal;
                case MsgIndex.PD9_GET_SET_FILL_WT_AV_TIME:
                    if (!s.StartsWith("P9:+"))
                    {
                        return null;
                    }
                    if (!int.TryParse(s.Substring(4), out iVal) || (iVal < 0) || (iVal > 999999))
                    {
                        return null;
                    }
                    return iVal;
                case MsgIndex.PD10_GET_SET_ZERO_TOL:
                    if (!s.StartsWith("P10:+"))
                    {
                        return null;
                    }
                    if (!int.TryParse(s.Substring(4), out iVal) || (iVal < 0) || (iVal > 999999))
                    {
                        return null;
                    }
                    return iVal;
                case MsgIndex.PD11_GET_SET_TARE_REF:
                    if (!s.StartsWith("P11:+"))
                    {
                        return null;
                    }
                    if (!int.TryParse(s.Substring(4), out iVal) || (iVal < 0) || (iVal > 999999))
                    {
                        return null;
                    }
                    return iVal;
                case MsgIndex.PD12_GET_SET_TARE_TOL:
                    if (!s.StartsWith("P12:+"))
                    {
                        return null;
                    }
                    if (!int.TryParse(s.Substring(4), out iVal) || (iVal < 0) || (iVal > 999999))
                    {
                        return null;
                    }
                    return iVal;
                case MsgIndex.PD13_GET_SET_PREFILL_LEVEL1:
                    if (!s.StartsWith("P13:+"))
                    {
                        return null;
                    }
                    if (!int.TryParse(s.Substring(4), out iVal) || (iVal < 0) || (iVal > 999999))
                    {
                        return null;
                    }
                    return iVal;
                case MsgIndex.PD14_GET_SET_FINE_FILL_WT:
                    if (!s.StartsWith("P14:+"))
                    {
                        return null;
                    }
                    if (!int.TryParse(s.Substring(4), out iVal) || (iVal < 0) || (iVal > 999999))
                    {
                        return null;
                    }
                    return iVal;
                case MsgIndex.PD15_GET_SET_FILLING_WT:
                    if (!s.StartsWith("P15:+"))
                    {
                        return null;
                    }
                    if (!int.TryParse(s.Substring(4), out iVal) || (iVal < 0) || (iVal > 999999))
                    {
                        return null;
                    }
                    return iVal;
                case MsgIndex.PD16_GET_SET_INFLIGHT_WT:
                    if (!s.StartsWith("P16:+"))
                    {
                        return null;
                    }
                    if (!int.TryParse(s.Substring(4), out iVal) || (iVal < 0) || (iVal > 999999))
                    {
                        return null;
                    }
                    return iVal;
                case MsgIndex.PD17_GET_SET_PREFILL_LEVEL2:
                    if (!s.StartsWith("P17:+"))
                    {
                        return null;
                    }
                    if (!int.TryParse(s.Substring(4), out iVal) || (iVal < 0) || (iVal > 999999))
                    {
                        return null;
                    }
                    return iVal;
                case MsgIndex.PD18_GET_SET_FILLING_TIMEOUT:
                    if (!s.StartsWith("P18:+"))
                    {
                        return null;
                    }
                    if (!int.TryParse(s.Substring(4), out iVal) || (iVal < 0) || (iVal > 999999))
                    {
                        return null;
                    }
                    return iVal;
                case MsgIndex.PD19_GET_SET_UNDERWT_FILL_TIME:
                    if (!s.StartsWith("P19:+"))
                    {
                        return null;
                    }
                    if (!int.TryParse(s.Substring(4), out iVal) || (iVal < 0) || (iVal > 999999))
                    {
                        return null;
                    }
                    return iVal;
                case MsgIndex.PD20_GET_SET_TARE_INTERVAL:
                    if (!s.StartsWith("P20:+"))
                    {
                        return null;
                    }
                    if (!int.TryParse(s.Substring(4), out iVal) || (iVal < 0) || (iVal > 999999))
                    {
                        return null;
                    }
                    return iVal;
                case MsgIndex.PD21_GET_SET_BAG_RUPT_BLANKING:
                    if (!s.StartsWith("P21:+"))
                    {
                        return null;
                    }
                    if (!int.TryParse(s.Substring(4), out iVal) || (iVal < 0) || (iVal > 999999))
                    {
                        return null;
                    }
                    return iVal;

                case MsgIndex.FM_GET_SET_FILTER_MODE:
                    if (!s.StartsWith("M:"))
                    {
                        return null;
                    }
                    if (!int.TryParse(s.Substring(2), out iVal) || (iVal < 0) || (iVal > 1))
                    {
                        return null;
                    }
                    return iVal;

                case MsgIndex.FL_GET_SET_FILTER_SETTING:

                    // The accepted filter range depends on Is_Connected_To_EM100_A(): 0 to 9 when
                    // it is true, otherwise 0 to 8. Both branches require "F:".
                    if (Is_Connected_To_EM100_A())
                    {
                        if (!s.StartsWith("F:"))
                        {
                            return null;
                        }
                        if (!int.TryParse(s.Substring(2), out iVal) || (iVal < 0) || (iVal > 9))
                        {
                            return null;
                        }
                    }
                    else
                    {
                        if (!s.StartsWith("F:"))
                        {
                            return null;
                        }
                        if (!int.TryParse(s.Substring(2), out iVal) || (iVal < 0) || (iVal > 8))
                        {
                            return null;
                        }
                    }
                    return iVal;

                case MsgIndex.UR_GET_SET_UPDATE_RATE:
                    // The update rate is 0 to 7 after "U:".
                    if (!s.StartsWith("U:"))
                    {
                        return null;
                    }
                    if (!int.TryParse(s.Substring(2), out iVal) || (iVal < 0) || (iVal > 7))
                    {
                        return null;
                    }
                    return iVal;

                // The no-motion range and time both start at 1, so a zero reply is rejected; the
                // upper limit is 65535.
                case MsgIndex.NR_GET_SET_NO_MOTION_RANGE:
                    if (!s.StartsWith("R+"))
                    {
                        return null;
                    }
                    if (!int.TryParse(s.Substring(2), out iVal) || (iVal < 1) || (iVal > 65535))
                    {
                        return null;
                    }
                    return iVal;

                case MsgIndex.NT_GET_SET_NO_MOTION_TIME:
                    if (!s.StartsWith("T+"))
                    {
                        return null;
                    }
                    if (!int.TryParse(s.Substring(2), out iVal) || (iVal < 1) || (iVal > 65535))
                    {
                        return null;
                    }
                    return iVal;

                case MsgIndex.AA_ANNOUNCE_ADDRESS_MSG:
                    byte u8;
                    // The address is parsed as a byte, so only 0 to 255 passes, and the result is
                    // boxed as byte rather than int.
                    if (!s.StartsWith("A:"))
                    {
                        return null;
                    }
                    if (!byte.TryParse(s.Substring(2), out u8) || (u8 > 255))
                    {
                        return null;
                    }
                    return u8;

                case MsgIndex.IF_GET_INTERFACE_TYPE:
                    byte ifaceNum;
                    if (!s.StartsWith("IF:"))
                    {
                        return null;
                    }
                    // A value from 0 to 2 is cast to InterfaceType by number, so the enum's
                    // numeric values decide which interface type each reply maps to.
                    if (!byte.TryParse(s.Substring(3), out ifaceNum) || (ifaceNum > 2))
                    {
                        return null;
                    }
                    return (InterfaceType)ifaceNum;

                case MsgIndex.RS_GET_SERIAL_NUMBER:
                    uint serial;
                    if (!s.StartsWith("S+"))
                    {
                        return null;
                    }
                    // The serial number is returned as a uint after "S+"; the TR2 parser returns
                    // it as text after "S:".
                    if (!uint.TryParse(s.Substring(2), out serial))
                    {
                        return null;
                    }
                    return serial;

                case MsgIndex.FFV_GET_FENSAREN_FW_VERSION:
                    if (!s.StartsWith("V:"))
                    {
                        return null;
                    }
                    // The firmware version is returned as the raw text after "V:", with no further
                    // check.
                    return s.Substring(2);

                // An index with no case here, such as WP_WRITE_PARAMS or ST_EXEC_SET_TARE, throws
                // NotImplementedException; replies to such requests can only be judged with
                // IsWriteAck and IsWriteNAck.
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// A write counts as acknowledged only for the exact reply "OK", and IsWriteNAck counts it
        /// as refused only for "ERR". string.Equals is ordinal and case-sensitive, so "ok" or any
        /// other text is neither. The request index is not consulted, and msg must be a non-null
        /// string.
        /// </summary>
        public override bool IsWriteAck(MsgIndex i, object msg)
        {
            return ((string)msg).Equals("OK");
        }
        public override bool IsWriteNAck(MsgIndex i, object msg)
        {
            return ((string)msg).Equals("ERR");
        }


        // Provide the command part of the communication string. Obtained from TR-2  manual
        public static string TR2_GetMessageCommand(MsgIndex idx)
        {
            // Command table for the TR2_CATALOG family. Some entries carry a fixed argument inside
            // the command text (the PW and EM variants), so each forms a complete request with the
            // argument-less overloads. IS serves both IS_GET_STATUS and EG_DG_IS_GRAVITY_COMP. An
            // index not listed, such as the setpoint and dosing requests, throws
            // NotImplementedException.
            switch (idx)
            {
                case MsgIndex.RS_GET_SERIAL_NUMBER:         return "RS";
                case MsgIndex.FPN_GET_OK:                   return "FPN";
                case MsgIndex.FPN_GET_FENSAREN_PART_NUM:     return "FPN";
                case MsgIndex.FFV_GET_FENSAREN_FW_VERSION:   return "FFV";
                case MsgIndex.IS_GET_STATUS:                return "IS";
                case MsgIndex.CE_GET_SET_TAC_VAL:           return "CE";
                case MsgIndex.PW_CAL_MODE_PASSWORD:         return "PW";
                case MsgIndex.PW_CAL_MODE_PASSWORD_632111:  return "PW 632111";
                case MsgIndex.PW_CAL_MODE_PASSWORD_0:       return "PW 0";
                case MsgIndex.GG_GET_GROSS_WEIGHT:          return "GG";
                case MsgIndex.GN_GET_NET_WEIGHT:            return "GN";
                case MsgIndex.GT_GET_TARE_WEIGHT:           return "GT";
                case MsgIndex.GS_GET_ADC_SAMPLE:            return "GS";
                case MsgIndex.ZC_GET_ADC_FOR_ZERO_CAL:      return "ZC";
                case MsgIndex.GC_GET_ADC_FOR_GAIN_CAL:      return "GC";
                case MsgIndex.NR_GET_SET_NO_MOTION_RANGE:   return "NR";
                case MsgIndex.NT_GET_SET_NO_MOTION_TIME:    return "NT";
                case MsgIndex.CW_GET_SET_CAL_WEIGHT:        return "CW";
                case MsgIndex.CI_GET_SET_MIN_VALUE:         return "CI";
                case MsgIndex.CM_GET_SET_MAX_VALUE:         return "CM";
                case MsgIndex.ZR_GET_SET_ZERO_RANGE:        return "ZR";
                case MsgIndex.ZI_GET_SET_INITIAL_ZERO_RANGE:return "ZI";
                case MsgIndex.ZT_GET_SET_ZERO_TRACKING:     return "ZT";
                case MsgIndex.GF_GET_SET_GRAVITY_AT_CAL_SITE:       return "GF";
                case MsgIndex.GV_GET_SET_GRAVITY_AT_CURRENT_SITE:   return "GV";
                case MsgIndex.FL_GET_SET_FILTER_SETTING:    return "FL";
                case MsgIndex.UR_GET_SET_UPDATE_RATE:       return "UR";
                case MsgIndex.NS_2_GET_SET_CAN_BUS_SPEED:   return "NS2";
                case MsgIndex.EM_GET_SET_ENGINEERING_MODE:  return "EM";
                case MsgIndex.EM_SET_ENGINEERING_MODE:      return "EM 1";
                case MsgIndex.EM_RESET_ENGINEERING_MODE:    return "EM 0";
                case MsgIndex.TC_GET_TILT_SENSOR_BASELINE_XYZ:  return "TC";
                case MsgIndex.TV_GET_TILT_SENSOR_XYZ:       return "TV";
                case MsgIndex.UD_GET_SET_USER_DATA:         return "UD";
                case MsgIndex.ES_GET_ERROR_STATUS:          return "ES";
                case MsgIndex.LC_GET_SET_LOADCELL_MIN_CURRENT:  return "LC";
                case MsgIndex.ST_EXEC_SET_TARE:             return "ST";
                case MsgIndex.RT_EXEC_RESET_TARE:           return "RT";
                case MsgIndex.SZ_EXEC_SET_SYS_ZERO:         return "SZ";
                case MsgIndex.RZ_EXEC_RESET_SYS_ZERO:       return "RZ";
                case MsgIndex.EG_EXEC_ENABLE_GRAVITY_COMP:  return "EG";
                case MsgIndex.DG_EXEC_DISABLE_GRAVITY_COMP: return "DG";
                case MsgIndex.EG_DG_IS_GRAVITY_COMP:        return "IS";
                case MsgIndex.CZ_EXEC_CAL_ZERO:             return "CZ";
                case MsgIndex.CG_EXEC_CAL_GAIN:             return "CG";
                case MsgIndex.CS_EXEC_CALIBRATION_SAVE:     return "CS";
                case MsgIndex.OP_SERIAL_OPEN_DEVICE:        return "";

                default:
                    throw new NotImplementedException();
            }
        }


        /// <summary>
        /// Parser for the TR2_CATALOG family, with the same contract as EM100_ExtractMessageData:
        /// check the prefix, parse, range-check, and return null on any failure. Many integer
        /// parameters go through Extract_Int32_From_TR2_Msg, which drops any fractional part, and
        /// are range-checked against TR2_Param. Changing one of those limits therefore means
        /// changing TR2_Param, not this switch.
        /// </summary>
        private object TR2_ExtractMessageData(MsgIndex i, object msg)
        {
            int iVal;
            uint uiVal;
            float fVal;
            short[] s16Val;
            bool result = false;
            extractedMsgData = null;
            string s = (string)msg;

            switch (i)
            {
                case MsgIndex.GN_GET_NET_WEIGHT:
                    if (!s.StartsWith("N")) { return null; }
                    if (!((fVal = Globals.DeviceStringToWeight(s)) > -1e+10f)) { return null; }
                    return fVal;

                case MsgIndex.GG_GET_GROSS_WEIGHT:
                    if (!s.StartsWith("G")) { return null; }
                    if (!((fVal = Globals.DeviceStringToWeight(s)) > -1e+10f)) { return null; }
                    return fVal;

                case MsgIndex.GT_GET_TARE_WEIGHT:
                    if (!s.StartsWith("T") ||
                        !float.TryParse(s.Substring(1), System.Globalization.NumberStyles.Number, ZENRIVEX.DeviceCulture, out fVal) )
                    {
                        return null;
                    }
                    return fVal;

                case MsgIndex.IS_GET_STATUS:
                    // Status is returned as the plain 0 to 255 value after "S:", without the shift
                    // by 8 that EM100_ExtractMessageData applies, so the same bit does not sit in
                    // the same position for both families.
                    if (!s.StartsWith("S:") || !uint.TryParse(s.Substring(2), out uiVal) || (uiVal > 255)) { return null; }
                    return uiVal;


                // The serial number stays text: everything after "S:" is returned, with no numeric
                // check.
                case MsgIndex.RS_GET_SERIAL_NUMBER:
                    if (!s.StartsWith("S:")) { return null; }
                    return s.Remove(0, 2);
                case MsgIndex.FPN_GET_FENSAREN_PART_NUM:
                    // The part number must be exactly seven characters starting with "P:TR2-". The
                    // first two characters are removed, so "P:TR2-B" gives "TR2-B".
                    if (!s.StartsWith("P:TR2-") || (s.Length != 7)) { return null; }
                    return s.Remove(0, 2);
                case MsgIndex.FPN_GET_OK:
                    // Unlike the EM100 parser, a malformed reply gives null here rather than
                    // false. A well-formed reply returns whatever FPN_Is_TR2 decides for the text
                    // after "P:".
                    if (s.StartsWith("P:TR2-") && (s.Length == 7))
                    {
                        return FPN_Is_TR2(s.Remove(0,2));
                    }
                    return null;

                case MsgIndex.FFV_GET_FENSAREN_FW_VERSION:
                    if (!s.StartsWith("V:")) { return null; }
                    return s.Remove(0,2);

                case MsgIndex.CE_GET_SET_TAC_VAL:
                    // The TAC value is boxed as a uint here, while the EM100 parser boxes the same
                    // reply as an int, so the caller's unboxing must match the family.
                    if (!s.StartsWith("E+") || !uint.TryParse(s.Substring(2), out uiVal) || (uiVal > 65535)) { return null; }
                    return uiVal;

                case MsgIndex.GS_GET_ADC_SAMPLE:
                    if (!s.StartsWith("S+") || !int.TryParse(s.Substring(2), out iVal) || (iVal < 0)) { return null; }
                    return iVal;

                case MsgIndex.ZC_GET_ADC_FOR_ZERO_CAL:
                    if (!s.StartsWith("Z+") || !int.TryParse(s.Substring(2), out iVal) || (iVal < 0)) { return null; }
                    return iVal;

                case MsgIndex.GC_GET_ADC_FOR_GAIN_CAL:
                    if (!s.StartsWith("G+") || !int.TryParse(s.Substring(2), out iVal) || (iVal < 0)) { return null; }
                    return iVal;

                case MsgIndex.NR_GET_SET_NO_MOTION_RANGE:
                    // With the prefix "R+", the reply "R+150" yields 150, which is returned only
                    // if TR2_Param.NR accepts it. A reply with another prefix fails inside the
                    // helper.
                    if (!Extract_Int32_From_TR2_Msg("R+", s, out iVal) || !TR2_Param.NR.Int32_InRange(iVal))
                    {
                        return null;
                    }
                    return iVal;
                case MsgIndex.NT_GET_SET_NO_MOTION_TIME:
                    if (!Extract_Int32_From_TR2_Msg("T+", s, out iVal) || !TR2_Param.NT.Int32_InRange(iVal))
                    {
                        return null;
                    }
                    return iVal;
                case MsgIndex.CW_GET_SET_CAL_WEIGHT:
                    if (!Extract_Int32_From_TR2_Msg("S+", s, out iVal) || !TR2_Param.CW.Int32_InRange(iVal))
                    {
                        return null;
                    }
                    return iVal;
                case MsgIndex.CI_GET_SET_MIN_VALUE:
                    // CI uses the one-character prefix "I", so a signed value such as "I-2000"
                    // parses to -2000 before the TR2_Param.CI check.
                    if (!Extract_Int32_From_TR2_Msg("I", s, out iVal) || !TR2_Param.CI.Int32_InRange(iVal))
                    {
                        return null;
                    }
                    return iVal;
                case MsgIndex.CM_GET_SET_MAX_VALUE:
                    if (!Extract_Int32_From_TR2_Msg("M+", s, out iVal) || !TR2_Param.CM.Int32_InRange(iVal))
                    {
                        return null;
                    }
                    return iVal;
                case MsgIndex.ZR_GET_SET_ZERO_RANGE:
                    if (!Extract_Int32_From_TR2_Msg("R+", s, out iVal) || !TR2_Param.ZR.Int32_InRange(iVal))
                    {
                        return null;
                    }
                    return iVal;
                case MsgIndex.ZI_GET_SET_INITIAL_ZERO_RANGE:
                    if (!Extract_Int32_From_TR2_Msg("R+", s, out iVal) || !TR2_Param.ZI.Int32_InRange(iVal))
                    {
                        return null;
                    }
                    return iVal;
                case MsgIndex.ZT_GET_SET_ZERO_TRACKING:
                    if (!Extract_Int32_From_TR2_Msg("Z:", s, out iVal) || !TR2_Param.ZT.Int32_InRange(iVal))
                    {
                        return null;
                    }
                    return iVal;
                case MsgIndex.GF_GET_SET_GRAVITY_AT_CAL_SITE:
                    // Gravity.ConvertDeviceGravityStringToMicroG converts the text after the
                    // prefix into an integer, and the shared GF_GV range check follows. The &&
                    // chain stops at the first step that fails, so iVal is only range-checked
                    // after a successful conversion.
                    if (s.StartsWith("F+") && 
                        Gravity.ConvertDeviceGravityStringToMicroG(s.Substring(2), out iVal) &&
                        TR2_Param.GF_GV.Int32_InRange(iVal))
                    {
                        return iVal;
                    }
                    return null;
                case MsgIndex.GV_GET_SET_GRAVITY_AT_CURRENT_SITE:
                    if (s.StartsWith("V+") && 
                        Gravity.ConvertDeviceGravityStringToMicroG(s.Substring(2), out iVal) &&
                        TR2_Param.GF_GV.Int32_InRange(iVal))
                    {
                        return iVal;
                    }
                    return null;
                case MsgIndex.FL_GET_SET_FILTER_SETTING:
                    if (!Extract_Int32_From_TR2_Msg("F+", s, out iVal) || !TR2_Param.FL.Int32_InRange(iVal))
                    {
                        return null;
                    }
                    return iVal;
                case MsgIndex.UR_GET_SET_UPDATE_RATE:
                    if (!Extract_Int32_From_TR2_Msg("U+", s, out iVal) || !TR2_Param.UR.Int32_InRange(iVal))
                    {
                        return null;
                    }
                    return iVal;
                case MsgIndex.NS_2_GET_SET_CAN_BUS_SPEED:
                    result = false;
                    iVal = 0;
                    // The CAN speed reply here uses "B " with a space, not "B:", and any number
                    // from 1 to 255 passes, unlike the EM100 list of eight rates.
                    if (s.StartsWith("B "))
                    {
                        if (int.TryParse(s.Substring(2), out iVal))
                        {
                            result = ((iVal >= 1) && (iVal <= 255));
                        }
                    }
                    if (!result) { return null; }
                    return iVal;

                case MsgIndex.EM_GET_SET_ENGINEERING_MODE:
                    if (!s.StartsWith("E:") || !uint.TryParse(s.Substring(2), out uiVal) || (uiVal > 1)) { return null; }
                    return uiVal;

                case MsgIndex.TC_GET_TILT_SENSOR_BASELINE_XYZ:
                    result = false;
                    // A new three-element array is filled by
                    // Utils.Convert_XYZ_String_To_Int16_Array from the text after "C:", with ':'
                    // as the separator. It is returned only if the converter reports success.
                    s16Val = new short[3];
                    if (s.StartsWith("C:"))
                    {
                        result = Utils.Convert_XYZ_String_To_Int16_Array(s.Remove(0,2), ':', ref s16Val);
                    }
                    if (!result) { return null; }
                    return s16Val;

                case MsgIndex.TV_GET_TILT_SENSOR_XYZ:
                    result = false;
                    s16Val = new short[3];
                    if (s.StartsWith("V:"))
                    {
                        result = Utils.Convert_XYZ_String_To_Int16_Array(s.Remove(0, 2), ':', ref s16Val);
                    }
                    if (!result) { return null; }
                    return s16Val;

                case MsgIndex.UD_GET_SET_USER_DATA:
                    // User data is returned as the raw text after "U:", with no check on its
                    // content or length.
                    if (!s.StartsWith("U:")) { return null; }
                    return s.Remove(0,2);

                case MsgIndex.ES_GET_ERROR_STATUS:
                    if (!s.StartsWith("E:") || !uint.TryParse(s.Substring(2), out uiVal) || (uiVal > 255)) { return null; }
                    return uiVal;

                case MsgIndex.LC_GET_SET_LOADCELL_MIN_CURRENT:
                    // The load-cell minimum current may be 0 to 99999 after "L+".
                    if (!s.StartsWith("L+") || !uint.TryParse(s.Substring(2), out uiVal) || (uiVal > 99999)) { return null; }
                    return uiVal;

                case MsgIndex.EG_DG_IS_GRAVITY_COMP:
                    if (!s.StartsWith("S:") || !uint.TryParse(s.Substring(2), out uiVal) || (uiVal > 255)) { return null; }
                    return uiVal;

                // Any reply to this index yields null for this family, so success cannot be read
                // from the parsed value.
                case MsgIndex.OP_SERIAL_OPEN_DEVICE:
                    return null;

                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Parses an integer after msgStartsWith and drops everything from the last '.' onward, so
        /// a fraction is truncated toward zero rather than rounded. With the prefix "R+", "R+12.7"
        /// gives 12 and "R+-3.9" gives -3. It returns false, leaving value at 0, when the prefix is
        /// missing or the remaining text is not an integer; "R+1.2.3" leaves "1.2", which fails.
        /// </summary>
        public bool Extract_Int32_From_TR2_Msg(string msgStartsWith, string msg, out int value)
        {
            bool success = false;
            value = 0;
            if (msg.StartsWith(msgStartsWith))
            {
                string msgVal = msg.Substring(msgStartsWith.Length);
                // cut off any fractional part
                int index = msgVal.LastIndexOf('.');
                if (index >= 0)
                {
                    msgVal = msgVal.Substring(0, index);
                }
                success = int.TryParse(msgVal, out value);
            }
            return success;
        }


        #endregion
    }
}
