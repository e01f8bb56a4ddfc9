using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Arction.WinForms.Charting;


namespace ZENRIVEX
{
    static class Program
    {
        [DllImport("user32.dll")]
        private static extern bool SetProcessDPIAware();


        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            LightningChartUltimate.SetDeploymentKey("YOUR_LIGHTNINGCHART_DEPLOYMENT_KEY");

            // Version 6 and later is where the user32 DPI-awareness call exists, so it is skipped
            // on older Windows and where there is no user32 (Mono on Linux).
            if (Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major >= 6)
            {
                // This must run before any form is created, or window scaling is already fixed.
                SetProcessDPIAware();
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());



        }
    }
}
