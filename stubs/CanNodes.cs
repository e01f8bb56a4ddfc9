// Stand-in for the CAN side of the transmitters behind the PCAN stand-in (PCANBasic.cs): an EM100
// as a CANopen node (expedited SDO, NMT, RPDO1/RPDO3 commands, TPDO1/TPDO4 streaming) and a TR2
// with its 29-bit identifiers, both front ends on the device models of Devices.cs. Which devices
// sit on which channel comes from the device file (CAN lines).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using Peak.Can.Basic;

namespace ZENRIVEX
{
    static class CanBus
    {
        static List<Device> loaded;
        static List<CanNode> nodes = new List<CanNode>();
        static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        // Nodes answer in order, a moment after the frame went out, as on a real bus.
        static CanBus()
        {
            new Thread(() => { foreach (Action a in work.GetConsumingEnumerable()) { Thread.Sleep(1); a(); } }) { IsBackground = true }.Start();
        }

        static List<CanNode> Nodes
        {
            get
            {
                lock (work)
                {
                    if (loaded != Devices.All)
                    {
                        nodes.ForEach(n => n.Dispose());
                        loaded = Devices.All;
                        nodes = loaded.Where(d => d.Link == "CAN").Select(d => d.Family == "TR2" ? (CanNode)new Tr2Node(d) : new CanOpenNode(d)).ToList();
                    }
                    return nodes;
                }
            }
        }

        public static bool HasNodes(ushort channel) => Nodes.Any(n => n.Channel == channel);

        public static void Deliver(ushort channel, TPCANBaudrate baud, uint id, TPCANMessageType type, byte len, byte[] data)
        {
            foreach (CanNode n in Nodes.Where(n => n.Channel == channel && n.Dev.Speed == PCANBus.GetSpeed_kbitsec(baud)))
                work.Add(() => n.Receive(id, type, len, data));
        }
    }

    abstract class CanNode : IDisposable
    {
        public readonly Device Dev;
        public readonly ushort Channel;

        protected CanNode(Device d)
        {
            Dev = d;
            Channel = (ushort)(PCANBasic.PCAN_USBBUS1 - 1 + int.Parse(d.Port.Substring("PCAN_USBBUS".Length)));
        }

        public abstract void Receive(uint id, TPCANMessageType type, byte len, byte[] data);

        protected void Send(uint id, TPCANMessageType type, int len, byte[] data) => PCANBasic.Receive(Channel, Dev.Speed, id, type, (byte)len, data);

        public virtual void Dispose() { }
    }

    class CanOpenNode : CanNode
    {
        // Object dictionary: index, then subindex=mnemonic; '!' an execute (write only), '<' read
        // only, ':n' an object of n bytes (4 otherwise).
        static readonly Dictionary<int, string> objects = new[] {
            "1017:00=HB:2", "1018:02=<FPN,03=<FFV", "2004:02=!CS,03=!WP,04=!SDD,05=!SS",
            "2100:04=FL,06=IO,08=MT,09=FM,0A=NR,0B=NT,0C=OM,0E=SD,11=UR,12=ZT,17=SP,18=WT:2",
            "2200:" + string.Join(",", Enumerable.Range(1, 21).Select(n => $"{n:X2}=PD{n}")),
            "2300:01=AG,02=AZ,03=CE,04=CG,07=CM1,08=CI,0A=!CZ,0B=DP,0C=DS,0D=MR,0E=CM2,0F=CM3,10=ZI,11=ZR,12=TM,13=TN,14=ZN,15=<ZC,16=<GC,17=!IZ,18=AGI",
            "2500:01=TL,02=TE,03=RW,04=TT,05=HT,06=TW,07=TI,08=TS,0B=DT", "2600:01=S0,02=S1", "2700:01=H0,02=H1", "2800:01=A0:1,02=A1:1",
            "2900:01=<GG,02=<GN,03=<GT,07=<GS,0A=<IS,0C=<RS,0D=<IS", "2B00:01=SYNC:1,02=SFQ:2", "2C00:01=!ST,02=!RT,03=!SZ,04=!RZ",
            "2D00:01=<ECALI,02=<ECALG,03=<GMV,04=!TMV,05=!RMV" }
            .SelectMany(g => g.Substring(5).Split(',').Select(e => new { key = Convert.ToInt32(g.Substring(0, 4) + e.Substring(0, 2), 16), m = e.Substring(3) }))
            .ToDictionary(e => e.key, e => e.m);

        readonly int node;
        int heartbeat;
        byte nmtState = 0x7F;  // pre-operational
        int mode;              // streamed: 0x80 gross or 0x40 net (TPDO1, by RPDO1), 1 mV/V (TPDO4, by RPDO3)
        Timer timer;

        public CanOpenNode(Device d) : base(d) { node = d.Address; }

        public override void Receive(uint id, TPCANMessageType type, byte len, byte[] data)
        {
            if (type != TPCANMessageType.PCAN_MESSAGE_STANDARD)
                return;
            if (id == 0 && (data[1] == 0 || data[1] == node))
                Nmt(data[0]);
            else if (id == 0x600 + node && nmtState != 0x04)
                Sdo(data);
            else if ((id == 0x200 + node || id == 0x400 + node) && nmtState == 0x05)
                Rpdo(id == 0x400 + node, data[1]);
        }

        void Nmt(byte cmd)
        {
            lock (this)
            {
                // Reset node (0x81) and reset communication (0x82) only return the node to
                // pre-operational here, with no boot-up frame. A CANopen node resets and then
                // sends its boot-up message on 0x700 plus its node ID.
                nmtState = cmd == 0x01 ? (byte)0x05 : cmd == 0x02 ? (byte)0x04 : (byte)0x7F;
                Stream();
            }
        }

        void Rpdo(bool rpdo3, byte cmd)
        {
            lock (this)
            {
                if (rpdo3)
                {
                    if ((cmd & 0x40) != 0) mode = 1;
                    if ((cmd & 0x01) != 0) Dev.Execute("RMV");
                    if ((cmd & 0x02) != 0) Dev.Execute("TMV");
                }
                else
                {
                    if ((cmd & 0xC0) != 0) mode = cmd & 0xC0;
                    foreach (var c in new[] { (1, "RZ"), (2, "SZ"), (4, "RT"), (8, "ST") })
                        if ((cmd & c.Item1) != 0) Dev.Execute(c.Item2);
                }
                Stream();
            }
        }

        void Stream()
        {
            timer?.Dispose();
            timer = null;
            if (nmtState == 0x05 && mode != 0)
            {
                int period = Math.Max(1, (int)(1000 / Dev.UpdateRate));
                timer = new Timer(_ => Tpdo(), null, period, period);
            }
        }

        void Tpdo()
        {
            if (mode == 1)
            {
                Send((uint)(0x480 + node), TPCANMessageType.PCAN_MESSAGE_STANDARD, 4, BitConverter.GetBytes(Dev.MvV));
                return;
            }
            uint s = Dev.Status;
            // status word as TPDO1 carries it (CANopen_TPDO_Weight_Status)
            uint st = s & 3 | (s >> 11 & 1) << 3 | (s >> 8 & 1) << 4 | (s >> 10 & 1) << 5 | (s >> 14 & 3) << 8;
            byte[] d = new byte[8];
            BitConverter.GetBytes((float)(mode == 0x80 ? Dev.Gross : Dev.Net)).CopyTo(d, 0);
            BitConverter.GetBytes((ushort)st).CopyTo(d, 4);
            Send((uint)(0x180 + node), TPCANMessageType.PCAN_MESSAGE_STANDARD, 6, d);
        }

        void Sdo(byte[] rq)
        {
            int key = (rq[2] << 8 | rq[1]) << 8 | rq[3];
            byte[] an = new byte[8];
            Array.Copy(rq, 1, an, 1, 3);
            uint abort = 0;
            objects.TryGetValue(key, out string o);
            string m = o?.TrimStart('!', '<').Split(':')[0];
            if (o == null)
                abort = 0x06020000;                                     // no such object
            else if (rq[0] >> 5 == 2)                                   // upload (read)
            {
                object v = o[0] == '!' ? null : Read(m);
                int size = o.Contains(':') ? o[o.Length - 1] - '0' : 4;
                if (v == null)
                    abort = o[0] == '!' ? 0x06010001u : 0x08000020u;      // write only / no data
                else
                {
                    an[0] = (byte)(0x43 | (4 - size) << 2);
                    BitConverter.GetBytes(unchecked((uint)Convert.ToInt64(v))).CopyTo(an, 4);
                }
            }
            else if (rq[0] >> 5 == 1)                                   // expedited download (write)
            {
                int v = BitConverter.ToInt32(rq, 4);
                if (o[0] == '<')
                    abort = 0x06010002;                                 // read only
                else if (!(o[0] == '!' ? Dev.Execute(m) == true : Write(m, v)))
                    abort = 0x08000022;                                 // refused in this state or range
                else
                    an[0] = 0x60;
            }
            else
                abort = 0x05040001;                                     // command specifier not valid
            if (abort != 0)
            {
                an[0] = 0x80;
                BitConverter.GetBytes(abort).CopyTo(an, 4);
            }
            Send((uint)(0x580 + node), TPCANMessageType.PCAN_MESSAGE_STANDARD, 8, an);
        }

        object Read(string m)
        {
            switch (m)
            {
                case "HB": return heartbeat;
                case "FPN": return 0x454D3100u | Dev.PartNumber[Dev.PartNumber.Length - 1];
                case "FFV": return (uint)(Dev.FwMajor << 16 | Dev.FwMinor);
                case "AGI": return ((int[])Dev.Get("AG"))[1];
                case "AG": return ((int[])Dev.Get("AG"))[0];
                case "GG": return BitConverter.ToUInt32(BitConverter.GetBytes((float)Dev.Gross), 0);
                case "GN": return BitConverter.ToUInt32(BitConverter.GetBytes((float)Dev.Net), 0);
                case "GT": return BitConverter.ToUInt32(BitConverter.GetBytes((float)Dev.Tare), 0);
                case "GS": return Dev.Adc;
                case "IS": return Dev.Status;
                case "RS": return uint.Parse(Dev.SerialNo);
                case "GMV": return Dev.MvV;
                case "ECALI": return Dev.Get("AZ");
                case "ECALG": int[] ag = (int[])Dev.Get("AG"); return BitConverter.ToUInt32(BitConverter.GetBytes(ag[1] * 10000f / ag[0]), 0);
            }
            return Dev.Get(m) as int?;
        }

        bool Write(string m, int v)
        {
            int[] ag = m.StartsWith("AG") ? (int[])Dev.Get("AG") : null;
            switch (m)
            {
                // Object 1017 is only stored and read back here. A CANopen node with a nonzero
                // producer heartbeat time sends a heartbeat frame on 0x700 plus its node ID at
                // that period in milliseconds, which this stub never does.
                case "HB": heartbeat = v & 0xFFFF; return true;
                case "AG": return Dev.Set("AG", v + " " + ag[1]);
                case "AGI": return Dev.Set("AG", ag[0] + " " + v);
            }
            return Dev.Set(m, v.ToString());
        }

        public override void Dispose() { lock (this) timer?.Dispose(); }
    }

    class Tr2Node : CanNode
    {
        const uint Base = 0x10000000, Write1 = 0x10000040, Exec = 0x10000080;
        // Read identifiers from Base: mnemonic and reply length; RSn/UDn are 8-character slices.
        static readonly string[] reads = ("RS0 8,RS1 8,RS2 8,FPN 8,FFV 2,IS 2,CE 2,GG 4,GN 4,GT 4,GH 4,GS 3,ZC 3,GC 3,- 0,NR 4,NT 2,CW 4,GF 4,GV 4,"
            + "CI 4,CM 4,ZR 4,ZI 4,NS2 1,FL 1,UR 1,TC 6,TV 6,UD0 8,UD1 8,UD2 8,UD3 8,ES 2,LC 2,EM 1,ZT 1").Split(',');
        static readonly string[] writes = "PW,NR,NT,CW,GV,CI,CM,ZR,ZI,NS2,FL,UR,GF,EM,UD0,UD1,UD2,UD3,LC,ZT".Split(',');
        static readonly string[] execs = "HW,ST,RT,SZ,RZ,EG,DG,CZ,CG,CS,FD,SR".Split(',');
        // sent and read in tenths
        const string InTenths = "NR CW CI CM ZR ZI";
        double hold;

        public Tr2Node(Device d) : base(d) { }

        public override void Receive(uint id, TPCANMessageType type, byte len, byte[] data)
        {
            if ((type & TPCANMessageType.PCAN_MESSAGE_EXTENDED) == 0)
                return;
            if ((type & TPCANMessageType.PCAN_MESSAGE_RTR) != 0)
            {
                if (id - Base < reads.Length && reads[id - Base] != "- 0")
                {
                    string[] r = reads[id - Base].Split(' ');
                    int n = int.Parse(r[1]);
                    byte[] d = new byte[8];
                    Array.Copy(Read(r[0]), d, n);
                    Send(id, TPCANMessageType.PCAN_MESSAGE_EXTENDED, n, d);
                }
                return;
            }
            bool ok;
            if (id - Write1 < writes.Length)
                ok = Write(writes[id - Write1], len, data);
            else if (id - Exec < execs.Length)
                ok = Execute(execs[id - Exec]);
            else
                return;
            Send((uint)CAN_ID.IS_CAN_STATUS, TPCANMessageType.PCAN_MESSAGE_EXTENDED, 2, new byte[] { (byte)Dev.Status, (byte)(ok ? 0 : 1), 0, 0, 0, 0, 0, 0 });
        }

        static string Slice(string s, char n) => s.PadRight(32, '\0').Substring((n - '0') * 8, 8);

        byte[] Read(string m)
        {
            switch (m.Substring(0, 2))
            {
                case "RS": return Encoding.ASCII.GetBytes(Slice(Dev.SerialNo, m[2]));
                case "UD": return Encoding.ASCII.GetBytes(Slice((string)Dev.Get("UD"), m[2]));
                case "FP": return Encoding.ASCII.GetBytes(Dev.PartNumber.PadRight(8, '\0'));
                case "FF": return new[] { (byte)Dev.FwMajor, (byte)Dev.FwMinor };
                case "TC": case "TV": return ((int[])Dev.Get(m)).SelectMany(a => BitConverter.GetBytes((short)a)).ToArray();
                case "GG": return Tenths(Dev.Gross);
                case "GN": return Tenths(Dev.Net);
                case "GT": return Tenths(Dev.Tare);
                case "GH": return Tenths(hold);
                case "GS": return BitConverter.GetBytes(Dev.Adc);
                case "IS": return BitConverter.GetBytes(Dev.Status);
            }
            int v = (int)Dev.Get(m);
            return BitConverter.GetBytes(InTenths.Contains(m) ? v * 10 : v);
        }

        static byte[] Tenths(double w) => BitConverter.GetBytes((int)Math.Round(w * 10));

        bool Write(string m, byte len, byte[] data)
        {
            if (m.StartsWith("UD"))
            {
                string ud = ((string)Dev.Get("UD")).PadRight(32, '\0');
                int at = (m[2] - '0') * 8;
                ud = ud.Substring(0, at) + Encoding.ASCII.GetString(data, 0, len).PadRight(8, '\0').Substring(0, 8) + ud.Substring(at + 8);
                return Dev.Set("UD", ud.TrimEnd('\0'));
            }
            byte[] d = new byte[4];
            Array.Copy(data, d, Math.Min((int)len, 4));
            int v = len == 2 && m == "CI" ? BitConverter.ToInt16(d, 0) : BitConverter.ToInt32(d, 0);
            return Dev.Set(m, v.ToString());
        }

        bool Execute(string m)
        {
            switch (m)
            {
                case "HW": hold = Dev.Gross; return true;
                case "FD": Dev.Init(); return true;
                case "SR": return Dev.Set("PW", "0");
            }
            return Dev.Execute(m) == true;
        }
    }
}
