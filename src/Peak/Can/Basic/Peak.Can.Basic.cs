/*
 * Managed mirrors of PCAN-Basic message, timestamp, hardware-type and mode definitions, laid out
 * for marshalling to and from the native library.
 */
using System;
using System.Runtime.InteropServices;

namespace Peak.Can.Basic
{
    public struct TPCANMsg
    {
        public uint ID;

        /// <summary>
        /// Marshalled as a single byte to match the native message-type field.
        /// </summary>
        [MarshalAs(UnmanagedType.U1)]
        public TPCANMessageType MSGTYPE;

        public byte LEN;

        /// <summary>
        /// The marshaller copies exactly 8 bytes, so DATA should have 8 elements; LEN gives how
        /// many carry payload.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] DATA;
    }

    public struct TPCANMsgFD
    {
        public uint ID;

        [MarshalAs(UnmanagedType.U1)]
        public TPCANMessageType MSGTYPE;

        public byte DLC;

        /// <summary>
        /// 64 bytes covers the largest CAN FD payload; above 8, DLC is a length code rather than a
        /// byte count.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public byte[] DATA;
    }

    public struct TPCANTimestamp
    {
        public UInt32 millis;
        public UInt16 millis_overflow;
        public UInt16 micros;
    }

    public enum TPCANType : byte
    {
        PCAN_TYPE_ISA = 0x01,
        PCAN_TYPE_ISA_SJA = 0x09,
        PCAN_TYPE_ISA_PHYTEC = 0x04,
        PCAN_TYPE_DNG = 0x02,
        PCAN_TYPE_DNG_EPP = 0x03,
        PCAN_TYPE_DNG_SJA = 0x05,
        PCAN_TYPE_DNG_SJA_EPP = 0x06
    }

    public enum TPCANMode : byte
    {
        PCAN_MODE_STANDARD = 0x00,
        PCAN_MODE_EXTENDED = 0x02,
    }
}
