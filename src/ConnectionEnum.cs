/*
 * Enumerations and one delegate shared by the device-communication code. They cover connection and
 * device-access state, CANopen control and status bit masks, COB-IDs and NMT commands, the TR2's
 * 29-bit CAN IDs, and the MsgIndex command table with its read, write and execute kinds. Several
 * enums pin explicit hex values, single-bit masks or CAN identifiers. Others, MsgIndex above all,
 * take their numbers from declaration order, so reordering or inserting a member silently
 * renumbers every member after it.
 */
using System;

namespace ZENRIVEX
{
    /// <summary>
    /// Zero-valued INTERFACE_CLOSED is what an unassigned ConnectionState field holds; ERROR and
    /// OPEN take 1 and 2 by position.
    /// </summary>
    public enum ConnectionState 
    { 
        INTERFACE_CLOSED = 0, 
        INTERFACE_ERROR, 
        INTERFACE_OPEN 
    }

    /// <summary>
    /// CANOPEN is pinned to 1, the value CAN already gets implicitly, so the two names are one
    /// value and a switch cannot have separate cases for both; CAN_TR2 continues from 1 and becomes
    /// 2.
    /// </summary>
    public enum ConnectionType 
    { 
        SERIAL, 
        CAN, 
        CANOPEN = 1,       // aliased for CAN
        CAN_TR2            // CAN but TR2
    }

    public enum ConnectionInteraction
    {
        NON_BLOCKING,
        BLOCKING,
        STREAM
    }

    public enum ConnectionPhysical
    {
        P2P,
        BUS,
        UNKNOWN
    }

    /// <summary>
    /// IDLE is 0 and therefore the state of an unassigned field; the rest are numbered by position,
    /// so inserting a member shifts the values of those after it.
    /// </summary>
    public enum DeviceAccessState 
    {
        IDLE,
        CHECK_CONNECTION,
        CHECK_CONNECTION_FOR_POLLING,
        READING_PARAMS,
        WRITING_PARAMS,
        WRITING_SERIAL_OP_CMD,
        STORING_PARAMS_NVM,
        WP_WRITING_PARAMS_NVM,
        SS_WRITING_SETPOINT_PARAMS_NVM,
        POLLING
    }

    public enum DeviceFamily
    {
        EM100,
        TR2_CATALOG
    }

    /// <summary>
    /// NONE at 0 is the value an unassigned field holds.
    /// </summary>
    public enum CallBackIndex
    {
        NONE,
        CONNECTION_TAB_POLL,
        CONNECTION_TAB_POLL_SERIAL_BUS
    }

    /// <summary>
    /// Each member is a single bit of one byte, so members can be combined with bitwise OR without
    /// overlap; for example SET_ZERO_SZ | SET_TARE_ST gives 0x0A.
    /// </summary>
    public enum CANopen_RPD01 : byte
    {
        SET_ZERO_SZ = 0x02,
        RESET_ZERO_RZ = 0x01,
        SET_TARE_ST = 0x08,
        RESET_TARE_RT = 0x04,
        SET_GROSS_MODE_SG = 0x80,
        SET_NET_MODE_SN = 0x40
    }

    /// <summary>
    /// The gross and net variants are SET_MVV_MODE_SMV (0x40) with bit 0 or bit 1 added, giving
    /// 0x41 and 0x42, while RESET_MVV_TARE_RMV and SET_MVV_TARE_TMV use those same low bits alone.
    /// </summary>
    public enum CANopen_RPD03 : byte
    {
        SET_MVV_MODE_SMV = 0x40,
        SET_MVV_GROSS_MODE_SMV = 0x41,
        SET_MVV_NET_MODE_SMV = 0x42,
        RESET_MVV_TARE_RMV = 0x01,
        SET_MVV_TARE_TMV = 0x02
    }

    /// <summary>
    /// RANGE_ERROR (0x03) is UNDER_RANGE and OVER_RANGE together, so (status &amp; RANGE_ERROR) !=
    /// 0 means either bit is set and == RANGE_ERROR means both; the setpoint flags sit in the upper
    /// byte.
    /// </summary>
    public enum CANopen_TPDO_Weight_Status : UInt16
    {
        NONE = 0x00,
        UNDER_RANGE = 0x01,
        OVER_RANGE = 0x02,
        RANGE_ERROR = 0x03,
        CENTRE_ZERO = 0x08,
        NO_MOTION = 0x10,
        TARE_SET = 0x20,
        ADC_ERROR = 0x80,
        SETPOINT0 = 0x100,
        SETPOINT1 = 0x200,
    }

    /// <summary>
    /// Zero-based, so RPDOn has the value n - 1, e.g. RPDO3 is 2, unlike the CANopen_COB_ID members
    /// of the same name, which hold CAN identifiers.
    /// </summary>
    public enum CANopen_RPDO_Type
    {
        RPDO1 = 0,
        RPDO2,
        RPDO3,
        RPDO4
    }

    /// <summary>
    /// Values are the CANopen NMT command-specifier byte, which in an NMT frame is followed by the
    /// target node ID, where 0 addresses all nodes.
    /// </summary>
    public enum NMT_Cmd 
    {
        RESET_NODE = 0x81,
        SET_TO_PRE_OPERATIONAL = 0x80,      /* [   PREOP]  [   PREOP] <->   STOPPED */
        SET_TO_OPERATIONAL = 0x01,          /* [INOPERAT.] [OPERATION] <-> OPERATION */
        SET_TO_STOPPED = 0x02,               /* [INOPERAT.] [OPERATION] <->   STOPPED */
    }

    /// <summary>
    /// Follows the CANopen predefined connection set, where a COB-ID is a function base plus the
    /// node ID; the node-specific members hold the ID for node 1, e.g. TPDO1 = 0x180 + 1 = 0x181.
    /// </summary>
    public enum CANopen_COB_ID : uint
    {
        /// <summary>
        /// NMT, SYNC and TIME_STAMP carry no node ID, so their values are the function base itself.
        /// </summary>
        NMT_Service = 0x0000,
        SYNC_Message = 0x0080,
        EMERGENCY_Message = 0x0081,
        TIME_STAMP_Message = 0x0100,
        TPDO1 = 0x0181,
        RPDO1 = 0x0201,
        TPDO2 = 0x0281,
        RPDO2 = 0x0301,
        TPDO3 = 0x0381,
        RPDO3 = 0x0401,
        TPDO4 = 0x0481,
        RPDO4 = 0x0501,
        SDO_Tx = 0x0581,
        SDO_Rx = 0x0601,
        NMT_Error_Control = 0x0701,

        // Last ID of each function range (node IDs 1 to 127), for range checks.
        EMERGENCY_Message_End = 0x00FF,
        /// <summary>
        /// For node 127, TPDO1 is 0x180 + 0x7F = 0x1FF, so any ID from TPDO1 to TPDO1_End (0x181 to
        /// 0x1FF) is a TPDO1 from nodes 1 to 127.
        /// </summary>
        TPDO1_End = 0x01FF,
        TPDO2_End = 0x02FF,
        TPDO3_End = 0x03FF,
        TPDO4_End = 0x04FF,
        SDO_Tx_End = 0x05FF,
        /// <summary>
        /// Ends at 0x77F rather than 0x7FF because 0x700 + 127 = 0x77F.
        /// </summary>
        NMT_Error_Control_End = 0x077F,
    }

    /// <summary>
    /// Receives the whole PCAN frame, so a handler has the ID to find the sending node and LEN and
    /// DATA for the payload.
    /// </summary>
    public delegate void CANopenTPDOHandlerDelegate(Peak.Can.Basic.TPCANMsg canMsg);

#region EM100 only

    // These are the bitmasks for bit0 .. bit15 of the status word  (formerly IS1-IS6)
    internal enum EM100_IS_Status_Mask : UInt32
    {
        /// <summary>
        /// Each member is 1 shifted left by its bit number, e.g. BIT10_TARE_IS_ACTIVE is 1 &lt;&lt;
        /// 10 = 0x400; only bits 8 to 15 have named meanings.
        /// </summary>
        BIT0 = 1,
        BIT1 = 2,
        BIT2 = 4,
        BIT3 = 8,
        BIT4 = 0x10,
        BIT5 = 0x20,
        BIT6 = 0x40,
        BIT7 = 0x80,
        BIT8_STABLE = 0x100,
        BIT9_ZERO_PERFORMED = 0x200,
        BIT10_TARE_IS_ACTIVE = 0x400,
        BIT11_CENTRE_ZERO = 0x800,
        BIT12_INPUT1 = 0x1000,
        BIT13_INPUT2 = 0x2000,
        BIT14_OUTPUT1 = 0x4000,
        BIT15_OUTPUT2 = 0x8000
    }


    /// <summary>
    /// Values 0 to 3 carry the output in bit 1 and on or off in bit 0, e.g. OP2_ON = 0b11; they are
    /// not DigitalOutputMask values even where the numbers coincide.
    /// </summary>
    public enum DigitalOutputCommand
    {
        OP1_OFF,
        OP1_ON,
        OP2_OFF,
        OP2_ON
    }

    // 2 bit Mask:    bit0 for OP1, bit1 for OP2
    public enum DigitalOutputMask
    {
        BOTH_DISABLED,      // 0
        OP1_ONLY_ENABLED,   // 1
        OP2_ONLY_ENABLED,   // 2
        BOTH_ENABLED        // 3
    }

#endregion EM100 only

    /// <summary>
    /// MAX_VALID_SERIAL_IF_TYPE aliases USB_CDC (2), so value &lt;= MAX_VALID_SERIAL_IF_TYPE
    /// accepts RS232, RS485 and USB_CDC; implicit numbering continues from the alias, making CAN 3,
    /// and UNKNOWN is set explicitly to 255.
    /// </summary>
    public enum InterfaceType
    {
        RS232,              // 0
        RS485,              // 1
        USB_CDC,            // 2  (formerly UART0, not used)
        MAX_VALID_SERIAL_IF_TYPE = USB_CDC,
        CAN,                // 3  (formerly UART2)
        UNKNOWN = 0xff
    }


    /// <summary>
    /// READ and WRITE alias GET (1) and SET (2), so they cannot be told apart at run time;
    /// READ_WRITE is 3 and EXECUTE 4.
    /// </summary>
    public enum CommandType
    {
        NONE,
        GET, READ = GET,
        SET, WRITE = SET,
        READ_WRITE,
        EXECUTE
    }


    /// <summary>
    /// Starting at -1 makes GN_GET_NET_WEIGHT 0, which is also what an unassigned MsgIndex holds,
    /// not INVALID_MSG_INDEX; the trailing numbers are only comments, and values come from
    /// declaration order.
    /// </summary>
    public enum MsgIndex
    {
        INVALID_MSG_INDEX = -1,
        GN_GET_NET_WEIGHT,          //  0  GENERAL MESSAGES
        GG_GET_GROSS_WEIGHT,        //  1  GENERAL MESSAGES
        GW_GET_NET_GROSS_STATUS,    //  2  GENERAL MESSAGES
        GT_GET_TARE_WEIGHT,         //  3  GENERAL MESSAGES
        GH_GET_HOLD_WEIGHT,         //  4  GENERAL MESSAGES
        GMV_GET_NET_MVV,            //  5  GENERAL MESSAGES
        IS_GET_STATUS,              //  6  GENERAL MESSAGES
        GET_EXT_STATUS,             //  7  GENERAL MESSAGES
        DP_GET_SET_DECIMAL_POINT_POS,  //  8  PARAM MESSAGES
        DS_GET_SET_DISPLAY_STEP,   //  9  PARAM MESSAGES
        WT_GET_SET_WARMUP_TIME,    // 10  PARAM MESSAGES
        CI_GET_SET_MIN_VALUE,      // 11  PARAM MESSAGES
        CM_GET_SET_MAX_VALUE,      // 12  PARAM MESSAGES
        CM1_GET_SET_MAX_VAL_1,     // 13  PARAM MESSAGES
        CM2_GET_SET_MAX_VAL_2,     // 14  PARAM MESSAGES
        CM3_GET_SET_MAX_VAL_3,     // 15  PARAM MESSAGES
        MR_GET_SET_MULTI_RANGE,    // 16  PARAM MESSAGES
        ZR_GET_SET_ZERO_RANGE,     // 17  PARAM MESSAGES
        ZI_GET_SET_INITIAL_ZERO_RANGE, // 18  PARAM MESSAGES
        ZT_GET_SET_ZERO_TRACKING,      // 19  PARAM MESSAGES
        ZN_GET_SET_NV_ZERO,            // 20  PARAM MESSAGES
        SP_GET_SET_PRESET_TARE,        // 21  PARAM MESSAGES
        TM_GET_SET_TARE_MODE,          // 22  PARAM MESSAGES
        TN_GET_SET_NV_TARE,            // 23  PARAM MESSAGES
        AZ_GET_SET_ABS_ZERO,           // 24  PARAM MESSAGES
        AG_GET_SET_ABS_GAIN_MVV,         // 25  PARAM MESSAGES
        AG_GET_SET_ABS_GAIN_INC,         // 26  PARAM MESSAGES
        AG_GET_SET_ABS_GAIN_MVV_INC,       // 27  PARAM MESSAGES
        ECALI_GET_INTERCEPT,         // 28  PARAM MESSAGES
        ECALG_GET_GRADIENT,          // 29  PARAM MESSAGES
        WP_WRITE_PARAMS,             // 30  PARAM MESSAGES
        FM_GET_SET_FILTER_MODE,      // 31  PARAM MESSAGES
        FL_GET_SET_FILTER_SETTING,   // 32  PARAM MESSAGES
        UR_GET_SET_UPDATE_RATE,      // 33  PARAM MESSAGES
        NR_GET_SET_NO_MOTION_RANGE,  // 34  PARAM MESSAGES
        NT_GET_SET_NO_MOTION_TIME,   // 35  PARAM MESSAGES

        FFV_GET_FENSAREN_FW_VERSION,  // 36  OOB MESSAGES
        IV_GET_FW_VERSION,           // 37  OOB MESSAGES

        AA_ANNOUNCE_ADDRESS_MSG,     // 38  MESSAGES - IN RESPONSE TO BROADCAST MSG

        IF_GET_INTERFACE_TYPE,        // 39  SERIAL COMMS CONFIG
        CE_GET_SET_TAC_VAL,           // 40    
        /// <summary>
        /// The alias takes no number of its own, so ZC_GET_ADC_FOR_ZERO_CAL continues from 40 and
        /// gets 41.
        /// </summary>
        CE_GET_CAL_COUNTER = CE_GET_SET_TAC_VAL,           // 40 EM13x use same command TAC_VAL      
        ZC_GET_ADC_FOR_ZERO_CAL,      // 41
        GC_GET_ADC_FOR_GAIN_CAL,      // 42
        CG_EXEC_CAL_GAIN,             // 43
        GS_GET_ADC_SAMPLE,            // 44
        CS_EXEC_CALIBRATION_SAVE,     // 45
        CZ_EXEC_CAL_ZERO,             // 46
        IZ_SET_ZERO_CORRECTION,       // 47
        OF_GET_SET_OUTPUT_FORMAT,     // 48

        // COMMANDS 
        HW_EXEC_HOLD_WEIGHT,         // 49
        ST_EXEC_SET_TARE,            // 50
        RT_EXEC_RESET_TARE,          // 51
        SZ_EXEC_SET_SYS_ZERO,        // 52
        RZ_EXEC_RESET_SYS_ZERO,      // 53
        TMV_EXEC_SET_TARE_MVV,       // 54
        RMV_EXEC_RESET_TARE_MVV,     // 55

        // DIGITAL OUTPUT 
        OM_GET_SET_DIGITAL_OUTPUT_MASK, // 56
        IO_GET_SET_DIGITAL_OUTPUT_STATUS, // 57

        // Part Number              
        FPN_GET_OK,                 // 58
        FPN_GET_FENSAREN_PART_NUM,   // 59
        GET_FW_VERSION,             // 60
        RS_GET_SERIAL_NUMBER,       // 61
        OP_SERIAL_OPEN_DEVICE,      // 62 by serial via collabedit - reused by EM133 TR2

        BR_GET_SET_BAUDRATE,        // 63

        // COMMS - RS232/RS485
        AD_GET_ADDRESS,             //64
        DX_GET_SET_DUPLEX,          //65
        TD_GET_SET_TX_DELAY,        // 66

        // COMMS - RS485 only
        STR_GET_SET_RS485_TERM_RES, //67
        SBR_GET_SET_RS485_BIAS_RES, //68

        // COMMS - CAN bus only
        NS_2_GET_SET_CAN_BUS_SPEED,  //69      actual command is NS_2
        NA_GET_SET_CAN_ADDRESS,     //70
        CTR_GET_SET_CAN_TERM_RES,   // 71
        SYNC_GET_SET_SYNC_MODE,     // 72
        SFQ_GET_SET_MASTER_SYNC_FREQ, // 73  (in Hz)

        // COMMANDS  (setpoint setup)
        A0_GET_SET_SETPOINT_ALLOCATION, // 74
        A1_GET_SET_SETPOINT_ALLOCATION, // 75
        S0_GET_SET_SETPOINT_VALUE,     // 76
        S1_GET_SET_SETPOINT_VALUE,     // 77
        H0_GET_SET_SETPOINT_HYSTERESIS_VALUE, // 78
        H1_GET_SET_SETPOINT_HYSTERESIS_VALUE, // 79
        SS_SAVE_SETPOINTS,      // 80

        // SPS Dosing - Spotweighing
        TE_GET_SET_TRIGGER_EDGE,    // 81
        TL_GET_SET_TRIG_LEVEL,      // 82
        SD_GET_SET_STRT_DLY,        // 83
        MT_GET_SET_MEAS_TIME,       // 84
        TW_GET_SET_TARING_WINDOW,   // 85
        TI_GET_SET_TARING_TIME,     // 86
        HT_GET_SET_HOLD_TIME,       // 87
        RW_GET_SET_TRIG_WINDOW,     // 88
        DT_GET_SET_SHORT_TIME_AV,   // 89 
        TT_GET_SET_RETRIG_AV_TIME,  // 90
        TS_GET_SET_RETRIG_STOP_VAL, // 91 

        // Dosing (SPS Only)
        PD1_GET_SET_PREFILL_MODE,
        PD2_GET_SET_INFLIGHT_CORR,
        PD3_GET_SET_ZERO_CHK_TIME,
        PD4_GET_SET_TARE_DELAY,
        PD5_GET_SET_TARE_AV_TIME,
        PD6_GET_SET_DELAY_AFTER_PREFILL,
        PD7_GET_SET_BLANKING_TIME,
        PD8_GET_SET_INFLIGHT_DELAY,
        PD9_GET_SET_FILL_WT_AV_TIME,
        PD10_GET_SET_ZERO_TOL,
        PD11_GET_SET_TARE_REF,
        PD12_GET_SET_TARE_TOL,
        PD13_GET_SET_PREFILL_LEVEL1,
        PD14_GET_SET_FINE_FILL_WT,
        PD15_GET_SET_FILLING_WT,
        PD16_GET_SET_INFLIGHT_WT,
        PD17_GET_SET_PREFILL_LEVEL2,
        PD18_GET_SET_FILLING_TIMEOUT,
        PD19_GET_SET_UNDERWT_FILL_TIME,
        PD20_GET_SET_TARE_INTERVAL,

        PD21_GET_SET_BAG_RUPT_BLANKING,
        SDD_EXEC_SAVE_DOSING_PARAMS,   // save dosing parameters

        PW_CAL_MODE_PASSWORD,    // password optional for simple cals,  REQUIRED for advanced cals
        PW_CAL_MODE_PASSWORD_632111, // just for testing the limits of password
        PW_CAL_MODE_PASSWORD_0,

        // Get  and Set commands    added 2017-10-24
        CW_GET_SET_CAL_WEIGHT,
        GF_GET_SET_GRAVITY_AT_CAL_SITE,
        GV_GET_SET_GRAVITY_AT_CURRENT_SITE,

        // Engineering mode commands  v 1.14
        EM_GET_SET_ENGINEERING_MODE,       // 120
        EM_SET_ENGINEERING_MODE,           // 121
        EM_RESET_ENGINEERING_MODE,         // 122

        // Tilt Sensor (EM133 Only)
        TC_GET_TILT_SENSOR_BASELINE_XYZ, // 123
        TV_GET_TILT_SENSOR_XYZ, // 124

        // User Data
        UD_GET_SET_USER_DATA,           // 125
        UD_GET_SET_USER_DATA1,          // 126
        UD_GET_SET_USER_DATA2,          // 127
        UD_GET_SET_USER_DATA3,          // 128
        UD_GET_SET_USER_DATA4,          // 129
        ES_GET_ERROR_STATUS,            // 130

        // Advanced Features
        LC_GET_SET_LOADCELL_MIN_CURRENT, // 131
        EG_EXEC_ENABLE_GRAVITY_COMP,      // 132
        DG_EXEC_DISABLE_GRAVITY_COMP,     // 133
        EG_DG_IS_GRAVITY_COMP,             // 134 - read only
        RS_GET_SERIAL_NUMBER2,             // 135 - read only
        RS_GET_SERIAL_NUMBER3,             // 136 - read only - not sent

        // service command
        FD_EXEC_RESTORE_FACTORY_DEFAULTS, // 137 - write only
        SR_EXEC_SOFTWARE_RESET, // 138 - write only

        CANOPEN_HEARTBEAT_GET_SET, // 139 

        /// <summary>
        /// The stream members continue from CANOPEN_HEARTBEAT_GET_SET (139), so SG_STREAM_GROSS is
        /// 140 and SMV_STREAM_NET_MVV is 145.
        /// </summary>
        SG_STREAM_GROSS,
        SN_STREAM_NET,
        SX_STREAM_ADC_COUNTS,
        SMV_STREAM_MVV,
        SMV_STREAM_GROSS_MVV,
        SMV_STREAM_NET_MVV,
    }


#region TR2

    // 29-bit CAN IDs of the TR2: reads (RTR) from 0x10000000, writes from 0x10000040, executes from 0x10000080.
    public enum CAN_ID : uint
    {
        /// <summary>
        /// Every value is below 0x20000000 and so fits a 29-bit extended identifier; in the read
        /// range 0x1000000E has no member, so NR follows GC directly.
        /// </summary>
        RS_GET_SERIAL_NUMBER = 0x10000000,
        RS_GET_SERIAL_NUMBER2 = 0x10000001,
        RS_GET_SERIAL_NUMBER3 = 0x10000002,
        FPN_FENSAREN_PART_NUM = 0x10000003,
        FFV_FENSAREN_FW_VERSION = 0x10000004,
        IS_CAN_STATUS = 0x10000005,
        CE_CAL_ENTRY_COUNTER = 0x10000006,
        GG_GROSS_WGT = 0x10000007,
        GN_NET_WGT = 0x10000008,
        GT_TARE_WGT = 0x10000009,
        GH_HOLD_WGT = 0x1000000A,
        GS_ADC_SAMPLE = 0x1000000B,
        ZC_ADC_SAMPLE_FOR_ZERO_CAL = 0x1000000C,
        GC_ADC_SAMPLE_FOR_GAIN_CAL = 0x1000000D,
        NR_NO_MOTION_RANGE = 0x1000000F,
        NT_NO_MOTION_TIME = 0x10000010,
        CW_CAL_WEIGHT = 0x10000011,
        GF_GRAVITY_AT_CAL_SITE = 0x10000012,
        GV_CURRENT_GRAVITY = 0x10000013,
        CI_MIN_VALUE = 0x10000014,
        CM_MAX_VALUE = 0x10000015,
        ZR_ZERO_RANGE = 0x10000016,
        ZI_INITIAL_ZERO_RANGE = 0x10000017,
        NS_CAN_SPEED = 0x10000018,
        FL_FILTER_SETTING = 0x10000019,
        UR_UPDATE_RATE = 0x1000001A,
        TC_TILT_SENSOR_BASELINE_XYZ = 0x1000001B,
        TV_TILT_SENSOR_XYZ = 0x1000001C,
        UD_USER_DATA = 0x1000001D,
        UD_USER_DATA2 = 0x1000001E,
        UD_USER_DATA3 = 0x1000001F,
        UD_USER_DATA4 = 0x10000020,
        ES_ERROR_STATUS = 0x10000021,
        LC_MIN_CURRENT = 0x10000022,
        EM_ENGR_MODE = 0x10000023,
        ZT_ZERO_TRACKING = 0x10000024,
        /// <summary>
        /// Members ending in 1 are the write IDs paired with the read member of the same name, but
        /// not at a fixed offset: NR_NO_MOTION_RANGE is 0x1000000F and NR_NO_MOTION_RANGE1 is
        /// 0x10000041, so one cannot be computed from the other.
        /// </summary>
        PW_CAL_MODE = 0x10000040,
        NR_NO_MOTION_RANGE1 = 0x10000041,
        NT_NO_MOTION_TIME1 = 0x10000042,
        CW_CAL_WEIGHT1 = 0x10000043,
        GV_CURRENT_GRAVITY1 = 0x10000044,
        CI_MIN_VALUE1 = 0x10000045,
        CM_MAX_VALUE1 = 0x10000046,
        ZR_ZERO_RANGE1 = 0x10000047,
        ZI_INITIAL_ZERO_RANGE1 = 0x10000048,
        NS_CAN_SPEED1 = 0x10000049,
        FL_FILTER_SETTING1 = 0x1000004A,
        UR_UPDATE_RATE1 = 0x1000004B,
        GF_GRAVITY_AT_CAL_SITE1 = 0x1000004C,
        EM_ENGR_MODE1 = 0x1000004D,
        UD_USER_DATA1 = 0x1000004E,
        LC_MIN_CURRENT1 = 0x10000052,
        ZT_ZERO_TRACKING1 = 0x10000053,
        /// <summary>
        /// The execute IDs are consecutive from 0x10000080 to 0x1000008B, twelve commands.
        /// </summary>
        HW_DO_HOLD_WGT = 0x10000080,
        ST_DO_SET_TARE = 0x10000081,
        RT_DO_RESET_TARE = 0x10000082,
        SZ_DO_SET_SYS_ZERO = 0x10000083,
        RZ_DO_RESET_SYS_ZERO = 0x10000084,
        EG_DO_ENABLE_GC = 0x10000085,
        DG_DO_DISABLE_GC = 0x10000086,
        CZ_DO_CAL_ZERO = 0x10000087,
        CG_DO_CAL_GAIN = 0x10000088,
        CS_DO_CAL_SAVE = 0x10000089,
        FD_DO_DFLTS = 0x1000008A,
        SR_DO_RESET = 0x1000008B,
    }

    // These are the bitmasks for bit0 .. bit15 of the TR2, ISx-Minus status word
    internal enum TR2_IS_Status_Mask : UInt32
    {
        /// <summary>
        /// Unlike EM100_IS_Status_Mask the flags start at bit 0, so "stable" is 0x01 here but 0x100
        /// for the EM100, and a status word must be decoded with its own device family's masks.
        /// </summary>
        BIT0_STABLE = 1,
        BIT1_ZERO_PERFORMED = 2,
        BIT2_TARE_IS_ACTIVE = 4,
        BIT3_CAL_MODE = 8,
        BIT4_GRAV_COMP = 16,
        BIT5_NOT_FLAT = 32,
        BIT6_WARMUP_IN_PROGRESS = 64
    }


#endregion TR2
}
