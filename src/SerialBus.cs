/*
 * Wraps one shared serial port that exchanges text messages ending in a carriage return. A caller
 * can either block until the reply arrives or have the reply handed asynchronously to a
 * Connection. Each send clears buffered input, records the interaction mode and writes the
 * request. The DataReceived handler gathers bytes and, on each 0x0D, either signals the blocked
 * caller or stops the one-shot timer and calls the Connection's receive handler. If the timer
 * fires first in non-blocking mode, the Connection's timeout handler runs instead. All state is
 * static, so a new request replaces the mode, buffers and Connection of any earlier one.
 */
using System;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using System.Timers;


namespace ZENRIVEX
{
    public static class SerialBus
    {
        /// <summary>
        /// One-shot timer armed by the non-blocking send; its Elapsed event is raised on a
        /// thread-pool thread, separate from the serial receive thread.
        /// </summary>
        private static System.Timers.Timer timeoutTimer;

        /// <summary>
        /// Decides where a completed message goes: BLOCKING stores it in rxMsg and signals
        /// RxMsgAvailable, while NON_BLOCKING passes it to conn.
        /// </summary>
        private static ConnectionInteraction connectionInteraction;
        private static AutoResetEvent RxMsgAvailable = new AutoResetEvent(false);
        /// <summary>
        /// Holds the characters received since the last carriage return; it is cleared at each
        /// terminator and by FlushMessageBuffer.
        /// </summary>
        private static StringBuilder rxMsgInProgress;
        private static string rxMsg;
        /// <summary>
        /// Set by Read_Message_NonBlocking and never cleared, so later non-blocking replies and
        /// timeouts still reach the last Connection used.
        /// </summary>
        private static Connection conn = null;

        public static bool IsOpen
        {
            get
            {
                return (serialPort == null) ? false : serialPort.IsOpen;
            }
        }


        public static string PortName
        {
            get
            {
                return (serialPort == null) ? string.Empty : serialPort.PortName;
            }
            // The empty private setter ignores assignments, so the value always comes from
            // serialPort.
            private set { }
        }

        public static int BaudRate
        {
            get
            {
                return (serialPort == null) ? 0 : serialPort.BaudRate;
            }
            private set { }
        }

        public static string BaudRateStr
        {
            get
            {
                return string.Format("{0} bps", BaudRate);
            }
        }

        public static byte netAddress { get; set; }
        static SerialPort serialPort { get; set; }


        /// <summary>
        /// Port name and speed of the last successful open, used by Open to decide between closing,
        /// changing only the speed, or opening fresh.
        /// </summary>
        private static string lastportname = "";
        private static int lastbaudrate = 0;


        static SerialBus()
        {
            connectionInteraction = ConnectionInteraction.NON_BLOCKING;

            timeoutTimer = new System.Timers.Timer();
            timeoutTimer.Elapsed += new ElapsedEventHandler(timeoutTimer_Elapsed);
            timeoutTimer.Enabled = false;
            timeoutTimer.AutoReset = false;

            try
            {
                serialPort = new SerialPort();
            }
            catch (OutOfMemoryException)
            {
                serialPort = null;
            }

            if (serialPort != null)
            {
                // Framing is fixed at 8 data bits, no parity and one stop bit; only the port name
                // and speed are set later, by Open.
                serialPort.StopBits = StopBits.One;
                serialPort.Parity = Parity.None;
                serialPort.DataBits = 8;
            }

            serialPort.DataReceived += new SerialDataReceivedEventHandler(DataRxHandler);
            rxMsgInProgress = new StringBuilder();

            rxMsg = "";

            connectionInteraction = ConnectionInteraction.NON_BLOCKING;
        }


        /// <summary>
        /// Example: with COM1 open at 9600, Open("COM1", 19200) changes the speed in place, while
        /// Open("COM2", 19200) closes COM1 and opens COM2. Exceptions from opening are swallowed,
        /// so the returned IsOpen is the only signal of success.
        /// </summary>
        public static bool Open(string portname, int baudrate)
        {


            // if port open and changing port then close
            if (serialPort.IsOpen)
                if (portname != lastportname)
                    Close();

            // this means port is already open
            if (serialPort.IsOpen)
            {
                if (baudrate != lastbaudrate) // we need to change speed
                {
                    serialPort.BaudRate = baudrate;
                    lastbaudrate = baudrate;
                }



            }
            else
            {
                serialPort.PortName = portname;
                serialPort.BaudRate = baudrate;

                timeoutTimer.Enabled = false;
                if (serialPort != null)
                {
                    try
                    {
                        serialPort.Open();
                        lastportname = portname;
                        lastbaudrate = baudrate;

                    }
                    catch
                    {
                    }
                }

            }

            return IsOpen;
        }

        public static void Close()
        {
            if (serialPort != null)
                if (serialPort.IsOpen)
                {
                    timeoutTimer.Enabled = false;
                    serialPort.Close();
                }
        }

        // sends message and then arms a receive timer returning immediately
        // when a response message is received or the timer runs out, an event fires to process the mesg
        // or notifies of a timeout
        public static bool Read_Message_NonBlocking(Connection c, string txmsg, int msgTimeoutMs = 50)
        {
            // The Connection and its address are recorded before the port check, so they change
            // even when the port is closed and false is returned.
            conn = c;
            netAddress = c.netAddress;

            connectionInteraction = ConnectionInteraction.NON_BLOCKING;

            bool success = serialPort.IsOpen;

            if (success)
            {
                // rxMsg destination becomes invalid in case of timeout
                try
                {
                    // Clearing any partial text and the driver's input buffer first keeps stale
                    // bytes from being read as the reply to this request.
                    FlushMessageBuffer();
                    serialPort.DiscardInBuffer();
                    serialPort.Write(txmsg);
                    success = true;
                }
                catch (System.IO.IOException)
                {
                    success = false;
                }

                // A timeout of zero sends without arming the timer, so no timeout callback
                // follows, although a reply is still delivered to conn.
                if (success && (msgTimeoutMs != 0))
                {
                    timeoutTimer.Interval = msgTimeoutMs;
                    timeoutTimer.Enabled = true;
                }
            }

            return success;
        }


        // sends message and then waits for a response msg or a timeout before returning
        public static bool Read_Message_Blocking(string txmsg, out string rxmsg, int msgTimeoutMs = 50)
        {
            rxmsg = "";
            connectionInteraction = ConnectionInteraction.BLOCKING;

            bool success = serialPort.IsOpen;

            if (success)
            {
                try
                {
                    FlushMessageBuffer();
                    serialPort.DiscardInBuffer();
                    RxMsgAvailable.Reset();
                    serialPort.Write(txmsg);
                    success = true;
                }
                catch (System.IO.IOException)
                {
                    success = false;
                }

                if (success)
                {
                    // WaitOne gives up after msgTimeoutMs milliseconds (50 by default); rxmsg then
                    // stays empty and false is returned.
                    if (RxMsgAvailable.WaitOne(msgTimeoutMs))
                    {
                        rxmsg = rxMsg;
                    }
                    else
                    {
                        success = false;
                    }
                }
            }
            return success;
        }




        /// <summary>
        /// Called before each send, this drops both the partial message and the last completed one.
        /// </summary>
        static public void FlushMessageBuffer()
        {
            rxMsgInProgress.Clear();
            rxMsg = "";
        }

        /// <summary>
        /// Runs on the serial port's event thread and reads until the driver buffer is empty, so
        /// one event can complete several messages. Each byte is cast straight to char, and the
        /// 0x0D terminator is not kept.
        /// </summary>
        static void DataRxHandler(object sender, SerialDataReceivedEventArgs e)
        {
            while (serialPort.IsOpen && (serialPort.BytesToRead > 0))
            {
                byte b = (byte)serialPort.ReadByte();
                if (b != 0x0D)
                {
                    rxMsgInProgress.Append((char)b);
                }
                else
                {
                    string completeMsg = rxMsgInProgress.ToString();
                    rxMsgInProgress.Clear();

                    if (connectionInteraction == ConnectionInteraction.NON_BLOCKING)
                    {
                        // The timer is stopped before the reply is handed over, so the timeout
                        // handler is not also run for a request that was answered in time.
                        timeoutTimer.Enabled = false;
                        if (conn != null)
                        {
                            conn.AddMessage(completeMsg);
                            conn.Execute_rxMessageHandler();
                        }
                    }
                    else
                    {
                        rxMsg = completeMsg;
                        // This is an AutoResetEvent, and it is reset before each blocking request,
                        // so a reply that arrives after a timed-out wait does not satisfy the next one.
                        RxMsgAvailable.Set();
                    }
                }
            }
        }



        private static void timeoutTimer_Elapsed(object sender, EventArgs e)
        {

            timeoutTimer.Enabled = false;

            // Blocking mode needs nothing here, because the waiting caller detects its own timeout
            // through WaitOne.
            if (connectionInteraction == ConnectionInteraction.NON_BLOCKING)
            {
                if (conn != null)
                {
                    conn.Execute_timeoutHandler();
                }
            }
        }



    }
}
