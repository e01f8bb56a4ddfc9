/*
 * Holds one CAN frame as an identifier plus a data array, and packs or unpacks CANopen SDO fields
 * in it: byte 0 is the command specifier, bytes 1-2 a little-endian index, byte 3 the subindex and
 * bytes 4-7 a little-endian data value. The field constructors build an 8-byte array in that
 * layout, and the getters read the same fixed positions back, so a wrapped array must be long
 * enough for the bytes each getter reads. Two static helpers turn raw TPDO payloads into a weight
 * or mV/V reading with a status.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;                                 // For thread handling
using System.Security.Cryptography.X509Certificates;

namespace ZENRIVEX
{
    //---------------------------------------------------------
    // CANOpenMsg -- is used to declare a message to send or the message that is received
    //---------------------------------------------------------
    public class CANOpenMsg
    {
        /// <summary>
        /// IsTransmitSDO and IsReceiveSDO test these bounds inclusively against msgId.
        /// </summary>
        const int TRANSMIT_SD0_START = 1409;    // 385 + 1024
        const int TRANSMIT_SD0_END = 1535;      // 511 + 1024
        const int RECEIVE_SD0_START = 1537;     // 513 + 1024
        const int RECEIVE_SD0_END = 1663;       // 639 + 1024

        public uint msgId { get; set; }     //the CAN message ID
        public byte[] data { get; set; }    //the CAN message 8-bytes of data

        //---------------------------------------------------
        //CANOpenMsg (constructor) - used to declare an outgoing CANopen SDO message
        //--------------------------------------------------
        public CANOpenMsg(uint msgId, byte[] data)
        {
            // The array is stored as given, not copied, so later changes by the caller show up in
            // this message.
            this.msgId = msgId;
            this.data = data;
        }
        //---------------------------------------------------
        //CANOpenMsg (constructor) - used to declare an outgoing CANopen SDO message
        //--------------------------------------------------
        public CANOpenMsg(int msgId, byte[] data)
        {
            this.msgId = (uint)msgId;
            this.data = data;
        }
        public CANOpenMsg(int msgId, int specifier, int index, int subindex)
        {
            this.msgId = (uint)msgId;
            // The index is split low byte first, e.g. index 0x2001 gives data[1]=0x01 and
            // data[2]=0x20; bytes 4-7 are left zero.
            data = new byte[8] {(byte)specifier, (byte)index, (byte)(index>>8), (byte)subindex, 0, 0, 0, 0};
        }
        public CANOpenMsg(int msgId, int specifier, int index, int subindex, int data)
        {
            this.msgId = (uint)msgId;
            // The value is stored low byte first, e.g. 0x12345678 gives bytes 4-7 as 0x78, 0x56,
            // 0x34, 0x12.
            this.data = new byte[8] { (byte)specifier, (byte)index, (byte)(index >> 8), (byte)subindex, 
                                (byte)data, (byte)(data>>8), (byte)(data>>16), (byte)(data>>24)};
        }

        //-----------------------------------------------------------------------------
        public uint GetCobId()
        {
            return (uint)this.msgId;
        }
        public uint GetSpecifier()
        {
            return (uint)data[0];
        }
        public void SetSpecifier(byte s)
        {
            data[0] = s;
        }
        public uint GetIndex()
        {
            // Rebuilds the index low byte first, the reverse of the constructors' packing.
            return (uint)((uint)data[1] + ((uint)data[2] << 8));
        }
        public uint GetSubIndex()
        {
            return (uint)data[3];
        }
        public uint GetData(int byteCount)
        {
            // A byteCount of 1 or less returns only byte 4; each larger count adds the next byte
            // shifted 8 bits higher, e.g. byteCount 2 with bytes 0x34, 0x12 gives 0x1234.
            uint res = data[4];
            if (byteCount > 1)
            {
                res += (uint)(data[5] << 8);
                if(byteCount > 2)
                {
                    res += (uint)(data[6] << 16);
                    if(byteCount > 3)
                    {
                        res += (uint)(data[7] << 24);
                    }
                }
            }
            return res;
        }
        public bool IsReceiveSDO()
        {
            return ((this.msgId >= RECEIVE_SD0_START) && (this.msgId <= RECEIVE_SD0_END));
        }
        public bool IsTransmitSDO()
        {
            return ((this.msgId >= TRANSMIT_SD0_START) && (this.msgId <= TRANSMIT_SD0_END));
        }
        public string Get_Specifier_As_String()
        {
            byte spec = (byte)GetSpecifier();   // strip off specifier from this object
            // Example: specifier 0x2F gives sp=1, n=3, e=1, s=1, so the label becomes
            // "=WriteObj_8bit".
            byte sp = (byte)(spec >> 5);        // Specifier bits 7,6,5
            byte n = (byte)((spec >> 2) & 3);   // Data bytes (bits 3,2)
            byte e = (byte)((spec >> 1) & 1);   // Data expedited (bit 1)
            byte s = (byte)(spec & 1);          // Data size indicator (bit 0)
            String abort_str = "";
            switch(sp)
            {
                case 1: abort_str = "=WriteObj"; break;
                case 2: abort_str = "=ReadObj"; break;
                case 3: abort_str = "=ACK"; break;
                case 4: abort_str = "=Abort"; break;
                default: abort_str = "=???"; break;
            }
            if (s == 1)
            {
                // When the size bit is set, n counts the unused data bytes, so the used width is
                // (4 - n) * 8 bits.
                int i = 4 - n;
                abort_str += "_" + (i * 8).ToString() + "bit";
            }

            return String.Format("SP={0} N={1} E={2} S={3}   {4}", sp.ToString(), n.ToString(), e.ToString(), s.ToString(), abort_str);
        }

        //====================================================================================
        //  TPDO Message Reception Methods
        //====================================================================================
        public static (float weight,CANopen_TPDO_Weight_Status tpdo_weight_status) Convert_TPDO1_Data_To_Weight_Status(byte[] tpdo_data_packet)
        {
            // Bytes 0-3 are read as a float and bytes 4-5 as the status, in the byte order
            // BitConverter uses on this machine, so the packet needs at least 6 bytes.
            float outWeight = BitConverter.ToSingle(tpdo_data_packet, 0);
            CANopen_TPDO_Weight_Status stat = (CANopen_TPDO_Weight_Status)BitConverter.ToUInt16(tpdo_data_packet, 4);
            return (outWeight, stat);
        }
        public static (float weight_mVV, CANopen_TPDO_Weight_Status tpdo_weight_status) Convert_TPDO4_Data_To_mVV_Status(byte[] tpdo_data_packet)
        {
            CANopen_TPDO_Weight_Status stat = CANopen_TPDO_Weight_Status.NONE;
            int rawinput = BitConverter.ToInt32(tpdo_data_packet, 0);
            float outWeight = 0;
            // The two extreme Int32 values mark the range limits and leave the weight at 0. Any
            // other value is scaled down by 10000 with status NONE, e.g. 12345 gives 1.2345.
            if(rawinput == Int32.MinValue)
            {
                stat = CANopen_TPDO_Weight_Status.UNDER_RANGE;
            }
            else if(rawinput == Int32.MaxValue)
            {
                stat = CANopen_TPDO_Weight_Status.OVER_RANGE;
            }
            else
            {
                outWeight = ((float)rawinput) / 10000;
            }

            return (outWeight, stat);
        }
        //-----
    }

}//end ZENRIVEX namespace
