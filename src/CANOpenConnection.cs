/*
 * Talks to a device through a PEAK CAN interface using CANopen SDO transfers, and builds the
 * object lists that a terminal UI shows for that device. The constructor opens the bus once. The
 * SendMessage overloads and Read_Message_Blocking then take a MsgIndex and ask GetMessageCommand
 * for a template frame holding a base COB-ID, a command specifier, an object index and a subindex.
 * They add netAddress to the frame to address the node and hand it to the static PCANBus helper.
 * Replies are checked and decoded by ExtractMessageData, or classified by IsWriteAck and
 * IsWriteNAck, all against COB-ID 0x580 plus netAddress. The static lists canopenItemList and
 * shortcutList are shared by every instance, and the command list must be built before the
 * shortcut list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Peak.Can.Basic;

namespace ZENRIVEX
{
    /// <summary>
    /// Connection subclass for a CAN bus. It declares no instance fields of its own: isOpen,
    /// connectionState, netAddress, msgIndex, callBackIndex, the handler fields and the
    /// last-message fields are inherited from Connection. This class fills them in and routes all
    /// traffic through the static PCANBus helper.
    /// </summary>
    public class CANOpenConnection : Connection
    {
        #region CONSTRUCTOR

        /// <summary>
        /// Opens the PCAN channel named by handle at the given baudrate during construction.
        /// netAddr is the CANopen node ID. It is added to every request COB-ID (0x600 + netAddr)
        /// and is expected in every reply (0x580 + netAddr). The default of 0 leaves the bare base
        /// IDs, so requests go out on 0x600 and replies are only accepted on 0x580.
        /// </summary>
        public CANOpenConnection(UInt16 handle, TPCANBaudrate baudrate, byte netAddr = 0)
        {
            // The object starts out not connected even when the interface opens. Only
            // connectionState and isOpen record the result of the open, and nothing in this class
            // sets isConnected to true.
            isConnected = false;
            // Device family and interface type are fixed for every connection this constructor
            // makes, whatever device actually answers on the bus.
            deviceFamily = DeviceFamily.EM100;
            interfaceType = InterfaceType.CAN;
            netAddress = netAddr;
            portNum = handle;

            // This is the only place in this class where the channel is opened. Open() later only
            // reports the result, so a failed open cannot be retried through this class's own
            // methods.
            PCANBus.Open(handle, baudrate);
            // connectionState and isOpen are both read back from PCANBus.IsOpen after the call.
            // The open result therefore comes from the helper's state, not from a return value.
            connectionState = PCANBus.IsOpen ? ConnectionState.INTERFACE_OPEN : ConnectionState.INTERFACE_CLOSED;
            isOpen = PCANBus.IsOpen;
            // Speed, speed text and channel name are fetched only when the open succeeded. On
            // failure they keep whatever the base class starts them with. EstimateResponseTime
            // later depends on connectionSpeed holding a value PCANBus can convert.
            if (isOpen)
            {
                connectionSpeed = PCANBus.GetConnectionSpeed();
                connectionSpeedStr = PCANBus.GetConnectionSpeedStr();
                portName = PCANBus.GetLongChannelName_By_m_PcanHandle();
            }
        }
        #endregion

        #region Inherited Methods
        /// <summary>
        /// Opens nothing. It returns the result of the open attempted in the constructor, so it
        /// gives the same answer on every call until Close clears isOpen.
        /// </summary>
        public override bool Open() { return isOpen; }

        public override ConnectionType GetConnectionType() { return ConnectionType.CAN; }

        public override ConnectionPhysical GetConnectionPhysical() { return ConnectionPhysical.BUS; }

        /// <summary>
        /// Returns the value fetched from PCANBus at construction. EstimateResponseTime casts it
        /// back to TPCANBaudrate, so the int is handled as a TPCANBaudrate value rather than a
        /// plain bit rate.
        /// </summary>
        public override int GetConnectionSpeed() { return connectionSpeed; }

        /// <summary>
        /// Resets this object's flags to closed and not connected. No PCANBus call is made here, so
        /// the state of the bus channel opened in the constructor is not changed by this method.
        /// </summary>
        public override void Close()
        {
            connectionState = ConnectionState.INTERFACE_CLOSED;
            isConnected = false;
            isOpen = false;
        }

        /// <summary>
        /// Usual dispose pattern. Close runs only when disp is true, that is, when called from
        /// Dispose and not from a finalizer path.
        /// </summary>
        protected override void Dispose(bool disp)
        {
            if (disp)
                Close();
        }

        /// <summary>
        /// Synchronous read of one object: builds the request for i, passes it to
        /// PCANBus.Read_Message_Blocking and, on success, decodes the reply with
        /// ExtractMessageData. The bool result reports only whether the bus exchange succeeded.
        /// rxdata_int_float can still be null when the reply fails the decoder's checks. A MsgIndex
        /// that the decoder has no case for throws NotImplementedException after a successful
        /// exchange.
        /// </summary>
        public override bool Read_Message_Blocking(MsgIndex i, out object rxdata_int_float, int timeoutMs = 0, int maxRetryCount = 0)
        {
            CANOpenMsg txmsg = GetMessageCommand(i);
            // GetMessageCommand returns IDs without the node part, so the node ID is added here.
            // With netAddress 5 the request goes out on 0x600 + 5 = 0x605.
            txmsg.msgId += netAddress;
            // Placeholder only. The out parameter of PCANBus.Read_Message_Blocking overwrites it
            // before it is read.
            CANOpenMsg rxmsg = new CANOpenMsg(0x00, 0x00, 0x00, 0x00);
            
            // fixed for clear DEOS errors at UART coms.
            rxMessageHandler = null;
            // Together with the handler reset above and the buffer clear below, this discards
            // whatever an earlier call left in these shared inherited fields before the blocking
            // exchange starts.
            timeoutHandler = null;
            rxMessageBuffer.Clear();
            
            // netAddress is passed separately as well as inside txmsg.msgId. timeoutMs and
            // maxRetryCount default to 0 and are forwarded unchanged, so their meaning is set by
            // PCANBus.
            bool  result = PCANBus.Read_Message_Blocking(netAddress, txmsg, out rxmsg, timeoutMs, maxRetryCount);
            if (result)
            {
                // ExtractMessageData also stores the decoded value in extractedMsgData, so the
                // last result stays readable on the instance after this method returns.
                rxdata_int_float = ExtractMessageData(i, rxmsg);

                return result;
            }
            // The out parameter must be assigned on every path, so a failed exchange reports null,
            // the same value a mismatched reply produces.
            rxdata_int_float = null;
            return result;
        }

        /// <summary>
        /// Sends the template request for i without waiting in this method. msgIndex and
        /// callBackIndex are stored on the instance before sending. They are shared state, so a
        /// second send overwrites the pair that the first one recorded.
        /// </summary>
        public override bool SendMessage(MsgIndex i, CallBackIndex cbi, int timeoutMs = 0, int maxRetryCount = 0)
        {
            msgIndex = i;
            callBackIndex = cbi;
            CANOpenMsg txmsg = GetMessageCommand(i);
            txmsg.msgId += netAddress;
            // The frame keeps its template specifier. For 0x40 templates this is an SDO read
            // request. For templates built with 0x23 (the save and execute commands) the same path
            // sends a write carrying the template's data bytes.
            return SendMessage(txmsg, timeoutMs, maxRetryCount);

        }

        //Overloaded_Function
        public override bool SendMessage(MsgIndex i, object data_int, CallBackIndex cbi, int timeoutMs = 0, int maxRetryCount = 0)
        {
            // Write overload. It does the same bookkeeping and addressing as the read overload,
            // then turns the frame into a 4-byte expedited SDO download.
            msgIndex = i;
            callBackIndex = cbi;
            CANOpenMsg txmsg = GetMessageCommand(i);
            txmsg.msgId += netAddress;
            // 0x23 is the CANopen expedited download specifier for four data bytes. It replaces
            // the template's 0x40, so a read template becomes a write to the same index and
            // subindex. Every write from this overload carries four bytes, even for objects the
            // terminal list types as byte or ushort.
            txmsg.SetSpecifier(0x23);
            // With null data, bytes 4 to 7 keep whatever the template holds. Only the specifier
            // changes.
            if (data_int != null)
            {
                // This is an unboxing cast, so data_int must be a boxed Int32. A boxed uint,
                // short, byte or float throws InvalidCastException here even when its value would
                // fit.
                Int32 int_data_tx = (Int32)data_int;
                // The value goes out least significant byte first, the CANopen byte order. For
                // example, 0x12345678 gives data[4..7] = 78 56 34 12, and -1 gives FF FF FF FF.
                txmsg.data[4] = (byte)int_data_tx;
                txmsg.data[5] = (byte)(int_data_tx >> 8);
                txmsg.data[6] = (byte)(int_data_tx >> 16);
                txmsg.data[7] = (byte)(int_data_tx >> 24);
            }
            return SendMessage(txmsg, timeoutMs, maxRetryCount);
        }

        //Overloaded_Function
        public override bool SendMessage(object canopenmsg, int msgTimeoutMs = 0, int maxRetries = 0)
        {
            // Lowest-level send. canopenmsg must be a CANOpenMsg, or the cast throws. The node ID
            // must already be in msgId, because nothing is added to it here; both other overloads
            // add it before calling in.
            CANOpenMsg txmsg = (CANOpenMsg)canopenmsg;
            TPCANMsg msg = new TPCANMsg();
            // Always an 11-bit standard frame with all eight data bytes, the fixed SDO frame size.
            // The bytes of txmsg.data are used as the payload exactly as the caller left them.
            msg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_STANDARD;
            msg.ID = txmsg.msgId;
            msg.LEN = 8;
            msg.DATA = txmsg.data;

            // The frame, this connection instance, the timeout and the retry count go to
            // PCANBus.Read_Message_NonBlocking, and its bool result is the result of the whole
            // send.
            bool ret = PCANBus.Read_Message_NonBlocking(this, msg, msgTimeoutMs, maxRetries);
            if (ret)
            {
                // lastSentMessage and lastMsgTimeout change only on success. After a failed send
                // they still describe the last message that went out.
                lastSentMessage = txmsg;
                lastMsgTimeout = msgTimeoutMs;
            }
            return ret;
        }
        //endof Overloaded_Function

        public override int EstimateResponseTime()
        {
            // Converts the stored baudrate value to kbit/s through PCANBus. If that helper returns
            // 0, the integer division below throws DivideByZeroException.
            int speedKbits = PCANBus.GetSpeed_kbitsec((TPCANBaudrate)GetConnectionSpeed());
            // Uses integer division. At 500 kbit/s, 120 / 500 = 0, so the estimate is 60. At 100
            // kbit/s it is 61, and at 10 kbit/s it is 60 + 12 = 72. Any speed above 120 kbit/s
            // yields exactly 60.
            return 60 + 120 / speedKbits;
        }

        #endregion // Inherited Methods

        #region CANOPEN

        //----- PEAK C#  -----------------------------------------------

        #region CANOPEN

        //List of EM100 CAN Open Terminal
        private const string subindex01 = "[\u2007\u2007\u2007\u2007 01]";
        /// <summary>
        /// Subindex-only labels for rows that continue the object index of a row above them. Each
        /// label is nine characters, the same length as a full label such as "[2100 04]". The four
        /// U+2007 figure spaces stand in for the width of the four index digits, so the rows line
        /// up and PopulateCanopenShortcutsList can strip the same prefix length from every entry.
        /// </summary>
        private const string subindex02 = "[\u2007\u2007\u2007\u2007 02]";
        private const string subindex03 = "[\u2007\u2007\u2007\u2007 03]";
        private const string subindex04 = "[\u2007\u2007\u2007\u2007 04]";
        private const string subindex05 = "[\u2007\u2007\u2007\u2007 05]";
        private const string subindex06 = "[\u2007\u2007\u2007\u2007 06]";
        private const string subindex07 = "[\u2007\u2007\u2007\u2007 07]";
        private const string subindex08 = "[\u2007\u2007\u2007\u2007 08]";
        private const string subindex09 = "[\u2007\u2007\u2007\u2007 09]";
        private const string subindex0A = "[\u2007\u2007\u2007\u2007 0A]";
        private const string subindex0B = "[\u2007\u2007\u2007\u2007 0B]";
        private const string subindex0C = "[\u2007\u2007\u2007\u2007 0C]";
        private const string subindex0D = "[\u2007\u2007\u2007\u2007 0D]";
        private const string subindex0E = "[\u2007\u2007\u2007\u2007 0E]";
        private const string subindex0F = "[\u2007\u2007\u2007\u2007 0F]";
        private const string subindex10 = "[\u2007\u2007\u2007\u2007 10]";
        private const string subindex11 = "[\u2007\u2007\u2007\u2007 11]";
        private const string subindex12 = "[\u2007\u2007\u2007\u2007 12]";
        private const string subindex13 = "[\u2007\u2007\u2007\u2007 13]";
        private const string subindex14 = "[\u2007\u2007\u2007\u2007 14]";
        private const string subindex15 = "[\u2007\u2007\u2007\u2007 15]";
        private const string subindex16 = "[\u2007\u2007\u2007\u2007 16]";
        private const string subindex17 = "[\u2007\u2007\u2007\u2007 17]";
        private const string subindex18 = "[\u2007\u2007\u2007\u2007 18]";
        private const string subindex19 = "[\u2007\u2007\u2007\u2007 19]";
        /// <summary>
        /// Static, so one list is shared by all connection instances and by any control bound to
        /// it. PopulateCanOpenTerminalCommandList replaces the list object rather than clearing it,
        /// so code holding an earlier reference keeps the earlier contents.
        /// </summary>
        public static List<CANopen_Terminal_Item> canopenItemList = new List<CANopen_Terminal_Item>();
        /// <summary>
        /// After PopulateCanopenShortcutsList runs, index 0 is the "&lt;Unused&gt;" entry with
        /// value -1, and each later entry mirrors one row of canopenItemList in the same order.
        /// </summary>
        public static List<BoxItem> shortcutList = new List<BoxItem>();

        /// <summary>
        /// Rebuilds canopenItemList for deviceType. A common block is created first, then optional
        /// blocks are appended depending on the device part number, and a null deviceType takes
        /// every optional block. Each item pairs a label (index, subindex, name, short command,
        /// access, CANopen type) with the MsgIndex used for bus traffic, the CommandType offered to
        /// the user and the .NET type of the value.
        /// </summary>
        public static void PopulateCanOpenTerminalCommandList(string deviceType)
        {
            // Rows whose label starts with a subindex-only constant read as belonging to the
            // nearest row above that carries a full "[index sub]" label. Moving a row across a
            // full label therefore changes which object it appears to belong to.
            canopenItemList = new List<CANopen_Terminal_Item>
            {
                //please do not re-order items, as it is depend on index to do operation**
                new CANopen_Terminal_Item("[1017 00] Heartbeat time (ms)  rw u16"                    ,MsgIndex.CANOPEN_HEARTBEAT_GET_SET              ,CommandType.READ_WRITE  ,typeof(ushort)),
                new CANopen_Terminal_Item("[1018 02] Product Code  (FPN)  ro u32"                    ,MsgIndex.FPN_GET_OK                             ,CommandType.GET         ,typeof(uint)),
                new CANopen_Terminal_Item(subindex03 + " Revision No  (FFV)  ro u32"                ,MsgIndex.GET_FW_VERSION                         ,CommandType.GET         ,typeof(uint)),
                new CANopen_Terminal_Item("[2004 02] Save Calibration  (CS)  wo u8"                  ,MsgIndex.CS_EXEC_CALIBRATION_SAVE               ,CommandType.SET         ,typeof(byte)),
                new CANopen_Terminal_Item(subindex03 + " Save General  (WP)  wo u8"                  ,MsgIndex.WP_WRITE_PARAMS                        ,CommandType.SET         ,typeof(byte)),
                new CANopen_Terminal_Item(subindex04 + " Save Dosing  (SDD)  wo u8"                  ,MsgIndex.SDD_EXEC_SAVE_DOSING_PARAMS            ,CommandType.SET         ,typeof(byte)),
                new CANopen_Terminal_Item("[2100 04] Filter Setting  (FL)  rw i32)"                  ,MsgIndex.FL_GET_SET_FILTER_SETTING              ,CommandType.READ_WRITE  ,typeof(int)),
                new CANopen_Terminal_Item(subindex06 + " Logic Outputs  (IO)  rw i32"                ,MsgIndex.IO_GET_SET_DIGITAL_OUTPUT_STATUS       ,CommandType.READ_WRITE  ,typeof(int)),
                new CANopen_Terminal_Item(subindex08 + " Measure Time  (MT)  rw i32"                 ,MsgIndex.MT_GET_SET_MEAS_TIME                   ,CommandType.READ_WRITE  ,typeof(int)),
                new CANopen_Terminal_Item(subindex09 + " Filter Mode  (FM)  rw i32"                  ,MsgIndex.FM_GET_SET_FILTER_MODE                 ,CommandType.READ_WRITE  ,typeof(int)),
                new CANopen_Terminal_Item(subindex0A + " No-Motion Range  (NR)  rw i32"              ,MsgIndex.NR_GET_SET_NO_MOTION_RANGE             ,CommandType.READ_WRITE  ,typeof(int)),
                new CANopen_Terminal_Item(subindex0B + " No-Motion Time  (NT)  rw i32"               ,MsgIndex.NT_GET_SET_NO_MOTION_TIME              ,CommandType.READ_WRITE  ,typeof(int)),
                new CANopen_Terminal_Item(subindex0C + " Output Mask  (OM)  rw i32"                  ,MsgIndex.OM_GET_SET_DIGITAL_OUTPUT_MASK         ,CommandType.READ_WRITE  ,typeof(int)),
                new CANopen_Terminal_Item(subindex0E + " Start Delay  (SD)  rw i32"                  ,MsgIndex.SD_GET_SET_STRT_DLY                    ,CommandType.READ_WRITE  ,typeof(int)),
                new CANopen_Terminal_Item(subindex11 + " Update Rate  (UR)  rw i32"                  ,MsgIndex.UR_GET_SET_UPDATE_RATE                 ,CommandType.READ_WRITE  ,typeof(int)),
                new CANopen_Terminal_Item(subindex12 + " Zero Tracking  (ZT)  rw i32"                ,MsgIndex.ZT_GET_SET_ZERO_TRACKING               ,CommandType.READ_WRITE  ,typeof(int)),
                new CANopen_Terminal_Item(subindex17 + " Preset Tare  (SP)  rw i32"                  ,MsgIndex.SP_GET_SET_PRESET_TARE                 ,CommandType.READ_WRITE  ,typeof(int)),
                new CANopen_Terminal_Item(subindex18 + " Warm-Up time  (WT)  rw u16"                 ,MsgIndex.WT_GET_SET_WARMUP_TIME                 ,CommandType.READ_WRITE  ,typeof(ushort)),
                new CANopen_Terminal_Item("[2300 01] Absolute Gain mV/V  (AG)  rw i32"               ,MsgIndex.AG_GET_SET_ABS_GAIN_MVV                ,CommandType.READ_WRITE  ,typeof(int)),
                new CANopen_Terminal_Item(subindex02 + " Absolute Zero mV/V  (AZ)  rw i32"           ,MsgIndex.AZ_GET_SET_ABS_ZERO                    ,CommandType.READ_WRITE  ,typeof(int)),
                new CANopen_Terminal_Item(subindex03 + " Calibrate Enable  (CE)  rw i32"             ,MsgIndex.CE_GET_SET_TAC_VAL                     ,CommandType.READ_WRITE  ,typeof(int)),
                new CANopen_Terminal_Item(subindex04 + " Calibrate Gain  (CG)  rw i32"               ,MsgIndex.CG_EXEC_CAL_GAIN                       ,CommandType.READ_WRITE  ,typeof(int)),
                new CANopen_Terminal_Item(subindex07 + " Calibrate Max 1  (CM1)  rw i32"             ,MsgIndex.CM1_GET_SET_MAX_VAL_1                  ,CommandType.READ_WRITE  ,typeof(int)),
                new CANopen_Terminal_Item(subindex08 + " Calibrate Min  (CI)  rw i32"                ,MsgIndex.CI_GET_SET_MIN_VALUE                   ,CommandType.READ_WRITE  ,typeof(int)),
                new CANopen_Terminal_Item(subindex0A + " Calibrate Zero  (CZ)  rw i32"               ,MsgIndex.CZ_EXEC_CAL_ZERO                       ,CommandType.READ_WRITE  ,typeof(int)),
                new CANopen_Terminal_Item(subindex0B + " Decimal Point  (DP)  rw i32"                ,MsgIndex.DP_GET_SET_DECIMAL_POINT_POS           ,CommandType.READ_WRITE  ,typeof(int)),
                new CANopen_Terminal_Item(subindex0C + " Display Step Size  (DS)  rw i32"            ,MsgIndex.DS_GET_SET_DISPLAY_STEP                ,CommandType.READ_WRITE  ,typeof(int)),
                new CANopen_Terminal_Item(subindex0D + " Multi-Range  (MR)  rw i32"                  ,MsgIndex.MR_GET_SET_MULTI_RANGE                 ,CommandType.READ_WRITE  ,typeof(int)),
                new CANopen_Terminal_Item(subindex0E + " Calibrate Max 2  (CM2)  rw i32"             ,MsgIndex.CM2_GET_SET_MAX_VAL_2                  ,CommandType.READ_WRITE  ,typeof(int)),
                new CANopen_Terminal_Item(subindex0F + " Calibrate Max 3  (CM3)  rw i32"             ,MsgIndex.CM3_GET_SET_MAX_VAL_3                  ,CommandType.READ_WRITE  ,typeof(int)),
                new CANopen_Terminal_Item(subindex10 + " Initial Zero Range  (ZI)  rw i32"           ,MsgIndex.ZI_GET_SET_INITIAL_ZERO_RANGE          ,CommandType.READ_WRITE  ,typeof(int)),
                new CANopen_Terminal_Item(subindex11 + " Zero Range  (ZR)  rw i32"                   ,MsgIndex.ZR_GET_SET_ZERO_RANGE                  ,CommandType.READ_WRITE  ,typeof(int)),
                new CANopen_Terminal_Item(subindex12 + " Tare Mode  (TM)  rw i32"                    ,MsgIndex.TM_GET_SET_TARE_MODE                   ,CommandType.READ_WRITE  ,typeof(int)),
                new CANopen_Terminal_Item(subindex13 + " Non-Volatile Tare  (TN)  rw i32"            ,MsgIndex.TN_GET_SET_NV_TARE                     ,CommandType.READ_WRITE  ,typeof(int)),
                new CANopen_Terminal_Item(subindex14 + " Non-Volatile Zero  (ZN)  rw i32"            ,MsgIndex.ZN_GET_SET_NV_ZERO                     ,CommandType.READ_WRITE  ,typeof(int)),
                new CANopen_Terminal_Item(subindex15 + " ADC Counts Zero  (ZC)  ro u32"              ,MsgIndex.ZC_GET_ADC_FOR_ZERO_CAL                ,CommandType.GET         ,typeof(uint)),
                new CANopen_Terminal_Item(subindex16 + " ADC Counts Span  (GC)  ro u32"              ,MsgIndex.GC_GET_ADC_FOR_GAIN_CAL                ,CommandType.GET         ,typeof(uint)),
                new CANopen_Terminal_Item(subindex17 + " Correct Zero  (IZ)  wo u32"                 ,MsgIndex.IZ_SET_ZERO_CORRECTION                 ,CommandType.SET         ,typeof(uint)),
                new CANopen_Terminal_Item(subindex18 + " Absolute Gain Inc (AG)  rw u32"              ,MsgIndex.AG_GET_SET_ABS_GAIN_INC                ,CommandType.READ_WRITE  ,typeof(uint)),
                new CANopen_Terminal_Item("[2500 01] Trigger Level  (TL)  rw i32"                    ,MsgIndex.TL_GET_SET_TRIG_LEVEL                  ,CommandType.READ_WRITE  ,typeof(int)),
                new CANopen_Terminal_Item(subindex02 + " Trigger Edge  (TE)  rw i32"                 ,MsgIndex.TE_GET_SET_TRIGGER_EDGE                ,CommandType.READ_WRITE  ,typeof(int)),
                new CANopen_Terminal_Item(subindex05 + " Hold Time  (HT)  rw i32"                    ,MsgIndex.HT_GET_SET_HOLD_TIME                   ,CommandType.READ_WRITE  ,typeof(int)),
                new CANopen_Terminal_Item("[2900 01] Gross Weight  (GG)  ro r32"                     ,MsgIndex.GG_GET_GROSS_WEIGHT                    ,CommandType.GET         ,typeof(float)),
                new CANopen_Terminal_Item(subindex02 + " Net Weight  (GN)  ro r32"                   ,MsgIndex.GN_GET_NET_WEIGHT                      ,CommandType.GET         ,typeof(float)),
                new CANopen_Terminal_Item(subindex03 + " Tare Weight  (GT)  ro r32"                  ,MsgIndex.GT_GET_TARE_WEIGHT                     ,CommandType.GET         ,typeof(float)),
                new CANopen_Terminal_Item(subindex07 + " ADC Sample  (GS)  ro i32"                   ,MsgIndex.GS_GET_ADC_SAMPLE                      ,CommandType.GET         ,typeof(int)),
                new CANopen_Terminal_Item(subindex0A + " Device Status  (IS)  ro u32"                ,MsgIndex.IS_GET_STATUS                          ,CommandType.GET         ,typeof(uint)),
                new CANopen_Terminal_Item(subindex0C + " Serial No  (RS)  ro u32"                    ,MsgIndex.RS_GET_SERIAL_NUMBER                   ,CommandType.GET         ,typeof(uint)),
                new CANopen_Terminal_Item("[2C00 01] Set Tare  (ST)  wo u8"                          ,MsgIndex.ST_EXEC_SET_TARE                       ,CommandType.SET         ,typeof(byte)),
                new CANopen_Terminal_Item(subindex02 + " Reset Tare  (RT)  wo u8"                    ,MsgIndex.RT_EXEC_RESET_TARE                     ,CommandType.SET         ,typeof(byte)),
                new CANopen_Terminal_Item(subindex03 + " Set System Zero  (SZ)  wo u8"               ,MsgIndex.SZ_EXEC_SET_SYS_ZERO                   ,CommandType.SET         ,typeof(byte)),
                new CANopen_Terminal_Item(subindex04 + " Reset System Zero  (RZ)  wo u8"             ,MsgIndex.RZ_EXEC_RESET_SYS_ZERO                 ,CommandType.SET         ,typeof(byte)),
                new CANopen_Terminal_Item("[2D00 01] Ecal Intercept (ECALI)  ro u32"                 ,MsgIndex.ECALI_GET_INTERCEPT                    ,CommandType.GET         ,typeof(uint)),
                new CANopen_Terminal_Item(subindex02 + " Ecal Gradient  (ECALG)  ro r32"             ,MsgIndex.ECALG_GET_GRADIENT                     ,CommandType.GET         ,typeof(float)),
                new CANopen_Terminal_Item(subindex03 + " Net mV/V  (GMV)  ro i32"                    ,MsgIndex.GMV_GET_NET_MVV                        ,CommandType.GET         ,typeof(int)),
                new CANopen_Terminal_Item(subindex04 + " Set mV/V Tare (TMV)  wo u8"                 ,MsgIndex.TMV_EXEC_SET_TARE_MVV                  ,CommandType.SET         ,typeof(byte)),
                new CANopen_Terminal_Item(subindex05 + " Reset mV/V Tare (TMV)  wo u8"               ,MsgIndex.RMV_EXEC_RESET_TARE_MVV                ,CommandType.SET         ,typeof(byte))
            };

            // Taken for null and for every deviceType other than DEVICE_FPN_EM100_A. Its first row
            // carries a full "[2300 12]" label, so the subindex-only row after it still shows
            // which object it belongs to, even though it sits at the end of the list.
            if (deviceType == null || !deviceType.Equals(DEVICE_FPN_EM100_A))
            {
                canopenItemList.Add(new CANopen_Terminal_Item("[2300 12] Tare Mode  (TM)  rw i32", MsgIndex.TM_GET_SET_TARE_MODE, CommandType.READ_WRITE, typeof(int)));
                canopenItemList.Add(new CANopen_Terminal_Item(subindex13 + " Non-Volatile Tare  (TN)  rw i32", MsgIndex.TN_GET_SET_NV_TARE, CommandType.READ_WRITE, typeof(int)));
            }
            // Taken only for null or DEVICE_FPN_EM100_C. string.Equals with one argument is an
            // exact, case-sensitive ordinal comparison, so any other spelling of the part number
            // skips this block.
            if (deviceType == null || deviceType.Equals(DEVICE_FPN_EM100_C))
            {
                canopenItemList.Add(new CANopen_Terminal_Item("[2500 03] Re-Trigger Window  (RW)  rw i32", MsgIndex.RW_GET_SET_TRIG_WINDOW, CommandType.READ_WRITE, typeof(int)));
                canopenItemList.Add(new CANopen_Terminal_Item(subindex04 + " Re-Trigger Time  (TT)  rw i32", MsgIndex.TT_GET_SET_RETRIG_AV_TIME, CommandType.READ_WRITE, typeof(int)));
                canopenItemList.Add(new CANopen_Terminal_Item(subindex06 + " Tare Window  (TW)  rw i32", MsgIndex.TW_GET_SET_TARING_WINDOW, CommandType.READ_WRITE, typeof(int)));
                canopenItemList.Add(new CANopen_Terminal_Item(subindex07 + " Tare Time  (TI)  rw i32", MsgIndex.TI_GET_SET_TARING_TIME, CommandType.READ_WRITE, typeof(int)));
                canopenItemList.Add(new CANopen_Terminal_Item(subindex08 + " Re-Trigger Stop  (TS)  rw i32", MsgIndex.TS_GET_SET_RETRIG_STOP_VAL, CommandType.READ_WRITE, typeof(int)));
                canopenItemList.Add(new CANopen_Terminal_Item(subindex0B + " Delta Time  (DT)  rw i32", MsgIndex.DT_GET_SET_SHORT_TIME_AV, CommandType.READ_WRITE, typeof(int)));
            }
            // Taken only for null or DEVICE_FPN_EM100_F. It appends the 21 PD rows of object
            // 0x2200, with subindexes 0x01 to 0x15 matching PD1 to PD21.
            if (deviceType == null || deviceType.Equals(DEVICE_FPN_EM100_F))
            {
                canopenItemList.Add(new CANopen_Terminal_Item("[2200 01] Pre-Fill Mode  (PD1)  rw i32", MsgIndex.PD1_GET_SET_PREFILL_MODE, CommandType.READ_WRITE, typeof(int)));
                canopenItemList.Add(new CANopen_Terminal_Item(subindex02 + " In-Flight Correction  (PD2)  rw i32", MsgIndex.PD2_GET_SET_INFLIGHT_CORR, CommandType.READ_WRITE, typeof(int)));
                canopenItemList.Add(new CANopen_Terminal_Item(subindex03 + " Time Zero Check  (PD3)  rw i32", MsgIndex.PD3_GET_SET_ZERO_CHK_TIME, CommandType.READ_WRITE, typeof(int)));
                canopenItemList.Add(new CANopen_Terminal_Item(subindex04 + " Time Delay Tare (PD4)  rw i32", MsgIndex.PD4_GET_SET_TARE_DELAY, CommandType.READ_WRITE, typeof(int)));
                canopenItemList.Add(new CANopen_Terminal_Item(subindex05 + " Tare Time Weight (PD5)  rw i32", MsgIndex.PD5_GET_SET_TARE_AV_TIME, CommandType.READ_WRITE, typeof(int)));
                canopenItemList.Add(new CANopen_Terminal_Item(subindex06 + " Delay Time Pre-Fill  (PD6)  rw i32", MsgIndex.PD6_GET_SET_DELAY_AFTER_PREFILL, CommandType.READ_WRITE, typeof(int)));
                canopenItemList.Add(new CANopen_Terminal_Item(subindex07 + " Blanking Time  (PD7)  rw i32", MsgIndex.PD7_GET_SET_BLANKING_TIME, CommandType.READ_WRITE, typeof(int)));
                canopenItemList.Add(new CANopen_Terminal_Item(subindex08 + " In-Flight Delay  (PD8)  rw i32", MsgIndex.PD8_GET_SET_INFLIGHT_DELAY, CommandType.READ_WRITE, typeof(int)));
                canopenItemList.Add(new CANopen_Terminal_Item(subindex09 + " Dosed Weight Time  (PD9)  rw i32", MsgIndex.PD9_GET_SET_FILL_WT_AV_TIME, CommandType.READ_WRITE, typeof(int)));
                canopenItemList.Add(new CANopen_Terminal_Item(subindex0A + " Zero Tolerance  (PD10)  rw i32", MsgIndex.PD10_GET_SET_ZERO_TOL, CommandType.READ_WRITE, typeof(int)));
                canopenItemList.Add(new CANopen_Terminal_Item(subindex0B + " Tare Ref Weight  (PD11)  rw i32", MsgIndex.PD11_GET_SET_TARE_REF, CommandType.READ_WRITE, typeof(int)));
                canopenItemList.Add(new CANopen_Terminal_Item(subindex0C + " Tare Weight Tol  (PD12)  rw i32", MsgIndex.PD12_GET_SET_TARE_TOL, CommandType.READ_WRITE, typeof(int)));
                canopenItemList.Add(new CANopen_Terminal_Item(subindex0D + " Pre-Fill Level 1st Setpoint  (PD13)  rw i32", MsgIndex.PD13_GET_SET_PREFILL_LEVEL1, CommandType.READ_WRITE, typeof(int)));
                canopenItemList.Add(new CANopen_Terminal_Item(subindex0E + " Fine Fill Weight  (PD14)  rw i32", MsgIndex.PD14_GET_SET_FINE_FILL_WT, CommandType.READ_WRITE, typeof(int)));
                canopenItemList.Add(new CANopen_Terminal_Item(subindex0F + " Filling Weight  (PD15)  rw i32", MsgIndex.PD15_GET_SET_FILLING_WT, CommandType.READ_WRITE, typeof(int)));
                canopenItemList.Add(new CANopen_Terminal_Item(subindex10 + " In-Flight Weight  (PD16)  rw i32", MsgIndex.PD16_GET_SET_INFLIGHT_WT, CommandType.READ_WRITE, typeof(int)));
                canopenItemList.Add(new CANopen_Terminal_Item(subindex11 + " Pre-Fill Level 2nd Setpoint  (PD17)  rw i32", MsgIndex.PD17_GET_SET_PREFILL_LEVEL2, CommandType.READ_WRITE, typeof(int)));
                canopenItemList.Add(new CANopen_Terminal_Item(subindex12 + " Filling Timeout Value  (PD18)  rw i32", MsgIndex.PD18_GET_SET_FILLING_TIMEOUT, CommandType.READ_WRITE, typeof(int)));
                canopenItemList.Add(new CANopen_Terminal_Item(subindex13 + " Underweight Post-Fill Time  (PD19)  rw i32", MsgIndex.PD19_GET_SET_UNDERWT_FILL_TIME, CommandType.READ_WRITE, typeof(int)));
                canopenItemList.Add(new CANopen_Terminal_Item(subindex14 + " Tare Interval  (PD20)  rw i32", MsgIndex.PD20_GET_SET_TARE_INTERVAL, CommandType.READ_WRITE, typeof(int)));
                canopenItemList.Add(new CANopen_Terminal_Item(subindex15 + " Bag Rupture Blanking  (PD21)  rw i32", MsgIndex.PD21_GET_SET_BAG_RUPT_BLANKING, CommandType.READ_WRITE, typeof(int)));
            }
            // Taken only for null or DEVICE_FPN_EM100_A. A null deviceType gets both this block
            // and the first optional one. The sync rows are u8 and u16, and Extract_Message_Data
            // expects them as 1-byte and 2-byte replies (0x4F and 0x4B).
            if (deviceType == null || deviceType.Equals(DEVICE_FPN_EM100_A))
            {
                canopenItemList.Add(new CANopen_Terminal_Item("[2B00 01] Sync Mode (SYNC)  rw u8", MsgIndex.SYNC_GET_SET_SYNC_MODE, CommandType.READ_WRITE, typeof(byte)));
                canopenItemList.Add(new CANopen_Terminal_Item(subindex02 + " Sync Frequency (SFQ)  rw u16", MsgIndex.SFQ_GET_SET_MASTER_SYNC_FREQ, CommandType.READ_WRITE, typeof(ushort)));
            }
        }


        #endregion//endof CANOPEN

        /// <summary>
        /// Binds lc to a freshly rebuilt command list for deviceType. Because the list is static,
        /// every control bound through this method after the rebuild sees the same new list.
        /// </summary>
        public static void CanOpenCommandListControl(ListControl lc, string deviceType)
        {
            // Clears the binding first, so the control drops the previous list before the new one
            // is attached and does not keep showing stale rows.
            lc.DataSource = null;
            PopulateCanOpenTerminalCommandList(deviceType);
            lc.DataSource = canopenItemList;
            // These members are looked up by name at run time, so they must match member names of
            // CANopen_Terminal_Item exactly. With ValueMember set, the control's SelectedValue is
            // the chosen item's MsgIndex.
            lc.DisplayMember = "displayTxt";
            lc.ValueMember = "msgIndex";
        }
        /// <summary>
        /// Builds the shortcut choices from the current canopenItemList, so the command list must
        /// be populated first. With an empty command list only the "&lt;Unused&gt;" entry is
        /// produced. Values are MsgIndex numbers cast to int, which leaves -1 free to mean no
        /// action.
        /// </summary>
        public static void PopulateCanopenShortcutsList()
        {
            // A new list is assigned, so a control still bound to the previous shortcutList keeps
            // showing the old entries until it is rebound.
            shortcutList = new List<BoxItem>();

            //1st - Do Nothing
            shortcutList.Add(new BoxItem("<Unused>", (int)-1));

            foreach (var item in canopenItemList)
            {
                // Removes the nine-character bracket label and the space after it. This relies on
                // every label starting with exactly that layout, which the padded subindex
                // constants keep in place.
                string shortTxt = item.displayTxt.Remove(0, 10);
                // Keeps the text up to and including the first ')'. For example, "[2100 04] Filter
                // Setting  (FL)  rw i32)" becomes "Filter Setting  (FL)". A label without ')'
                // gives IndexOf -1, so Remove(0) would leave an empty string.
                shortTxt = shortTxt.Remove(shortTxt.IndexOf(")") + 1);
                // The value is the numeric MsgIndex, so a chosen shortcut maps back to the same
                // request that GetMessageCommand builds for that row.
                shortcutList.Add(new BoxItem(shortTxt, (int)item.msgIndex));
            }
        }

        #endregion//CANOPEN

        #region CANOPEN_API



        //---------------------------------------------
        // Completes the command code without cob_id
        //---------------------------------------------
        public static CANOpenMsg GetMessageCommand(MsgIndex idx)
        {
            // Maps each MsgIndex to an SDO request template: CANOpenMsg(base COB-ID, command
            // specifier, object index, subindex). 0x40 is the CANopen upload (read) request, and
            // 0x23 is an expedited 4-byte download (write). The write overload of SendMessage
            // overrides the specifier with 0x23, so the 0x40 templates serve both reading and
            // writing.
            switch (idx)
            {
                #region MAIN
                // Example: with node 5 this becomes a read of 1017:00 sent on 0x605.
                // Extract_Message_Data expects the reply on 0x585 with specifier 0x4B.
                case MsgIndex.CANOPEN_HEARTBEAT_GET_SET: return new CANOpenMsg(0x600, 0x40, 0x1017, 0x00);                                  // EM100

                // This builds the same request as GET_FW_VERSION further down, a read of 1018:03.
                case MsgIndex.FFV_GET_FENSAREN_FW_VERSION: return new CANOpenMsg(0x600, 0x40, 0x1018, 0x03);                                  // EM100

                // The save commands are built as writes (0x23), unlike the parameter templates
                // around them. Sending them through the read-style SendMessage overload therefore
                // already issues a download.
                case MsgIndex.CS_EXEC_CALIBRATION_SAVE: return new CANOpenMsg(0x600, 0x23, 0x2004, 0x02);                                   // EM100
                case MsgIndex.WP_WRITE_PARAMS: return new CANOpenMsg(0x600, 0x23, 0x2004, 0x03);                                           // EM100
                case MsgIndex.SDD_EXEC_SAVE_DOSING_PARAMS: return new CANOpenMsg(0x600, 0x23, 0x2004, 0x04);                                // EM100
                case MsgIndex.SS_SAVE_SETPOINTS: return new CANOpenMsg(0x600, 0x23, 0x2004, 0x05);                                          // EM100

                case MsgIndex.FL_GET_SET_FILTER_SETTING: return new CANOpenMsg(0x600, 0x40, 0x2100, 0x04);                                 // EM100
                case MsgIndex.IO_GET_SET_DIGITAL_OUTPUT_STATUS: return new CANOpenMsg(0x600, 0x40, 0x2100, 0x06);                           // EM100
                case MsgIndex.MT_GET_SET_MEAS_TIME: return new CANOpenMsg(0x600, 0x40, 0x2100, 0x08);                                       // EM100
                case MsgIndex.FM_GET_SET_FILTER_MODE: return new CANOpenMsg(0x600, 0x40, 0x2100, 0x09);                                    // EM100
                case MsgIndex.NR_GET_SET_NO_MOTION_RANGE: return new CANOpenMsg(0x600, 0x40, 0x2100, 0x0A);                                 // EM100
                case MsgIndex.NT_GET_SET_NO_MOTION_TIME: return new CANOpenMsg(0x600, 0x40, 0x2100, 0x0B);                                  // EM100
                case MsgIndex.OM_GET_SET_DIGITAL_OUTPUT_MASK: return new CANOpenMsg(0x600, 0x40, 0x2100, 0x0C);                             // EM100
                case MsgIndex.SD_GET_SET_STRT_DLY: return new CANOpenMsg(0x600, 0x40, 0x2100, 0x0E);                                       // EM100
                case MsgIndex.UR_GET_SET_UPDATE_RATE: return new CANOpenMsg(0x600, 0x40, 0x2100, 0x11);                                    // EM100
                case MsgIndex.ZT_GET_SET_ZERO_TRACKING: return new CANOpenMsg(0x600, 0x40, 0x2100, 0x12);                                  // EM100
                case MsgIndex.SP_GET_SET_PRESET_TARE: return new CANOpenMsg(0x600, 0x40, 0x2100, 0x17);                                    // EM100
                case MsgIndex.WT_GET_SET_WARMUP_TIME: return new CANOpenMsg(0x600, 0x40, 0x2100, 0x18);                                    // EM100

                case MsgIndex.PD1_GET_SET_PREFILL_MODE: return new CANOpenMsg(0x600, 0x40, 0x2200, 0x01);                                   // EM100
                case MsgIndex.PD2_GET_SET_INFLIGHT_CORR: return new CANOpenMsg(0x600, 0x40, 0x2200, 0x02);                                 // EM100
                case MsgIndex.PD3_GET_SET_ZERO_CHK_TIME: return new CANOpenMsg(0x600, 0x40, 0x2200, 0x03);                                 // EM100
                case MsgIndex.PD4_GET_SET_TARE_DELAY: return new CANOpenMsg(0x600, 0x40, 0x2200, 0x04);                                    // EM100
                case MsgIndex.PD5_GET_SET_TARE_AV_TIME: return new CANOpenMsg(0x600, 0x40, 0x2200, 0x05);                                  // EM100
                case MsgIndex.PD6_GET_SET_DELAY_AFTER_PREFILL: return new CANOpenMsg(0x600, 0x40, 0x2200, 0x06);                           // EM100
                case MsgIndex.PD7_GET_SET_BLANKING_TIME: return new CANOpenMsg(0x600, 0x40, 0x2200, 0x07);                                 // EM100
                case MsgIndex.PD8_GET_SET_INFLIGHT_DELAY: return new CANOpenMsg(0x600, 0x40, 0x2200, 0x08);                                // EM100
                case MsgIndex.PD9_GET_SET_FILL_WT_AV_TIME: return new CANOpenMsg(0x600, 0x40, 0x2200, 0x09);                               // EM100
                case MsgIndex.PD10_GET_SET_ZERO_TOL: return new CANOpenMsg(0x600, 0x40, 0x2200, 0x0A);                                     // EM100
                case MsgIndex.PD11_GET_SET_TARE_REF: return new CANOpenMsg(0x600, 0x40, 0x2200, 0x0B);                                     // EM100
                case MsgIndex.PD12_GET_SET_TARE_TOL: return new CANOpenMsg(0x600, 0x40, 0x2200, 0x0C);                                     // EM100
                case MsgIndex.PD13_GET_SET_PREFILL_LEVEL1: return new CANOpenMsg(0x600, 0x40, 0x2200, 0x0D);                               // EM100
                case MsgIndex.PD14_GET_SET_FINE_FILL_WT: return new CANOpenMsg(0x600, 0x40, 0x2200, 0x0E);                                 // EM100
                case MsgIndex.PD15_GET_SET_FILLING_WT: return new CANOpenMsg(0x600, 0x40, 0x2200, 0x0F);                                   // EM100
                case MsgIndex.PD16_GET_SET_INFLIGHT_WT: return new CANOpenMsg(0x600, 0x40, 0x2200, 0x10);                                  // EM100
                case MsgIndex.PD17_GET_SET_PREFILL_LEVEL2: return new CANOpenMsg(0x600, 0x40, 0x2200, 0x11);                               // EM100
                case MsgIndex.PD18_GET_SET_FILLING_TIMEOUT: return new CANOpenMsg(0x600, 0x40, 0x2200, 0x12);                              // EM100
                case MsgIndex.PD19_GET_SET_UNDERWT_FILL_TIME: return new CANOpenMsg(0x600, 0x40, 0x2200, 0x13);                            // EM100
                case MsgIndex.PD20_GET_SET_TARE_INTERVAL: return new CANOpenMsg(0x600, 0x40, 0x2200, 0x14);                                // EM100
                case MsgIndex.PD21_GET_SET_BAG_RUPT_BLANKING: return new CANOpenMsg(0x600, 0x40, 0x2200, 0x15);                            // EM100

                case MsgIndex.AG_GET_SET_ABS_GAIN_MVV: return new CANOpenMsg(0x600, 0x40, 0x2300, 0x01);                                   // EM100
                case MsgIndex.AZ_GET_SET_ABS_ZERO: return new CANOpenMsg(0x600, 0x40, 0x2300, 0x02);                                       // EM100
                case MsgIndex.CE_GET_SET_TAC_VAL: return new CANOpenMsg(0x600, 0x40, 0x2300, 0x03);                                        // EM100
                case MsgIndex.CG_EXEC_CAL_GAIN: return new CANOpenMsg(0x600, 0x40, 0x2300, 0x04);                                          // EM100
                case MsgIndex.TM_GET_SET_TARE_MODE: return new CANOpenMsg(0x600, 0x40, 0x2300, 0x12);                                      // EM100
                case MsgIndex.TN_GET_SET_NV_TARE: return new CANOpenMsg(0x600, 0x40, 0x2300, 0x13);                                        // EM100
                case MsgIndex.ZN_GET_SET_NV_ZERO: return new CANOpenMsg(0x600, 0x40, 0x2300, 0x14);                                        // EM100
                case MsgIndex.CM1_GET_SET_MAX_VAL_1: return new CANOpenMsg(0x600, 0x40, 0x2300, 0x07);                                     // EM100
                case MsgIndex.CI_GET_SET_MIN_VALUE: return new CANOpenMsg(0x600, 0x40, 0x2300, 0x08);                                      // EM100
                // CZ_EXEC_CAL_ZERO is a write template, while CG_EXEC_CAL_GAIN above is a read
                // template. The terminal list offers both as READ_WRITE, so what goes out depends
                // on which SendMessage overload is used.
                case MsgIndex.CZ_EXEC_CAL_ZERO: return new CANOpenMsg(0x600, 0x23, 0x2300, 0x0A);                                          // EM100
                case MsgIndex.DP_GET_SET_DECIMAL_POINT_POS: return new CANOpenMsg(0x600, 0x40, 0x2300, 0x0B);                              // EM100
                case MsgIndex.DS_GET_SET_DISPLAY_STEP: return new CANOpenMsg(0x600, 0x40, 0x2300, 0x0C);                                   // EM100
                case MsgIndex.MR_GET_SET_MULTI_RANGE: return new CANOpenMsg(0x600, 0x40, 0x2300, 0x0D);                                    // EM100
                case MsgIndex.CM2_GET_SET_MAX_VAL_2: return new CANOpenMsg(0x600, 0x40, 0x2300, 0x0E);                                     // EM100
                case MsgIndex.CM3_GET_SET_MAX_VAL_3: return new CANOpenMsg(0x600, 0x40, 0x2300, 0x0F);                                     // EM100
                case MsgIndex.ZI_GET_SET_INITIAL_ZERO_RANGE: return new CANOpenMsg(0x600, 0x40, 0x2300, 0x10);                            // EM100
                case MsgIndex.ZR_GET_SET_ZERO_RANGE: return new CANOpenMsg(0x600, 0x40, 0x2300, 0x11);                                     // EM100
                case MsgIndex.ZC_GET_ADC_FOR_ZERO_CAL: return new CANOpenMsg(0x600, 0x40, 0x2300, 0x15);                                   // EM100
                case MsgIndex.GC_GET_ADC_FOR_GAIN_CAL: return new CANOpenMsg(0x600, 0x40, 0x2300, 0x16);                                   // EM100
                // Write-only like the row in the terminal list. Extract_Message_Data has no case
                // for it, so only IsWriteAck and IsWriteNAck can interpret its reply.
                case MsgIndex.IZ_SET_ZERO_CORRECTION: return new CANOpenMsg(0x600, 0x23, 0x2300, 0x17);                                    // EM100
                case MsgIndex.AG_GET_SET_ABS_GAIN_INC: return new CANOpenMsg(0x600, 0x40, 0x2300, 0x18);                                   // EM100

                case MsgIndex.TL_GET_SET_TRIG_LEVEL: return new CANOpenMsg(0x600, 0x40, 0x2500, 0x01);                                     // EM100
                case MsgIndex.TE_GET_SET_TRIGGER_EDGE: return new CANOpenMsg(0x600, 0x40, 0x2500, 0x02);                                   // EM100
                case MsgIndex.RW_GET_SET_TRIG_WINDOW: return new CANOpenMsg(0x600, 0x40, 0x2500, 0x03);                                    // EM100
                case MsgIndex.TT_GET_SET_RETRIG_AV_TIME: return new CANOpenMsg(0x600, 0x40, 0x2500, 0x04);                                 // EM100
                case MsgIndex.HT_GET_SET_HOLD_TIME: return new CANOpenMsg(0x600, 0x40, 0x2500, 0x05);                                      // EM100
                case MsgIndex.TW_GET_SET_TARING_WINDOW: return new CANOpenMsg(0x600, 0x40, 0x2500, 0x06);                                 // EM100
                case MsgIndex.TI_GET_SET_TARING_TIME: return new CANOpenMsg(0x600, 0x40, 0x2500, 0x07);                                   // EM100
                case MsgIndex.TS_GET_SET_RETRIG_STOP_VAL: return new CANOpenMsg(0x600, 0x40, 0x2500, 0x08);                               // EM100
                case MsgIndex.DT_GET_SET_SHORT_TIME_AV: return new CANOpenMsg(0x600, 0x40, 0x2500, 0x0B);                                 // EM100

                case MsgIndex.S0_GET_SET_SETPOINT_VALUE: return new CANOpenMsg(0x600, 0x40, 0x2600, 0x01);                                 // EM100
                case MsgIndex.S1_GET_SET_SETPOINT_VALUE: return new CANOpenMsg(0x600, 0x40, 0x2600, 0x02);                                 // EM100
                case MsgIndex.H0_GET_SET_SETPOINT_HYSTERESIS_VALUE: return new CANOpenMsg(0x600, 0x40, 0x2700, 0x01);                     // EM100
                case MsgIndex.H1_GET_SET_SETPOINT_HYSTERESIS_VALUE: return new CANOpenMsg(0x600, 0x40, 0x2700, 0x02);                     // EM100
                case MsgIndex.A0_GET_SET_SETPOINT_ALLOCATION: return new CANOpenMsg(0x600, 0x40, 0x2800, 0x01);                            // EM100
                case MsgIndex.A1_GET_SET_SETPOINT_ALLOCATION: return new CANOpenMsg(0x600, 0x40, 0x2800, 0x02);                            // EM100

                case MsgIndex.GG_GET_GROSS_WEIGHT: return new CANOpenMsg(0x600, 0x40, 0x2900, 0x01);                                       // EM100
                case MsgIndex.GN_GET_NET_WEIGHT: return new CANOpenMsg(0x600, 0x40, 0x2900, 0x02);                                         // EM100
                case MsgIndex.GT_GET_TARE_WEIGHT: return new CANOpenMsg(0x600, 0x40, 0x2900, 0x03);                                        // EM100
                case MsgIndex.GS_GET_ADC_SAMPLE: return new CANOpenMsg(0x600, 0x40, 0x2900, 0x07);                                         // EM100
                case MsgIndex.IS_GET_STATUS: return new CANOpenMsg(0x600, 0x40, 0x2900, 0x0A);                                             // EM100
                case MsgIndex.RS_GET_SERIAL_NUMBER: return new CANOpenMsg(0x600, 0x40, 0x2900, 0x0C);                                      // EM100
                case MsgIndex.GET_EXT_STATUS: return new CANOpenMsg(0x600, 0x40, 0x2900, 0x0D);                                      // EM100

                // FPN_GET_OK and FPN_GET_FENSAREN_PART_NUM address the same object (0x1018 sub 2),
                // so both get the same request and, below, the same decoding.
                case MsgIndex.FPN_GET_OK:
                case MsgIndex.FPN_GET_FENSAREN_PART_NUM: return new CANOpenMsg(0x600, 0x40, 0x1018, 0x02);                                   // EM100
                // This reads the same object as FFV_GET_FENSAREN_FW_VERSION. The two differ only
                // in how Extract_Message_Data boxes the result.
                case MsgIndex.GET_FW_VERSION: return new CANOpenMsg(0x600, 0x40, 0x1018, 0x03);                                            // EM100

                case MsgIndex.SYNC_GET_SET_SYNC_MODE: return new CANOpenMsg(0x600, 0x40, 0x2B00, 0x01);                                   // EM100
                case MsgIndex.SFQ_GET_SET_MASTER_SYNC_FREQ: return new CANOpenMsg(0x600, 0x40, 0x2B00, 0x02);                             // EM100

                // The tare and zero commands in 0x2C00 and 0x2D00 are all write templates. Each of
                // them still needs a MsgIndex case here for IsWriteAck and IsWriteNAck to find its
                // index and subindex.
                case MsgIndex.ST_EXEC_SET_TARE: return new CANOpenMsg(0x600, 0x23, 0x2C00, 0x01);                                         // EM100
                case MsgIndex.RT_EXEC_RESET_TARE: return new CANOpenMsg(0x600, 0x23, 0x2C00, 0x02);                                       // EM100
                case MsgIndex.SZ_EXEC_SET_SYS_ZERO: return new CANOpenMsg(0x600, 0x23, 0x2C00, 0x03);                                      // EM100
                case MsgIndex.RZ_EXEC_RESET_SYS_ZERO: return new CANOpenMsg(0x600, 0x23, 0x2C00, 0x04);                                    // EM100
                case MsgIndex.ECALI_GET_INTERCEPT: return new CANOpenMsg(0x600, 0x40, 0x2D00, 0x01);                                       // EM100
                case MsgIndex.ECALG_GET_GRADIENT: return new CANOpenMsg(0x600, 0x40, 0x2D00, 0x02);                                       // EM100
                case MsgIndex.GMV_GET_NET_MVV: return new CANOpenMsg(0x600, 0x40, 0x2D00, 0x03);                                           // EM100
                case MsgIndex.TMV_EXEC_SET_TARE_MVV: return new CANOpenMsg(0x600, 0x23, 0x2D00, 0x04);                                     // EM100
                case MsgIndex.RMV_EXEC_RESET_TARE_MVV: return new CANOpenMsg(0x600, 0x23, 0x2D00, 0x05);                                   // EM100

                #endregion

                // Any MsgIndex without a case throws NotImplementedException. This includes
                // IsWriteAck and IsWriteNAck, which call this method to find the expected index
                // and subindex.
                default: throw new NotImplementedException();
            }
        }

        //---------------------------------------------
        // Extracts the return value from CANOpen message. 
        // Not implemented for all MsgIndexes so user has to check if it is null and then do corresponding action.
        public override object ExtractMessageData(MsgIndex i, object msg)
        {
            // Public entry point. It caches the decoded value in extractedMsgData and returns it,
            // and null means the reply did not match the request for i.
            extractedMsgData = Extract_Message_Data(i, msg);
            return extractedMsgData;
        }

        /// <summary>
        /// Checks the reply against the request for i and decodes its payload. Each case checks
        /// four things: COB-ID 0x580 + netAddress, the expected CANopen upload-response specifier
        /// (0x43 for four bytes, 0x4B for two, 0x4F for one), the object index and the subindex.
        /// Any mismatch, such as an SDO abort (0x80) or a reply for another object, returns null.
        /// IO_GET_SET_DIGITAL_OUTPUT_STATUS, CZ_EXEC_CAL_ZERO and every write-only command have no
        /// case and throw.
        /// </summary>
        private object Extract_Message_Data(MsgIndex i, object msg)
        {
            // This is a cast, so msg must be a CANOpenMsg. Anything else throws
            // InvalidCastException before any check runs.
            CANOpenMsg rxmsg = (CANOpenMsg)msg;
            uint cobId = rxmsg.GetCobId();
            uint index = rxmsg.GetIndex();
            uint subIndex = rxmsg.GetSubIndex();
            uint specifier = rxmsg.GetSpecifier();
            // Cleared first, so that if the default case throws, the cached value does not keep
            // the previous result.
            extractedMsgData = null;
            // The boxed result type differs by case: int for most, float for weights and the
            // gradient, and GetData's own return type where no cast is applied. Callers unboxing
            // the result must use the matching type.
            switch (i)
            {
                // This case accepts a 2-byte response (0x4B) and returns its 2 bytes, without the
                // int cast used elsewhere.
                case MsgIndex.CANOPEN_HEARTBEAT_GET_SET:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x4B || index != 0x1017 || subIndex != 0x00)
                        return null;
                    return rxmsg.GetData(2);

                case MsgIndex.FFV_GET_FENSAREN_FW_VERSION:       //---------------------------------------------
                    // No int cast here, so the boxed value has GetData's own return type.
                    // GET_FW_VERSION reads the same object but returns an int.
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x1018 || subIndex != 0x03)
                        return null;
                    return rxmsg.GetData(4);

                case MsgIndex.FL_GET_SET_FILTER_SETTING:        //---------------------------------------------
                    // A typical 4-byte case. For node 5, a reply with COB-ID 0x585, specifier 0x43
                    // and object 2100:04 passes, and its 4-byte value is returned boxed as int.
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2100 || subIndex != 0x04)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.MT_GET_SET_MEAS_TIME:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2100 || subIndex != 0x08)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.FM_GET_SET_FILTER_MODE:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2100 || subIndex != 0x09)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.NR_GET_SET_NO_MOTION_RANGE:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2100 || subIndex != 0x0A)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.NT_GET_SET_NO_MOTION_TIME:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2100 || subIndex != 0x0B)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.OM_GET_SET_DIGITAL_OUTPUT_MASK:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2100 || subIndex != 0x0C)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.SD_GET_SET_STRT_DLY:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2100 || subIndex != 0x0E)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.UR_GET_SET_UPDATE_RATE:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2100 || subIndex != 0x11)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.ZT_GET_SET_ZERO_TRACKING:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2100 || subIndex != 0x12)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.SP_GET_SET_PRESET_TARE:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2100 || subIndex != 0x17)
                        return null;
                    return (int)rxmsg.GetData(4);

                // The 2-byte value is expected as specifier 0x4B, and both bytes are taken from
                // it.
                case MsgIndex.WT_GET_SET_WARMUP_TIME:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x4B || index != 0x2100 || subIndex != 0x18)
                        return null;
                    // The 2-byte value is boxed as int here, whereas the heartbeat case above
                    // returns the same kind of value uncast.
                    return (int)rxmsg.GetData(2);

                case MsgIndex.PD1_GET_SET_PREFILL_MODE:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2200 || subIndex != 0x01)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.PD2_GET_SET_INFLIGHT_CORR:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2200 || subIndex != 0x02)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.PD3_GET_SET_ZERO_CHK_TIME:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2200 || subIndex != 0x03)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.PD4_GET_SET_TARE_DELAY:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2200 || subIndex != 0x04)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.PD5_GET_SET_TARE_AV_TIME:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2200 || subIndex != 0x05)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.PD6_GET_SET_DELAY_AFTER_PREFILL:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2200 || subIndex != 0x06)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.PD7_GET_SET_BLANKING_TIME:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2200 || subIndex != 0x07)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.PD8_GET_SET_INFLIGHT_DELAY:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2200 || subIndex != 0x08)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.PD9_GET_SET_FILL_WT_AV_TIME:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2200 || subIndex != 0x09)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.PD10_GET_SET_ZERO_TOL:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2200 || subIndex != 0x0A)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.PD11_GET_SET_TARE_REF:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2200 || subIndex != 0x0B)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.PD12_GET_SET_TARE_TOL:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2200 || subIndex != 0x0C)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.PD13_GET_SET_PREFILL_LEVEL1:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2200 || subIndex != 0x0D)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.PD14_GET_SET_FINE_FILL_WT:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2200 || subIndex != 0x0E)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.PD15_GET_SET_FILLING_WT:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2200 || subIndex != 0x0F)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.PD16_GET_SET_INFLIGHT_WT:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2200 || subIndex != 0x10)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.PD17_GET_SET_PREFILL_LEVEL2:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2200 || subIndex != 0x11)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.PD18_GET_SET_FILLING_TIMEOUT:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2200 || subIndex != 0x12)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.PD19_GET_SET_UNDERWT_FILL_TIME:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2200 || subIndex != 0x13)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.PD20_GET_SET_TARE_INTERVAL:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2200 || subIndex != 0x14)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.PD21_GET_SET_BAG_RUPT_BLANKING:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2200 || subIndex != 0x15)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.AG_GET_SET_ABS_GAIN_MVV:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2300 || subIndex != 0x01)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.AZ_GET_SET_ABS_ZERO:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2300 || subIndex != 0x02)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.CE_GET_SET_TAC_VAL:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2300 || subIndex != 0x03)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.CG_EXEC_CAL_GAIN:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2300 || subIndex != 0x04)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.TM_GET_SET_TARE_MODE:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2300 || subIndex != 0x12)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.TN_GET_SET_NV_TARE:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2300 || subIndex != 0x13)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.ZN_GET_SET_NV_ZERO:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2300 || subIndex != 0x14)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.CM1_GET_SET_MAX_VAL_1:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2300 || subIndex != 0x07)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.CI_GET_SET_MIN_VALUE:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2300 || subIndex != 0x08)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.DP_GET_SET_DECIMAL_POINT_POS:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2300 || subIndex != 0x0B)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.DS_GET_SET_DISPLAY_STEP:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2300 || subIndex != 0x0C)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.MR_GET_SET_MULTI_RANGE:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2300 || subIndex != 0x0D)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.CM2_GET_SET_MAX_VAL_2:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2300 || subIndex != 0x0E)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.CM3_GET_SET_MAX_VAL_3:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2300 || subIndex != 0x0F)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.ZI_GET_SET_INITIAL_ZERO_RANGE:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2300 || subIndex != 0x10)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.ZR_GET_SET_ZERO_RANGE:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2300 || subIndex != 0x11)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.ZC_GET_ADC_FOR_ZERO_CAL:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2300 || subIndex != 0x15)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.GC_GET_ADC_FOR_GAIN_CAL:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2300 || subIndex != 0x16)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.AG_GET_SET_ABS_GAIN_INC:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2300 || subIndex != 0x18)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.TL_GET_SET_TRIG_LEVEL:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2500 || subIndex != 0x01)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.TE_GET_SET_TRIGGER_EDGE:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2500 || subIndex != 0x02)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.RW_GET_SET_TRIG_WINDOW:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2500 || subIndex != 0x03)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.TT_GET_SET_RETRIG_AV_TIME:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2500 || subIndex != 0x04)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.HT_GET_SET_HOLD_TIME:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2500 || subIndex != 0x05)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.TW_GET_SET_TARING_WINDOW:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2500 || subIndex != 0x06)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.TI_GET_SET_TARING_TIME:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2500 || subIndex != 0x07)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.TS_GET_SET_RETRIG_STOP_VAL:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2500 || subIndex != 0x08)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.DT_GET_SET_SHORT_TIME_AV:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2500 || subIndex != 0x0B)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.S0_GET_SET_SETPOINT_VALUE:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2600 || subIndex != 0x01)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.S1_GET_SET_SETPOINT_VALUE:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2600 || subIndex != 0x02)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.H0_GET_SET_SETPOINT_HYSTERESIS_VALUE:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2700 || subIndex != 0x01)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.H1_GET_SET_SETPOINT_HYSTERESIS_VALUE:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2700 || subIndex != 0x02)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.A0_GET_SET_SETPOINT_ALLOCATION:        //---------------------------------------------
                    // 0x4F is the one-byte upload response. GetData is asked for a single byte,
                    // and the result is boxed as int.
                    if (cobId != 0x580 + netAddress || specifier != 0x4F || index != 0x2800 || subIndex != 0x01)
                        return null;
                    return (int)rxmsg.GetData(1);

                case MsgIndex.A1_GET_SET_SETPOINT_ALLOCATION:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x4F || index != 0x2800 || subIndex != 0x02)
                        return null;
                    return (int)rxmsg.GetData(1);

                case MsgIndex.GG_GET_GROSS_WEIGHT:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2900 || subIndex != 0x01)
                        return null;
                    // Weights are IEEE single floats in bytes 4 to 7. BitConverter uses the host's
                    // byte order, so the little-endian CANopen payload decodes directly on a
                    // little-endian host.
                    return BitConverter.ToSingle(rxmsg.data, 4);

                case MsgIndex.GN_GET_NET_WEIGHT:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2900 || subIndex != 0x02)
                        return null;
                    return BitConverter.ToSingle(rxmsg.data, 4);

                case MsgIndex.GT_GET_TARE_WEIGHT:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2900 || subIndex != 0x03)
                        return null;
                    return BitConverter.ToSingle(rxmsg.data, 4);

                case MsgIndex.GS_GET_ADC_SAMPLE:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2900 || subIndex != 0x07)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.IS_GET_STATUS:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2900 || subIndex != 0x0A)
                        return null;
                    // Returned without the int cast, so the boxed type is GetData's return type.
                    // GET_EXT_STATUS below is boxed as int.
                    return rxmsg.GetData(4);

                case MsgIndex.RS_GET_SERIAL_NUMBER:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2900 || subIndex != 0x0C)
                        return null;
                    // not used as PEAK cannot support..
                    return rxmsg.GetData(4);

                case MsgIndex.GET_EXT_STATUS:        //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2900 || subIndex != 0x0D)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.FPN_GET_OK:
                case MsgIndex.FPN_GET_FENSAREN_PART_NUM:     //---------------------------------------------
                    // Both part-number indexes share this check and this decoding, so either
                    // MsgIndex accepts a 4-byte reply for 1018:02.
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x1018 || subIndex != 0x02)
                        return null;
                    return (int)rxmsg.GetData(4);

                // The revision number (1018:03) is a u32, answered in 4 bytes (0x43), as
                // FFV_GET_FENSAREN_FW_VERSION reads the same object.
                case MsgIndex.GET_FW_VERSION:               //---------------------------------------------
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x1018 || subIndex != 0x03)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.SYNC_GET_SET_SYNC_MODE:
                    // Sync mode is checked as a one-byte object. A device answering with a
                    // four-byte 0x43 reply fails this check and yields null.
                    if (cobId != 0x580 + netAddress || specifier != 0x4F || index != 0x2B00 || subIndex != 0x01)
                        return null;
                    return (int)rxmsg.GetData(1);

                case MsgIndex.SFQ_GET_SET_MASTER_SYNC_FREQ:
                    // Sync frequency is expected as a two-byte reply (0x4B), matching the u16 type
                    // in the terminal list.
                    if (cobId != 0x580 + netAddress || specifier != 0x4B || index != 0x2B00 || subIndex != 0x02)
                        return null;
                    return (int)rxmsg.GetData(2);

                case MsgIndex.ECALI_GET_INTERCEPT:
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2D00 || subIndex != 0x01)
                        return null;
                    return (int)rxmsg.GetData(4);

                case MsgIndex.ECALG_GET_GRADIENT:
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2D00 || subIndex != 0x02)
                        return null;
                    // The gradient is decoded as a float like the weights, while the intercept
                    // above is boxed as int.
                    return BitConverter.ToSingle(rxmsg.data, 4);

                case MsgIndex.GMV_GET_NET_MVV:
                    if (cobId != 0x580 + netAddress || specifier != 0x43 || index != 0x2D00 || subIndex != 0x03)
                        return null;
                    return (int)rxmsg.GetData(4);

                // Reached for every MsgIndex not listed above. Read_Message_Blocking calls through
                // here, so a blocking read of such an index throws after the bus exchange has
                // already succeeded.
                default: throw new NotImplementedException();
            }
        }


        /// <summary>
        /// True when msg is this node's confirmation of a write to the object behind i: COB-ID
        /// 0x580 + netAddress, specifier 0x60 (the CANopen download response), and the index and
        /// subindex of i's template. The reply's data bytes are not examined.
        /// </summary>
        public override bool IsWriteAck(MsgIndex i, object msg)
        {
            CANOpenMsg rxmsg = (CANOpenMsg)msg;
            CANOpenMsg txmsginfo = GetMessageCommand(i);
            // For example, with node 5 a write to 2C00:01 is confirmed by COB-ID 0x585, specifier
            // 0x60 and index 0x2C00 with subindex 0x01. A reply for any other subindex returns
            // false.
            return  rxmsg.GetCobId() == 0x580 + netAddress &&
                    rxmsg.GetSpecifier() == 0x60 &&
                    rxmsg.GetIndex() == txmsginfo.GetIndex() &&
                    rxmsg.GetSubIndex() == txmsginfo.GetSubIndex();
        }

        /// <summary>
        /// Matches exactly as IsWriteAck does, but for specifier 0x80, the CANopen SDO abort. The
        /// abort code in the data bytes is not decoded here.
        /// </summary>
        public override bool IsWriteNAck(MsgIndex i, object msg)
        {
            CANOpenMsg rxmsg = (CANOpenMsg)msg;
            CANOpenMsg txmsginfo = GetMessageCommand(i);
            // A reply that is neither a confirmation nor an abort, such as a read response, makes
            // this method and IsWriteAck both return false.
            return  rxmsg.GetCobId() == 0x580 + netAddress &&
                    rxmsg.GetSpecifier() == 0x80 &&
                    rxmsg.GetIndex() == txmsginfo.GetIndex() &&
                    rxmsg.GetSubIndex() == txmsginfo.GetSubIndex();
        }

        #endregion // CANOPEN_API
    }

}
