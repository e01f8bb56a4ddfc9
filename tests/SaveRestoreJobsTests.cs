/*
 * Drives the Save/Restore tab, the About box and File > Exit of the live main window through the
 * shared fixture, then checks what reached the Device objects and the registry. SaveRestoreUi
 * holds the steps the tests share. Connect empties the connection list, connects one device and
 * opens Save/Restore for it. Read and Write tick groups or set the script, press the device
 * buttons and wait for the status bar text. ClickModal and Answer work as a pair: the first clicks
 * a button whose modal dialog would block, and the second finds that dialog by title and presses
 * one of its buttons.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace ZENRIVEX.Tests
{
    /// <summary>
    /// The Save/Restore tab, About and Exit, driven through the main window on the stand-in
    /// devices (COM1 EM100-C RS232 9600, COM3 TR2 115200, PCAN_USBBUS1 EM100 nodes 1-3,
    /// PCAN_USBBUS2 TR2 at 250k).
    /// </summary>
    public abstract class SaveRestoreUi
    {
        protected readonly AppFixture app;

        protected SaveRestoreUi(AppFixture app) { this.app = app; }

        protected T C<T>(string name) => app.Get<T>(name);
        protected string Txt(string name) => app.Ui(() => C<Control>(name).Text);
        /// <summary>
        /// Polls the status-bar label until it shows exactly this text, for up to ms milliseconds
        /// (10 s by default), and returns false on timeout so callers can assert on the result.
        /// </summary>
        protected bool WaitStatus(string text, int ms = 10000) => app.WaitFor(() => C<ToolStripStatusLabel>("statusStripLabel").Text == text, ms);
        protected void Tab(string page) => app.Ui(() => { C<TabControl>("tabControl").Focus(); C<TabControl>("tabControl").SelectedTab = C<TabPage>(page); });

        /// <summary>Connects one device from the Connections tab (after removing all) and opens the Save/Restore tab for it.</summary>
        protected void Connect(bool tr2, bool can, string port, string speed, int address = 1)
        {
            // The whole setup runs as one UI-thread call, so every combo box is set before Connect
            // is pressed.
            app.Ui(() =>
            {
                Tab("tpConnections");
                // Removing all first leaves the new device as the only row, which the count of 1
                // below depends on.
                C<Button>("btnRemoveAll").PerformClick();
                C<TabControl>("tabControlNewDevice").SelectedTab = C<TabPage>(tr2 ? "tabPageDeviceTR2Catalog" : "tabPageDeviceEM100");
                // On both pages index 1 of the connection-type box picks CAN and index 0 the
                // serial link.
                C<ComboBox>(tr2 ? "cbConnectionTypeTR2" : "cbConnectionType").SelectedIndex = can ? 1 : 0;
                if (!tr2)
                {
                    // Only the EM100 page has the physical-connection and address boxes, and index
                    // 0 there is RS232; the address is picked by its exact text.
                    if (!can) C<ComboBox>("cbPhysicalConnection").SelectedIndex = 0;
                    C<ComboBox>("cbAddress").SelectedIndex = C<ComboBox>("cbAddress").FindStringExact(address.ToString());
                }
                ComboBox ports = C<ComboBox>(tr2 ? "cbPortTR2" : "cbPort"), speeds = C<ComboBox>(tr2 ? "cbSpeedTR2" : "cbSpeed");
                // FindString picks the first item that starts with the given text, so a prefix
                // such as 250 is enough.
                ports.SelectedIndex = ports.FindString(port);
                speeds.SelectedIndex = speeds.FindString(speed);
                C<Button>("btnConnect").PerformClick();
            });
            // Connecting finishes later, so the test waits for the single row and then selects it,
            // so that the Save/Restore tab works on that device.
            Assert.True(app.WaitFor(() => C<ListView>("lvConnections").Items.Count == 1));
            app.Ui(() => C<ListView>("lvConnections").Items[0].Selected = true);
            Tab("tpSaveRestoreSettings");
        }

        /// <summary>Clicks a button that opens a modal dialog, without waiting for the dialog to close.</summary>
        protected void ClickModal(Action click) => app.Form.BeginInvoke(click);

        /// <summary>Waits for a dialog with this title, fills in its file name if given, and presses one of its buttons.</summary>
        protected void Answer(string title, string button, string fileName = null)
        {
            Form dlg = null;
            // The dialog is found among the open forms by exact title and visibility, skipping the
            // main form. An empty title matches an untitled message box. The title becomes the
            // assertion message if no dialog appears in time.
            Assert.True(app.WaitFor(() => (dlg = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != app.Form && f.Text == title && f.Visible)) != null), title);
            app.Ui(() =>
            {
                // The file name goes into the first editable (DropDown) combo box of the file
                // dialog.
                if (fileName != null) dlg.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = fileName;
                dlg.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
            });
        }

        /// <summary>
        /// Picks the first device in the read list and ticks each named group box; other boxes keep
        /// their state. Once the status bar says the read finished, it returns the script text.
        /// </summary>
        protected string Read(params string[] groups)
        {
            app.Ui(() =>
            {
                C<ComboBox>("cmbDeviceRead").SelectedIndex = 0;
                foreach (string g in groups) C<CheckBox>(g).Checked = true;
                C<Button>("btnDeviceRead").PerformClick();
            });
            Assert.True(WaitStatus("Parameters Read"));
            return Txt("txbScriptText");
        }

        /// <summary>
        /// Writes the script to the first device in the write list, with or without saving to NVM,
        /// and waits for the status text that matches that choice. It returns the write log, and on
        /// timeout the log is the assertion message.
        /// </summary>
        protected string Write(string script, bool nvm)
        {
            app.Ui(() =>
            {
                C<TextBox>("txbScriptText").Text = script;
                C<ComboBox>("cmbDeviceWrite").SelectedIndex = 0;
                C<CheckBox>("ckb_Device_Save_To_NVM").Checked = nvm;
                C<Button>("btnDeviceWrite").PerformClick();
            });
            Assert.True(WaitStatus(nvm ? "Parameters Written (saved to NVM)" : "Parameters Written (not saved)"), Txt("tbParamsWrittenLog"));
            return Txt("tbParamsWrittenLog");
        }
    }

    [Collection("ui")]
    public class SaveRestoreJobsTests : SaveRestoreUi, IClassFixture<AppFixture>
    {
        public SaveRestoreJobsTests(AppFixture app) : base(app) { }

        [Fact]
        public void ReadsTheTickedGroupsOfAnEm100IntoTheScript()
        {
            Connect(false, false, "COM1", "9600");
            Device d = Devices.On("COM1").First();

            // The script is split on CRLF, with blank lines dropped.
            string[] lines = Read("ckb_EM100_2_Motion_Params").Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

            // The first two lines name the connection and the part number, and the third is
            // skipped. Every later line is one motion parameter with the device's current value,
            // in the order FM, FL, UR, NR, NT.
            Assert.Equal(new[] { "CONNECTION,SERIAL", "FPN,EM100-C" }, lines.Take(2));
            Assert.Equal(new[] { "FM", "FL", "UR", "NR", "NT" }.Select(m => m + "," + d.Get(m)), lines.Skip(3));
        }

        [Fact]
        public void SavesTheScriptToCsvAndListsTheBadLinesOfALoadedOne()
        {
            Connect(false, false, "COM1", "9600");
            Device d = Devices.On("COM1").First();
            // FL is set to 2 on the device so that the end of the test can show the faulty script
            // never reached it.
            d.Set("FL", "2");
            // Random names in the temp folder keep runs apart; both files are deleted at the end.
            string saved = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv"), bad = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
            app.Ui(() => C<TextBox>("txbScriptText").Text = "FL,4\r\nNR,7\r\n");

            ClickModal(() => C<Button>("btnFileSaveAs").PerformClick());
            // The file dialog is answered with the path, then an untitled box is confirmed with
            // OK. The file must hold the script text exactly.
            Answer("Save CSV File", "Save", saved);
            Answer("", "OK");
            Assert.Equal("FL,4\r\nNR,7\r\n", File.ReadAllText(saved));

            // One good line, one unknown command and one non-numeric parameter. Loading the file
            // must list only the two bad lines, each under its own message, and switch to the
            // errors tab.
            File.WriteAllText(bad, "FL,4\r\nXX,1\r\nNR,abc\r\n");
            ClickModal(() => C<Button>("btnFileBrowse").PerformClick());
            Answer("Open", "Open", bad);
            Assert.True(WaitStatus("CSV file contains errors"));
            string errors = Txt("txbScriptErrorText");
            Assert.Contains("XX,1", errors.Split('\n').Single(l => l.Contains("Command not recognised")));
            Assert.Contains("NR,abc", errors.Split('\n').Single(l => l.Contains("Incorrect Parameter")));
            Assert.DoesNotContain("FL,4", errors);
            Assert.Equal("tabPageSaveRestoreErrors", app.Ui(() => C<TabControl>("tabControlSaveRestoreLogs").SelectedTab.Name));

            app.Ui(() => C<ComboBox>("cmbDeviceWrite").SelectedIndex = 0);
            // With errors listed, the write ends at the Errors detected dialog: the write log
            // stays empty and FL on the device keeps its value of 2.
            ClickModal(() => C<Button>("btnDeviceWrite").PerformClick());
            Answer("Errors detected", "OK");
            Assert.Equal("", Txt("tbParamsWrittenLog"));
            Assert.Equal(2, d.Get("FL"));
            File.Delete(saved);
            File.Delete(bad);
        }

        [Fact]
        public void WritesAScriptToAnEm100OverCanopenAndReadsItBack()
        {
            // An EM100 at node 1 on the first CAN bus at 250k.
            Connect(false, true, "PCAN USB Bus 1", "250", 1);
            Device d = Devices.On("PCAN_USBBUS1").First(x => x.Address == 1);

            string log = Write("CONNECTION,CANOPEN\r\nCI,-500\r\nNR,7\r\n", true);

            // After the two header lines, the log echoes each script line with = OK, then CS and
            // WP, then the status text. The CONNECTION line is not echoed as a write.
            Assert.Equal(new[] { "CI,-500 = OK", "NR,7 = OK", "CS, = OK", "WP, = OK", "Parameters Written (saved to NVM)" }, log.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).Skip(2));
            Assert.Equal(-500, d.Get("CI"));
            Assert.Equal(7, d.Get("NR"));
            // Reading the calibration and motion groups back must show both written values in the
            // script.
            string script = Read("ckb_EM100_1_Cal_Params", "ckb_EM100_2_Motion_Params");
            Assert.Contains("\r\nCI,-500\r\n", script);
            Assert.Contains("\r\nNR,7\r\n", script);
        }

        [Fact]
        public void WritesUserDataAloneToATr2OverCanBetweenUnlockAndLock()
        {
            Connect(true, true, "PCAN USB Bus 2", "250");
            Device d = Devices.On("PCAN_USBBUS2").First();
            // The tick count makes the text differ on each run, so a value left on the device from
            // an earlier run cannot pass.
            string text = "restored user data " + DateTime.Now.Ticks % 1000000;

            string log = Write("UD," + text + "\r\n", true);

            // A lone UD line is wrapped: the log starts with PW_Enabled and ends with CS,
            // PW_Disabled and the status text.
            string[] lines = log.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).Skip(2).ToArray();
            Assert.Equal("PW_Enabled, = OK", lines.First());
            Assert.Equal(new[] { "CS, = OK", "PW_Disabled, = OK", "Parameters Written (saved to NVM)" }, lines.Skip(lines.Length - 3));
            Assert.Equal(text, d.Get("UD"));
            // Status bit mask 8, which the TR2 weighing test sets with the cal-mode box, must be
            // clear again after the write.
            Assert.Equal(0u, d.Status & 8);
            Assert.Contains("\r\nUD," + text + "\r\n", Read("ckb_TR2_UserData_Params"));
        }

        [Fact]
        public void HelpAboutShowsTheTitleBarNameAndVersion()
        {
            // About is modal, so it is clicked through ClickModal and then found by its type.
            ClickModal(() => C<ToolStripMenuItem>("helpAboutToolStripMenuItem").PerformClick());
            AboutDialog about = null;
            Assert.True(app.WaitFor(() => (about = Application.OpenForms.OfType<AboutDialog>().FirstOrDefault()) != null));

            // The dialog holds a single label, whose text must equal the main window title.
            Assert.Equal(app.Ui(() => app.Form.Text), app.Ui(() => about.Controls.OfType<Label>().Single().Text));
            Answer("About ZENRIVEX", "OK");
            Assert.True(app.WaitFor(() => !Application.OpenForms.OfType<AboutDialog>().Any()));
        }
    }

    [Collection("ui")]
    public class FileExitTests : SaveRestoreUi, IClassFixture<AppFixture>
    {
        public FileExitTests(AppFixture app) : base(app) { }

        [Fact]
        public void ExitWritesTheWindowPositionAndConnectionsToTheRegistry()
        {
            // A TR2 on COM3 at 115200 over RS232 is the one connection that Exit should save.
            Connect(true, false, "COM3", "115200");
            app.Ui(() => app.Form.Location = new Point(123, 77));

            // Exit closes and disposes the main form, so the test polls IsDisposed directly with
            // SpinUntil, for up to 10 s.
            ClickModal(() => C<ToolStripMenuItem>("exitToolStripMenuItem").PerformClick());
            Assert.True(SpinWait.SpinUntil(() => app.Form.IsDisposed, 10000));

            // The registry key and value names are read from MainForm's private constants by
            // reflection, so the test follows them if they change.
            string Const(string name) => (string)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).GetRawConstantValue();
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(Const("REG_KEY_ZENRIVEX")))
            {
                // The position is stored as whole numbers and comes back as boxed ints that match
                // 123 and 77.
                Assert.Equal(123, key.GetValue(Const("REG_KEY_LEFT")));
                Assert.Equal(77, key.GetValue(Const("REG_KEY_TOP")));
                // The single saved entry is semicolon-separated: link type, port, speed, address 0
                // and part number, followed by fields this check ignores.
                using (RegistryKey list = key.OpenSubKey(Const("REG_CONNECTIONS_SUBKEY")))
                    Assert.StartsWith("RS232;COM3;115200;0;TR2-A;", (string)list.GetValue(list.GetValueNames().Single()));
            }
        }
    }
}
