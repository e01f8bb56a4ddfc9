// Stand-in for PEAK's PCAN-Basic driver (PCANBasic.dll and its .NET wrapper): a virtual USB-CAN
// adapter with sixteen channels. The simulated nodes on each channel come from the device file
// (CanNodes.cs); a frame written goes to the nodes of that channel that run at the same bit rate,
// and their answers queue for Read.
using System;
using System.Collections.Generic;
using System.Threading;
using Microsoft.Win32.SafeHandles;
using ZENRIVEX;

namespace Peak.Can.Basic
{
    [Flags]
    public enum TPCANStatus : uint
    {
        PCAN_ERROR_OK = 0x00000,
        PCAN_ERROR_QRCVEMPTY = 0x00020,
        PCAN_ERROR_INITIALIZE = 0x04000,
        PCAN_ERROR_ILLOPERATION = 0x08000,
    }

    public enum TPCANParameter : byte
    {
        PCAN_BUSOFF_AUTORESET = 0x07,
        PCAN_RECEIVE_EVENT = 0x03,
        PCAN_CHANNEL_CONDITION = 0x0D,
    }

    [Flags]
    public enum TPCANMessageType : byte
    {
        PCAN_MESSAGE_STANDARD = 0x00,
        PCAN_MESSAGE_RTR = 0x01,
        PCAN_MESSAGE_EXTENDED = 0x02,
    }

    // BTR0/BTR1 register codes of the bit rates.
    public enum TPCANBaudrate : ushort
    {
        PCAN_BAUD_1M = 0x0014,
        PCAN_BAUD_800K = 0x0016,
        PCAN_BAUD_500K = 0x001C,
        PCAN_BAUD_250K = 0x011C,
        PCAN_BAUD_125K = 0x031C,
        PCAN_BAUD_50K = 0x472F,
        PCAN_BAUD_20K = 0x532F,
        PCAN_BAUD_10K = 0x672F,
        PCAN_BAUD_5K = 0x7F7F,
    }

    public static class PCANBasic
    {
        public const ushort PCAN_USBBUS1 = 0x51;
        public const ushort PCAN_USBBUS2 = 0x52;
        public const ushort PCAN_USBBUS3 = 0x53;
        public const ushort PCAN_USBBUS4 = 0x54;
        public const ushort PCAN_USBBUS5 = 0x55;
        public const ushort PCAN_USBBUS6 = 0x56;
        public const ushort PCAN_USBBUS7 = 0x57;
        public const ushort PCAN_USBBUS8 = 0x58;
        public const ushort PCAN_USBBUS9 = 0x59;
        public const ushort PCAN_USBBUS10 = 0x5A;
        public const ushort PCAN_USBBUS11 = 0x5B;
        public const ushort PCAN_USBBUS12 = 0x5C;
        public const ushort PCAN_USBBUS13 = 0x5D;
        public const ushort PCAN_USBBUS14 = 0x5E;
        public const ushort PCAN_USBBUS15 = 0x5F;
        public const ushort PCAN_USBBUS16 = 0x60;

        public const uint PCAN_PARAMETER_ON = 1;
        public const uint PCAN_CHANNEL_AVAILABLE = 1;

        class Channel
        {
            public bool open;
            public TPCANBaudrate baud;
            public Queue<TPCANMsg> rx = new Queue<TPCANMsg>();
            public EventWaitHandle rxEvent;
        }
        static readonly Dictionary<ushort, Channel> channels = new Dictionary<ushort, Channel>();

        static Channel Get(ushort h)
        {
            lock (channels)
            {
                if (!channels.TryGetValue(h, out Channel c)) channels[h] = c = new Channel();
                return c;
            }
        }

        public static TPCANStatus Initialize(ushort channel, TPCANBaudrate baudrate)
        {
            Channel c = Get(channel);
            lock (c)
            {
                if (c.open || !CanBus.HasNodes(channel)) return TPCANStatus.PCAN_ERROR_INITIALIZE;
                c.open = true;
                c.baud = baudrate;
                c.rx.Clear();
            }
            return TPCANStatus.PCAN_ERROR_OK;
        }

        public static TPCANStatus Uninitialize(ushort channel)
        {
            Channel c = Get(channel);
            lock (c)
            {
                if (!c.open) return TPCANStatus.PCAN_ERROR_INITIALIZE;
                c.open = false;
                c.rxEvent = null;
            }
            return TPCANStatus.PCAN_ERROR_OK;
        }

        public static TPCANStatus Write(ushort channel, ref TPCANMsg msg)
        {
            Channel c = Get(channel);
            if (!c.open) return TPCANStatus.PCAN_ERROR_INITIALIZE;
            byte[] data = new byte[8];
            Array.Copy(msg.DATA ?? data, data, Math.Min((int)msg.LEN, 8));
            CanBus.Deliver(channel, c.baud, msg.ID, msg.MSGTYPE, msg.LEN, data);
            return TPCANStatus.PCAN_ERROR_OK;
        }

        /// <summary>
        /// Called by the simulated nodes: a frame sent at the channel's bit rate queues for Read
        /// and signals the receive event.
        /// </summary>
        internal static void Receive(ushort channel, int kbit, uint id, TPCANMessageType type, byte len, byte[] data)
        {
            Channel c = Get(channel);
            EventWaitHandle e;
            lock (c)
            {
                if (!c.open || PCANBus.GetSpeed_kbitsec(c.baud) != kbit) return;
                c.rx.Enqueue(new TPCANMsg { ID = id, MSGTYPE = type, LEN = len, DATA = data });
                e = c.rxEvent;
            }
            e?.Set();
        }

        public static TPCANStatus Read(ushort channel, out TPCANMsg msg)
        {
            Channel c = Get(channel);
            lock (c)
            {
                msg = new TPCANMsg { DATA = new byte[8] };
                if (!c.open) return TPCANStatus.PCAN_ERROR_ILLOPERATION;
                if (c.rx.Count == 0) return TPCANStatus.PCAN_ERROR_QRCVEMPTY;
                TPCANMsg m = c.rx.Dequeue();
                msg.ID = m.ID;
                msg.MSGTYPE = m.MSGTYPE;
                msg.LEN = m.LEN;
                Array.Copy(m.DATA, msg.DATA, Math.Min((int)m.LEN, 8));
                return TPCANStatus.PCAN_ERROR_OK;
            }
        }

        public static TPCANStatus GetValue(ushort channel, TPCANParameter parameter, out uint buffer, uint bufferLength)
        {
            buffer = 0;
            // Only PCAN_CHANNEL_CONDITION can be read in this stub; any other parameter gives
            // PCAN_ERROR_ILLOPERATION. PCAN-Basic, by contrast, also returns settable parameters
            // such as PCAN_BUSOFF_AUTORESET.
            if (parameter != TPCANParameter.PCAN_CHANNEL_CONDITION) return TPCANStatus.PCAN_ERROR_ILLOPERATION;
            if (CanBus.HasNodes(channel)) buffer = PCAN_CHANNEL_AVAILABLE;
            return TPCANStatus.PCAN_ERROR_OK;
        }

        public static TPCANStatus SetValue(ushort channel, TPCANParameter parameter, ref uint buffer, uint bufferLength)
        {
            Channel c = Get(channel);
            if (!c.open) return TPCANStatus.PCAN_ERROR_INITIALIZE;
            // Every parameter except PCAN_RECEIVE_EVENT returns PCAN_ERROR_OK and has no effect
            // here, so PCAN_BUSOFF_AUTORESET changes nothing. PCAN-Basic applies such settings to
            // the channel.
            if (parameter == TPCANParameter.PCAN_RECEIVE_EVENT)
            {
                // The caller passes the low 32 bits of its event handle; on a 64-bit runtime the
                // high half is taken from a handle of this process.
                using (var probe = new AutoResetEvent(false))
                {
                    long high = probe.SafeWaitHandle.DangerousGetHandle().ToInt64() & ~0xFFFFFFFFL;
                    var e = new EventWaitHandle(false, EventResetMode.AutoReset);
                    e.SafeWaitHandle = new SafeWaitHandle(new IntPtr(high | buffer), false);
                    lock (c) { c.rxEvent = e; if (c.rx.Count > 0) e.Set(); }
                }
            }
            return TPCANStatus.PCAN_ERROR_OK;
        }
    }
}
