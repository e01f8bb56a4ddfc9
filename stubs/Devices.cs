// Stand-in for the load-cell transmitters themselves, which these machines do not have: one model
// per family, EM100 (every part number the program knows: -A, -C, -F, -G, -L) and TR2 (-A, -B).
// A model keeps every value written to it, keyed by the device's own ASCII mnemonic, and derives
// its live readings from a slowly drifting ADC through the zero and span that CZ and CG captured.
// Front ends (the serial port stand-in, the CAN adapter stand-in) reach the models through
// Devices.All, read at first use from stubs/devices.txt or the file named by ZENRIVEX_DEVICES.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;

namespace ZENRIVEX
{
    /// <summary>
    /// Devices.All builds one model per usable line of the device list, giving serial numbers from
    /// 21001 upward in file order, and front ends pick models by port with On. Each model mostly
    /// answers Get, Set and Execute under a lock on itself. The base Set accepts only an integer
    /// inside the range of the mnemonic's table entry, and Execute gives null for a mnemonic no
    /// level handles.
    /// </summary>
    public static class Devices
    {
        public const string EnvVar = "ZENRIVEX_DEVICES";
        public static List<Device> All = Load(Environment.GetEnvironmentVariable(EnvVar) ?? FindFile());

        public static IEnumerable<Device> On(string port) => All.Where(d => d.Port == port);

        static string FindFile()
        {
            for (var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
                foreach (string f in new[] { "devices.txt", Path.Combine("stubs", "devices.txt") })
                    if (File.Exists(Path.Combine(dir.FullName, f)))
                        return Path.Combine(dir.FullName, f);
            return null;
        }

        // One device a line: link (RS232, RS485, CAN), port or channel, speed (baud or kbit/s),
        // part number, address (serial address or CANopen node). '#' starts a comment.
        public static List<Device> Load(string path)
        {
            var list = new List<Device>();
            foreach (string line in path == null ? new string[0] : File.ReadAllLines(path))
            {
                string[] f = line.Split('#')[0].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (f.Length < 5)
                    continue;
                Device d = f[3].StartsWith("TR2") ? (Device)new TR2() : new EM100();
                d.Link = f[0].ToUpperInvariant();
                d.Port = f[1];
                d.Speed = int.Parse(f[2]);
                d.PartNumber = f[3];
                d.Address = int.Parse(f[4]);
                d.SerialNo = (21001 + list.Count).ToString();
                d.Init();
                list.Add(d);
            }
            return list;
        }
    }

    public abstract partial class Device
    {
        public string Link, Port, PartNumber, SerialNo;
        public int Speed, Address, FwMajor = 1, FwMinor = 5;
        public abstract string Family { get; }
        public abstract int Decimals { get; }
        public abstract double Unit { get; }
        public abstract double UpdateRate { get; }
        public abstract uint Status { get; }
        protected abstract double Step { get; }
        protected abstract int Span { get; }
        protected virtual double Factor => 1;

        // A span calibration (CG) needs at least this many ADC counts above the zero point.
        protected const int MinSpan = 1000;
        protected static readonly CultureInfo inv = CultureInfo.InvariantCulture;
        static readonly Stopwatch clock = Stopwatch.StartNew();
        protected readonly Dictionary<string, int> val = new Dictionary<string, int> { { "ZC", 200000 }, { "GC", 1200000 } };
        protected readonly Dictionary<string, int[]> lim = new Dictionary<string, int[]>();
        // zero and tare in weight counts; mV/V tare in mV/V * 10000
        protected double zero, tare;
        protected int mvvTare;

        // Table entries: "mnemonic min max default", separated by '|'.
        protected void Table(string table)
        {
            foreach (string[] f in table.Split('|').Select(e => e.Split(' ')))
            {
                lim[f[0]] = new[] { int.Parse(f[1]), int.Parse(f[2]) };
                val[f[0]] = int.Parse(f[3]);
            }
        }

        public abstract void Init();

        // A fixed load on the cell plus a drift of 40 counts over ten minutes.
        public int Adc => (int)(350000 + 40 * Math.Sin(clock.Elapsed.TotalSeconds * Math.PI / 300));
        public int GrossMvV => Adc / 50;
        public int MvV { get { lock (this) return GrossMvV - mvvTare; } }
        protected double GrossCounts => Math.Round(((Adc - val["ZC"]) * (double)Span / (val["GC"] - val["ZC"]) * Factor - zero) / Step) * Step;
        public double Gross { get { lock (this) return GrossCounts * Unit; } }
        public double Net { get { lock (this) return (GrossCounts - tare) * Unit; } }
        public double Tare { get { lock (this) return tare * Unit; } }

        public virtual object Get(string m)
        {
            lock (this)
            {
                switch (m)
                {
                    case "FPN": return PartNumber;
                    case "RS": return SerialNo;
                    case "FFV": return new[] { FwMajor, FwMinor };
                }
                return val.TryGetValue(m, out int v) ? (object)v : null;
            }
        }

        public virtual bool Set(string m, string arg)
        {
            lock (this)
            {
                if (!lim.TryGetValue(m, out int[] r) || !int.TryParse(arg, NumberStyles.AllowLeadingSign, inv, out int v) || v < r[0] || v > r[1])
                    return false;
                val[m] = v;
                return true;
            }
        }

        public virtual bool? Execute(string m)
        {
            lock (this)
            {
                double g = GrossCounts;
                int adc = Adc;
                switch (m)
                {
                    case "ST": tare = g; return true;
                    case "RT": tare = 0; return true;
                    case "SZ": zero += g; return true;
                    case "RZ": zero = 0; return true;
                    // zero calibration keeps the gradient: the span point moves with the zero point
                    case "CZ": val["GC"] += adc - val["ZC"]; val["ZC"] = adc; return true;
                    case "CS": val["CE"] = (val["CE"] + 1) & 0xFFFF; return true;
                }
                return null;
            }
        }
    }

    public class EM100 : Device
    {
        static readonly double[] firSps = { 1200, 600, 300, 200, 150, 120, 100, 85.7, 75 }, iirSpsA = { 80, 40, 20, 12, 12, 5, 5, 2.5, 2.5 };
        int outputs;

        public override string Family => "EM100";
        public override int Decimals => val["DP"];
        public override double Unit => Math.Pow(10, -val["DP"]);
        protected override double Step => val["DS"];
        protected override int Span => val["CG"];
        bool IsA => PartNumber.EndsWith("A");

        public override double UpdateRate
        {
            get
            {
                int fl = Math.Min(val["FL"], 8);
                double sps = IsA ? (val["FM"] == 0 ? iirSpsA[fl] : 40) : (val["FM"] == 0 ? (fl == 0 ? 1200 : 600) : firSps[fl]);
                return sps / (1 << val["UR"]);
            }
        }

        public override uint Status
        {
            get
            {
                lock (this)
                {
                    double g = GrossCounts;
                    return (uint)(0x100 | (zero != 0 ? 0x200 : 0) | (tare != 0 ? 0x400 : 0) | (g == 0 ? 0x800 : 0) | outputs << 14
                        | (g < val["CI"] ? 1 : 0) | (g > Math.Max(val["CM1"], Math.Max(val["CM2"], val["CM3"])) ? 2 : 0));
                }
            }
        }

        public override void Init()
        {
            Table("DP 0 6 1|DS 1 500 1|WT 0 65535 10|CI -999999 0 -1000|CM1 1 999999 10000|CM2 0 999999 0|CM3 0 999999 0|MR 0 1 0|"
                + "ZR 0 999999 200|ZI 0 999999 200|ZT 0 255 2|ZN 0 1 0|SP 0 999999 0|TM 0 3 0|TN 0 1 0|OF 0 3 0|AZ 0 33000 0|"
                + "FM 0 1 0|FL 0 8 2|UR 0 7 3|NR 1 65535 2|NT 1 65535 10|CE 0 65535 1|CG 1 999999 10000|OM 0 11 0|IO 0 11 0|"
                + "BR 9600 460800 9600|AD 0 255 1|DX 0 1 1|TD 0 255 0|STR 0 1 0|SBR 0 1 0|NS2 10 1000 250|NA 1 127 1|CTR 0 1 0|SYNC 0 2 0|SFQ 1 600 50|"
                + "A0 0 2 0|A1 0 2 0|S0 -999999 999999 1000|S1 -999999 999999 2000|H0 -999999 999999 10|H1 -999999 999999 10|"
                + "TE 0 1 0|TL 0 999999 100|SD 0 65535 0|MT 0 3000 100|TW 0 65535 10|TI 0 65535 100|HT 0 65535 100|RW 0 65535 10|"
                + "DT 0 65535 10|TT 0 65535 10|TS 0 65535 10|PD1 0 15 0|PD2 0 50 0|"
                + string.Join("|", Enumerable.Range(3, 19).Select(n => $"PD{n} 0 999999 0")));
            if (IsA)
                lim["FL"][1] = 9;
            val["BR"] = Link == "CAN" ? 115200 : Speed;
            val["NS2"] = Link == "CAN" ? Speed : 250;
            val["NA"] = Math.Max(1, Math.Min(127, Address));
        }

        // Output masks and values come as bits (0-3) or as one decimal digit per output (0, 1, 10, 11).
        static int Bits(int v) => v >= 10 ? (v / 10 % 10) << 1 | v % 10 : v;

        public override object Get(string m)
        {
            lock (this)
            {
                switch (m)
                {
                    case "AD": case "AA": return Address;
                    case "IF": return Array.IndexOf(new[] { "RS232", "RS485", "USB", "CAN" }, Link);
                    case "AZ": return val["ZC"] / 50;
                    case "AG": return new[] { (val["GC"] - val["ZC"]) / 50, val["CG"] };
                }
                return base.Get(m);
            }
        }

        public override bool Set(string m, string arg)
        {
            lock (this)
            {
                int adc = Adc;
                string[] a = arg.Split(' ');
                switch (m)
                {
                    case "CE": return int.TryParse(arg, out int tac) && tac == val["CE"];
                    // span calibration with the span weight given
                    case "CG":
                        if (adc - val["ZC"] < MinSpan || !base.Set(m, arg))
                            return false;
                        val["GC"] = adc;
                        return true;
                    case "AG":
                        if (a.Length != 2 || !int.TryParse(a[0], out int mvv) || mvv < 1 || mvv > 33000 || !base.Set("CG", a[1]))
                            return false;
                        val["GC"] = val["ZC"] + mvv * 50;
                        return true;
                }
                if (!base.Set(m, arg))
                    return false;
                switch (m)
                {
                    case "AD": Address = val["AD"]; break;
                    case "AZ": val["GC"] += val["AZ"] * 50 - val["ZC"]; val["ZC"] = val["AZ"] * 50; break;
                    case "SP": tare = val["SP"]; break;
                    case "IO": outputs = outputs & ~Bits(val["OM"]) | Bits(val["IO"]) & Bits(val["OM"]); break;
                }
                return true;
            }
        }

        public override bool? Execute(string m)
        {
            lock (this)
            {
                switch (m)
                {
                    case "ST": if ((val["TM"] & 1) != 0 && GrossCounts < 0) return false; break;
                    case "TMV": mvvTare = GrossMvV; return true;
                    case "RMV": mvvTare = 0; return true;
                    case "IZ": m = "CZ"; break;
                    case "WP": case "SS": case "SDD": return true;
                }
                return base.Execute(m);
            }
        }
    }

    public class TR2 : Device
    {
        bool calMode, gravComp;
        string userData = "";

        public override string Family => "TR2";
        public override int Decimals => 1;
        public override double Unit => 1;
        protected override double Step => 0.1;
        protected override int Span => val["CW"];
        protected override double Factor => gravComp ? (double)val["GF"] / val["GV"] : 1;
        public override double UpdateRate => val["UR"];
        public override uint Status { get { lock (this) return (uint)(1 | (zero != 0 ? 2 : 0) | (tare != 0 ? 4 : 0) | (calMode ? 8 : 0) | (gravComp ? 16 : 0)); } }

        public override void Init()
        {
            Table("FL 0 3 1|UR 5 50 10|NR 0 65535 2|NT 0 65535 10|ZI 0 9999 100|ZR 0 9999 100|ZT 0 255 2|CI -9999 0 -1000|"
                + "CM 0 65535 10000|CW 0 99999 10000|LC 0 65535 0|NS2 1 255 16|EM 0 1 0|ES 0 255 0|CE 0 65535 1|"
                + "GF 9770000 9840000 9806650|GV 9770000 9840000 9806650");
            if (Link == "CAN")
                val["NS2"] = 4000 / Speed;
        }

        public override object Get(string m)
        {
            switch (m)
            {
                case "UD": lock (this) return userData;
                case "TC": return new[] { 0, 0, 1000 };
                case "TV": return new[] { 2, -1, 1000 };
            }
            return base.Get(m);
        }

        // Every write but the password needs cal mode (PW 632111).
        public override bool Set(string m, string arg)
        {
            lock (this)
            {
                if (m == "PW")
                    return (calMode = arg == "632111") || arg == "0";
                if (!calMode || m == "CE" || m == "ES")
                    return false;
                if (m == "UD")
                {
                    userData = arg;
                    return true;
                }
                if ((m == "GF" || m == "GV") && decimal.TryParse(arg, NumberStyles.Number, inv, out decimal g))
                    arg = ((int)(g < 100 ? g * 1000000 : g)).ToString(inv);
                return base.Set(m, arg);
            }
        }

        public override bool? Execute(string m)
        {
            lock (this)
            {
                switch (m)
                {
                    case "EG": case "DG":
                        if (calMode)
                            gravComp = m == "EG";
                        return calMode;
                    case "CG":
                        int adc = Adc;
                        if (!calMode || adc - val["ZC"] < MinSpan)
                            return false;
                        val["GC"] = adc;
                        return true;
                    case "CZ": case "CS":
                        if (!calMode)
                            return false;
                        break;
                }
                return base.Execute(m);
            }
        }
    }
}
