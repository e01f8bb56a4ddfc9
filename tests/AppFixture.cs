using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using ZENRIVEX;

namespace ZENRIVEX.Tests
{
    /// <summary>
    /// Runs the program's main window on its own UI thread, as Program.Main does, with the
    /// program's registry settings cleared first.
    /// </summary>
    public sealed class AppFixture : IDisposable
    {
        public MainForm Form;
        private readonly Thread ui;
        static readonly string deviceFile = Path.GetTempFileName();

        public AppFixture()
        {
            Registry.CurrentUser.DeleteSubKeyTree("SOFTWARE\\Fensaren UK Ltd.", false);
            var shown = new ManualResetEvent(false);
            ui = new Thread(() =>
            {
                Form = new MainForm();
                Form.Shown += (s, e) => shown.Set();
                Run(Form);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            if (!shown.WaitOne(60000)) throw new TimeoutException("main window not shown");
        }

        /// <summary>
        /// Shows the window and runs its messages until it is closed. Mono's Application.Run can lose
        /// its quit message when windows run on one thread after another in a process, and a loop
        /// left running takes the next window's X events and hangs it; this loop ends with its window.
        /// </summary>
        public static void Run(Form form)
        {
            form.Show();
            while (!form.IsDisposed)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        /// <summary>Puts these devices (lines as in stubs/devices.txt) on the stand-in ports and channels.</summary>
        public static void LoadDevices(string lines)
        {
            File.WriteAllText(deviceFile, lines);
            Devices.All = Devices.Load(deviceFile);
            // the adaptor scan runs once per process: repeat it in case it ran on a device file without CAN lines
            typeof(PCANBus).GetProperty("adaptor_IsAvailable").SetValue(null, PCANBus.Get_Available_PCAN_USB_Interfaces());
        }

        public T Ui<T>(Func<T> f) => (T)Form.Invoke(f);

        public void Ui(Action a) => Form.Invoke(a);

        /// <summary>A private field of the main window, read on the UI thread.</summary>
        public T Get<T>(string name) => Ui(() => (T)typeof(MainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Form));

        /// <summary>Calls a private method of the main window on the UI thread.</summary>
        public object Call(string name, params object[] args) => Ui(() => typeof(MainForm).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(Form, args));

        /// <summary>Waits, with the UI thread free, until the condition holds on the UI thread.</summary>
        public bool WaitFor(Func<bool> condition, int timeoutMs = 10000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (DateTime.Now < end)
            {
                if (Ui(condition)) return true;
                Thread.Sleep(50);
            }
            return false;
        }

        public void Dispose()
        {
            if (!Form.IsDisposed) Ui(() => Form.Close());
            ui.Join(10000);
        }
    }
}
