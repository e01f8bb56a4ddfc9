/*
 * Talks to a TR2 device over a PCAN channel through the PCAN-Basic API. GetMessageCommand turns a
 * MsgIndex, plus an optional write value, into a CANMsg_TR2 with the right ID and byte count.
 * SendMessage writes that frame with up to four tries and arms the inherited timeout timer. Open
 * initializes the channel and starts a background reader that waits on a driver-signalled event,
 * drains frames into rxMessageBuffer under its lock and invokes rxMessageHandler. Callers pass a
 * received frame to ExtractMessageData, which returns a typed value, or null when the frame
 * answers a different request. connectionState, set by Open and Close, is what keeps the reader
 * loop alive.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using Peak.Can.Basic;

namespace ZENRIVEX
{
    /// <summary>
    /// Connection subclass for the TR2 family over CAN. The constructor only records settings, so
    /// no driver call is made until Open. Close changes the reported state only when the channel is
    /// actually uninitialized.
    /// </summary>
    public class CANConnectionTR2 : Connection
    {
        // We need a thread to listen forever for received messages
        Thread msgReadThread;
        /// <summary>
        /// Auto-reset event whose OS handle the reader thread registers with the driver as the
        /// receive event. It is created in the constructor, so it exists before any Open. Each
        /// successful WaitOne consumes the signal, so the next wait blocks until new frames arrive.
        /// </summary>
        AutoResetEvent MsgRxEvent;

        /// <summary>
        /// Maps a MsgIndex to the frame to send. For GET_SET indices, a null writeVal gives the
        /// read request (read ID and response length). A non-null value gives the write frame (a
        /// separate ID carrying writeVal, with the write length). A caller therefore picks read or
        /// write only by passing or omitting the value. For example, NR with writeVal null yields
        /// NR_NO_MOTION_RANGE with length 4; with writeVal 50 it yields NR_NO_MOTION_RANGE1
        /// carrying 50, with length 2.
        /// </summary>
        public static CANMsg_TR2 GetMessageCommand(MsgIndex idx, object writeVal = null)
        {
            switch (idx)
            {
                // The serial number is read as three 8-byte frames with separate IDs, and each
                // index requests one of them.
                case MsgIndex.RS_GET_SERIAL_NUMBER: return new CANMsg_TR2((uint)CAN_ID.RS_GET_SERIAL_NUMBER, 8);
                case MsgIndex.RS_GET_SERIAL_NUMBER2: return new CANMsg_TR2((uint)CAN_ID.RS_GET_SERIAL_NUMBER2, 8);
                case MsgIndex.RS_GET_SERIAL_NUMBER3: return new CANMsg_TR2((uint)CAN_ID.RS_GET_SERIAL_NUMBER3, 8);

                    // Factory Part Number
                case MsgIndex.FPN_GET_OK: return new CANMsg_TR2((uint)CAN_ID.FPN_FENSAREN_PART_NUM, 8);
                // FPN_GET_OK above and this index send the identical request; they differ only in
                // how Extract_Message_Data decodes the reply.
                case MsgIndex.FPN_GET_FENSAREN_PART_NUM: return new CANMsg_TR2((uint)CAN_ID.FPN_FENSAREN_PART_NUM, 8);

                // Read-only indices such as this ignore writeVal altogether, so passing a value
                // still sends the plain read request.
                case MsgIndex.FFV_GET_FENSAREN_FW_VERSION: return new CANMsg_TR2((uint)CAN_ID.FFV_FENSAREN_FW_VERSION, 2);

                // IS_GET_STATUS and EG_DG_IS_GRAVITY_COMP both request the same 2-byte status
                // frame.
                case MsgIndex.IS_GET_STATUS: return new CANMsg_TR2((uint)CAN_ID.IS_CAN_STATUS, 2);
                case MsgIndex.CE_GET_SET_TAC_VAL: return new CANMsg_TR2((uint)CAN_ID.CE_CAL_ENTRY_COUNTER, 2);
                // The password write takes its value from the caller. A null writeVal sends a
                // 4-byte frame without a value on the same PW_CAL_MODE ID, because this index has
                // no separate write ID.
                case MsgIndex.PW_CAL_MODE_PASSWORD:
                    if (writeVal == null) return new CANMsg_TR2((uint)CAN_ID.PW_CAL_MODE, 4);
                    else return new CANMsg_TR2((uint)CAN_ID.PW_CAL_MODE, writeVal, 4);

                // Fixed-value variants of the PW write, so callers need not supply the value; both
                // still use 4 bytes on PW_CAL_MODE.
                case MsgIndex.PW_CAL_MODE_PASSWORD_632111: return new CANMsg_TR2((uint)CAN_ID.PW_CAL_MODE, 632111u, 4); // Set
                case MsgIndex.PW_CAL_MODE_PASSWORD_0: return new CANMsg_TR2((uint)CAN_ID.PW_CAL_MODE, 0u, 4); // Exit CAL Mode

                case MsgIndex.GG_GET_GROSS_WEIGHT: return new CANMsg_TR2((uint)CAN_ID.GG_GROSS_WGT, 4);
                case MsgIndex.GN_GET_NET_WEIGHT: return new CANMsg_TR2((uint)CAN_ID.GN_NET_WGT, 4);
                case MsgIndex.GT_GET_TARE_WEIGHT: return new CANMsg_TR2((uint)CAN_ID.GT_TARE_WGT, 4);
                case MsgIndex.GH_GET_HOLD_WEIGHT: return new CANMsg_TR2((uint)CAN_ID.GH_HOLD_WGT, 4);
                // ADC sample requests use 3 bytes, matching the 3-byte signed conversion
                // Extract_Message_Data applies to their replies.
                case MsgIndex.GS_GET_ADC_SAMPLE: return new CANMsg_TR2((uint)CAN_ID.GS_ADC_SAMPLE, 3);
                case MsgIndex.ZC_GET_ADC_FOR_ZERO_CAL: return new CANMsg_TR2((uint)CAN_ID.ZC_ADC_SAMPLE_FOR_ZERO_CAL, 3);
                case MsgIndex.GC_GET_ADC_FOR_GAIN_CAL: return new CANMsg_TR2((uint)CAN_ID.GC_ADC_SAMPLE_FOR_GAIN_CAL, 3);
                // Read and write lengths differ for several parameters. NR, CW, CI, CM, ZR and ZI
                // read 4 bytes but write 2. NT uses 2 both ways, gravity values use 4 both ways,
                // and the one-byte settings use 1 both ways.
                case MsgIndex.NR_GET_SET_NO_MOTION_RANGE:
                    if (writeVal == null) return new CANMsg_TR2((uint)CAN_ID.NR_NO_MOTION_RANGE, 4);
                    else return new CANMsg_TR2((uint)CAN_ID.NR_NO_MOTION_RANGE1, writeVal, 2);
                case MsgIndex.NT_GET_SET_NO_MOTION_TIME:
                    if (writeVal == null) return new CANMsg_TR2((uint)CAN_ID.NT_NO_MOTION_TIME, 2);
                    else return new CANMsg_TR2((uint)CAN_ID.NT_NO_MOTION_TIME1, writeVal, 2);
                case MsgIndex.CW_GET_SET_CAL_WEIGHT:
                    if (writeVal == null) return new CANMsg_TR2((uint)CAN_ID.CW_CAL_WEIGHT, 4);
                    else return new CANMsg_TR2((uint)CAN_ID.CW_CAL_WEIGHT1, writeVal, 2);

                case MsgIndex.CI_GET_SET_MIN_VALUE:
                    if (writeVal == null) return new CANMsg_TR2((uint)CAN_ID.CI_MIN_VALUE, 4);
                    else return new CANMsg_TR2((uint)CAN_ID.CI_MIN_VALUE1, writeVal, 2);
                case MsgIndex.CM_GET_SET_MAX_VALUE:
                    if (writeVal == null) return new CANMsg_TR2((uint)CAN_ID.CM_MAX_VALUE, 4);
                    else return new CANMsg_TR2((uint)CAN_ID.CM_MAX_VALUE1, writeVal, 2);
                case MsgIndex.ZR_GET_SET_ZERO_RANGE:
                    if (writeVal == null) return new CANMsg_TR2((uint)CAN_ID.ZR_ZERO_RANGE, 4);
                    else return new CANMsg_TR2((uint)CAN_ID.ZR_ZERO_RANGE1, writeVal, 2);
                case MsgIndex.ZI_GET_SET_INITIAL_ZERO_RANGE:
                    if (writeVal == null) return new CANMsg_TR2((uint)CAN_ID.ZI_INITIAL_ZERO_RANGE, 4);
                    else return new CANMsg_TR2((uint)CAN_ID.ZI_INITIAL_ZERO_RANGE1, writeVal, 2);
                case MsgIndex.ZT_GET_SET_ZERO_TRACKING:
                    if (writeVal == null) return new CANMsg_TR2((uint)CAN_ID.ZT_ZERO_TRACKING, 1);
                    else return new CANMsg_TR2((uint)CAN_ID.ZT_ZERO_TRACKING1, writeVal, 1);
                case MsgIndex.GF_GET_SET_GRAVITY_AT_CAL_SITE:
                    if (writeVal == null) return new CANMsg_TR2((uint)CAN_ID.GF_GRAVITY_AT_CAL_SITE, 4);
                    else return new CANMsg_TR2((uint)CAN_ID.GF_GRAVITY_AT_CAL_SITE1, writeVal, 4);
                case MsgIndex.GV_GET_SET_GRAVITY_AT_CURRENT_SITE:
                    if (writeVal == null) return new CANMsg_TR2((uint)CAN_ID.GV_CURRENT_GRAVITY, 4);
                    else return new CANMsg_TR2((uint)CAN_ID.GV_CURRENT_GRAVITY1, writeVal, 4);
                case MsgIndex.FL_GET_SET_FILTER_SETTING:
                    if (writeVal == null) return new CANMsg_TR2((uint)CAN_ID.FL_FILTER_SETTING, 1);
                    else return new CANMsg_TR2((uint)CAN_ID.FL_FILTER_SETTING1, writeVal, 1);
                case MsgIndex.UR_GET_SET_UPDATE_RATE:
                    if (writeVal == null) return new CANMsg_TR2((uint)CAN_ID.UR_UPDATE_RATE, 1);
                    else return new CANMsg_TR2((uint)CAN_ID.UR_UPDATE_RATE1, writeVal, 1);
                case MsgIndex.NS_2_GET_SET_CAN_BUS_SPEED:
                    if (writeVal == null) return new CANMsg_TR2((uint)CAN_ID.NS_CAN_SPEED, 1);
                    else return new CANMsg_TR2((uint)CAN_ID.NS_CAN_SPEED1, writeVal, 1);
                case MsgIndex.EM_GET_SET_ENGINEERING_MODE:
                    if (writeVal == null) return new CANMsg_TR2((uint)CAN_ID.EM_ENGR_MODE, 1);
                    else return new CANMsg_TR2((uint)CAN_ID.EM_ENGR_MODE1, writeVal, 1);
                // Fixed one-byte writes to the engineering mode write ID, value 1 to set and 0 to
                // reset, so callers need supply no value.
                case MsgIndex.EM_SET_ENGINEERING_MODE: return new CANMsg_TR2((uint)CAN_ID.EM_ENGR_MODE1, 1, 1);
                case MsgIndex.EM_RESET_ENGINEERING_MODE: return new CANMsg_TR2((uint)CAN_ID.EM_ENGR_MODE1, 0, 1);
                // Tilt requests use 6 bytes, which Extract_Message_Data splits into three Int16
                // values.
                case MsgIndex.TC_GET_TILT_SENSOR_BASELINE_XYZ: return new CANMsg_TR2((uint)CAN_ID.TC_TILT_SENSOR_BASELINE_XYZ, 6);
                case MsgIndex.TV_GET_TILT_SENSOR_XYZ: return new CANMsg_TR2((uint)CAN_ID.TV_TILT_SENSOR_XYZ, 6);
                // UD_GET_SET_USER_DATA and UD_GET_SET_USER_DATA1 build identical frames for both
                // their read and write forms.
                case MsgIndex.UD_GET_SET_USER_DATA:
                    if (writeVal == null) return new CANMsg_TR2((uint)CAN_ID.UD_USER_DATA, 8);
                    else return new CANMsg_TR2((uint)CAN_ID.UD_USER_DATA1, writeVal, 8);
                case MsgIndex.UD_GET_SET_USER_DATA1:
                    if (writeVal == null) return new CANMsg_TR2((uint)CAN_ID.UD_USER_DATA, 8);
                    else return new CANMsg_TR2((uint)CAN_ID.UD_USER_DATA1, writeVal, 8);
                case MsgIndex.UD_GET_SET_USER_DATA2:
                    // For USER_DATA2 to USER_DATA4, the write frames use literal IDs rather than
                    // CAN_ID members, while the read side uses the enum.
                    if (writeVal == null) return new CANMsg_TR2((uint)CAN_ID.UD_USER_DATA2, 8);
                    else return new CANMsg_TR2(0x1000004Fu, writeVal, 8);
                case MsgIndex.UD_GET_SET_USER_DATA3:
                    if (writeVal == null) return new CANMsg_TR2((uint)CAN_ID.UD_USER_DATA3, 8);
                    else return new CANMsg_TR2(0x10000050u, writeVal, 8);
                case MsgIndex.UD_GET_SET_USER_DATA4:
                    if (writeVal == null) return new CANMsg_TR2((uint)CAN_ID.UD_USER_DATA4, 8);
                    else return new CANMsg_TR2(0x10000051u, writeVal, 8);
                case MsgIndex.ES_GET_ERROR_STATUS: return new CANMsg_TR2((uint)CAN_ID.ES_ERROR_STATUS, 2); // Error Status
                case MsgIndex.LC_GET_SET_LOADCELL_MIN_CURRENT:
                    if (writeVal == null) return new CANMsg_TR2((uint)CAN_ID.LC_MIN_CURRENT, 2);
                    else return new CANMsg_TR2((uint)CAN_ID.LC_MIN_CURRENT1, writeVal, 2);

                // Execute commands carry no value and use the ID-only constructor; the terminal
                // table lists them with a data length of 0.
                case MsgIndex.HW_EXEC_HOLD_WEIGHT: return new CANMsg_TR2((uint)CAN_ID.HW_DO_HOLD_WGT); 
                case MsgIndex.ST_EXEC_SET_TARE: return new CANMsg_TR2((uint)CAN_ID.ST_DO_SET_TARE);
                case MsgIndex.RT_EXEC_RESET_TARE: return new CANMsg_TR2((uint)CAN_ID.RT_DO_RESET_TARE);
                case MsgIndex.SZ_EXEC_SET_SYS_ZERO: return new CANMsg_TR2((uint)CAN_ID.SZ_DO_SET_SYS_ZERO); // Set System Zero
                case MsgIndex.RZ_EXEC_RESET_SYS_ZERO: return new CANMsg_TR2((uint)CAN_ID.RZ_DO_RESET_SYS_ZERO); // Reset System Zero
                case MsgIndex.EG_EXEC_ENABLE_GRAVITY_COMP: return new CANMsg_TR2((uint)CAN_ID.EG_DO_ENABLE_GC); // Enable Gravity Comp
                case MsgIndex.DG_EXEC_DISABLE_GRAVITY_COMP: return new CANMsg_TR2((uint)CAN_ID.DG_DO_DISABLE_GC); // Disable Gravity Comp
                // Gravity compensation state is read back through the general status frame rather
                // than a dedicated ID.
                case MsgIndex.EG_DG_IS_GRAVITY_COMP: return new CANMsg_TR2((uint)CAN_ID.IS_CAN_STATUS, 2);
                case MsgIndex.CZ_EXEC_CAL_ZERO: return new CANMsg_TR2((uint)CAN_ID.CZ_DO_CAL_ZERO); // Calibrate Zero
                case MsgIndex.CG_EXEC_CAL_GAIN: return new CANMsg_TR2((uint)CAN_ID.CG_DO_CAL_GAIN); // Calibrate Gain
                case MsgIndex.CS_EXEC_CALIBRATION_SAVE: return new CANMsg_TR2((uint)CAN_ID.CS_DO_CAL_SAVE); // Calibration Save
                case MsgIndex.FD_EXEC_RESTORE_FACTORY_DEFAULTS: return new CANMsg_TR2((uint)CAN_ID.FD_DO_DFLTS); // Factory Defaults
                case MsgIndex.SR_EXEC_SOFTWARE_RESET: return new CANMsg_TR2((uint)CAN_ID.SR_DO_RESET); // Software Reset
            }
            // Reached only for indices without a case above, including any MsgIndex added later
            // without a matching case.
            throw new ArgumentOutOfRangeException(nameof(idx));
        }

        // Populates extractedMsgData and also returns it as return value
        public override object ExtractMessageData(MsgIndex i, object msg)
        {
            // The private decoder sets extractedMsgData to null before decoding, and this
            // assignment then stores its result. After a normal return, the field therefore holds
            // the latest decode, which is null when the frame did not match i.
            extractedMsgData = Extract_Message_Data(i, msg);
            return extractedMsgData;
        }

        /// <summary>
        /// Decodes cm for the request i. Each case first checks that the frame carries the ID of
        /// that request's reply and returns null otherwise, so any received frame can be tried
        /// against the pending request and unrelated traffic yields null. Indices with no case,
        /// such as the execute indices and PW_CAL_MODE_PASSWORD, throw ArgumentOutOfRangeException
        /// through the default branch.
        /// </summary>
        private object Extract_Message_Data(MsgIndex i, object msg)
        {
            // Explicit cast: a msg of any other type throws InvalidCastException before anything
            // is decoded.
            CANMsg_TR2 cm = (CANMsg_TR2)msg;            
            uint rxId = cm.msgId;
            extractedMsgData = null;
            int tmpInt2;
            Int16[] tmp = new Int16[3];
            switch (i)
            {
                default: throw new ArgumentOutOfRangeException(nameof(i));
                case MsgIndex.RS_GET_SERIAL_NUMBER: // Returns string
                    // The three serial-number parts come back as separate strings, one per
                    // request.
                    if (rxId != (uint)CAN_ID.RS_GET_SERIAL_NUMBER) return null;
                    return cm.Convert_Data_ToString();
                case MsgIndex.RS_GET_SERIAL_NUMBER2: // Returns string
                    if (rxId != (uint)CAN_ID.RS_GET_SERIAL_NUMBER2) return null;
                    return cm.Convert_Data_ToString();
                case MsgIndex.RS_GET_SERIAL_NUMBER3: // Returns string
                    if (rxId != (uint)CAN_ID.RS_GET_SERIAL_NUMBER3) return null;
                    return cm.Convert_Data_ToString();
                // Reads the same part-number frame as the next case, but returns the result of
                // Connection.FPN_Is_TR2 on its string instead of the string itself.
                case MsgIndex.FPN_GET_OK:
                    if (rxId != (uint)CAN_ID.FPN_FENSAREN_PART_NUM) return null;
                    return Connection.FPN_Is_TR2(cm.Convert_Data_ToString());
                case MsgIndex.FPN_GET_FENSAREN_PART_NUM: // Returns string
                    if (rxId != (uint)CAN_ID.FPN_FENSAREN_PART_NUM) return null;
                    return cm.Convert_Data_ToString();
                case MsgIndex.FFV_GET_FENSAREN_FW_VERSION: // Returns hex
                    // These cases pass both the expected ID and the byte count to RxPacketOK,
                    // while most other cases compare only the ID. The 2 given to
                    // Convert_Data_ToUInt32 matches the 2-byte request built by GetMessageCommand.
                    if (!cm.RxPacketOK((uint)CAN_ID.FFV_FENSAREN_FW_VERSION, 2)) return null;
                    return cm.Convert_Data_ToUInt32(2); //16bit
                case MsgIndex.IS_GET_STATUS: // Returns hex
                    if (!cm.RxPacketOK((uint)CAN_ID.IS_CAN_STATUS, 2)) return null;
                    return cm.Convert_Data_ToUInt32(2); //16bit
                case MsgIndex.CE_GET_SET_TAC_VAL: // Returns hex
                    if (!cm.RxPacketOK((uint)CAN_ID.CE_CAL_ENTRY_COUNTER, 2)) return null;
                    return cm.Convert_Data_ToUInt32(2); //16bit
                case MsgIndex.GG_GET_GROSS_WEIGHT: // Returns hex
                    if (!cm.RxPacketOK((uint)CAN_ID.GG_GROSS_WGT, 4)) return null;
                    // Weights go through Convert_Data_To_Weight rather than a plain integer
                    // conversion, once the ID and 4-byte count pass RxPacketOK.
                    return cm.Convert_Data_To_Weight();
                case MsgIndex.GN_GET_NET_WEIGHT: // Returns hex
                    if (!cm.RxPacketOK((uint)CAN_ID.GN_NET_WGT, 4)) return null;
                    return cm.Convert_Data_To_Weight();
                case MsgIndex.GT_GET_TARE_WEIGHT: // Returns hex
                    if (!cm.RxPacketOK((uint)CAN_ID.GT_TARE_WGT, 4)) return null;
                    return cm.Convert_Data_To_Weight();
                case MsgIndex.GH_GET_HOLD_WEIGHT: // Returns hex
                    if (!cm.RxPacketOK((uint)CAN_ID.GH_HOLD_WGT, 4)) return null;
                    return cm.Convert_Data_To_Weight();
                case MsgIndex.GS_GET_ADC_SAMPLE: // Returns hex
                    if (!cm.RxPacketOK((uint)CAN_ID.GS_ADC_SAMPLE, 3)) return null;
                    // Signed 3-byte conversion. The ZC and GC cases below decode the same way but
                    // compare only the ID.
                    return cm.Convert_Data_ToInt32(3);
                case MsgIndex.ZC_GET_ADC_FOR_ZERO_CAL: // Returns hex
                    if (rxId != (uint)CAN_ID.ZC_ADC_SAMPLE_FOR_ZERO_CAL) return null;
                    return cm.Convert_Data_ToInt32(3);
                case MsgIndex.GC_GET_ADC_FOR_GAIN_CAL: // Returns hex
                    if (rxId != (uint)CAN_ID.GC_ADC_SAMPLE_FOR_GAIN_CAL) return null;
                    return cm.Convert_Data_ToInt32(3);
                case MsgIndex.NR_GET_SET_NO_MOTION_RANGE: // Returns hex
                    if (rxId != (uint)CAN_ID.NR_NO_MOTION_RANGE) return null;
                    // The raw 4-byte value is divided by 10 with integer division before the range
                    // check. A raw 1234 becomes 123 and a raw -15 becomes -1, and null is returned
                    // when TR2_Param.NR rejects the scaled value. CW, CI, CM, ZR and ZI follow the
                    // same steps, each with its own TR2_Param entry.
                    tmpInt2 = cm.Convert_Data_ToInt32(4) / 10;
                    if (!TR2_Param.NR.Int32_InRange(tmpInt2)) return null;
                    return tmpInt2;
                case MsgIndex.NT_GET_SET_NO_MOTION_TIME: // Returns hex
                    if (rxId != (uint)CAN_ID.NT_NO_MOTION_TIME) return null;
                    // No-motion time is returned unscaled and without any range check.
                    return cm.Convert_Data_ToUInt32(2);
                case MsgIndex.CW_GET_SET_CAL_WEIGHT: // Returns hex
                    if (rxId != (uint)CAN_ID.CW_CAL_WEIGHT) return null;
                    tmpInt2 = cm.Convert_Data_ToInt32(4) / 10;
                    if (!TR2_Param.CW.Int32_InRange(tmpInt2)) return null;
                    return tmpInt2;
                case MsgIndex.CI_GET_SET_MIN_VALUE: // Returns hex
                    if (rxId != (uint)CAN_ID.CI_MIN_VALUE) return null;
                    tmpInt2 = cm.Convert_Data_ToInt32(4) / 10;
                    if (!TR2_Param.CI.Int32_InRange(tmpInt2)) return null;
                    return tmpInt2;
                case MsgIndex.CM_GET_SET_MAX_VALUE: // Returns hex
                    if (rxId != (uint)CAN_ID.CM_MAX_VALUE) return null;
                    tmpInt2 = cm.Convert_Data_ToInt32(4) / 10;
                    if (!TR2_Param.CM.Int32_InRange(tmpInt2)) return null;
                    return tmpInt2;
                case MsgIndex.ZR_GET_SET_ZERO_RANGE: // Returns hex
                    if (rxId != (uint)CAN_ID.ZR_ZERO_RANGE) return null;
                    tmpInt2 = cm.Convert_Data_ToInt32(4) / 10;
                    if (!TR2_Param.ZR.Int32_InRange(tmpInt2)) return null;
                    return tmpInt2;
                case MsgIndex.ZI_GET_SET_INITIAL_ZERO_RANGE: // Returns hex
                    if (rxId != (uint)CAN_ID.ZI_INITIAL_ZERO_RANGE) return null;
                    tmpInt2 = cm.Convert_Data_ToInt32(4) / 10;
                    if (!TR2_Param.ZI.Int32_InRange(tmpInt2)) return null;
                    return tmpInt2;
                case MsgIndex.ZT_GET_SET_ZERO_TRACKING:
                    if (rxId != (uint)CAN_ID.ZT_ZERO_TRACKING) return null;
                    // A one-byte value that is not divided by 10 but is still range-checked
                    // through TR2_Param.ZT.
                    tmpInt2 = cm.Convert_Data_ToInt32(1);
                    if (!TR2_Param.ZT.Int32_InRange(tmpInt2)) return null;
                    return tmpInt2;
                case MsgIndex.GF_GET_SET_GRAVITY_AT_CAL_SITE: // Returns hex
                    if (rxId != (uint)CAN_ID.GF_GRAVITY_AT_CAL_SITE) return null;
                    // Gravity values are not divided by 10, and GF and GV share the single GF_GV
                    // range check.
                    tmpInt2 = cm.Convert_Data_ToInt32(4);
                    if (!TR2_Param.GF_GV.Int32_InRange(tmpInt2)) return null;
                    return tmpInt2;
                case MsgIndex.GV_GET_SET_GRAVITY_AT_CURRENT_SITE: // Returns hex
                    if (rxId != (uint)CAN_ID.GV_CURRENT_GRAVITY) return null;
                    tmpInt2 = cm.Convert_Data_ToInt32(4);
                    if (!TR2_Param.GF_GV.Int32_InRange(tmpInt2)) return null;
                    return tmpInt2;
                case MsgIndex.FL_GET_SET_FILTER_SETTING: // Returns hex
                    if (rxId != (uint)CAN_ID.FL_FILTER_SETTING) return null;
                    // Filter, update rate and engineering mode come back as UInt32 from one byte,
                    // with no range check.
                    return cm.Convert_Data_ToUInt32(1);
                case MsgIndex.UR_GET_SET_UPDATE_RATE: // Returns hex
                    if (rxId != (uint)CAN_ID.UR_UPDATE_RATE) return null;
                    return cm.Convert_Data_ToUInt32(1);
                case MsgIndex.NS_2_GET_SET_CAN_BUS_SPEED: // Returns hex
                    if (rxId != (uint)CAN_ID.NS_CAN_SPEED) return null;
                    // The CAN speed prescaler is decoded as a signed Int32, unlike the
                    // neighbouring one-byte settings, which come back as UInt32.
                    return cm.Convert_Data_ToInt32(1);
                case MsgIndex.EM_GET_SET_ENGINEERING_MODE: // Returns hex
                    if (rxId != (uint)CAN_ID.EM_ENGR_MODE) return null;
                    return cm.Convert_Data_ToUInt32(1);
                case MsgIndex.TC_GET_TILT_SENSOR_BASELINE_XYZ:
                    if (rxId != (uint)CAN_ID.TC_TILT_SENSOR_BASELINE_XYZ) return null;
                    // A new array is made on each call, so callers holding an earlier result do
                    // not see it change. Null is returned when Utils reports that the bytes could
                    // not be converted.
                    tmp = new Int16[3];
                    if (!Utils.Convert_XYZ_ByteArray_To_Int16Array(cm.data, ref tmp)) return null;
                    return tmp;
                case MsgIndex.TV_GET_TILT_SENSOR_XYZ:
                    if (rxId != (uint)CAN_ID.TV_TILT_SENSOR_XYZ) return null;
                    tmp = new Int16[3];
                    if (!Utils.Convert_XYZ_ByteArray_To_Int16Array(cm.data, ref tmp)) return null;
                    return tmp;
                case MsgIndex.UD_GET_SET_USER_DATA:
                    if (rxId != (uint)CAN_ID.UD_USER_DATA) return null;
                    return cm.Convert_Data_ToString();
                // Matches the same UD_USER_DATA ID as the case above, in line with
                // GetMessageCommand building the same request for both indices.
                case MsgIndex.UD_GET_SET_USER_DATA1:
                    if (rxId != (uint)CAN_ID.UD_USER_DATA) return null;
                    return cm.Convert_Data_ToString();
                case MsgIndex.UD_GET_SET_USER_DATA2:
                    if (rxId != (uint)CAN_ID.UD_USER_DATA2) return null;
                    return cm.Convert_Data_ToString();
                case MsgIndex.UD_GET_SET_USER_DATA3:
                    if (rxId != (uint)CAN_ID.UD_USER_DATA3) return null;
                    return cm.Convert_Data_ToString();
                case MsgIndex.UD_GET_SET_USER_DATA4:
                    if (rxId != (uint)CAN_ID.UD_USER_DATA4) return null;
                    return cm.Convert_Data_ToString();
                case MsgIndex.ES_GET_ERROR_STATUS:
                    if (rxId != (uint)CAN_ID.ES_ERROR_STATUS) return null;
                    // Error status and load-cell current are both returned as raw unsigned 16-bit
                    // values, unscaled and unchecked.
                    return cm.Convert_Data_ToUInt32(2);
                case MsgIndex.LC_GET_SET_LOADCELL_MIN_CURRENT:
                    if (rxId != (uint)CAN_ID.LC_MIN_CURRENT) return null;
                    return cm.Convert_Data_ToUInt32(2);
                // Returns the whole 16-bit status word, decoded exactly as in IS_GET_STATUS.
                case MsgIndex.EG_DG_IS_GRAVITY_COMP: // Returns hex
                    if (!cm.RxPacketOK((uint)CAN_ID.IS_CAN_STATUS, 2)) return null;
                    return cm.Convert_Data_ToUInt32(2);
            }
        }

        /// <summary>
        /// Ignores i and decides from the frame alone through IS_IsAck. IsWriteNAck is its exact
        /// negation, so every frame counts as one or the other and never both.
        /// </summary>
        public override bool IsWriteAck(MsgIndex i, object msg)
        {
            CANMsg_TR2 cm = (CANMsg_TR2)msg;
            return cm.IS_IsAck();
        }

        public override bool IsWriteNAck(MsgIndex i, object msg)
        {
            CANMsg_TR2 cm = (CANMsg_TR2)msg;
            return !cm.IS_IsAck();
        }

        /// <summary>
        /// Terminal table. Each entry holds a display label, the MsgIndex, the CAN ID, a bool that
        /// is true for read entries and false for write and execute ones, and the byte count. Read
        /// and write entries for one parameter share a MsgIndex and differ only in ID and flag, so
        /// a MsgIndex alone does not say which entry was picked. List order is the display order in
        /// bound controls and in PopulateCanTR2ShortcutsList.
        /// </summary>
        public static readonly List<CAN_TR2_Terminal_Item> canitemList = new List<CAN_TR2_Terminal_Item>
        {
	        // RX Items
	        new CAN_TR2_Terminal_Item("[0x10000000] RS - Get Serial Num [Bytes 0-7]",MsgIndex.RS_GET_SERIAL_NUMBER,(int)CAN_ID.RS_GET_SERIAL_NUMBER,true,8),
	        new CAN_TR2_Terminal_Item("[0x10000001] RS - Get Serial Num [8-15]",MsgIndex.RS_GET_SERIAL_NUMBER2,(int)CAN_ID.RS_GET_SERIAL_NUMBER2,true,8),
	        new CAN_TR2_Terminal_Item("[0x10000002] RS - Get Serial Num [16-23]",MsgIndex.RS_GET_SERIAL_NUMBER3,(int)CAN_ID.RS_GET_SERIAL_NUMBER3,true,8),
	        new CAN_TR2_Terminal_Item("[0x10000003] FPN - Get Part Num [0-7]",MsgIndex.FPN_GET_FENSAREN_PART_NUM,(int)CAN_ID.FPN_FENSAREN_PART_NUM,true,8),
	        new CAN_TR2_Terminal_Item("[0x10000004] FFV - Get Firmware Version [0-1]",MsgIndex.FFV_GET_FENSAREN_FW_VERSION,(int)CAN_ID.FFV_FENSAREN_FW_VERSION,true,2),
	        new CAN_TR2_Terminal_Item("[0x10000005] IS - Get Status [0-1]",MsgIndex.IS_GET_STATUS,(int)CAN_ID.IS_CAN_STATUS,true,2),
            new CAN_TR2_Terminal_Item("[0x10000006] CE - Get Calibration Counter [0-1]",MsgIndex.CE_GET_SET_TAC_VAL,(int)CAN_ID.CE_CAL_ENTRY_COUNTER,true,2),
	        new CAN_TR2_Terminal_Item("[0x10000007] GG - Get Gross Weight [0-3]",MsgIndex.GG_GET_GROSS_WEIGHT,(int)CAN_ID.GG_GROSS_WGT,true,4),
	        new CAN_TR2_Terminal_Item("[0x10000008] GN - Get Net Weight [0-3]",MsgIndex.GN_GET_NET_WEIGHT,(int)CAN_ID.GN_NET_WGT,true,4),
	        new CAN_TR2_Terminal_Item("[0x10000009] GT - Get Tare Weight [0-3]",MsgIndex.GT_GET_TARE_WEIGHT,(int)CAN_ID.GT_TARE_WGT,true,4),
	        new CAN_TR2_Terminal_Item("[0x1000000A] GH - Get Hold Weight [0-3]",MsgIndex.GH_GET_HOLD_WEIGHT,(int)CAN_ID.GH_HOLD_WGT,true,4),
	        new CAN_TR2_Terminal_Item("[0x1000000B] GS - Get A/D Sample [0-2]",MsgIndex.GS_GET_ADC_SAMPLE,(int)CAN_ID.GS_ADC_SAMPLE,true,3),
	        new CAN_TR2_Terminal_Item("[0x1000000C] ZC - Get Zero Point A/D Sample [0-2]",MsgIndex.ZC_GET_ADC_FOR_ZERO_CAL,(int)CAN_ID.ZC_ADC_SAMPLE_FOR_ZERO_CAL,true,3),
	        new CAN_TR2_Terminal_Item("[0x1000000D] GC - Get Gain Point A/D Sample [0-2]",MsgIndex.GC_GET_ADC_FOR_GAIN_CAL,(int)CAN_ID.GC_ADC_SAMPLE_FOR_GAIN_CAL,true,3),
	        new CAN_TR2_Terminal_Item("[0x1000000F] NR - Get No-Motion Range [0-3]",MsgIndex.NR_GET_SET_NO_MOTION_RANGE,(int)CAN_ID.NR_NO_MOTION_RANGE,true,4),
	        new CAN_TR2_Terminal_Item("[0x10000010] NT - Get No-Motion Time [0-1]",MsgIndex.NT_GET_SET_NO_MOTION_TIME,(int)CAN_ID.NT_NO_MOTION_TIME,true,2),
	        new CAN_TR2_Terminal_Item("[0x10000011] CW - Get Calibration Gain Weight [0-3]",MsgIndex.CW_GET_SET_CAL_WEIGHT,(int)CAN_ID.CW_CAL_WEIGHT,true,4),
	        new CAN_TR2_Terminal_Item("[0x10000012] GF - Get Calibration Gravity Value [0-3]",MsgIndex.GF_GET_SET_GRAVITY_AT_CAL_SITE,(int)CAN_ID.GF_GRAVITY_AT_CAL_SITE,true,4),
	        new CAN_TR2_Terminal_Item("[0x10000013] GV - Get User Gravity Value [0-3]",MsgIndex.GV_GET_SET_GRAVITY_AT_CURRENT_SITE,(int)CAN_ID.GV_CURRENT_GRAVITY,true,4),
	        new CAN_TR2_Terminal_Item("[0x10000014] CI - Get Minimum Output Value [0-3]",MsgIndex.CI_GET_SET_MIN_VALUE,(int)CAN_ID.CI_MIN_VALUE,true,4),
	        new CAN_TR2_Terminal_Item("[0x10000015] CM - Get Maximum Output Value [0-3]",MsgIndex.CM_GET_SET_MAX_VALUE,(int)CAN_ID.CM_MAX_VALUE,true,4),
	        new CAN_TR2_Terminal_Item("[0x10000016] ZR - Get Zero Range [0-3]",MsgIndex.ZR_GET_SET_ZERO_RANGE,(int)CAN_ID.ZR_ZERO_RANGE,true,4),
	        new CAN_TR2_Terminal_Item("[0x10000017] ZI - Get Initial Zero Range [0-3]",MsgIndex.ZI_GET_SET_INITIAL_ZERO_RANGE,(int)CAN_ID.ZI_INITIAL_ZERO_RANGE,true,4),
            new CAN_TR2_Terminal_Item("[0x10000018] NS2 - Get CAN Bus Speed prescaler [0]",MsgIndex.NS_2_GET_SET_CAN_BUS_SPEED,(int)CAN_ID.NS_CAN_SPEED,true,1),
            new CAN_TR2_Terminal_Item("[0x10000019] FL - Get Filter Type [0]",MsgIndex.FL_GET_SET_FILTER_SETTING,(int)CAN_ID.FL_FILTER_SETTING,true,1),
            new CAN_TR2_Terminal_Item("[0x1000001A] UR - Get Sample Rate [0]",MsgIndex.UR_GET_SET_UPDATE_RATE,(int)CAN_ID.UR_UPDATE_RATE,true,1),
            new CAN_TR2_Terminal_Item("[0x1000001B] TC - Get Tilt Sensor Baseline [0-5]",MsgIndex.TC_GET_TILT_SENSOR_BASELINE_XYZ,(int)CAN_ID.TC_TILT_SENSOR_BASELINE_XYZ,true,6),
            new CAN_TR2_Terminal_Item("[0x1000001C] TV - Get Tilt Sensor Data [0-5]",MsgIndex.TV_GET_TILT_SENSOR_XYZ,(int)CAN_ID.TV_TILT_SENSOR_XYZ,true,6),
            new CAN_TR2_Terminal_Item("[0x1000001D] UD - Get User Data [0-7]",MsgIndex.UD_GET_SET_USER_DATA,(int)CAN_ID.UD_USER_DATA,true,8),
            new CAN_TR2_Terminal_Item("[0x1000001E] UD - Get User Data [8-15]",MsgIndex.UD_GET_SET_USER_DATA2,(int)CAN_ID.UD_USER_DATA2,true,8),
            new CAN_TR2_Terminal_Item("[0x1000001F] UD - Get User Data [16-23]",MsgIndex.UD_GET_SET_USER_DATA3,(int)CAN_ID.UD_USER_DATA3,true,8),
            new CAN_TR2_Terminal_Item("[0x10000020] UD - Get User Data [24-31]",MsgIndex.UD_GET_SET_USER_DATA4,(int)CAN_ID.UD_USER_DATA4,true,8),
            new CAN_TR2_Terminal_Item("[0x10000021] ES - Get Error Status [0-1]",MsgIndex.ES_GET_ERROR_STATUS,(int)CAN_ID.ES_ERROR_STATUS,true,2),
            new CAN_TR2_Terminal_Item("[0x10000022] LC - Get Loadcell Current [0-1]",MsgIndex.LC_GET_SET_LOADCELL_MIN_CURRENT,(int)CAN_ID.LC_MIN_CURRENT,true,2),
            new CAN_TR2_Terminal_Item("[0x10000023] EM - Get Engineering Mode [0]",MsgIndex.EM_GET_SET_ENGINEERING_MODE,(int)CAN_ID.EM_ENGR_MODE,true,1),
            new CAN_TR2_Terminal_Item("[0x10000024] ZT - Get Zero Tracking [0]",MsgIndex.ZT_GET_SET_ZERO_TRACKING,(int)CAN_ID.ZT_ZERO_TRACKING,true,1),

	        // TX Items
            new CAN_TR2_Terminal_Item("[0x10000040] PW - Set Cal Mode Register [Bytes 0-3]",MsgIndex.PW_CAL_MODE_PASSWORD,(int)CAN_ID.PW_CAL_MODE,false,4),
	        new CAN_TR2_Terminal_Item("[0x10000041] NR - Set No-Motion Range [0-1]",MsgIndex.NR_GET_SET_NO_MOTION_RANGE,(int)CAN_ID.NR_NO_MOTION_RANGE1,false,2),
	        new CAN_TR2_Terminal_Item("[0x10000042] NT - Set No-Motion Time [0-1]",MsgIndex.NT_GET_SET_NO_MOTION_TIME,(int)CAN_ID.NT_NO_MOTION_TIME1,false,2),
	        new CAN_TR2_Terminal_Item("[0x10000043] CW - Set Calibration Gain Weight [0-1]",MsgIndex.CW_GET_SET_CAL_WEIGHT,(int)CAN_ID.CW_CAL_WEIGHT1,false,2),
	        new CAN_TR2_Terminal_Item("[0x10000044] GV - Set User Gravity Value [0-3]",MsgIndex.GV_GET_SET_GRAVITY_AT_CURRENT_SITE,(int)CAN_ID.GV_CURRENT_GRAVITY1,false,4),
	        new CAN_TR2_Terminal_Item("[0x10000045] CI - Set Minimum Output Value [0-1]",MsgIndex.CI_GET_SET_MIN_VALUE,(int)CAN_ID.CI_MIN_VALUE1,false,2),
	        new CAN_TR2_Terminal_Item("[0x10000046] CM - Set Maximum Output Value [0-1]",MsgIndex.CM_GET_SET_MAX_VALUE,(int)CAN_ID.CM_MAX_VALUE1,false,2),
	        new CAN_TR2_Terminal_Item("[0x10000047] ZR - Set Zero Range [0-1]",MsgIndex.ZR_GET_SET_ZERO_RANGE,(int)CAN_ID.ZR_ZERO_RANGE1,false,2),
            new CAN_TR2_Terminal_Item("[0x10000048] ZI - Set Initial Zero Range [0-1]", MsgIndex.ZI_GET_SET_INITIAL_ZERO_RANGE, (int)CAN_ID.ZI_INITIAL_ZERO_RANGE1, false, 2),
            new CAN_TR2_Terminal_Item("[0x10000049] NS2 - Set CAN Bus Speed prescaler [0]", MsgIndex.NS_2_GET_SET_CAN_BUS_SPEED, (int)CAN_ID.NS_CAN_SPEED1, false, 1),
            new CAN_TR2_Terminal_Item("[0x1000004A] FL - Set Filter Type [0]", MsgIndex.FL_GET_SET_FILTER_SETTING, (int)CAN_ID.FL_FILTER_SETTING1, false, 1),
            new CAN_TR2_Terminal_Item("[0x1000004B] UR - Set Sample Rate [0]", MsgIndex.UR_GET_SET_UPDATE_RATE, (int)CAN_ID.UR_UPDATE_RATE1, false, 1),
	        new CAN_TR2_Terminal_Item("[0x1000004C] GF - Set Calibration Gravity Value [0-3]",MsgIndex.GF_GET_SET_GRAVITY_AT_CAL_SITE,(int)CAN_ID.GF_GRAVITY_AT_CAL_SITE1,false,4),
            new CAN_TR2_Terminal_Item("[0x1000004D] EM - Set Engineering Mode [0]",MsgIndex.EM_GET_SET_ENGINEERING_MODE,(int)CAN_ID.EM_ENGR_MODE1,false,1),
            new CAN_TR2_Terminal_Item("[0x10000052] LC - Set Loadcell Current [0-1]",MsgIndex.LC_GET_SET_LOADCELL_MIN_CURRENT,(int)CAN_ID.LC_MIN_CURRENT1,false,2),
            new CAN_TR2_Terminal_Item("[0x10000053] ZT - Set Zero Tracking [0]",MsgIndex.ZT_GET_SET_ZERO_TRACKING,(int)CAN_ID.ZT_ZERO_TRACKING1,false,1),

	        // Exec
	        new CAN_TR2_Terminal_Item("[0x10000080] ST - Execute 'Hold Weight'",MsgIndex.HW_EXEC_HOLD_WEIGHT,(int)CAN_ID.HW_DO_HOLD_WGT,false,0),
	        new CAN_TR2_Terminal_Item("[0x10000081] ST - Execute 'Set Tare'",MsgIndex.ST_EXEC_SET_TARE,(int)CAN_ID.ST_DO_SET_TARE,false,0),
	        new CAN_TR2_Terminal_Item("[0x10000082] RT - Execute 'Reset Tare'",MsgIndex.RT_EXEC_RESET_TARE,(int)CAN_ID.RT_DO_RESET_TARE,false,0),
	        new CAN_TR2_Terminal_Item("[0x10000083] SZ - Execute 'Set System Zero'",MsgIndex.SZ_EXEC_SET_SYS_ZERO,(int)CAN_ID.SZ_DO_SET_SYS_ZERO,false,0),
	        new CAN_TR2_Terminal_Item("[0x10000084] RZ - Execute 'Reset System Zero'",MsgIndex.RZ_EXEC_RESET_SYS_ZERO,(int)CAN_ID.RZ_DO_RESET_SYS_ZERO,false,0),
	        new CAN_TR2_Terminal_Item("[0x10000085] EG - Execute 'Enable Gravity Compensation'",MsgIndex.EG_EXEC_ENABLE_GRAVITY_COMP,(int)CAN_ID.EG_DO_ENABLE_GC,false,0),
	        new CAN_TR2_Terminal_Item("[0x10000086] DG - Execute 'Disable Gravity Compensation'",MsgIndex.DG_EXEC_DISABLE_GRAVITY_COMP,(int)CAN_ID.DG_DO_DISABLE_GC,false,0),
	        new CAN_TR2_Terminal_Item("[0x10000087] CZ - Execute 'Calibrate Zero Point'",MsgIndex.CZ_EXEC_CAL_ZERO,(int)CAN_ID.CZ_DO_CAL_ZERO,false,0),
	        new CAN_TR2_Terminal_Item("[0x10000088] CG - Execute 'Calibrate Gain Point'",MsgIndex.CG_EXEC_CAL_GAIN,(int)CAN_ID.CG_DO_CAL_GAIN,false,0),
	        new CAN_TR2_Terminal_Item("[0x10000089] CS - Execute 'Save Calibration Data'",MsgIndex.CS_EXEC_CALIBRATION_SAVE,(int)CAN_ID.CS_DO_CAL_SAVE,false,0),
	        new CAN_TR2_Terminal_Item("[0x1000008A] FD - Execute 'Restore Factory Defaults'",MsgIndex.FD_EXEC_RESTORE_FACTORY_DEFAULTS,(int)CAN_ID.FD_DO_DFLTS,false,0),
	        new CAN_TR2_Terminal_Item("[0x1000008B] SR - Execute 'Reset Firmware'",MsgIndex.SR_EXEC_SOFTWARE_RESET,(int)CAN_ID.SR_DO_RESET,false,0)
        };

        // CAN_READ Shortcut List
        public static List<BoxItem> shortcutList = new List<BoxItem>();

        // Persistent items
        public ushort m_PcanHandle { get; private set; }
        /// <summary>
        /// Baud rate code used by Initialize and by EstimateResponseTime. In this class it is set
        /// only in the constructor.
        /// </summary>
        public TPCANBaudrate m_Baudrate { get; private set; }

        /// <summary>
        /// Stores the settings and creates the receive event without touching the driver.
        /// connectionState starts as INTERFACE_CLOSED, so no reader loop can run until Open changes
        /// it.
        /// </summary>
        public CANConnectionTR2(string portStr, int portNum_Handle, string speedStr, int speedNum)
        {
            deviceFamily = DeviceFamily.TR2_CATALOG;
            interfaceType = InterfaceType.CAN;
            portName = portStr;
            portNum = portNum_Handle;
            connectionSpeedStr = speedStr;
            connectionSpeed = speedNum;
            connectionState = ConnectionState.INTERFACE_CLOSED;
            
            // TR2 Support
            MsgRxEvent = new AutoResetEvent(false); // Starts out non-signalled        
            m_PcanHandle = (ushort)portNum_Handle;
            // speedNum is narrowed to ushort before the enum cast, so only its low 16 bits reach
            // m_Baudrate, while GetConnectionSpeed still returns the int as given.
            m_Baudrate = (TPCANBaudrate)(ushort)(connectionSpeed);
        }
        /// <summary>
        /// Builds the display strings from the handle and speed code with PCANBus helpers, then
        /// defers to the main constructor, passing the handle as both port number and PCAN handle.
        /// </summary>
        public CANConnectionTR2(int handle, int speedCode) : this(PCANBus.GetLongChannelName((ushort)handle), handle, PCANBus.GetSpeedString((TPCANBaudrate)(ushort)speedCode), speedCode) { }
        
        public override ConnectionType GetConnectionType() { return ConnectionType.CAN_TR2; }

        public override ConnectionPhysical GetConnectionPhysical() { return ConnectionPhysical.P2P; }
        public override int GetConnectionSpeed() { return connectionSpeed; }

        /// <summary>
        /// Success needs both Initialize and the bus-off auto-reset setting to return
        /// PCAN_ERROR_OK. Only then is the reader thread started and isConnected set, and isOpen
        /// takes the combined result. An exception thrown by Initialize counts as failure instead
        /// of propagating.
        /// </summary>
        public override bool Open()
        {
            if (isOpen) Close(); // prevents from opening already open connection
            bool b = false;
            try { b = (PCANBasic.Initialize(m_PcanHandle, m_Baudrate)) == TPCANStatus.PCAN_ERROR_OK; }
            catch { b = false; }
            if (b)
            {
                uint rxEvtAllow = 1u; // 1u enables automatic bus-off reset
                // PCAN_BUSOFF_AUTORESET is written as a 4-byte uint. If this call fails, b becomes
                // false, the thread is not started and isOpen ends up false.
                b = (PCANBasic.SetValue(m_PcanHandle, TPCANParameter.PCAN_BUSOFF_AUTORESET, ref rxEvtAllow, 4u) == TPCANStatus.PCAN_ERROR_OK);
                if (b)
                {
                    // Set before the thread starts, whose loop runs only while the state is open.
                    connectionState = ConnectionState.INTERFACE_OPEN;
                    ThreadStart ts = new ThreadStart(CANReadThreadFunc);
                    msgReadThread = new Thread(ts);
                    // A background thread does not keep the process running on exit; Close stops
                    // and joins it explicitly.
                    msgReadThread.IsBackground = true;
                    msgReadThread.Start();
                    isConnected = true;
                }
            }
            isOpen = b;
            return isOpen;
        }

        /// <summary>
        /// Changes nothing unless Uninitialize returns PCAN_ERROR_OK, so a failed uninitialize
        /// leaves isOpen and the reader thread as they were. On success it marks the state closed
        /// before stopping the reader, which also ends the reader's loop at its next check.
        /// </summary>
        public override void Close()
        {
            if (PCANBasic.Uninitialize(m_PcanHandle) == TPCANStatus.PCAN_ERROR_OK)
            {
                connectionState = ConnectionState.INTERFACE_CLOSED;
                if (msgReadThread != null)
                {
                    msgReadThread.Abort();
                    // Join waits for the reader to finish before the field is cleared, so a later
                    // Open always starts a fresh thread.
                    msgReadThread.Join();
                    msgReadThread = null;
                }
                isConnected = false;
                isOpen = false;
            }
        }

        // This sends message based on MsgIndex_t and automatically handles timeout messages.
        public override bool SendMessage(MsgIndex i, CallBackIndex cbi, int timeoutMs = 0,int maxRetryCount = 0)
        {
            // Records this request and its callback in the inherited fields, replacing the
            // previous ones, before building the frame. With no value, GetMessageCommand gives the
            // read form for GET_SET indices.
            msgIndex = i;
            callBackIndex = cbi;
            CANMsg_TR2 msg = GetMessageCommand(i);
            return SendMessage(msg, timeoutMs, maxRetryCount);
        }
        /// <summary>
        /// Same as the overload above, but passes data_int to GetMessageCommand, which picks the
        /// write form when the value is not null; a null value falls back to the read request.
        /// </summary>
        public override bool SendMessage(MsgIndex i, object data_int, CallBackIndex cbi, int timeoutMs = 0, int maxRetryCount = 0)
        {
            msgIndex = i;
            callBackIndex = cbi;
            CANMsg_TR2 msg = GetMessageCommand(i, data_int);
            return SendMessage(msg, timeoutMs, maxRetryCount);
        }
        /// <summary>
        /// Writes the frame and, on success, arms the timeout. It is called by both index overloads
        /// and can also be called directly with a ready-built message, in which case msgIndex and
        /// callBackIndex keep their earlier values.
        /// </summary>
        public override bool SendMessage(object msg, int msgTimeoutMs = 0, int maxRetries = 0)
        {
            CANMsg_TR2 cm = (CANMsg_TR2)msg;
            TPCANMsg txMsg = new TPCANMsg();
            txMsg = cm.Convert_To_TPCANMsg();
            bool b;
            uint numTx = 0;
            // Write is tried up to four times. The post-increment test runs with numTx at 0, 1, 2
            // and 3 and stops when 3 < 3 fails, and a successful write breaks out early.
            do {
                b = ((PCANBasic.Write(m_PcanHandle, ref txMsg) == TPCANStatus.PCAN_ERROR_OK));
                if (b) break;
            } while (numTx++ < 3);

            if (b)
            {
                // A zero timeout sends without arming the timer or touching msgRetryCounter. Any
                // other value sets the timer interval and the retry budget for this send.
                if (msgTimeoutMs != 0)
                {
                    timeoutTimer.Interval = msgTimeoutMs;
                    timeoutTimer.Enabled = true;
                    msgRetryCounter = maxRetries;
                }
                // Stored on every successful write, even without a timeout, and left unchanged
                // when all tries fail.
                lastSentMessage = cm;
                lastMsgTimeout = msgTimeoutMs;
            }
            return b;
        }
        /// <summary>
        /// Always returns false with the output set to 0; replies arrive only through the reader
        /// thread.
        /// </summary>
        public override bool Read_Message_Blocking(MsgIndex i, out object rxdata_int_float, int timeoutMs = 0, int maxRetryCount = 0)
        {
            // TR2 does not support blocking reads
            rxdata_int_float = 0;
            return false;
        }

        /// <summary>
        /// Reader loop started by Open. It first registers MsgRxEvent's handle with the driver as
        /// the receive event, narrowed to 32 bits, and throws if the driver refuses it. It then
        /// waits in 20 ms slices, so a closed state is noticed within about that time even with no
        /// traffic.
        /// </summary>
        void CANReadThreadFunc()
        {
            // Set the receive event
            UInt32 iBuffer;
            iBuffer = (UInt32)MsgRxEvent.SafeWaitHandle.DangerousGetHandle().ToInt64();
            TPCANStatus rstatus = PCANBasic.SetValue(m_PcanHandle, TPCANParameter.PCAN_RECEIVE_EVENT, ref iBuffer, 4);
            if (rstatus != TPCANStatus.PCAN_ERROR_OK)
            {
                throw new Exception(); // error setting event
            }
            // The loop ends once Close sets INTERFACE_CLOSED.
            while (connectionState != ConnectionState.INTERFACE_CLOSED)
            {
                // WaitOne returns false on the 20 ms timeout, which lets the while condition
                // re-check connectionState. A true result means the driver signalled, and the
                // auto-reset event is already cleared for the next wait.
                if (MsgRxEvent.WaitOne(20, false))
                {
                    // Drains every queued frame per signal, since one signal can cover several
                    // frames. It stops on an empty queue or any other error status.
                    do
                    {
                        TPCANMsg rtr;
                        rstatus = PCANBasic.Read(m_PcanHandle, out rtr);
                        if (rstatus == TPCANStatus.PCAN_ERROR_OK)
                        {
                            // Each frame is wrapped in a CANMsg_TR2 and appended under a lock on
                            // rxMessageBuffer, which serializes the add with any other code that
                            // locks the same list.
                            CANMsg_TR2 rmsg = new CANMsg_TR2(rtr);
                            lock (rxMessageBuffer) { rxMessageBuffer.Add(rmsg); }
                        }
                    } while (rstatus == TPCANStatus.PCAN_ERROR_OK && connectionState != ConnectionState.INTERFACE_CLOSED);
                    // The handler runs after each drain whenever the buffer holds anything,
                    // including frames left from earlier rounds. The null-conditional call skips
                    // it when no handler is attached.
                    if (rxMessageBuffer.Count > 0)
                    {
                        rxMessageHandler?.Invoke(this);
                    }
                }
            }
        }

        // Response-time calculations for TR2:
        // Speed = bits / second (1Mbit/s = 1bit/us)
        // Each complete message = 120 bits : 120us/mSpeed
        // Send to Receive is 1x Messages, others are 2x Message
        public override int EstimateResponseTime() { int speed_kbit = PCANBus.GetSpeed_kbitsec(m_Baudrate); return 60 + (120 / speed_kbit); }

        /// <summary>
        /// Binds canitemList directly as the data source. The member names must match public
        /// members of CAN_TR2_Terminal_Item, and the selected value is the MsgIndex, which read and
        /// write entries share.
        /// </summary>
        public static void PopulateCanTR2CommandListControl(ListControl lc)
        {
            lc.DataSource = canitemList;
            lc.DisplayMember = "displayTxt";
            lc.ValueMember = "msgIndex";
        }

        /// <summary>
        /// Rebuilds the shortcut list from scratch. It starts with an "&lt;Unused&gt;" entry valued
        /// -1, then adds, in table order, each entry whose RTR flag is set or whose data length is
        /// 0, valued by its MsgIndex. Assigning a new list means any code holding the old reference
        /// keeps the old contents.
        /// </summary>
        public static void PopulateCanTR2ShortcutsList()
        {
            shortcutList = new List<BoxItem>();
            shortcutList.Add(new BoxItem("<Unused>", -1));
            foreach (CAN_TR2_Terminal_Item i in canitemList)
            {
                if ((i.RTR == true) || (i.dataLength == 0))
                {
                    shortcutList.Add(new BoxItem(i.displayTxt, (int)i.msgIndex));
                }
            }
        }
    }
}
