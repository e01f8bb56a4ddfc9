using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;                                 // For thread handling
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;

namespace ZENRIVEX
{
    using Peak.Can.Basic;

    /// <summary>
    /// This class manages the communication with a CAN-Bus interface
    /// </summary>
    public static class PCANBus
    {
        /// <summary>
        /// The adaptor list is scanned once, in the static constructor. An adaptor plugged in later
        /// is not seen until Get_Available_PCAN_USB_Interfaces runs again.
        /// </summary>
        public static bool adaptor_IsAvailable { get; private set; } = false; // confirm there is an adaptor
        public static bool IsOpen { get; private set; } = false;       // keeps track if the desired CAN-Bus PCAN interface is open or closed

        public static byte netAddress { get; set; }     // CAN-Bus network address of the module of interest

        public static UInt16 m_PcanHandle { get; private set; }     // Handle for the CAN-Bus unit being accessed by this software
        public static TPCANBaudrate m_Baudrate { get; private set; } // The established baud rate for this connection

        private static ConnectionState connectionState = ConnectionState.INTERFACE_CLOSED;
        private static ConnectionInteraction connectionInteraction = ConnectionInteraction.NON_BLOCKING;

        /// <summary>
        /// Set by the read thread when a blocking SDO reply is placed in rxMessageBuffer.
        /// Read_Message_Blocking waits on it.
        /// </summary>
        private static AutoResetEvent RxMsgAvailable = new AutoResetEvent(false);     // This flags waiting ready to receive thread that a flag has arrived
        private static Thread msgReadThread = null;                                // Separate CAN-Read message thread
        /// <summary>
        /// Its handle is registered with PCAN-Basic as the receive event, so the driver signals it
        /// when frames arrive.
        /// </summary>
        private static AutoResetEvent MsgRxEvent;     // This AutoResetEvent is used to signal CAN-Read thread there is something to read.
        private static List<CANOpenMsg> rxMessageBuffer = null;       // This List will hold all receive messages if expecting a response for blocking
        private static System.Timers.Timer timeoutTimer = null;      // Use for non-blocking communication

        /// <summary>
        /// Only the most recent non-blocking requester is kept. A new request replaces the target
        /// of earlier replies and timeouts.
        /// </summary>
        private static Connection conn = null; //Will ref the specific connection awaiting a respone. Banks only.

        private static List<UInt16> available_pcan_usb_adaptors;      // Handles of the PCAN adaptors found
        private static CANopenTPDOHandlerDelegate CANopenTPDOHandler = null;

        /// <summary>
        /// Open compares against these to decide whether a reopen is needed.
        /// </summary>
        private static TPCANBaudrate last_baudrate = TPCANBaudrate.PCAN_BAUD_5K;
        private static UInt16 last_handle = 0;

       
        /// <summary>
        /// Runs once on first use of PCANBus. If the PCAN-Basic DLL is missing, the adaptor scan
        /// catches that and simply reports no adaptor.
        /// </summary>
        static PCANBus()
        {
            connectionState = ConnectionState.INTERFACE_CLOSED;
            connectionInteraction = ConnectionInteraction.NON_BLOCKING;
            
            adaptor_IsAvailable = Get_Available_PCAN_USB_Interfaces();
            IsOpen = false;
        }

        /// <summary>
        /// Open CAN-Bus Over USB PCAN Interface. Then check IsOpen flag
        /// to confirm successful open.
        /// </summary>
        /// <param name="handle"></param>
        /// <param name="baudrate"></param>
        public static bool Open(UInt16 handle, TPCANBaudrate baudrate)
        {
            // Reopening only on a change of handle or baud rate means repeated calls with the same
            // settings do not disturb the running read thread.
            if(IsOpen)                      
            {
                if (baudrate != last_baudrate || handle != last_handle)
                {
                    Close();
                    _open(handle, baudrate);
                    // The last settings are recorded even when _open fails, so a retry with the
                    // same settings while IsOpen is false goes through the else branch again.
                    last_baudrate = baudrate;
                    last_handle = handle;

                }
                // Else, do nothing (its already open as is)
            }
            else
            {
                _open(handle, baudrate);
                last_baudrate = baudrate;
                last_handle = handle;

            }
            return(IsOpen);
        }
        private static bool _open(UInt16 handle, TPCANBaudrate baudrate)
        {
            bool retVal = false;

            // Resets state first, so a failed open leaves the bus marked closed and netAddress at
            // 0.
            IsOpen = false;
            connectionState = ConnectionState.INTERFACE_CLOSED;
            connectionInteraction = ConnectionInteraction.NON_BLOCKING;
            netAddress = 0;

            //If no adaptor, then just return
            if (!PCANBus.adaptor_IsAvailable)
            {
                return (IsOpen);
            }

            // A new timer is created on each open, because Close disposes the previous one.
            timeoutTimer = new System.Timers.Timer();
            timeoutTimer.Elapsed += timeoutTimer_Elapsed;
            timeoutTimer.Enabled = false;
            
            m_PcanHandle = handle;
            m_Baudrate = baudrate;

            // Buffers and events are recreated here, before the read thread starts, because the
            // thread registers MsgRxEvent's handle with the driver.
            rxMessageBuffer = new List<CANOpenMsg>();
            RxMsgAvailable = new AutoResetEvent(false);
            MsgRxEvent = new AutoResetEvent(false);

        

            try
            {
                retVal = (PCANBasic.Initialize(m_PcanHandle, m_Baudrate) == TPCANStatus.PCAN_ERROR_OK);
            }
            catch
            {
                retVal = false;
            }

            if(retVal == true)
            {
                UInt32 iBuffer = PCANBasic.PCAN_PARAMETER_ON;

                // Turn On automatic reset after bus-off
                retVal = (PCANBasic.SetValue(m_PcanHandle, TPCANParameter.PCAN_BUSOFF_AUTORESET, ref iBuffer, 4) == TPCANStatus.PCAN_ERROR_OK);
                // The bus is marked open only after both Initialize and the bus-off auto reset
                // succeed. If only Initialize succeeds, the channel stays initialized while IsOpen
                // is false.
                if(retVal == true)
                {
                    connectionState = ConnectionState.INTERFACE_OPEN;
                    msgReadThread = new Thread(new ThreadStart(CANReadThreadFunc));
                    msgReadThread.IsBackground = true;
                    msgReadThread.Start();
                    IsOpen = true;
                }
            }

            // Else it is FAIL - one or more steps failed. Return false to notify higher level.

            return (retVal);
        }

        /// <summary>
        /// Close 
        /// </summary>
        public static void Close()
        {
            if(IsOpen)
            {
                // The channel is uninitialized before the read thread stops, so a Read inside the
                // thread may fail during shutdown. The loop exits on either QRCVEMPTY or
                // ILLOPERATION.
                PCANBasic.Uninitialize(m_PcanHandle);
                timeoutTimer.Enabled = false;
		        timeoutTimer.Dispose();
                // The state change alone would end the loop within about 20 ms. Abort then Join
                // stops the thread at once and waits for it to finish.
                connectionState = ConnectionState.INTERFACE_CLOSED;  // This signals the CANReadThreadFunc that it needs to stop running.

                if (msgReadThread != null)
                {
                    msgReadThread.Abort();
                    msgReadThread.Join();
                    msgReadThread = null;
                }
                IsOpen = false;
            }
        }
        
        /// <summary>
        /// This function will send a SWITCH TO OPERATIONAL message on the CAN-Bus. Normally,
        /// this switches all USB Bank modules online and will stream their data via their TPDO
        /// messages. 
        /// </summary>
        /// <param name="maxRetries">Number of retries allowed if the PCAN Adaptor says the message was not sent.</param>
        /// <returns></returns>
        public static bool NMT_Switch_All_To_Operational_State(int maxRetries = 0)
        {
            return (NMT_Switch_State(0, NMT_Cmd.SET_TO_OPERATIONAL, maxRetries));
        }
        /// <summary>
        /// This function will send a SWITCH TO PREOPERATIONAL message on the CAN-Bus. Normally,
        /// this switches all USB Bank modules from "operational"
        /// mode back to their configuration mode.
        /// </summary>
        /// <param name="maxRetries">Number of retries allowed if the PCAN Adaptor says the message was not sent.</param>
        /// <returns></returns>
        public static bool NMT_Switch_All_To_PreOperational_State(int maxRetries = 0)
        {
            return (NMT_Switch_State(0, NMT_Cmd.SET_TO_PRE_OPERATIONAL, maxRetries));
        }
        /// <summary>
        /// This function with send a message to all Bank modules instructing them to 
        /// start sending their data over their TPDO messages.
        /// </summary>
        /// <param name="node_ID">Bank's identifying ID. Zero will Identify All banks on the network.</param>
        /// <param name="cmd">NMT_Cmd command option.</param>
        /// <param name="maxRetries">Number of retries allowed if the PCAN Adaptor says the message was not sent.</param>
        /// <returns></returns>
        public static bool NMT_Switch_State(byte node_ID, NMT_Cmd cmd, int maxRetries = 0)
        {
            if (!IsOpen)
            {
                return (false);
            }

            bool retVal = false;

            // Construct the PCAN Adaptor message format
            TPCANMsg sendmsg = new TPCANMsg();
            // The NMT frame uses COB-ID 0 with two bytes: the command, then the target node.
            sendmsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_STANDARD;
            sendmsg.ID = 0;
            sendmsg.LEN = 2;
            sendmsg.DATA = new byte[] { (byte)cmd, (byte)node_ID, 0, 0, 0, 0, 0, 0 };

            uint numRetries = 0;
            do
            {
                retVal = (PCANBasic.Write(m_PcanHandle, ref sendmsg) == TPCANStatus.PCAN_ERROR_OK);

                if (retVal)
                {
                    // Here is where we need to put system into "Streaming" mode of 
                    // operation where all replies will dealt with within the rx thread

                    if(cmd == NMT_Cmd.SET_TO_OPERATIONAL)   // Done in a generic way - one of the cmd constants
                    {
                        connectionInteraction = ConnectionInteraction.STREAM;
                    }
                    break;
                }
                numRetries++;
            }
            while (numRetries < maxRetries);

            return (retVal);
        }
       
        /// <summary>
        /// This function will send an RPDO1 message to a Bank instructing it to 
        /// change Net output so its display shows the bank's channel net cell weight output.
        /// </summary>
        /// <param name="node_ID">Bank's identifying ID.</param>
        /// <param name="maxRetries">Number of retries allowed if the PCAN Adaptor says the message was not sent.</param>
        /// <returns></returns>
        public static bool RPDO1_Stream_Net(byte node_ID, int maxRetries = 0)
        {
            return(RPDO_Send(node_ID, CANopen_RPDO_Type.RPDO1, 64, maxRetries));
        }
        /// <summary>
        /// This function will send an RPDO1 message to a Bank instructing it to 
        /// change Net output so its display shows the bank's channel gross cell weight output.
        /// </summary>
        /// <param name="node_ID">Bank's identifying ID.</param>
        /// <param name="maxRetries">Number of retries allowed if the PCAN Adaptor says the message was not sent.</param>
        /// <returns></returns>
        public static bool RPDO1_Stream_Gross(byte node_ID, int maxRetries = 0)
        {
            return (RPDO_Send(node_ID, CANopen_RPDO_Type.RPDO1, 128, maxRetries));
        }
        public static bool RPDO3_Stream_mVV(byte node_ID, int maxRetries = 0)
        {
            return (RPDO_Send(node_ID, CANopen_RPDO_Type.RPDO3, 64, maxRetries));
        }
        public static bool RPDO3_Stream_Gross_mVV(byte node_ID, int maxRetries = 0)
        {
            return (RPDO_Send(node_ID, CANopen_RPDO_Type.RPDO3, 1, maxRetries));
        }
        public static bool RPDO3_Stream_Net_mVV(byte node_ID, int maxRetries = 0)
        {
            return (RPDO_Send(node_ID, CANopen_RPDO_Type.RPDO3, 2, maxRetries));
        }
        /// <summary>
        /// The RPDO payload is two bytes, with the command value in byte 1 and byte 0 always 0.
        /// </summary>
        public static bool RPDO_Send(byte node_ID, CANopen_RPDO_Type rpdo_type, byte rpdo_data, int maxRetries = 0)
        {
            if (!IsOpen)
            {
                return (false);
            }

            bool retVal = false;

            // CANopen - Each RPDO ID is the network ID + the RPDO 
            uint RPDO_ID = (uint)Get_RPDO_ID(rpdo_type) + (uint)node_ID - 1;

            // Construct the PCAN Adaptor message format
            TPCANMsg sendmsg = new TPCANMsg();
            sendmsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_STANDARD;
            sendmsg.ID = RPDO_ID;
            sendmsg.LEN = 2;
            sendmsg.DATA = new byte[] { 0, rpdo_data, 0, 0, 0, 0, 0, 0 };

            uint numRetries = 0;

            do
            {

                retVal = (PCANBasic.Write(m_PcanHandle, ref sendmsg) == TPCANStatus.PCAN_ERROR_OK);
                if (retVal)
                {
                    break;
                }
                numRetries++;
            }
            while (numRetries < maxRetries);

            return (retVal);
        }

        // Given the RPDO type, return the CANopen node specific ID
        public static CANopen_COB_ID Get_RPDO_ID(CANopen_RPDO_Type rpdo_type)
        {
            switch(rpdo_type)
            {
                case CANopen_RPDO_Type.RPDO1: return (CANopen_COB_ID.RPDO1);
                case CANopen_RPDO_Type.RPDO2: return (CANopen_COB_ID.RPDO2);
                case CANopen_RPDO_Type.RPDO3: return (CANopen_COB_ID.RPDO3);
                case CANopen_RPDO_Type.RPDO4: return (CANopen_COB_ID.RPDO4);
                // Unknown types fall back to RPDO1 instead of failing.
                default: return (CANopen_COB_ID.RPDO1);

            }

        }

        /// <summary>
        /// This function sends an SDO request and waits a certain time out to confirm receipt of an anticipated response.
        /// </summary>
        /// <param name="netAddr">Node ID of the module that will respond</param>
        /// <param name="txmsg">SDO request to the module. SDO message Cob ID is depndent on netAddr and SDO request message.</param>
        /// <param name="rxmsg">Address to received SDO response. Will be re-initialized if no SDO response was received before
        /// time out occurs.</param>
        /// <param name="msgTimeoutMs">Time to wait until a response is received.</param>
        /// <returns></returns>
        public static bool Read_Message_Blocking(byte netAddr, CANOpenMsg txmsg, out CANOpenMsg rxmsg, int msgTimeoutMs = 50, int maxRetries = 0)
        {
            rxmsg = new CANOpenMsg(0, 0, 0, 0);
 
            if(!IsOpen)
            {
                return (false);
            }

            // Switching to BLOCKING sends SDO replies into rxMessageBuffer. This also leaves
            // STREAM mode until the next NMT operational command.
            connectionInteraction = ConnectionInteraction.BLOCKING;
            // Stops any pending non-blocking timeout, so it cannot fire while this blocking
            // exchange runs.
            timeoutTimer.Enabled = false;

            // The read thread accepts only the SDO reply whose ID is SDO_Tx + netAddr - 1. Replies
            // from other nodes are dropped.
            netAddress = netAddr;                       // Set given module's node ID. So we can filter on rxfilter to match this specific module's response.


            // CANopen - Each SDO has a specific message index. Sent and Received matching SDOs's message indexes are the same.
                    
            TPCANMsg sendmsg = new TPCANMsg();
            sendmsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_STANDARD;
            sendmsg.ID = txmsg.msgId;
            // SDO frames always use 8 bytes, so txmsg.data must hold at least 8 bytes.
            sendmsg.LEN = 8;
            sendmsg.DATA = txmsg.data;
        

            // Drop any late reply or signal left from an earlier request before sending.
            lock (rxMessageBuffer)
            {
                rxMessageBuffer.Clear();
                RxMsgAvailable.Reset();
            }

            // Send the request normally.
            bool retVal = false;

            uint numRetries = 0;
            do
            {
                retVal = (PCANBasic.Write(m_PcanHandle, ref sendmsg) == TPCANStatus.PCAN_ERROR_OK);
                if(retVal)
                {
                    break;
                }
                numRetries++;
            }
            while (numRetries < maxRetries);


            if (retVal)         // request sent successfully
            {
                // The event and buffer are cleared before sending, so a Set left over from an
                // earlier late reply does not wake this wait.
                if (RxMsgAvailable.WaitOne(msgTimeoutMs))       // wait for a received message time out
                {
                    // received something. Check for a message in the rxMessageBuffer
                    if (rxMessageBuffer.Count > 0)
                    {
                        rxmsg = rxMessageBuffer[0];        // Fetch off the first item - only expecting one.
                    }
                    else
                    {
                        retVal = false;
                    }
                    // Extra replies are discarded, so only the first one is ever returned.
                    rxMessageBuffer.Clear();            // clear buffer - but don't reallocate.
                }
                else 
                {
                    retVal = false;           // Time Expired - no response to SDO message received so returning false.
                }
            }
            return (retVal);        // Return SUCCESS/FAIL - confirms is message was sent or not.

        }
        /// <summary>
        /// This function sends a request of some kind to an addressed CANOpen module with attached callbacks.
        /// </summary>
        /// <param name="c">An instance containing the hardware module address of interest and
        /// has methods to handle confirmation and any time out issiues</param>
        /// <param name="canMsg">The encoded message to send to the module.</param>
        /// <param name="msgTimeoutMs">Time to allow before Connection timeout handler is called.</param>
        /// <param name="maxRetries">If local write fails, how many times to try.</param>
        /// <returns></returns>
        public static bool Read_Message_NonBlocking(Connection c, TPCANMsg canMsg, int msgTimeoutMs = 50, int maxRetries = 0)
        {
            if(!IsOpen)
            {
                return (false);
            }

            connectionInteraction = ConnectionInteraction.NON_BLOCKING;
            // conn and netAddress are set before writing, so a fast reply is routed to this
            // connection.
            conn = c;
            netAddress = c.netAddress;
            timeoutTimer.Enabled = false;

            bool retVal = false;

            uint numRetries = 0;
            do
            {
                retVal = (PCANBasic.Write(m_PcanHandle, ref canMsg) == TPCANStatus.PCAN_ERROR_OK);
                if(retVal)
                {
                    break;
                }
                numRetries++;
            }
            while(numRetries < maxRetries);


            // A timeout of 0 means no timeout, so c's timeout handler will never run for this
            // request.
            if(msgTimeoutMs != 0)
            {
                // Intiailize the CAN-Bus response timeout timer and set to expire in the given time.
                // Usual time = 50mS
                timeoutTimer.Interval = msgTimeoutMs;
                // Enabled is set even when every write failed, so c's timeout handler still fires
                // after the interval.
                timeoutTimer.Enabled = true;
            }

            return (retVal);
        }

        /// <summary>
        /// Separate read thread - monitors for received CAN bytes that match our net address
        /// </summary>
        private static void CANReadThreadFunc()
        {
            // Get the handle to the PCAN unit where to attach the event that will be set when 
            // there is a message to read from the CAN
            //
            uint iBuffer = (UInt32)MsgRxEvent.SafeWaitHandle.DangerousGetHandle().ToInt64();
            TPCANStatus stsResult = PCANBasic.SetValue(m_PcanHandle, TPCANParameter.PCAN_RECEIVE_EVENT, ref iBuffer, 4);


            if (stsResult != TPCANStatus.PCAN_ERROR_OK)
            {
                throw new Exception();
            }

            // While in operating mode
            while (connectionState != ConnectionState.INTERFACE_CLOSED)
            {
                // The 20 ms wait bounds how long the loop takes to notice INTERFACE_CLOSED.
                if (MsgRxEvent.WaitOne(20))
                {
                    // The queue is drained until the driver reports it empty or an error, because
                    // one event signal can cover several frames.
                    do
                    {
                        // We have received something 
                        TPCANMsg canMsg;

                        // We execute the "Read" function of the PCANBasic                
                        stsResult = PCANBasic.Read(m_PcanHandle, out canMsg);

                        if (stsResult == TPCANStatus.PCAN_ERROR_OK)
                        {

                            if (canMsg.ID >= (uint)CANopen_COB_ID.SDO_Tx     &&
                               canMsg.ID <= (uint)CANopen_COB_ID.SDO_Tx_End)
                            { 
                                //----------------
                                if((ulong)canMsg.ID == (ulong)(netAddress - 1 + (int)CANopen_COB_ID.SDO_Tx))
                                {
                                    CANOpenMsg recMsg = new CANOpenMsg(canMsg.ID, canMsg.DATA);
                                    
                                    // Addition of connectionInteraction tells us if this is intended for Blocking or Non-Blocking interaction
                                    if(connectionInteraction == ConnectionInteraction.BLOCKING)
                                    {
                                        // Enter a critical section to add the message now while something elsewhere waits for the data.
                                        // Signal that message has arrived. Only expecting one response for SDO messages
                                        lock (rxMessageBuffer)      
                                        {
                                            rxMessageBuffer.Add(recMsg);
                                            RxMsgAvailable.Set();
                                        }
                                    }
                                    else if(connectionInteraction == ConnectionInteraction.NON_BLOCKING)
                                    {
                                        conn?.AddMessage(recMsg);                 // This calls back on the GUI Form that will handle the received message
                                        // A reply stops the pending timeout so that
                                        // Execute_timeoutHandler does not also run.
                                        timeoutTimer.Enabled = false;   // Kill the TimeoutTimer

                                    }
                                }

                            } // end if CANopen msg is SDO
                            else // else this is the TPDO packets that we do not have to ensure belong to us - they are broadcast # timing messages
                            {
                                // Every non-SDO frame, including NMT and EMCY traffic, goes to the
                                // TPDO handler. The handler runs on this read thread.
                                CANopenTPDOHandler?.Invoke(canMsg);
                            }// end else not if CANopen msg is SDO
                        } 
                        // Else, no data so return

                    } while (stsResult == TPCANStatus.PCAN_ERROR_OK && connectionState != ConnectionState.INTERFACE_CLOSED);

                    // Buffered replies are handled once per drained batch rather than once per
                    // frame, and this runs on the read thread.
                    if (connectionInteraction == ConnectionInteraction.NON_BLOCKING)
                    {
                        // Serve the messages received for the connection.
                        if(conn?.Get_rxMessageBuffer_Count() > 0)
                        {
                            conn?.Execute_rxMessageHandler();  // Run the rx handler
                        }
                    }


                } // end if rxevent 
            }// end while connectionState != ConnectionState.INTERFACE_CLOSED

        }// end CANReadThreadFunc



        //     CANopen TPDO Event Handler
        //=========================================================================================
        public static void SetCANopenTPDOHandler(CANopenTPDOHandlerDelegate h)
        {
            // Assigning null disables TPDO forwarding. There is a single handler, and a new call
            // replaces the old one.
            CANopenTPDOHandler = h;
        }

        // TPDO1 - Net Weight, Stauts, Hardware Errors
        // TPDO2 - Checksum, Alarms
        // TPDO3 - Gross Weight, Autozero Offset
        // TPDO4 - Cell mVV, Supply mVV

        // TPDO1 COB_ID = 385..511          COB_ID = TDPO_Type + Node_ID
        // TPDO2 COB_ID = 641..767
        // TPDO3 COB_ID = 897..1023
        // TPDO4 COB_ID = 1153..1279
        /// <summary>
        /// Given a COB ID, decodes the the type of TPDO and its sub_index value
        /// </summary>
        /// <param name="ID">Type of CANopen COB ID</param>
        /// <returns>Return CANopen COB Enum type for TPDO decoding, and the TPDO's sub index value.</returns>
        public static (CANopen_COB_ID, UInt32) Decode_CANopen_COB_ID(UInt32 ID)
        {
            CANopen_COB_ID tpdo_type;

            // Identify TPDO 1..4
            if (ID >= (UInt32)CANopen_COB_ID.TPDO1 &&
                ID <= (UInt32)CANopen_COB_ID.TPDO1_End)
            {
                tpdo_type = CANopen_COB_ID.TPDO1;
            }
            else if(ID >= (UInt32)CANopen_COB_ID.TPDO2 &&
               ID <= (UInt32)CANopen_COB_ID.TPDO2_End)
            {
               tpdo_type = CANopen_COB_ID.TPDO2;
            }
            else if (ID >= (UInt32)CANopen_COB_ID.TPDO3 &&
               ID <= (UInt32)CANopen_COB_ID.TPDO3_End)
            {
               tpdo_type = CANopen_COB_ID.TPDO3;
            }
            else if (ID >= (UInt32)CANopen_COB_ID.TPDO4 &&
               ID <= (UInt32)CANopen_COB_ID.TPDO4_End)
            {
               tpdo_type = CANopen_COB_ID.TPDO4;
            }
            // Else if this is an SDO response
            else if(ID >= (UInt32)CANopen_COB_ID.SDO_Tx &&
               ID <= (UInt32)CANopen_COB_ID.SDO_Tx_End)
            {
               tpdo_type = CANopen_COB_ID.SDO_Tx;
            }
            // Else if this is an EMCY message
            else if(ID >= (UInt32)CANopen_COB_ID.EMERGENCY_Message &&
               ID <= (UInt32)CANopen_COB_ID.EMERGENCY_Message_End)
            {
               tpdo_type = CANopen_COB_ID.EMERGENCY_Message;
            }
            // Else if this is an NMT Error Control message
            else if(ID >= (UInt32)CANopen_COB_ID.NMT_Error_Control &&
               ID <= (UInt32)CANopen_COB_ID.NMT_Error_Control_End)
            {
               tpdo_type = CANopen_COB_ID.NMT_Error_Control;
            }
            else
            {
               tpdo_type = CANopen_COB_ID.TPDO4;
            }

            // The sub index is the node ID. For example, ID 387 gives TPDO1 with sub index 387 -
            // 385 + 1 = 3. An unmatched ID below TPDO4 wraps around because the arithmetic is
            // unsigned.
            UInt32 TPDO_Sub_Index = ID - (uint)tpdo_type + 1;

            return (tpdo_type, TPDO_Sub_Index);
        }

        //--------------------------
        // Comm. Low Level Section
        //--------------------------

        // Communication Timeout Event for NON_BLOCKING Message Passing
        private static void timeoutTimer_Elapsed(Object sender, EventArgs e)
        {
            // The timer is stopped first so the handler runs once per request. The callback runs
            // on a thread-pool thread.
            timeoutTimer.Enabled = false;
            conn?.Execute_timeoutHandler();
            
        }

        public static int GetConnectionSpeed()
        {
            // Returns the raw PCAN enum value, not a bit rate. Use GetSpeed_kbitsec for kbit/s.
            return ((int)m_Baudrate);
        }
        public static string GetConnectionSpeedStr()
        {
            return (GetSpeedString(m_Baudrate));
        }
        /// <summary>
        /// This function return a string description of the selected CAN-bus speed used to populate the main form's
        /// info message in the lower left taskbar.
        /// </summary>
        /// <param name="s">CANbus speed setting</param>
        /// <returns>String descripting the speed setting.</returns>
        public static string GetSpeedString(TPCANBaudrate s)
        {
            switch (s)
            {
                case TPCANBaudrate.PCAN_BAUD_10K:   return ("10 kbps");
                case TPCANBaudrate.PCAN_BAUD_20K:   return ("20 kbps");
                case TPCANBaudrate.PCAN_BAUD_50K:   return ("50 kbps");
                case TPCANBaudrate.PCAN_BAUD_125K:  return ("125 kbps");
                case TPCANBaudrate.PCAN_BAUD_250K:  return ("250 kbps");
                case TPCANBaudrate.PCAN_BAUD_500K:  return ("500 kbps");
                case TPCANBaudrate.PCAN_BAUD_800K:  return ("800 kbps");
                case TPCANBaudrate.PCAN_BAUD_1M:    return ("1 Mbps");
                default:    return ("??????");
            }
        }
        public static UInt16 GetSpeed_kbitsec(TPCANBaudrate s)
        {
            switch (s)
            {
                case TPCANBaudrate.PCAN_BAUD_10K: return (10);
                case TPCANBaudrate.PCAN_BAUD_20K: return (20);
                case TPCANBaudrate.PCAN_BAUD_50K: return (50);
                case TPCANBaudrate.PCAN_BAUD_125K: return (125);
                case TPCANBaudrate.PCAN_BAUD_250K: return (250);
                case TPCANBaudrate.PCAN_BAUD_500K: return (500);
                case TPCANBaudrate.PCAN_BAUD_800K: return (800);
                case TPCANBaudrate.PCAN_BAUD_1M: return (1000);
                default: return (0);
            }
        }
        /// <summary>
        /// Helper function return an index to a collection of available CAN bus speeds index value
        /// given a TPCAN speed value. Baud rate index is used by the module when storing its settings.
        /// </summary>
        /// <param name="s">TPCAN value.</param>
        /// <returns>Speed index.</returns>
        public static UInt16 GetSpeed_Index(TPCANBaudrate s)
        {
            switch (s)
            {
                case TPCANBaudrate.PCAN_BAUD_1M: return (7);
                case TPCANBaudrate.PCAN_BAUD_800K: return (6);
                case TPCANBaudrate.PCAN_BAUD_500K: return (5);
                case TPCANBaudrate.PCAN_BAUD_250K: return (4);
                case TPCANBaudrate.PCAN_BAUD_125K: return (3);
                case TPCANBaudrate.PCAN_BAUD_50K: return (2);
                case TPCANBaudrate.PCAN_BAUD_20K: return (1);
                // Unknown rates share index 0 with 10K, so the result cannot tell them apart.
                case TPCANBaudrate.PCAN_BAUD_10K: default: return (0);
            }
        }
        /// <summary>
        /// The position of a PCAN handle among the adaptors present, as the port list holds them.
        /// A handle not present gives 0xFFFF, past the end of the list.
        /// </summary>
        public static UInt16 Get_Handle_Index(UInt16 handle)
        {
            return ((UInt16)available_pcan_usb_adaptors.IndexOf(handle));
        }
        /// <summary>
        /// Given the CAN handle value, returns a string identifier of that handle
        /// </summary>
        /// <param name="h">PCAN handle value</param>
        /// <returns>String name of that PCAN handle value.</returns>
        public static string GetLongChannelName(UInt16 h)
        {
            // The low 4 bits of the handle give the bus number, so handle 0x51 shows as "PCAN USB
            // Bus 1". With this formula bus 16 would show as 0.
            return (String.Format("PCAN USB Bus {0}", h & 15));
        }
        public static string GetLongChannelName_By_m_PcanHandle()
        {
            return(GetLongChannelName(PCANBus.m_PcanHandle));
        }
        public static string GetShortChannelName(UInt16 h)
        {
            return (String.Format("PCAN Bus {0}", h & 15));

        }
        public static string GetShortChannelName_By_m_PcanHandle()
        {
            return (GetShortChannelName(PCANBus.m_PcanHandle));

        }

        public static bool Get_Available_PCAN_USB_Interfaces()
        {
            //The sixteen PCAN-USB hardware interfaces that PCAN supports.
            UInt16[] canhandles = new UInt16[] { PCANBasic.PCAN_USBBUS1, PCANBasic.PCAN_USBBUS2, PCANBasic.PCAN_USBBUS3, PCANBasic.PCAN_USBBUS4, 
                PCANBasic.PCAN_USBBUS5, PCANBasic.PCAN_USBBUS6, PCANBasic.PCAN_USBBUS7, PCANBasic.PCAN_USBBUS8, 
                PCANBasic.PCAN_USBBUS9, PCANBasic.PCAN_USBBUS10, PCANBasic.PCAN_USBBUS11, PCANBasic.PCAN_USBBUS12, 
                PCANBasic.PCAN_USBBUS13, PCANBasic.PCAN_USBBUS14, PCANBasic.PCAN_USBBUS15, PCANBasic.PCAN_USBBUS16};

            available_pcan_usb_adaptors = new List<UInt16>();

            // A missing PCAN-Basic DLL is treated as having no adaptors. Any other exception
            // propagates out of this method, and so out of the static constructor.
            try
            {
                for(Int16 i = 0; i < canhandles.Length; i++)
                {
                    uint iBuffer;
                    TPCANStatus stsResult = PCANBasic.GetValue(canhandles[i], TPCANParameter.PCAN_CHANNEL_CONDITION, out iBuffer, sizeof(UInt32));
                    // A channel is listed only if it is reported available. Channels that are
                    // occupied or absent are skipped.
                    if ( stsResult == TPCANStatus.PCAN_ERROR_OK && ((iBuffer & PCANBasic.PCAN_CHANNEL_AVAILABLE) ==  PCANBasic.PCAN_CHANNEL_AVAILABLE))
                    {
                        available_pcan_usb_adaptors.Add(canhandles[i]);
                    }
                } // end for each PCAN_USB interface.
            }
            catch(System.DllNotFoundException)
            {
            }

            return (available_pcan_usb_adaptors.Count > 0);
        }
        public static int PopulateAdaptorListControl(ListControl lc)
        {
            // The DataSource is cleared first, so with no adaptors the control ends up empty
            // instead of showing a stale list.
            lc.DataSource = null;

            if (available_pcan_usb_adaptors.Count > 0)
            {
                List<BoxItem> bi = new List<BoxItem>(available_pcan_usb_adaptors.Count);
                for(Int32 i = 0; i < available_pcan_usb_adaptors.Count; i++)
                {
                    bi.Add(new BoxItem(GetLongChannelName(available_pcan_usb_adaptors[i]), (Int32)available_pcan_usb_adaptors[i]));
                }

                lc.DataSource = bi;
                // These member names must match BoxItem's properties, or binding fails.
                lc.DisplayMember = "displayTxt";
                lc.ValueMember = "tagValue";
            }
            return (available_pcan_usb_adaptors.Count);
        }
        public static int PopulateSpeedsListControl(DeviceFamily df, ListControl lc)
        {
            lc.DataSource = null;

                List<BoxItem> bi = new List<BoxItem>();

                // The 10 kbps rate is left out only for the TR2_CATALOG family, so the item count
                // there is 7 instead of 8.
                if (df != DeviceFamily.TR2_CATALOG) // Eliminate 10K for TR2s only
                {
                    bi.Add( new BoxItem(GetSpeedString(TPCANBaudrate.PCAN_BAUD_10K), (Int32)TPCANBaudrate.PCAN_BAUD_10K));
                }
                    
                bi.Add(new BoxItem(GetSpeedString(TPCANBaudrate.PCAN_BAUD_20K),     (Int32)TPCANBaudrate.PCAN_BAUD_20K));
                bi.Add(new BoxItem(GetSpeedString(TPCANBaudrate.PCAN_BAUD_50K),     (Int32)TPCANBaudrate.PCAN_BAUD_50K));
                bi.Add(new BoxItem(GetSpeedString(TPCANBaudrate.PCAN_BAUD_125K),    (Int32)TPCANBaudrate.PCAN_BAUD_125K));
                bi.Add(new BoxItem(GetSpeedString(TPCANBaudrate.PCAN_BAUD_250K),    (Int32)TPCANBaudrate.PCAN_BAUD_250K));
                bi.Add(new BoxItem(GetSpeedString(TPCANBaudrate.PCAN_BAUD_500K),    (Int32)TPCANBaudrate.PCAN_BAUD_500K));
                bi.Add(new BoxItem(GetSpeedString(TPCANBaudrate.PCAN_BAUD_800K),    (Int32)TPCANBaudrate.PCAN_BAUD_800K));
                bi.Add(new BoxItem(GetSpeedString(TPCANBaudrate.PCAN_BAUD_1M),      (Int32)TPCANBaudrate.PCAN_BAUD_1M));

                lc.DataSource = bi;
                lc.DisplayMember = "displayTxt";
                lc.ValueMember = "tagValue";
            

            return (bi.Count);
        }

        //------------------
    }

}
