// Stand-in for System.IO.Ports.SerialPort: Mono's never raises DataReceived and names no COMn
// ports, and these machines have no serial devices. Declared in namespace ZENRIVEX, it takes the
// place of the System.IO.Ports type in src/. Its ports are the COMn ports of Devices.All; a line
// written to a port reaches the simulated devices there that run at the port's baud rate, and
// their ASCII replies come back as bytes through DataReceived on another thread.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;

namespace ZENRIVEX
{
    public class SerialPort
    {
        static readonly CultureInfo inv = CultureInfo.InvariantCulture;
        static readonly Dictionary<string, SerialPort> open = new Dictionary<string, SerialPort>();
        static readonly Timer streamTimer = new Timer(_ => Stream(), null, 10, 10);
        static readonly Dictionary<string, string> em100Replies = Formats("DP=P+0000{0}|DS=S+00{0:000}|WT=W+{0}|CI=I{0:+0;-0}|CM1=M+{0}|CM2=M+{0}|"
            + "CM3=M+{0}|MR=M:0000{0}|ZR=R+{0}|ZI=R+{0}|ZT=Z:{0}|ZN=Z:00{0}|TM=T:00{0}|TN=T:00{0}|AZ=Z{0:+0;-0}|"
            + "AG=G{0:+000000;-000000},{1:+000000}|CE=E+{0}|ZC=Z+{0}|GC=G+{0}|CG=G+{0}|OF=F:0000{0}|FPN=P:{0}|BR=B:{0}|AD=A:{0}|"
            + "AA=A:{0}|DX=X:{0}|TD=T+{0}|STR=T:{0}|SBR=B:{0}|NS2=B:{0}|NA=A:{0}|CTR=T:{0}|SYNC=S:{0}|SFQ=F:{0}|A0=A0:{0}|"
            + "A1=A1:{0}|S0=S0:{0}|S1=S1:{0}|H0=H0:{0}|H1=H1:{0}|TE=E:{0}|TL=T+{0}|SD=S+{0}|MT=M+{0}|TW=W+{0}|TI=T+{0}|"
            + "HT=T+{0}|RW=R+{0}|DT=T+{0}|TT=T+{0}|TS=T+{0}|FM=M:{0}|FL=F:{0}|UR=U:{0}|NR=R+{0}|NT=T+{0}|IF=IF:{0}|"
            + "RS=S+{0}|FFV=V:{0:00}.{1:00}|" + string.Join("|", Enumerable.Range(1, 21).Select(n => $"PD{n}=P{n}:+{{0}}")));
        static readonly Dictionary<string, string> tr2Replies = Formats("RS=S:{0}|FPN=P:{0}|FFV=V:{0:00}{1:00}|CE=E+{0}|ZC=Z+{0}|"
            + "GC=G+{0}|NR=R+{0}|NT=T+{0}|CW=S+{0}|CI=I{0}|CM=M+{0}|ZR=R+{0}|ZI=R+{0}|ZT=Z:{0}|GF=F+{0}|GV=V+{0}|FL=F+{0}|"
            + "UR=U+{0}|NS2=B {0}|EM=E:{0}|TC=C:{0}:{1}:{2}|TV=V:{0}:{1}:{2}|UD=U:{0}|ES=E:{0}|LC=L+{0}");

        readonly Queue<byte> rx = new Queue<byte>();
        readonly StringBuilder tx = new StringBuilder();
        readonly object order = new object(), raising = new object();
        readonly Queue<Action> sent = new Queue<Action>();
        string openName;

        /// <summary>
        /// PortName can be changed while the port is open, and only openName keeps the opened port.
        /// System.IO.Ports throws InvalidOperationException when PortName is set on an open port.
        /// </summary>
        public string PortName { get; set; } = "COM1";
        public int BaudRate { get; set; } = 9600;
        /// <summary>
        /// DataBits, Parity and StopBits are stored but never read; only BaudRate decides which
        /// simulated devices receive a line.
        /// </summary>
        public int DataBits { get; set; } = 8;
        public Parity Parity { get; set; }
        public StopBits StopBits { get; set; } = StopBits.One;
        public bool IsOpen => openName != null;
        public event SerialDataReceivedEventHandler DataReceived;

        static Dictionary<string, string> Formats(string table) => table.Split('|').ToDictionary(e => e.Substring(0, e.IndexOf('=')), e => e.Substring(e.IndexOf('=') + 1));

        public static string[] GetPortNames() => Devices.All.Where(d => d.Link != "CAN").Select(d => d.Port).Distinct().ToArray();

        public void Open()
        {
            if (IsOpen)
                throw new InvalidOperationException("The port is already open.");
            if (!GetPortNames().Contains(PortName))
                throw new IOException($"The port '{PortName}' does not exist.");
            lock (open)
            {
                if (open.ContainsKey(PortName))
                    throw new UnauthorizedAccessException($"Access to the port '{PortName}' is denied.");
                open[PortName] = this;
            }
            openName = PortName;
        }

        public void Close()
        {
            lock (open)
                if (IsOpen)
                    open.Remove(openName);
            openName = null;
            DiscardInBuffer();
        }

        /// <summary>
        /// This stub gives the queued count even on a closed port, whereas the .NET SerialPort
        /// throws InvalidOperationException there.
        /// </summary>
        public int BytesToRead { get { lock (rx) return rx.Count; } }

        /// <summary>
        /// Returns -1 at once when nothing is queued. The .NET SerialPort blocks until a byte
        /// arrives and throws TimeoutException after ReadTimeout.
        /// </summary>
        public int ReadByte() { lock (rx) return rx.Count > 0 ? rx.Dequeue() : -1; }

        /// <summary>
        /// This stub discards on a closed port without complaint, unlike the .NET SerialPort, which
        /// throws InvalidOperationException.
        /// </summary>
        public void DiscardInBuffer() { lock (rx) rx.Clear(); }

        public void Write(string text)
        {
            if (!IsOpen)
                throw new InvalidOperationException("The port is closed.");
            string name = openName;
            int baud = BaudRate;
            // Pool threads may start in any order; each sends the oldest write, as a line keeps its order.
            lock (sent) sent.Enqueue(() => Transmit(name, baud, text));
            ThreadPool.QueueUserWorkItem(_ => { lock (order) { Action a; lock (sent) a = sent.Dequeue(); a(); } });
        }

        // Each CR-terminated line goes to every device on the port at this baud rate; a reply
        // arrives after about the time its characters take on the line.
        void Transmit(string name, int baud, string text)
        {
            tx.Append(text);
            for (int cr; (cr = tx.ToString().IndexOf('\r')) >= 0; tx.Remove(0, cr + 1))
            {
                string line = tx.ToString(0, cr).Trim();
                foreach (Device d in Devices.On(name).Where(d => d.Speed == baud).ToList())
                {
                    string reply = Answer(d, line);
                    if (reply == null)
                        continue;
                    Thread.Sleep(Math.Max(5, (line.Length + reply.Length + 2) * 10000 / baud));
                    Deliver(reply + "\r");
                }
            }
        }

        void Deliver(string text)
        {
            if (!IsOpen)
                return;
            lock (rx)
                foreach (char c in text)
                    rx.Enqueue((byte)c);
            lock (raising)
                DataReceived?.Invoke(this, null);
        }

        // The device's reply to one command line, or null when it stays silent. Any line stops a
        // stream; OP <address> selects one device and only the selected device answers.
        static string Answer(Device d, string line)
        {
            int sp = line.IndexOf(' ');
            string m = sp < 0 ? line : line.Substring(0, sp), arg = sp < 0 ? null : line.Substring(sp + 1).Trim();
            if (m == "NS" && arg != null && arg.StartsWith("2"))
            {
                m = "NS2";
                arg = arg.Substring(1).Trim();
            }
            if (arg == "")
                arg = null;
            d.Streaming = null;
            if (m == "OP")
            {
                d.Selected = d is TR2 || int.TryParse(arg, out int a) && a == d.Address;
                return d.Selected == true ? "OK" : null;
            }
            if (!(d.Selected ?? d.Link == "RS232") && !(m == "AA" && d.Link == "RS232") || line == "")
                return null;
            if (m == "SG" || m == "SN" || m == "SX" || m == "SMV")
            {
                d.Streaming = m == "SG" ? "GG" : m == "SN" ? "GN" : m == "SX" ? "GS" : "GMV";
                d.StreamStart = DateTime.UtcNow;
                d.Streamed = 0;
                return null;
            }
            if (arg != null)
                return d.Set(m, arg) ? "OK" : "ERR";
            string reply = Reading(d, m);
            bool? done = reply == null ? d.Execute(m) : null;
            if (reply != null || done != null)
                return reply ?? (done == true ? "OK" : "ERR");
            object v = d.Get(m);
            if (v == null)
                return "ERR";
            if (m == "SP")
                return "T+" + Weight(d, (int)v * d.Unit).Substring(1);
            if (m == "GF" || m == "GV")
                v = ((int)v / 1000000m).ToString(inv);
            if (!(d is TR2 ? tr2Replies : em100Replies).TryGetValue(m, out string format))
                format = m + ":{0}";
            return string.Format(inv, format, v is int[] arr ? arr.Cast<object>().ToArray() : new[] { v });
        }

        static string Reading(Device d, string m)
        {
            uint status = d.Status;
            switch (m)
            {
                case "GG": return "G" + Weight(d, d.Gross);
                case "GN": return "N" + Weight(d, d.Net);
                case "GT": return "T" + Weight(d, d.Tare);
                case "GS": return "S+" + d.Adc;
                case "IS": return d is TR2 ? "S:" + status : $"S:{status >> 8 & 0xFF:000}000";
                case "GMV": return d is TR2 ? null : "M" + d.MvV.ToString("+0;-0", inv);
                case "GW": return d is TR2 ? null : "W" + Weight(d, d.Gross) + Weight(d, d.Net) + $"{status >> 8 & 0xFF:X2}00";
            }
            return null;
        }

        static string Weight(Device d, double w) => (w < 0 ? "-" : "+") + Math.Abs(w).ToString("F" + d.Decimals, inv).PadLeft(7, '0');

        // Streams readings at the device's update rate, as far as the baud rate carries them.
        static void Stream()
        {
            if (!Monitor.TryEnter(streamTimer))
                return;
            try
            {
                foreach (Device d in Devices.All.Where(d => d.Streaming != null))
                {
                    SerialPort p;
                    lock (open)
                        open.TryGetValue(d.Port, out p);
                    string line = Reading(d, d.Streaming ?? "");
                    if (p == null || p.BaudRate != d.Speed || line == null)
                        continue;
                    double rate = Math.Min(d.UpdateRate, d.Speed / 10.0 / (line.Length + 1));
                    long due = (long)((DateTime.UtcNow - d.StreamStart).TotalSeconds * rate);
                    d.Streamed = Math.Max(d.Streamed, due - 50);
                    var text = new StringBuilder();
                    for (; d.Streamed < due; d.Streamed++)
                        text.Append(line).Append('\r');
                    if (text.Length > 0)
                        p.Deliver(text.ToString());
                }
            }
            finally
            {
                Monitor.Exit(streamTimer);
            }
        }
    }

    public abstract partial class Device
    {
        // Serial front-end state: selected by OP (RS232 devices answer until deselected), and
        // the reading being streamed after SG/SN/SX/SMV.
        internal bool? Selected;
        internal string Streaming;
        internal DateTime StreamStart;
        internal long Streamed;
    }
}
