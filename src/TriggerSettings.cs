/*
 * Models CAN frames and command items for a measuring device, and runs the trigger and set-point
 * settings exchange with it; it also holds shared culture settings and parsing helpers. CANMsg_TR2
 * builds frames from typed values or from PCAN frames, and decodes payloads back into integers,
 * strings and weights. TriggerSettings is a state machine driven by connection callbacks. It
 * checks the link, reads each parameter in turn into the form, then writes only changed
 * parameters, optionally commits them to NVM, and reads everything back. Each step sends one
 * message and waits for MessageHandler to see its reply before sending the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ZENRIVEX
{
    /// <summary>
    /// Describes one terminal command and derives its kind from the RTR flag and payload length
    /// alone.
    /// </summary>
    public class CAN_TR2_Terminal_Item
    {
        public String displayTxt { get; set; }
        public MsgIndex msgIndex { get; set; }
        public int msgID { get; set; }
        public bool RTR { get; set; }
        public Byte dataLength { get; set; }

        public CAN_TR2_Terminal_Item(String displayTxt, MsgIndex msgIndex, int msgID, bool RTR, Byte dataLength)
        {
            this.displayTxt = displayTxt;
            this.msgIndex = msgIndex;
            this.msgID = msgID;
            this.RTR = RTR;
            this.dataLength = dataLength;
        }

        public bool IsReadCommand()
        {
            return RTR;
        }

        public bool IsWriteCommand()
        {
            return !RTR && dataLength > 0;
        }

        public bool IsExecuteCommand()
        {
            return !RTR && dataLength == 0;
        }

        /// <summary>
        /// The order matters. RTR wins, so an RTR item with dataLength 3 is GET; a non-RTR item
        /// with dataLength 2 is SET; a non-RTR item with 0 is EXECUTE. NONE is never returned.
        /// </summary>
        public CommandType Get_CommandType()
        {
            CommandType c_type = CommandType.NONE;
            if (IsReadCommand())
            {
                c_type = CommandType.GET;
            }

            else if (IsWriteCommand())
            {
                c_type = CommandType.SET;
            }

            else
            {
                c_type = CommandType.EXECUTE;
            }

            return c_type;
        }
    }

    /// <summary>
    /// A CAN frame payload of at most MAXDATA bytes, with helpers to build it from values and to
    /// decode received data.
    /// </summary>
    public class CANMsg_TR2
    {
        public const UInt16 MAXDATA = 8;
        public UInt32 msgId { get; set; }
        public bool RTRbit { get; set; }
        public UInt16 nofbytes { get; set; }
        public byte[] data { get; set; }

        /// <summary>
        /// The default payload is eight zero bytes, so decoders that index data[0..3] can run on a
        /// fresh message.
        /// </summary>
        public CANMsg_TR2()
        {
            this.msgId = 0;
            this.RTRbit = false;
            this.nofbytes = 0;
            this.data = new byte[MAXDATA];
        }

        /// <summary>
        /// This overload sets RTR, making it a request frame; nofbytes is the expected reply
        /// length, not data carried.
        /// </summary>
        public CANMsg_TR2(UInt32 msgId, UInt16 nofbytes)
          : this()
        {
            this.msgId = msgId;
            this.RTRbit = true;
            this.nofbytes = nofbytes;
        }

        public CANMsg_TR2(UInt32 msgId)
            : this()
        {
            this.msgId = msgId;
            this.RTRbit = false;
            this.nofbytes = 0;
        }

        /// <summary>
        /// nofbytes follows the supplied array's length, and that array is used as the payload in
        /// place of the eight-byte default.
        /// </summary>
        public CANMsg_TR2(UInt32 msgId, byte[] data)
        {
            this.msgId = msgId;
            this.RTRbit = false;
            this.nofbytes = (UInt16)data.Length;
            this.data = data;
        }

        public CANMsg_TR2(UInt32 msgId, byte[] data, bool RTRbit)
        {
            this.msgId = msgId;
            this.RTRbit = RTRbit; 
            this.nofbytes = (UInt16)(data.Length);
            this.data = data;
        }

        /// <summary>
        /// Encodes a typed value with BitConverter, which uses the machine's byte order, then
        /// copies up to writeValueLen bytes. For example, int 300 with writeValueLen 2 gives bytes
        /// 2C 01, and nofbytes is 2. Strings are cut to eight characters and ASCII-encoded. Any
        /// other type throws NotImplementedException.
        /// </summary>
        public CANMsg_TR2(UInt32 msgId, Object writeValueObj, UInt16 writeValueLen)
            : this()
        {
            this.msgId = msgId;
            Type propType = writeValueObj.GetType();
            Byte[] cmdVal;
            if (propType.Equals(typeof(int)))
            {
                cmdVal = BitConverter.GetBytes((int)writeValueObj);
            }

            else if (propType.Equals(typeof(uint)))
            {
                cmdVal = BitConverter.GetBytes((uint)writeValueObj);
            }

            else if (propType.Equals(typeof(short)))
            {
                cmdVal = BitConverter.GetBytes((short)writeValueObj);
            }

            else if (propType.Equals(typeof(ushort)))
            {
                cmdVal = BitConverter.GetBytes((ushort)writeValueObj);
            }

            else if (propType.Equals(typeof(float)))
            {
                cmdVal = BitConverter.GetBytes((float)writeValueObj);
            }

            else if(writeValueObj is String)
            {
                String s = (string)writeValueObj;
                if (s.Length > MAXDATA)
                {
                    s = s.Substring(0, MAXDATA);
                }
                cmdVal = System.Text.Encoding.ASCII.GetBytes(s);
            }

            else
            {
                throw new NotImplementedException("CANMsg_TR2 non recognised object");
            }

            // If writeValueLen exceeds MAXDATA, nothing is copied and nofbytes stays 0 from
            // this(). If writeValueLen exceeds the encoded size, nofbytes still equals
            // writeValueLen and the extra bytes stay zero.
            if (writeValueLen <= MAXDATA)
            {
                int copyLen = ((writeValueLen < cmdVal.Length) ? writeValueLen : cmdVal.Length);
                Array.Copy(cmdVal, this.data, copyLen);
                this.nofbytes = writeValueLen;
            }
        }

        public CANMsg_TR2(Peak.Can.Basic.TPCANMsg canMsg)
        {
            this.msgId = canMsg.ID;
            // The RTR flag is tested as a bit within MSGTYPE, so other type flags such as extended
            // do not affect it.
            this.RTRbit = (canMsg.MSGTYPE & Peak.Can.Basic.TPCANMessageType.PCAN_MESSAGE_RTR) == Peak.Can.Basic.TPCANMessageType.PCAN_MESSAGE_RTR;
            this.nofbytes = (ushort)(canMsg.LEN);
            this.data = canMsg.DATA;
        }

        public bool IS_IsAck()
        {
            // An acknowledgement is recognised by a fixed message ID together with a zero second
            // byte. This needs data to have at least two bytes.
            return (this.msgId == 268435461) && (this.data[1] == 0);
        }

        public String Convert_Data_ToString()
        {
            // Decodes the whole data array as UTF-8 and trims trailing NULs, so a short string
            // padded with zeros comes back without padding.
            return System.Text.Encoding.UTF8.GetString(this.data, 0, this.data.Length).TrimEnd('\0');
        }

        /// <summary>
        /// Assembles byteCount bytes little-endian. For example, with data 34 12 and byteCount 2,
        /// the result is 0x1234. A count of 0 or less still returns data[0], and counts above 4 act
        /// like 4.
        /// </summary>
        public UInt32 Convert_Data_ToUInt32(int byteCount)
        {
            UInt32 val = this.data[0];

            if (byteCount > 1)
            {
                val += ((UInt32)this.data[1] << 8);
                if (byteCount > 2)
                {
                    val += ((UInt32)this.data[2] << 16);
                    if (byteCount > 3)
                    {
                        val += ((UInt32)this.data[3] << 24);
                    }
                }
            }

            return val;
        }

        /// <summary>
        /// Reinterprets the unsigned result, with no sign extension for short counts: bytes FF FF
        /// with count 2 give 65535, while FF FF FF FF with count 4 give -1.
        /// </summary>
        public int Convert_Data_ToInt32(int byteCount)
        {
            return ((int)(this.Convert_Data_ToUInt32(byteCount)));
        }

        /// <summary>
        /// A weight needs exactly four bytes; any other length yields the -1e10 marker.
        /// </summary>
        public float Convert_Data_To_Weight()
        {
            float w;
            if (this.nofbytes != 4)
            {
                w = -1e10f;
            }

            else if ((this.data[3] == 0x7f) && (this.data[2] == 0xff) && (this.data[1] == 0xff) && (this.data[0] == 0xff))
            {
                w = 2e9f;
            }

            else if ((this.data[3] == 0x80) && (this.data[2] == 0x00) && (this.data[1] == 0x00) && (this.data[0] == 0x00))
            {
                w = -2e9f;
            }

            else
            {
                // Any other value is a signed little-endian integer in tenths: bytes E8 03 00 00
                // give 1000, which becomes 100.0.
                w = BitConverter.ToInt32(this.data, 0) / 10.0f;
            }

            return w;
        }

        public bool RxPacketOK(UInt32 rx_packet_Id, ushort rx_packet_size)
        {
            return ((msgId == rx_packet_Id) && (nofbytes == rx_packet_size));
        }

        /// <summary>
        /// Every frame is sent as extended. An RTR frame is sent with length 0 whatever nofbytes
        /// holds, since nofbytes there is the requested length.
        /// </summary>
        public Peak.Can.Basic.TPCANMsg Convert_To_TPCANMsg()
        {
            Peak.Can.Basic.TPCANMsg canMsg = new Peak.Can.Basic.TPCANMsg();

            canMsg.MSGTYPE = Peak.Can.Basic.TPCANMessageType.PCAN_MESSAGE_EXTENDED;
            if (this.RTRbit)
            {
                canMsg.MSGTYPE |= Peak.Can.Basic.TPCANMessageType.PCAN_MESSAGE_RTR;
                canMsg.LEN = 0;
            }

            else
            {
                canMsg.LEN = (byte)(this.nofbytes);
            }

            canMsg.ID = this.msgId;
            // DATA is only assigned when the payload fits in eight bytes; otherwise the struct
            // keeps its default DATA.
            if (this.data.Length <= MAXDATA)
            {
                canMsg.DATA = this.data;
            }
            return canMsg;
        }
    }

    /// <summary>
    /// Drives reading and writing of trigger and set-point parameters through a single Connection.
    /// The state field records which reply is awaited, and messageIdx records which paramsList
    /// entry is in flight.
    /// </summary>
    public class TriggerSettings
    {
        /// <summary>
        /// Chosen by Check_Connection, it tells MessageHandler whether a good link check should
        /// start reading or writing.
        /// </summary>
        private bool reading_params;
        public Connection connectedDevice;
        private int messageIdx;

        private MainForm owner;

        private Button btSend;
        private CheckBox cbSaveToNVM;

        private DeviceAccessState state;
        private readonly List<DeviceDataValue> paramsList;
        /// <summary>
        /// Set by Settings_WriteComplete, it keeps the following read-back from replacing the
        /// "written" status text with "read".
        /// </summary>
        private bool postWriteReadInProgress;

        public TriggerSettings(MainForm mf, Connection c, Button btSend, CheckBox cbSaveToNVM)
        {
            owner = mf;
            this.btSend = btSend;
            this.cbSaveToNVM = cbSaveToNVM;

            connectedDevice = c;

            // Clears earlier callbacks before installing this instance's handlers, so replies go
            // only to this state machine.
            connectedDevice.CallBackCleanUp();
            connectedDevice.SetHandlers(ReceivedMessageHandler, MessageTimeoutHandler);
            messageIdx = -1;
            state = DeviceAccessState.IDLE;

            postWriteReadInProgress = false;

            // List order is the order in which parameters are read and written. Each entry ties a
            // message to its input control and its change-indicator control.
            this.paramsList = new List<DeviceDataValue>() {
                new DeviceDataValue(MsgIndex.TE_GET_SET_TRIGGER_EDGE, owner.cb_Trig_TE, owner.lb_Trig_TE_Change),
                new DeviceDataValue(MsgIndex.TL_GET_SET_TRIG_LEVEL, owner.ud_Trig_TL, owner.lb_Trig_TL_Change),
                new DeviceDataValue(MsgIndex.SD_GET_SET_STRT_DLY, owner.ud_Trig_SD, owner.lb_Trig_SD_Change),
                new DeviceDataValue(MsgIndex.MT_GET_SET_MEAS_TIME, owner.ud_Trig_MT, owner.lb_Trig_MT_Change),

                new DeviceDataValue(MsgIndex.A0_GET_SET_SETPOINT_ALLOCATION, owner.cbSetPointSourceA0, owner.lbSetPointSourceA0_Change),
                new DeviceDataValue(MsgIndex.S0_GET_SET_SETPOINT_VALUE, owner.udSetPointS0, owner.lbSetPointS0_Change),
                new DeviceDataValue(MsgIndex.H0_GET_SET_SETPOINT_HYSTERESIS_VALUE, owner.udHysteresisPointH0, owner.lbHysteresisPointH0_Change),
                new DeviceDataValue(MsgIndex.A1_GET_SET_SETPOINT_ALLOCATION, owner.cbSetPointSourceA1, owner.lbSetPointSourceA1_Change),
                new DeviceDataValue(MsgIndex.S1_GET_SET_SETPOINT_VALUE, owner.udSetPointS1, owner.lbSetPointS1_Change),
                new DeviceDataValue(MsgIndex.H1_GET_SET_SETPOINT_HYSTERESIS_VALUE, owner.udHysteresisPointH1, owner.lbHysteresisPointH1_Change),
                new DeviceDataValue(MsgIndex.HT_GET_SET_HOLD_TIME, owner.udSetPointHT, owner.lbSetPointHT_Change),
            };

            // The retrigger parameters are only added for EM100-C devices, so they are never read
            // or written otherwise. HT is then listed twice, with two different controls.
            if (this.connectedDevice.Is_Connected_To_EM100_C())
            {
                this.paramsList.Add(new DeviceDataValue(MsgIndex.TW_GET_SET_TARING_WINDOW, owner.ud_ReTrig_TW, owner.lb_ReTrig_TW_Change));
                this.paramsList.Add(new DeviceDataValue(MsgIndex.TI_GET_SET_TARING_TIME, owner.ud_ReTrig_TI, owner.lb_ReTrig_TI_Change));
                this.paramsList.Add(new DeviceDataValue(MsgIndex.HT_GET_SET_HOLD_TIME, owner.ud_ReTrig_HT, owner.lb_ReTrig_HT_Change));
                this.paramsList.Add(new DeviceDataValue(MsgIndex.RW_GET_SET_TRIG_WINDOW, owner.ud_ReTrig_RW, owner.lb_ReTrig_RW_Change));
                this.paramsList.Add(new DeviceDataValue(MsgIndex.DT_GET_SET_SHORT_TIME_AV, owner.ud_ReTrig_DT, owner.lb_ReTrig_DT_Change));
                this.paramsList.Add(new DeviceDataValue(MsgIndex.TT_GET_SET_RETRIG_AV_TIME, owner.ud_ReTrig_TT, owner.lb_ReTrig_TT_Change));
                this.paramsList.Add(new DeviceDataValue(MsgIndex.TS_GET_SET_RETRIG_STOP_VAL, owner.ud_ReTrig_TS, owner.lb_ReTrig_TS_Change));
            }

            // This visibility test uses the device type string suffix, while the list above uses
            // Is_Connected_To_EM100_C.
            this.owner.gbRetriggerSettings.Visible = this.connectedDevice.deviceType.EndsWith("-C");

            StartRead();
        }

        /// <summary>
        /// Resetting messageIdx to -1 makes the first increment in ReadNextValue land on index 0.
        /// </summary>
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
        /// Both read and write sessions begin with a link check: serial links open the port, and
        /// other links send FPN_GET_OK. The reply is handled in the CHECK_CONNECTION case of
        /// MessageHandler.
        /// </summary>
        private void Check_Connection(bool reading_params)
        {
            this.reading_params = reading_params;
            state = DeviceAccessState.CHECK_CONNECTION;

            if (connectedDevice.GetConnectionType() == ConnectionType.SERIAL)
            {
                int port = connectedDevice.netAddress;
                connectedDevice.SendMessage(MsgIndex.OP_SERIAL_OPEN_DEVICE, port, CallBackIndex.NONE, 100, 1);
            }

            else
            {
                connectedDevice.SendMessage(MsgIndex.FPN_GET_OK, CallBackIndex.NONE, 100, 1);
            }
        }

        /// <summary>
        /// Moves to the next entry, skipping entries whose display control is hidden. Index 0 is
        /// never skipped, because of the messageIdx &gt; 0 test. When the list is exhausted, it
        /// refreshes change markers and returns to IDLE.
        /// </summary>
        private void ReadNextValue()
        {
            do
            {
                ++messageIdx;

            } while ((messageIdx < paramsList.Count) && (messageIdx > 0) && !paramsList[messageIdx].displayComponent.Visible);

            if (messageIdx < paramsList.Count)
            {
                connectedDevice.SendMessage(paramsList[messageIdx].msgIndex, CallBackIndex.NONE, 100, 1);
                state = DeviceAccessState.READING_PARAMS;
            }

            else
            {
                // The success text is shown only for a plain read. After a write, the write
                // message stays on the status bar.
                if (!this.postWriteReadInProgress)
                {
                    this.owner.StatusStripNeutral("Trigger/Set-Point settings successfully read.");
                }
                this.postWriteReadInProgress = false;
                this.owner.CheckForTriggerSettingsChanges();
                state = DeviceAccessState.IDLE;
            }
        }

        /// <summary>
        /// Refuses while a read is running, because deviceValue may not be filled yet. Each param
        /// whose GUI value is valid gets hasChanged set, and its indicator is shown or hidden to
        /// match. WriteNextValue later sends only the params flagged here.
        /// </summary>
        public bool ValidateValues()
        {
            if (this.state == DeviceAccessState.READING_PARAMS)
            {
                return false;
            }

            bool anyChanged = false;

            foreach (var param in this.paramsList)
            {
                if (param.GuiValueIsValid())
                {
                    // Params with an invalid GUI value keep their previous hasChanged flag.
                    param.hasChanged = (param.currentValue != param.deviceValue);
                    anyChanged |= param.hasChanged;
                    if (param.changeComponent != null)
                    {
                        param.changeComponent.Visible = param.hasChanged;
                    }
                }
            }
            return anyChanged;
        }

        public void StartWrite()
        {
            this.messageIdx = -1;
            Check_Connection_For_Writing_Params();
        }

        /// <summary>
        /// Sends the next changed param, then, if NVM saving is ticked, WP and then SS. The step is
        /// chosen from state: WRITING_PARAMS leads to WP, and WP_WRITING_PARAMS_NVM leads to SS.
        /// Each ack re-enters this method through MessageHandler. With nothing changed and NVM
        /// unticked, it goes straight to completion.
        /// </summary>
        private void WriteNextValue()
        {
            do
            {
                ++messageIdx;

            } while ((messageIdx < paramsList.Count) && !paramsList[messageIdx].hasChanged);

            if (messageIdx < paramsList.Count)
            {
                var param = this.paramsList[messageIdx];
                connectedDevice.SendMessage(param.msgIndex, param.currentValue, CallBackIndex.NONE, 100, 1);
                state = DeviceAccessState.WRITING_PARAMS;
            }

            else if (cbSaveToNVM.Checked)
            {
                if (state == DeviceAccessState.WRITING_PARAMS)
                {
                    connectedDevice.SendMessage(MsgIndex.WP_WRITE_PARAMS, CallBackIndex.NONE, 200);
                    state = DeviceAccessState.WP_WRITING_PARAMS_NVM;
                }
                else if (state == DeviceAccessState.WP_WRITING_PARAMS_NVM)
                {
                    connectedDevice.SendMessage(MsgIndex.SS_SAVE_SETPOINTS, CallBackIndex.NONE, 200);
                    state = DeviceAccessState.SS_WRITING_SETPOINT_PARAMS_NVM;
                }
                // Send stays disabled while the NVM commands are outstanding.
                btSend.Enabled = false;
            }
            else
            {
                Settings_WriteComplete();
            }
        }

        /// <summary>
        /// Reached from WriteNextValue without NVM, or after the SS ack with NVM. It resets the NVM
        /// option, then reads all values back so deviceValue matches the device again.
        /// </summary>
        private void Settings_WriteComplete()
        {
            btSend.Enabled = false;

            if (cbSaveToNVM.Checked)
            {
                this.owner.StatusStripNeutral("Trigger/Set-Point settings successfully written to NVM.");
            }
            else
            {
                this.owner.StatusStripNeutral("Trigger/Set-Point settings successfully written.");
            }

            cbSaveToNVM.Checked = false;
            cbSaveToNVM.Enabled = false;

            this.postWriteReadInProgress = true;
            this.StartRead();
        }

        /// <summary>
        /// Connection callbacks are marshalled onto the form's UI thread with BeginInvoke before
        /// controls are touched.
        /// </summary>
        public void MessageTimeoutHandler(Connection c)
        {
            this.owner.BeginInvoke(new System.Windows.Forms.MethodInvoker(() => MessageTimeout()));
        }

        /// <summary>
        /// Reports which stage failed, using the current state, then lets the form reset the
        /// trigger GUI. A timeout in IDLE only resets the GUI.
        /// </summary>
        public void MessageTimeout()
        {
            switch (state)
            {
                case DeviceAccessState.CHECK_CONNECTION:
                    this.owner.StatusStripFail("Error connecting to device!");
                    break;

                case DeviceAccessState.READING_PARAMS:
                    this.owner.StatusStripFail("Error reading trigger/set-point settings!");
                    break;

                case DeviceAccessState.WRITING_PARAMS:
                    this.owner.StatusStripFail("Error writing trigger/set-point settings!");
                    break;

                case DeviceAccessState.WP_WRITING_PARAMS_NVM:
                    this.owner.StatusStripFail("Error saving trigger settings (WP)!");
                    break;

                case DeviceAccessState.SS_WRITING_SETPOINT_PARAMS_NVM:
                    this.owner.StatusStripFail("Error saving set-point settings (SS)!");
                    break;
            }
            this.owner.Trigger_GUI_Init();
        }

        public void ReceivedMessageHandler(Connection c)
        {
            this.owner.BeginInvoke(new System.Windows.Forms.MethodInvoker(() => MessageHandler()));
        }

        /// <summary>
        /// Drains every queued message and handles each one according to the current state. A
        /// handler may change state partway through, so later messages in the same batch are read
        /// under the new state.
        /// </summary>
        public void MessageHandler()
        {
            Object msg;
            while ((msg = connectedDevice.GetMessage()) != null)
            {
                switch (state)
                {
                    case DeviceAccessState.CHECK_CONNECTION:
                        bool connectionGood = false;
                        if (connectedDevice.GetConnectionType() == ConnectionType.SERIAL)
                        {
                            msg = connectedDevice.ExtractMessageData(MsgIndex.OP_SERIAL_OPEN_DEVICE, msg);
                        }

                        else if (connectedDevice.GetConnectionType() == ConnectionType.CAN)
                        {
                            // For links other than serial, the reply is turned into a model
                            // number, and the connection counts as good only if Globals accepts
                            // that model.
                            int device_model = Convert.ToInt32(connectedDevice.ExtractMessageData(MsgIndex.FPN_GET_OK, msg));
                            msg = Globals.IsValidEm100Model(device_model);
                        }

                        // Anything other than a boolean true, including null, leaves
                        // connectionGood false. No new request is sent then, and the pending
                        // timeout will report the failure.
                        if (msg != null && msg.GetType() == typeof(bool))
                        {
                            connectionGood = (bool)msg;
                        }

                        if (connectionGood)
                        {
                            // The check timer is cancelled before the first parameter request goes
                            // out.
                            connectedDevice.CancelTimeoutTimer();
                            this.GUI_Enable(this.connectedDevice.Is_Connected_To_EM100_C());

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

                    case DeviceAccessState.READING_PARAMS:
                        var param = this.paramsList[messageIdx];
                        // A failed parse leaves messageIdx and state unchanged, so no further
                        // request is sent. A failure on index 0 shows no error text, while later
                        // indices do.
                        if (param.ProcessReceivedData(msg, connectedDevice))
                        {
                            connectedDevice.CallBackCleanUp();
                            ReadNextValue();
                        }
                        else if (messageIdx > 0)
                        {
                            this.owner.StatusStripFail("Error reading trigger/set-point settings!");
                        }
                        break;

                    case DeviceAccessState.WRITING_PARAMS:
                        param = this.paramsList[messageIdx];
                        // Messages that are not the write ack for the current param are ignored,
                        // and the session waits for its ack or a timeout.
                        if (connectedDevice.IsWriteAck(param.msgIndex, msg))
                        {
                            connectedDevice.CallBackCleanUp();
                            WriteNextValue();
                        }
                        break;

                    case DeviceAccessState.WP_WRITING_PARAMS_NVM:
                        if (connectedDevice.IsWriteAck(MsgIndex.WP_WRITE_PARAMS, msg))
                        {
                            connectedDevice.CallBackCleanUp();
                            WriteNextValue();
                        }
                        break;

                    case DeviceAccessState.SS_WRITING_SETPOINT_PARAMS_NVM:
                        if (connectedDevice.IsWriteAck(MsgIndex.SS_SAVE_SETPOINTS, msg))
                        {
                            connectedDevice.CallBackCleanUp();
                            Settings_WriteComplete();
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// The trigger group is always enabled after a good link check; the retrigger group only
        /// for EM100-C.
        /// </summary>
        public void GUI_Enable(bool Is_EM100C)
        {
            this.owner.gbTriggerSettings.Enabled = true;
            this.owner.gbRetriggerSettings.Enabled = Is_EM100C;
        }

        private delegate void MsgRxHandler(string data);
        private delegate string MsgTxHandler();
    }

    /// <summary>
    /// Culture settings: device text uses en-GB formatting, while GUI text uses the culture current
    /// when this class is first used.
    /// </summary>
    public static class ZENRIVEX
    {
        public const System.Globalization.NumberStyles numberStyle = System.Globalization.NumberStyles.Number;
        /// <summary>
        /// Each get builds a new CultureInfo instance.
        /// </summary>
        public static System.Globalization.CultureInfo DeviceCulture
        {
            get
            {
                return new System.Globalization.CultureInfo("en-GB");
            }
        }
        public static System.Globalization.CultureInfo GuiCulture = System.Globalization.CultureInfo.CurrentCulture;
    }

    /// <summary>
    /// Stateless helpers for sorting, hex parsing, axis conversion and numeric checks.
    /// </summary>
    public static class Utils
    {
        // Performs an order by numeric characters in string.
        public static string[] StringNumericSort(string[] strings, int start)
        {
            // Sorts in place by the integer after position start, swapping a smaller value into
            // slot i; it returns the same array. For example, with start 3, "COM10" and "COM2" are
            // reordered to "COM2", "COM10". int.Parse throws if any suffix is not numeric.
            for (int i = 0; i < strings.Length - 1; i++)
            {
                int valOfI = int.Parse(strings[i].Substring(start));

                for (int j = i + 1; j < strings.Length; j++)
                {
                    int valOfJ = int.Parse(strings[j].Substring(start));
                    if (valOfJ < valOfI)
                    {
                        // After the swap, valOfI holds the new minimum for slot i, so later
                        // comparisons use the moved value.
                        int tempVal = valOfI;
                        valOfI = valOfJ;
                        valOfJ = tempVal;
                        string tempStr = strings[i];
                        strings[i] = strings[j];
                        strings[j] = tempStr;
                    }
                }
            }

            return strings;
        }

        /// <summary>
        /// Parses up to eight hex bytes into data and returns them normalised as space-separated
        /// pairs. Null or empty input returns "" with validdatasize 8.
        /// </summary>
        public static string StringToMessageData(string hexstr, out byte[] data, out byte validdatasize)
        {
            string validhexstr = "";
            data = new byte[8];
            validdatasize = 8;

            if (String.IsNullOrEmpty(hexstr))
            {
                return validhexstr;
            }

            hexstr = hexstr.Trim();
            hexstr = hexstr.Replace(" ", "");

            // An odd count gets a leading zero: "1 2 3" becomes "0123", which gives bytes 01 23,
            // the text "01 23" and validdatasize 2.
            if (hexstr.Length % 2 == 1)
            {
                hexstr = '0' + hexstr;
            }

            // Input longer than 16 hex digits is not parsed; it returns "" with data all zero and
            // validdatasize 8.
            if (hexstr.Length <= 16)
            {
                bool valid = true;
                int i = 0;
                int j = 0;
                validdatasize = 0;
                while (valid && i < 8 && j < hexstr.Length)
                {
                    // The loop stops at the first invalid pair. The result is then "", but
                    // validdatasize still counts the bytes parsed before it.
                    valid = byte.TryParse(hexstr.Substring(j, 2), System.Globalization.NumberStyles.AllowHexSpecifier, null, out data[i]);
                    if (valid)
                    {
                        ++validdatasize;
                        validhexstr = String.Format("{0} {1:X2}", validhexstr, data[i]);
                    }
                    ++i;
                    j += 2;
                }
                if (valid && validhexstr.Length > 0)
                {
                    // Substring(1) drops the leading space added by the first Format call.
                    validhexstr = validhexstr.Substring(1);
                }
                else
                {
                    validhexstr = "";
                }
            }

            return validhexstr;
        }

        public static UInt32 Raise_2_To_Positive_Power(UInt32 power)
        {
            // A C# int shift uses only the low five bits of the count, so power is meaningful in 0
            // to 31. Power 31 yields 2147483648 after the cast.
            return (UInt32)(1 << (int)power); // 1 << x = 2^x
        }

        /// <summary>
        /// Resets only direct children of the group: combo boxes become unselected, and up-down
        /// controls are set to their Minimum. Nested containers are not visited.
        /// </summary>
        public static void Reset_GroupBox_Inherited_Controls_To_Default(GroupBox gb)
        {
            foreach (var control in gb.Controls)
            {
                if (control is ComboBox)
                {
                    ((ComboBox)control).SelectedIndex = -1;
                }

                else if (control is NumericUpDown)
                {
                    ((NumericUpDown)control).Value = ((NumericUpDown)control).Minimum;
                }
            }
        }

        /// <summary>
        /// Needs a three-element array and exactly three parts, each a 16-bit integer within ±1024.
        /// For example, "10,-5,1024" with ',' fills 10, -5 and 1024. Elements written before a
        /// failing part remain changed.
        /// </summary>
        public static bool Convert_XYZ_String_To_Int16_Array(String xyz_str, char xyz_seperator, ref Int16[] xyz_array)
        {
            if (xyz_array.Length != 3)
            {
                return false;
            }

            bool retval = false;

            string[] contentSplit = xyz_str.Split(new char[] { xyz_seperator });
            if (contentSplit.Length == 3)
            {
                retval = true;
                int i = 0;
                Int16 axis_val;
                foreach (string axis in contentSplit)
                {
                    retval &= Int16.TryParse(axis, out axis_val) && (axis_val >= -1024) && (axis_val <= 1024);
                    if (!retval)
                    {
                        break;
                    }
                    xyz_array[i++] = axis_val;
                }
            }

            return retval;
        }

        /// <summary>
        /// Reads three 16-bit values from consecutive byte pairs in BitConverter byte order. All
        /// three are always stored; the result is false if any is outside ±1024.
        /// </summary>
        public static bool Convert_XYZ_ByteArray_To_Int16Array(Byte[] byteArray, ref Int16[] xyz_array)
        {
            if ((byteArray.Length < 2 * 3) || (xyz_array.Length != 3))
            {
                return false;
            }
            
            bool retval = true;
            for (int i = 0; i < xyz_array.Length; ++i)
            {
                Int16 axis_val = System.BitConverter.ToInt16(byteArray, 2 * i);
                xyz_array[i] = axis_val;
                retval &= ((axis_val >= -1024) && (axis_val <= 1024));
            }

            return retval;
        }

        /// <summary>
        /// Each axis is padded to four digits with D4, so -5 becomes "-0005", and the parts are
        /// joined by the separator string.
        /// </summary>
        public static bool Convert_XYZ_Int16Array_ToString(Int16[] xyz_array, String xyz_seperator, out String xyz_str)
        {
            bool retval = false;
            xyz_str = "";

            if (xyz_array.Length == 3)
            {
                xyz_str = xyz_array[0].ToString("D4") + xyz_seperator +
                          xyz_array[1].ToString("D4") + xyz_seperator +
                          xyz_array[2].ToString("D4");
                retval = true;
            }

            return retval;
        }

        /// <summary>
        /// Checks only the range, so 1.5m passes as well.
        /// </summary>
        public static bool IsDecimalInt32(decimal val)
        {
            return (val <= int.MaxValue) && (val >= int.MinValue);
        }

        public static bool FloatsNearlyEqual(float f1, float f2)
        {
            // Uses a fixed absolute tolerance of 1e-5, whatever the size of the values compared.
            return (Math.Abs(f1 - f2) < 1e-5f);
        }

        public static UInt32 TenToPositivePower(UInt32 power)
        {
            // Common exponents return exact constants; any other power goes through Math.Pow in
            // double and is cast to UInt32.
            switch (power)
            {
                case 3: return 1000;
                case 4: return 10000;
                case 6: return 1000000;
                case 9: return 1000000000;
                default: return (UInt32)Math.Pow(10, power);
            }
        }
    }
}
