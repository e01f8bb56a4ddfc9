/*
 * Drives the main window through its controls over CAN connections and compares what it shows and
 * writes with the device models in Devices.All. It also checks the CANopen and TR2 connection
 * classes directly at the frame level. Each UI test class gets its own AppFixture through
 * IClassFixture, and the CanUi constructor reloads the default device set before every test. Tests
 * reach private controls by field name through AppFixture.Get, act on them inside app.Ui on the UI
 * thread, and wait on the status line or a control for slow operations. All classes share the "ui"
 * collection, so xUnit runs them one after another rather than in parallel.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Peak.Can.Basic;
using Xunit;

namespace ZENRIVEX.Tests
{
    /// <summary>
    /// Drives the main window over the CAN stand-in (stubs/devices.txt: PCAN_USBBUS1 250k EM100-C/F/A
    /// at nodes 1-3, PCAN_USBBUS2 250k TR2). Device values are read back from the stand-in models.
    /// </summary>
    public abstract class CanUi
    {
        /// <summary>
        /// Shared by every test of one class, with a window that stays open between them, so each
        /// test first puts the window in the state it needs, as Connect does with Remove All.
        /// </summary>
        protected readonly AppFixture app;

        /// <summary>
        /// xUnit builds a new instance for each test method, so this constructor, and the device
        /// reload in it, runs once per test.
        /// </summary>
        protected CanUi(AppFixture app)
        {
            this.app = app;
            // Devices.All is replaced, so model values changed by an earlier test (NR, tare,
            // calibration) do not carry over.
            FreshDevices();
        }

        /// <summary>Each test starts on a fresh set of the default stand-in devices, CAN nodes included.</summary>
        public static void FreshDevices() => AppFixture.LoadDevices("RS232 COM1 9600 EM100-C 1\nRS485 COM2 115200 EM100-C 1\nRS485 COM2 115200 EM100-F 2\nRS485 COM2 115200 EM100-A 3\nRS232 COM3 115200 TR2-A 0\n"
                + "CAN PCAN_USBBUS1 250 EM100-C 1\nCAN PCAN_USBBUS1 250 EM100-F 2\nCAN PCAN_USBBUS1 250 EM100-A 3\nCAN PCAN_USBBUS2 250 TR2-A 0\n");

        /// <summary>
        /// Finds a MainForm field by its declared name, not by Control.Name; app.Get does the
        /// reflection on the UI thread.
        /// </summary>
        protected T C<T>(string name) => app.Get<T>(name);
        /// <summary>
        /// Reads Text on the UI thread; C is called inside the same delegate, so there is no second
        /// thread hop.
        /// </summary>
        protected string Txt(string name) => app.Ui(() => C<Control>(name).Text);
        protected string Status => app.Ui(() => C<ToolStripStatusLabel>("statusStripLabel").Text);
        /// <summary>
        /// Uses Contains, not equality, so a status left over from an earlier step that already
        /// holds the text passes at once; Write below clears the label for that reason.
        /// </summary>
        protected bool WaitStatus(string text, int ms = 5000) => app.WaitFor(() => C<ToolStripStatusLabel>("statusStripLabel").Text.Contains(text), ms);
        /// <summary>
        /// First throws if no model has that port and address, for example after LoadDevices with a
        /// file that lacks the port.
        /// </summary>
        protected static Device Dev(string port, int address) => Devices.All.First(d => d.Port == port && d.Address == address);
        /// <summary>
        /// With FreshDevices, node 1 is the EM100-C, node 2 the EM100-F and node 3 the EM100-A on
        /// the first adaptor.
        /// </summary>
        protected static Device Em100(int node) => Dev("PCAN_USBBUS1", node);
        /// <summary>
        /// The TR2 sits at address 0 on the second adaptor, which is why Connect reads node 0 as
        /// the TR2.
        /// </summary>
        protected static Device Tr2 => Dev("PCAN_USBBUS2", 0);
        /// <summary>
        /// Unparseable text gives NaN, so a check such as Math.Abs(x) &lt; 0.15 is false rather
        /// than an exception; "Wait ..." keeps a WaitFor polling. The parse follows the current
        /// culture.
        /// </summary>
        protected static double Number(string text) => double.TryParse(text, out double d) ? d : double.NaN;
        /// <summary>
        /// Column positions as the tests use them: 0 model, 1 serial number, 3 port, 4 speed, 5
        /// address, 6 connection state, 7 polled value.
        /// </summary>
        protected string Cell(int row, int col) => app.Ui(() => C<ListView>("lvConnections").Items[row].SubItems[col].Text);
        /// <summary>
        /// Reads a public or private instance field of any object, such as a dialog's control;
        /// reading the field needs no UI thread, but work on the control it returns is wrapped in
        /// app.Ui.
        /// </summary>
        protected static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);

        /// <summary>
        /// Joins the terminal lines with newlines, so Contains, regexes and EndsWith (which checks
        /// the newest line) work on the whole log.
        /// </summary>
        protected string Terminal => app.Ui(() => string.Join("\n", C<ListBox>("lbCanOpenTerm").Items.Cast<object>()));

        /// <summary>
        /// Picks the first command whose displayed text holds the given text; First throws if none
        /// does, so callers pass unique fragments such as "(NR)".
        /// </summary>
        protected void SelectCommand(string text) => app.Ui(() =>
        {
            var lb = C<ListBox>("lbCanOpenCmds");
            lb.SelectedIndex = Enumerable.Range(0, lb.Items.Count).First(i => lb.GetItemText(lb.Items[i]).Contains(text));
        });

        /// <summary>
        /// Assigns the command to a CAN terminal shortcut in the dialog, then presses the shortcut with
        /// line numbers, the command shown and logging to the file turned on.
        /// </summary>
        protected void PressAssignedShortcut(int slot, string command, string buttonText, string log)
        {
            // BeginInvoke queues the click and returns without waiting for its handler, leaving
            // the test thread free to find and drive the dialog the click opens.
            app.Form.BeginInvoke((Action)(() => C<Button>("btnCanTermAssign").PerformClick()));
            CanShortcutsForm dialog = null;
            // The dialog is polled for in Application.OpenForms; the assignment inside the
            // condition keeps the instance found.
            Assert.True(app.WaitFor(() => (dialog = Application.OpenForms.OfType<CanShortcutsForm>().FirstOrDefault()) != null));
            app.Ui(() =>
            {
                // Slots are one-based while the array is zero-based: slot 8 uses cbShortcut[7].
                ComboBox box = Field<ComboBox[]>(dialog, "cbShortcut")[slot - 1];
                // FindIndex gives -1 when no entry matches, which leaves the combo box with no
                // selection.
                box.SelectedIndex = box.Items.Cast<BoxItem>().ToList().FindIndex(b => b.displayTxt.Contains(command));
                dialog.AcceptButton.PerformClick();
            });
            // The button text takes the form "&slot: name", the & marking the keyboard mnemonic;
            // on failure the current text is shown.
            Assert.True(app.WaitFor(() => C<Button>("btnCanTermShort" + slot).Text == buttonText), Txt("btnCanTermShort" + slot));

            // Deleting the log first means the file read afterwards holds only lines from this
            // press.
            File.Delete(log);
            app.Ui(() =>
            {
                // Line numbers and the shown request are turned on before the press, so both the
                // request and its reply carry a numbered line.
                C<CheckBox>("cbCanTermLineNums").Checked = true;
                C<CheckBox>("cbCanTermShowCmd").Checked = true;
                C<TextBox>("tbCanTermFileName").Text = log;
                C<CheckBox>("cbCanTermLog").Checked = true;
                C<Button>("btnCanTermShort" + slot).PerformClick();
            });
        }

        /// <summary>
        /// Also called from inside app.Ui in Connect; Control.Invoke on the owning thread runs the
        /// delegate directly, so the nesting does not block.
        /// </summary>
        protected void Tab(string page) => app.Ui(() => { C<TabControl>("tabControl").Focus(); C<TabControl>("tabControl").SelectedTab = C<TabPage>(page); });

        /// <summary>Adds one CAN connection from the Connections tab (EM100 node, or the TR2 when node is 0), after removing all.</summary>
        protected void Connect(int node, bool keep = false)
        {
            // Node 0 stands for the TR2 throughout this method.
            bool tr2 = node == 0;
            // With keep the new row is appended after the existing ones, so rows is both the old
            // count and the new row's index; without keep, Remove All empties the list and the row
            // is 0.
            int rows = keep ? app.Ui(() => C<ListView>("lvConnections").Items.Count) : 0;
            // Evaluated on the UI thread, either through app.Ui or inside WaitFor.
            Func<bool> added = () => C<ListView>("lvConnections").Items.Count == rows + 1;
            // as a user would, Connect is pressed once more after a failed attempt
            for (int attempt = 0; attempt == 0 || attempt < 2 && !app.Ui(added); attempt++)
            {
                app.Ui(() =>
                {
                    Tab("tpConnections");
                    // On a second attempt with keep false, Remove All runs again, so rows stays 0.
                    if (!keep) C<Button>("btnRemoveAll").PerformClick();
                    C<TabControl>("tabControlNewDevice").SelectedTab = C<TabPage>(tr2 ? "tabPageDeviceTR2Catalog" : "tabPageDeviceEM100");
                    if (tr2)
                    {
                        // Position 1 picks the CAN connection type, as the PCAN port shown
                        // afterwards in the row confirms.
                        C<ComboBox>("cbConnectionTypeTR2").SelectedIndex = 1;
                        // Position 1 of the TR2 port list is shown in the row as "PCAN Bus 2",
                        // where the TR2 model sits.
                        C<ComboBox>("cbPortTR2").SelectedIndex = 1;
                        C<ComboBox>("cbSpeedTR2").SelectedIndex = 3;           // 250 kbps (no 10 kbps for a TR2)
                    }
                    else
                    {
                        C<ComboBox>("cbConnectionType").SelectedIndex = 1;
                        // The position comes from PCANBus for the 250 kbps rate, so the order of
                        // the EM100 speed list is not hard-coded here.
                        C<ComboBox>("cbSpeed").SelectedIndex = PCANBus.GetSpeed_Index(TPCANBaudrate.PCAN_BAUD_250K);
                        // The address list is zero-based: node 1 is position 0, node 3 position 2.
                        C<ComboBox>("cbAddress").SelectedIndex = node - 1;
                    }
                    C<Button>("btnConnect").PerformClick();
                });
                // Waits for either outcome without asserting; the loop condition decides whether
                // to press Connect again, and the asserts below decide the result.
                app.WaitFor(() => added() || C<ToolStripStatusLabel>("statusStripLabel").Text.StartsWith("Failed"));
            }
            Assert.True(app.Ui(added), Status);
            // Column 6 of the new row holds its connection state.
            Assert.Equal("Connected", Cell(rows, 6));
        }
    }

    /// <summary>
    /// The "ui" collection keeps these classes from running at the same time, as they share static
    /// state such as Devices.All and the PCANBus handle.
    /// </summary>
    [Collection("ui")]
    public class CanConnectionTests : CanUi, IClassFixture<AppFixture>
    {
        public CanConnectionTests(AppFixture app) : base(app) { }

        [Fact]
        public void AddsEm100CanOpenAndTr2CanConnections()
        {
            Connect(1);
            // The address column shows the node with three digits, so node 1 appears as "001".
            Assert.Equal(new[] { "EM100-C", Em100(1).SerialNo, "PCAN Bus 1", "250 kbps", "001" }, new[] { 0, 1, 3, 4, 5 }.Select(c => Cell(0, c)));
            // Connecting an EM100 over CAN adds the CAN terminal tab to the main window.
            Assert.Contains(C<TabPage>("tpCanTerminal"), app.Ui(() => C<TabControl>("tabControl").TabPages.Cast<TabPage>().ToList()));

            // Without keep, this removes the EM100 row first, so the TR2 row is row 0.
            Connect(0);
            // The speed column is not compared for the TR2.
            Assert.Equal(new[] { "TR2-A", Tr2.SerialNo, "PCAN Bus 2", "000" }, new[] { 0, 1, 3, 5 }.Select(c => Cell(0, c)));
            Assert.Contains(C<TabPage>("tpCalibrationTR2"), app.Ui(() => C<TabControl>("tabControl").TabPages.Cast<TabPage>().ToList()));
        }

        /// <summary>
        /// Searches from Find Devices over the ticked adaptors (positions in the list of those
        /// present) and bit rates (positions from 10 kbps), nodes 1 to lastNode, and waits until
        /// the devices found may be used.
        /// </summary>
        FindDeviceForm Search(int[] buses, int[] speeds, int lastNode)
        {
            // All connections are removed and the EM100 page is shown before Find Devices is
            // opened.
            app.Ui(() => { Tab("tpConnections"); C<Button>("btnRemoveAll").PerformClick(); C<TabControl>("tabControlNewDevice").SelectedTab = C<TabPage>("tabPageDeviceEM100"); });
            // BeginInvoke so the test thread can drive the search dialog while the click handler
            // is still running.
            app.Form.BeginInvoke((Action)(() => C<Button>("btnFindDevice").PerformClick()));
            FindDeviceForm find = null;
            Assert.True(app.WaitFor(() => (find = Application.OpenForms.OfType<FindDeviceForm>().FirstOrDefault()) != null));
            app.Ui(() =>
            {
                foreach (int b in buses) Field<CheckedListBox>(find, "clbBuses").SetItemChecked(b, true);
                foreach (int sp in speeds) Field<CheckedListBox>(find, "clbBusSpeeds").SetItemChecked(sp, true);
                // The last-address list is one-based by node: lastNode 4 is position 3.
                Field<ComboBox>(find, "cbLastCanAddress").SelectedIndex = lastNode - 1;
                Field<Button>(find, "btnSearch").PerformClick();
            });
            // The Close button becoming enabled marks the end of the search; the 20 s limit covers
            // adaptors × rates × nodes, and on failure the dialog's own status is shown.
            Assert.True(app.WaitFor(() => Field<Button>(find, "btnClose").Enabled, 20000), app.Ui(() => Field<ToolStripStatusLabel>(find, "statusStripLabel").Text));
            return find;
        }

        [Fact]
        public void FindsEm100NodesAcrossBusesBitRatesAndNodes()
        {
            // Two adaptors, two rates and nodes 1 to 4 give 16 combinations; only PCAN_USBBUS1 at
            // 250 kbps holds EM100 nodes, so three are listed and the TR2 on the second adaptor is
            // not.
            FindDeviceForm find = Search(new[] { 0, 1 }, new[] { 4, 5 }, 4);          // 250 and 500 kbps
            Assert.Equal(new[] { "EM100-C", "EM100-F", "EM100-A" }, app.Ui(() => find.lvFoundDevices.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray()));

            // Closing the dialog turns the devices found into connection rows.
            app.Ui(() => Field<Button>(find, "btnClose").PerformClick());
            Assert.True(app.WaitFor(() => C<ListView>("lvConnections").Items.Count == 3));
            Assert.Equal(new[] { "001", "002", "003" }, Enumerable.Range(0, 3).Select(r => Cell(r, 5)));
            // The bus is left open on the adaptor and rate where the devices were found.
            Assert.True(PCANBus.IsOpen && PCANBus.m_PcanHandle == PCANBasic.PCAN_USBBUS1 && PCANBus.m_Baudrate == TPCANBaudrate.PCAN_BAUD_250K);
        }

        [Fact]
        public void UsesDevicesFoundOnAnAdaptorThatIsNotTheFirst()
        {
            // Only buses 3 and 4 are present now, so position 1 in the adaptor list is
            // PCAN_USBBUS4; positions count present adaptors, not channel numbers.
            AppFixture.LoadDevices("CAN PCAN_USBBUS3 250 TR2-A 0\nCAN PCAN_USBBUS4 250 EM100-C 1\nCAN PCAN_USBBUS4 250 EM100-F 2\n");
            FindDeviceForm find = Search(new[] { 1 }, new[] { 4 }, 2);               // PCAN USB Bus 4 at 250 kbps

            app.Ui(() => Field<Button>(find, "btnClose").PerformClick());
            Assert.True(app.WaitFor(() => C<ListView>("lvConnections").Items.Count == 2));
            // The main window's port box follows the adaptor on which the devices were found.
            Assert.Equal("PCAN USB Bus 4", app.Ui(() => C<ComboBox>("cbPort").Text));
            Assert.True(PCANBus.IsOpen && PCANBus.m_PcanHandle == PCANBasic.PCAN_USBBUS4);
        }

        [Fact]
        public void PollsNetWeightAndMvVOverCan()
        {
            Connect(1);
            app.Ui(() => C<RadioButton>("rbPollNet").Checked = true);
            // Waits until column 7 parses as a number, that is, until the first poll answer has
            // arrived.
            Assert.True(app.WaitFor(() => double.TryParse(C<ListView>("lvConnections").Items[0].SubItems[7].Text, out _)), Cell(0, 7));
            // The shown net weight must lie within 0.15 of the model's Net value.
            Assert.True(Math.Abs(Em100(1).Net - Number(Cell(0, 7))) < 0.15, Cell(0, 7));

            app.Ui(() => C<RadioButton>("rbPollmVV").Checked = true);
            // The mV/V reading is the model's MvV divided by 10000: a MvV of 12345 must show
            // within 0.0003 of 1.2345.
            Assert.True(app.WaitFor(() => Math.Abs(Number(C<ListView>("lvConnections").Items[0].SubItems[7].Text) - Em100(1).MvV / 10000.0) < 0.0003), Cell(0, 7));
            // Polling is turned off again, since the window is shared by the next tests of this
            // class.
            app.Ui(() => C<RadioButton>("rbPollOff").Checked = true);
        }
    }

    [Collection("ui")]
    public class CanReopenTests : CanUi, IClassFixture<AppFixture>
    {
        public CanReopenTests(AppFixture app) : base(app) { }

        [Fact]
        public void ReopensTheCanListAtTheNextStart()
        {
            // Two rows result: node 1 first, then node 3 appended with keep.
            Connect(1);
            Connect(3, keep: true);
            // Closing the fixture's window disposes it, so AppFixture.Dispose later skips its own
            // Close; it also ends the message loop in AppFixture.Run.
            app.Ui(() => app.Form.Close());
            // Closing the main window closes the CAN bus.
            Assert.False(PCANBus.IsOpen);

            // A second window runs on its own STA thread as in AppFixture, but without clearing
            // the registry, so what the first window saved stays available.
            MainForm next = null;
            var shown = new ManualResetEvent(false);
            var ui = new Thread(() => { next = new MainForm(); next.Shown += (s, e) => shown.Set(); AppFixture.Run(next); });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            Assert.True(shown.WaitOne(60000));
            try
            {
                var list = Field<ListView>(next, "lvConnections");
                // Lists each row as "model;address;state", rows joined by "|", read on the new
                // window's thread.
                string Rows() => (string)next.Invoke((Func<string>)(() => string.Join("|", list.Items.Cast<ListViewItem>().Select(i => $"{i.Text};{i.SubItems[5].Text};{i.SubItems[6].Text}"))));
                DateTime end = DateTime.Now.AddSeconds(10);
                while (Rows() != "EM100-C;001;Connected|EM100-A;003;Connected" && DateTime.Now < end) Thread.Sleep(50);
                // Asserted after the wait loop so that a failure reports the rows actually shown.
                Assert.Equal("EM100-C;001;Connected|EM100-A;003;Connected", Rows());
                Assert.True(PCANBus.IsOpen && PCANBus.m_PcanHandle == PCANBasic.PCAN_USBBUS1);
            }
            finally
            {
                // Runs even when an assertion fails, so the second window, its thread and its bus
                // are not left open for later tests; Join waits up to 10 s.
                next.Invoke((Action)(() => next.Close()));
                ui.Join(10000);
            }
        }
    }

    [Collection("ui")]
    public class CanEm100TabTests : CanUi, IClassFixture<AppFixture>
    {
        public CanEm100TabTests(AppFixture app) : base(app) { }

        [Fact]
        public void WeighingTabShowsWeightAndSetsTare()
        {
            // Node 2 is the EM100-F.
            Connect(2);
            Tab("tpWeighing");
            // "Wait ..." is the placeholder shown until the first weight arrives.
            Assert.True(app.WaitFor(() => C<Label>("labelGross").Text != "Wait ..."));
            app.Ui(() => C<Button>("btnSetTare").PerformClick());
            Assert.True(WaitStatus("Tare set."));
            // After the tare the net weight is near zero and the tare shown matches the gross
            // within 0.15; "Wait ..." parses to NaN and keeps the wait going.
            Assert.True(app.WaitFor(() => Math.Abs(Number(C<Label>("labelNet").Text)) < 0.15 && Math.Abs(Number(C<Label>("lbWeighTare").Text) - Number(C<Label>("labelGross").Text)) < 0.15), Txt("labelNet"));
            Assert.NotEqual(0u, Em100(2).Status & 0x400u);
            app.Ui(() => C<Button>("btnResetTare").PerformClick());
            Assert.True(WaitStatus("Tare reset."));
        }

        [Fact]
        public void CalibrationReadsWritesAndCalibratesSpanAndZero()
        {
            Connect(1);
            Assert.True(Em100(1).Set("WT", "300"));      // a two-byte object, past one byte
            Tab("tpCalibration");
            Assert.True(WaitStatus("Calibration values successfully read."));
            // Both values are read from the model before the edits; CE is expected to rise by one
            // with the NVM write, as the assert below shows.
            int zr = (int)Em100(1).Get("ZR"), tac = (int)Em100(1).Get("CE");
            Assert.Equal(new[] { zr.ToString(), "300" }, new[] { Txt("tbZR"), Txt("udWT") });

            // ZR is raised by one so the written value differs from the one read.
            app.Ui(() => { C<TextBox>("tbZR").Text = (zr + 1).ToString(); C<TextBox>("tbAZ").Text = "3000"; C<CheckBox>("cbSaveToNVM").Checked = true; });
            app.Ui(() => C<Button>("btnSendCals").PerformClick());
            Assert.True(WaitStatus("Calibration values successfully written to NVM."), Status);
            // Get returns boxed ints, hence the object array; with zr 100 and tac 4, the model
            // must hold 101, 3000 and 5.
            Assert.Equal(new object[] { zr + 1, 3000, tac + 1 }, new[] { "ZR", "AZ", "CE" }.Select(m => Em100(1).Get(m)));
            // the values are read back, then the weight is polled again
            Assert.True(app.WaitFor(() => C<TextBox>("tbTAC").Text == (tac + 1).ToString() && C<TextBox>("tbNetWeight").Text != "Wait ..."));

            // Calibration is enabled first, in the same UI call as setting CG and pressing the
            // button.
            app.Ui(() => { C<CheckBox>("cbEnableCalibration").Checked = true; C<TextBox>("tbCG").Text = "20000"; C<Button>("btnCalibrateGain").PerformClick(); });
            Assert.True(WaitStatus("Gain / span calibration successful."), Status);
            Assert.Equal(20000, Em100(1).Get("CG"));
            app.Ui(() => C<Button>("btnCalibrateZero").PerformClick());
            Assert.True(WaitStatus("Zero calibration successful."), Status);
            // N0 formats with group separators of the current culture: a ZC of 12345 shows as
            // "12,345" in English cultures.
            Assert.Equal(((int)Em100(1).Get("ZC")).ToString("N0"), Txt("tbZC"));
        }

        [Fact]
        public void FiltersWriteNoMotionTimeToNvm()
        {
            Connect(1);
            Tab("tpFilters");
            Assert.True(WaitStatus("Filter settings successfully read."));
            // For a non-negative NT, nt % 100 + 1 lies in 1 to 100 and never equals NT: 99 gives
            // 100, 100 gives 1. The same scheme with other moduli picks new values below.
            int nt = (int)Em100(1).Get("NT");
            Assert.Equal(nt, app.Ui(() => (int)C<NumericUpDown>("udNT").Value));
            // The expected samples-per-second box is filled once the filter values are read.
            Assert.NotEqual("", Txt("tbExpectedSPS"));

            app.Ui(() => { C<NumericUpDown>("udNT").Value = nt % 100 + 1; C<CheckBox>("cbSaveFiltersToNVM").Checked = true; C<Button>("btnSendFilterValues").PerformClick(); });
            Assert.True(WaitStatus("successfully written to NVM"), Status);
            Assert.Equal(nt % 100 + 1, Em100(1).Get("NT"));
        }

        [Fact]
        public void FillingWritesPrefillSettingOfEm100F()
        {
            Connect(2);
            Tab("tpFilling");
            Assert.True(WaitStatus("settings successfully read."));
            int pd7 = (int)Em100(2).Get("PD7");
            Assert.Equal(pd7, app.Ui(() => (int)C<NumericUpDown>("udPD7").Value));

            // For example PD7 of 50 becomes 1, and 12 becomes 13.
            app.Ui(() => C<NumericUpDown>("udPD7").Value = pd7 % 50 + 1);
            // Runs the window's private change check by reflection on the UI thread, after the
            // value is set in code and before Send is pressed.
            app.Call("CheckForFillingSettingsChanges");
            app.Ui(() => { C<CheckBox>("cbFillingSettingsSaveToNVM").Checked = true; C<Button>("btnSendFillingSettings").PerformClick(); });
            Assert.True(WaitStatus("successfully written to NVM"), Status);
            Assert.Equal(pd7 % 50 + 1, Em100(2).Get("PD7"));
        }

        [Fact]
        public void TriggerSettingsWriteSetPointAndRetriggerField()
        {
            Connect(1);
            Tab("tpTriggerSettings");
            Assert.True(WaitStatus("Trigger/Set-Point settings successfully read."));
            // The retrigger group is shown for the EM100-C on node 1.
            Assert.True(app.Ui(() => C<GroupBox>("gbRetriggerSettings").Visible));
            int s0 = (int)Em100(1).Get("S0"), tw = (int)Em100(1).Get("TW");
            Assert.Equal(tw, app.Ui(() => (int)C<NumericUpDown>("ud_ReTrig_TW").Value));

            // S0 moves within 1 to 900 and TW within 1 to 90, each differing from its value read.
            app.Ui(() => { C<NumericUpDown>("udSetPointS0").Value = s0 % 900 + 1; C<NumericUpDown>("ud_ReTrig_TW").Value = tw % 90 + 1; });
            app.Call("CheckForTriggerSettingsChanges");
            app.Ui(() => { C<CheckBox>("cbTriggerSettingsSaveToNVM").Checked = true; C<Button>("btnSendTriggerSettings").PerformClick(); });
            Assert.True(WaitStatus("successfully written to NVM"), Status);
            Assert.Equal(new object[] { s0 % 900 + 1, tw % 90 + 1 }, new[] { "S0", "TW" }.Select(m => Em100(1).Get(m)));
        }

        [Fact]
        public void CommsTabOfEm100AWritesSyncFrequency()
        {
            Connect(3);
            var pages = app.Ui(() => C<TabControl>("tabControl").TabPages.Cast<TabPage>().Select(p => p.Name).ToList());
            // The EM100-A gets the comms tab but no trigger tab.
            Assert.Contains("tpCommsSettings", pages);
            Assert.DoesNotContain("tpTriggerSettings", pages);
            Tab("tpCommsSettings");
            Assert.True(WaitStatus("Comm settings successfully read."));
            int sfq = (int)Em100(3).Get("SFQ");
            Assert.Equal(sfq, app.Ui(() => (int)C<NumericUpDown>("udSyncFreq").Value));

            app.Ui(() => C<NumericUpDown>("udSyncFreq").Value = sfq % 500 + 1);
            app.Call("CheckForComSettingsChanges");
            app.Ui(() => { C<CheckBox>("cbComSettingsSaveToNVM").Checked = true; C<Button>("btnSendComSettings").PerformClick(); });
            Assert.True(WaitStatus("Comms settings successfully written to NVM."), Status);
            Assert.Equal(sfq % 500 + 1, Em100(3).Get("SFQ"));
        }

        [Fact]
        public void CanOpenTerminalReadsWritesAndSendsManualSdo()
        {
            Connect(1);
            Tab("tpCanTerminal");
            SelectCommand("(NR)");
            app.Ui(() => C<Button>("btnCanTermRead").PerformClick());
            // A read puts the value answered into the write box, where it must equal the model's
            // NR.
            Assert.True(app.WaitFor(() => C<TextBox>("tbCanWriteData").Text == Em100(1).Get("NR").ToString()), Txt("tbCanWriteData"));

            int nr = (int)Em100(1).Get("NR") % 50 + 1;
            app.Ui(() => { C<TextBox>("tbCanWriteData").Text = nr.ToString(); C<Button>("btnCanTermWrite").PerformClick(); });
            // 0x581 is 0x580 + node 1, 60 confirms a download, and 00 21 0A is index 0x2100 low
            // byte first with sub-index 0x0A.
            Assert.True(app.WaitFor(() => Terminal.Contains("581 60 00 21 0A 00 00 00 00")), Terminal);
            Assert.Equal(nr, Em100(1).Get("NR"));

            // the target device picked in the list gives the manual SDO its 0x600 + node ID
            app.Ui(() => { var device = C<ListView>("lvCanTermDevices").Items[0]; device.Selected = false; device.Selected = true; });
            // 0x600 + node 1 gives 601.
            Assert.Equal("601", Txt("tbCanManualId"));
            // 40 requests an upload of index 0x2100 sub-index 0x0B.
            app.Ui(() => { C<TextBox>("tbCanManualData").Text = "40 00 21 0B"; C<Button>("btnCanManualSend").PerformClick(); });
            // 43 marks a four-byte upload answer; the data is NT low byte first, so an NT of 5
            // reads "05 00 00 00" on a little-endian machine.
            Assert.True(app.WaitFor(() => Terminal.Contains("581 43 00 21 0B " + BitConverter.ToString(BitConverter.GetBytes((int)Em100(1).Get("NT"))).Replace('-', ' '))), Terminal);
        }

        [Fact]
        public void CanOpenTerminalShortcutsOptionsAndLogFile()
        {
            Connect(1);
            Tab("tpCanTerminal");
            string log = Path.Combine(Path.GetTempPath(), "canjobs_em100_log.csv");
            // The shortcut text puts the slot number after the & mnemonic marker.
            PressAssignedShortcut(8, "(NR)", "&8: No-Motion Range  (NR)", log);
            Assert.True(app.WaitFor(() => Terminal.Contains(": 581 43 00 21 0A")), Terminal);
            // With line numbers and the shown request on, the request 601 40 00 21 0A appears
            // under a five-digit line number.
            Assert.Matches(@"\d{5}: 601 40 00 21 0A", Terminal);
            // Logging is turned off before the file is read.
            app.Ui(() => C<CheckBox>("cbCanTermLog").Checked = false);
            // The line number is taken from the terminal reply: "00012: 581 43 00 21 0A" must
            // appear in the file as "00012,581,43,00,21,0A".
            Assert.Contains(System.Text.RegularExpressions.Regex.Match(Terminal, @"(\d{5}): 581 43 00 21 0A").Groups[1].Value + ",581,43,00,21,0A", File.ReadAllText(log));
        }
    }

    [Collection("ui")]
    public class CanTr2TabTests : CanUi, IClassFixture<AppFixture>
    {
        public CanTr2TabTests(AppFixture app) : base(app) { }

        [Fact]
        public void WeighingTabSwitchesCalAndEngineeringModes()
        {
            Connect(0);
            Tab("tpWeighing");
            Assert.True(app.WaitFor(() => C<Label>("labelGross").Text != "Wait ..."));
            // (the status line may call a late poll answer a rejection: any frame but an acknowledging IS is one)
            app.Ui(() => C<CheckBox>("ckbCalMode_TR2").Checked = true);
            // The EM box becomes usable only once cal mode has reached the model.
            Assert.True(app.WaitFor(() => (Tr2.Status & 8u) != 0 && C<CheckBox>("ckbEM_TR2").Enabled));
            app.Ui(() => C<CheckBox>("ckbEM_TR2").Checked = true);
            // 1.Equals on the boxed value gives false, not an exception, while Get still returns
            // null or another value.
            Assert.True(app.WaitFor(() => 1.Equals(Tr2.Get("EM"))));

            app.Ui(() => C<CheckBox>("ckbCalMode_TR2").Checked = false);
            // Leaving cal mode also clears EM in the model and unticks the EM box.
            Assert.True(app.WaitFor(() => (Tr2.Status & 8u) == 0 && 0.Equals(Tr2.Get("EM")) && !C<CheckBox>("ckbEM_TR2").Checked));
        }

        [Fact]
        public void CalibrationReadsWritesAndCalibratesSpanAndZero()
        {
            Connect(0);
            Tab("tpCalibrationTR2");
            Assert.True(WaitStatus("Settings successfully read."));
            int nr = (int)Tr2.Get("NR"), cm = (int)Tr2.Get("CM");
            Assert.Equal(new[] { nr.ToString(), cm.ToString() }, new[] { Txt("tbNR_TR2"), Txt("tbCM_TR2") });

            // cm % 30000 + 1000 lies in 1000 to 30999 and differs from any non-negative CM; NR
            // moves within 1 to 50.
            app.Ui(() => { C<TextBox>("tbNR_TR2").Text = (nr % 50 + 1).ToString(); C<TextBox>("tbCM_TR2").Text = (cm % 30000 + 1000).ToString(); C<CheckBox>("ckbEGDG_TR2").Checked = true; });
            app.Ui(() => { C<CheckBox>("cbSaveToNVM_TR2").Checked = true; C<Button>("btnSendCalsTR2").PerformClick(); });
            Assert.True(WaitStatus("Settings successfully written to NVM."), Status);
            Assert.Equal(new object[] { nr % 50 + 1, cm % 30000 + 1000 }, new[] { "NR", "CM" }.Select(m => Tr2.Get(m)));
            Assert.NotEqual(0u, Tr2.Status & 16u);
            // Once the values are read back, the Send button is disabled again.
            Assert.True(app.WaitFor(() => C<TextBox>("tbCM_TR2").Text == (cm % 30000 + 1000).ToString() && !C<Button>("btnSendCalsTR2").Enabled));

            app.Ui(() => { C<CheckBox>("cbEnableCalibrationTR2").Checked = true; C<Button>("btnCalGainTR2").PerformClick(); });
            Assert.True(WaitStatus("Gain / span calibration successful."), Status);
            app.Ui(() => C<Button>("btnCalZeroTR2").PerformClick());
            Assert.True(WaitStatus("Zero calibration successful."), Status);
            Assert.Equal(((int)Tr2.Get("ZC")).ToString("N0"), Txt("tbZC_TR2"));
        }

        /// <summary>
        /// The status is cleared first so that WaitStatus waits for this command's acknowledgement,
        /// not an earlier one still shown.
        /// </summary>
        void Write(string command, string data)
        {
            SelectCommand(command);
            app.Ui(() => { C<ToolStripStatusLabel>("statusStripLabel").Text = ""; C<TextBox>("tbCanWriteData").Text = data; C<Button>("btnCanTermWrite").PerformClick(); });
            Assert.True(WaitStatus("Command acknowledged."), Status);
        }

        [Fact]
        public void Tr2TerminalReadsWritesExecutesAndSendsManualFrames()
        {
            Connect(0);
            Tab("tpCanTerminal");
            // A TR2 connection gives the window its TR2 terminal object.
            Assert.NotNull(C<object>("can_TR2_Terminal"));
            SelectCommand("NR - Get");
            app.Ui(() => C<Button>("btnCanTermRead").PerformClick());
            // The TR2 sends NR in tenths over four bytes, low byte first: an NR of 7 answers
            // "1000000F 46 00 00 00".
            Assert.True(app.WaitFor(() => Terminal.EndsWith("1000000F " + BitConverter.ToString(BitConverter.GetBytes((int)Tr2.Get("NR") * 10)).Replace('-', ' '))), Terminal);

            // The PW command is written before the settings, and set back to 0 at the end.
            Write("PW - Set", "632111");
            Write("NR - Set", "5");
            Assert.Equal(5, Tr2.Get("NR"));
            Write("'Set Tare'", "");
            Assert.True(Math.Abs(Tr2.Net) < 0.15);

            // RTR is cleared so the ID is sent as a data frame with no bytes; the model's tare
            // must then be zero.
            app.Ui(() => { C<TextBox>("tbCanManualId").Text = "10000082"; C<TextBox>("tbCanManualData").Text = ""; C<CheckBox>("ckbCanManualRTR").Checked = false; C<Button>("btnCanManualSend").PerformClick(); });
            Assert.True(app.WaitFor(() => Tr2.Tare == 0 && Status == "Command acknowledged."), Status);
            // The RTR request for 1000000F is answered with NR 5 in tenths: 50 is 0x32, so "32 00
            // 00 00".
            app.Ui(() => { C<TextBox>("tbCanManualId").Text = "1000000F"; C<CheckBox>("ckbCanManualRTR").Checked = true; C<Button>("btnCanManualSend").PerformClick(); });
            Assert.True(app.WaitFor(() => Terminal.EndsWith("1000000F 32 00 00 00")), Terminal);
            Write("PW - Set", "0");
        }

        [Fact]
        public void Tr2TerminalShortcutsOptionsAndLogFile()
        {
            Connect(0);
            Tab("tpCanTerminal");
            string log = Path.Combine(Path.GetTempPath(), "canjobs_tr2_log.csv");
            PressAssignedShortcut(1, "GG - Get Gross", "&1: GG - Get Gross Weight [0-3]", log);
            // Waits until the reply line exists and the newest line is no longer the RTR request.
            Assert.True(app.WaitFor(() => Terminal.Contains(": 10000007 ") && !Terminal.EndsWith("RTR")), Terminal);
            Assert.Matches(@"\d{5}: 10000007 RTR", Terminal);
            app.Ui(() => C<CheckBox>("cbCanTermLog").Checked = false);
            // The log records the RTR request as "10000007,RTR".
            Assert.Contains(",10000007,RTR", File.ReadAllText(log));
        }
    }

    /// <summary>The frame rules the CAN jobs rest on: SDO command bytes and abort, TR2 encodings and the IS acknowledgement.</summary>
    [Collection("ui")]
    public class CanFrameRuleTests
    {
        /// <summary>
        /// These checks talk to the devices directly without a window, so only the default device
        /// set is loaded.
        /// </summary>
        public CanFrameRuleTests() { CanUi.FreshDevices(); }

        /// <summary>
        /// CANopen replies come from 0x580 + node, so node 2 answers on 0x582.
        /// </summary>
        static CANOpenMsg Reply(int node, int specifier, int index, int sub, int data = 0) => new CANOpenMsg(0x580 + node, specifier, index, sub, data);

        [Fact]
        public void SdoRequestsAndRepliesFollowTheCommandBytes()
        {
            var node2 = new CANOpenConnection(PCANBasic.PCAN_USBBUS1, TPCANBaudrate.PCAN_BAUD_250K, 2);
            Assert.True(node2.SendMessage(MsgIndex.NR_GET_SET_NO_MOTION_RANGE, CallBackIndex.NONE));
            // 0x40 asks for an upload; index 0x2100 is sent low byte first, then sub-index 0x0A
            // and four zero bytes.
            Assert.Equal(new byte[] { 0x40, 0x00, 0x21, 0x0A, 0, 0, 0, 0 }, ((CANOpenMsg)node2.lastSentMessage).data);
            Assert.True(node2.SendMessage(MsgIndex.NR_GET_SET_NO_MOTION_RANGE, 0x01020304, CallBackIndex.NONE));
            // CANopen requests go to 0x600 + node: 0x602 for node 2.
            Assert.Equal(0x602u, ((CANOpenMsg)node2.lastSentMessage).msgId);
            // 0x23 is a four-byte expedited download, with the value low byte first: 0x01020304
            // becomes 04 03 02 01.
            Assert.Equal(new byte[] { 0x23, 0x00, 0x21, 0x0A, 0x04, 0x03, 0x02, 0x01 }, ((CANOpenMsg)node2.lastSentMessage).data);

            // an upload answer is taken only with the size its object has, from this node, for this object
            Assert.Equal(-5, node2.ExtractMessageData(MsgIndex.NR_GET_SET_NO_MOTION_RANGE, Reply(2, 0x43, 0x2100, 0x0A, -5)));
            // 0x4B marks a two-byte upload answer, the size of the SFQ object.
            Assert.Equal(7, node2.ExtractMessageData(MsgIndex.SFQ_GET_SET_MASTER_SYNC_FREQ, Reply(2, 0x4B, 0x2B00, 0x02, 7)));
            Assert.Equal(0x10005, node2.ExtractMessageData(MsgIndex.GET_FW_VERSION, Reply(2, 0x43, 0x1018, 0x03, 0x10005)));
            // 0x4F marks a one-byte answer, the size of the A0 object.
            Assert.Equal(1, node2.ExtractMessageData(MsgIndex.A0_GET_SET_SETPOINT_ALLOCATION, Reply(2, 0x4F, 0x2800, 0x01, 1)));
            // The four data bytes are read as a float's bits, so 150.5f survives the trip through
            // an int.
            Assert.Equal(150.5f, node2.ExtractMessageData(MsgIndex.GG_GET_GROSS_WEIGHT, Reply(2, 0x43, 0x2900, 0x01, BitConverter.ToInt32(BitConverter.GetBytes(150.5f), 0))));
            // The same SFQ value with 0x43, a four-byte answer, does not match its two-byte object
            // and is refused.
            Assert.Null(node2.ExtractMessageData(MsgIndex.SFQ_GET_SET_MASTER_SYNC_FREQ, Reply(2, 0x43, 0x2B00, 0x02, 7)));
            // A reply from node 3 is ignored by the connection to node 2.
            Assert.Null(node2.ExtractMessageData(MsgIndex.NR_GET_SET_NO_MOTION_RANGE, Reply(3, 0x43, 0x2100, 0x0A, 5)));
            // A different sub-index, 0x0B instead of 0x0A, is refused as well.
            Assert.Null(node2.ExtractMessageData(MsgIndex.NR_GET_SET_NO_MOTION_RANGE, Reply(2, 0x43, 0x2100, 0x0B, 5)));

            // 0x60 confirms a download, 0x80 aborts it; both only for this node and object
            Assert.True(node2.IsWriteAck(MsgIndex.ST_EXEC_SET_TARE, Reply(2, 0x60, 0x2C00, 0x01)));
            Assert.False(node2.IsWriteAck(MsgIndex.ST_EXEC_SET_TARE, Reply(1, 0x60, 0x2C00, 0x01)));
            Assert.False(node2.IsWriteAck(MsgIndex.ST_EXEC_SET_TARE, Reply(2, 0x60, 0x2C00, 0x02)));
            var abort = Reply(2, 0x80, 0x2100, 0x0A, 0x08000022);
            Assert.True(node2.IsWriteNAck(MsgIndex.NR_GET_SET_NO_MOTION_RANGE, abort));
            Assert.False(node2.IsWriteAck(MsgIndex.NR_GET_SET_NO_MOTION_RANGE, abort));
            Assert.Null(node2.ExtractMessageData(MsgIndex.NR_GET_SET_NO_MOTION_RANGE, abort));
            // The command specifier is the top three bits: 0x80 >> 5 gives 4, and the N, E and S
            // bits are all zero.
            Assert.Equal("SP=4 N=0 E=0 S=0   =Abort", abort.Get_Specifier_As_String());
        }

        static CANMsg_TR2 Frame(CAN_ID id, params byte[] data) => new CANMsg_TR2((uint)id, data);

        [Fact]
        public void Tr2FramesEncodeAndDecodeTheirValues()
        {
            // A TR2 read is a zero-length extended RTR frame on the parameter's ID.
            TPCANMsg read = CANConnectionTR2.GetMessageCommand(MsgIndex.NR_GET_SET_NO_MOTION_RANGE).Convert_To_TPCANMsg();
            Assert.Equal((0x1000000Fu, TPCANMessageType.PCAN_MESSAGE_EXTENDED | TPCANMessageType.PCAN_MESSAGE_RTR, (byte)0), (read.ID, read.MSGTYPE, read.LEN));
            CANMsg_TR2 write = CANConnectionTR2.GetMessageCommand(MsgIndex.NR_GET_SET_NO_MOTION_RANGE, 0x1234);
            // A write goes on its own ID as a data frame with RTR off; 0x1234 fills two bytes.
            Assert.Equal((0x10000041u, false, (ushort)2), (write.msgId, write.RTRbit, write.nofbytes));
            // The value is sent low byte first: 34 12.
            Assert.Equal(new byte[] { 0x34, 0x12 }, write.data.Take(2));
            Assert.Equal(new byte[] { 0x2F, 0xA5, 0x09, 0x00 }, CANConnectionTR2.GetMessageCommand(MsgIndex.PW_CAL_MODE_PASSWORD_632111).data.Take(4));

            var tr2 = new CANConnectionTR2(PCANBasic.PCAN_USBBUS2, (int)TPCANBaudrate.PCAN_BAUD_250K);
            // ranges come in tenths; a value outside the parameter's range is refused
            Assert.Equal(7, tr2.ExtractMessageData(MsgIndex.NR_GET_SET_NO_MOTION_RANGE, Frame(CAN_ID.NR_NO_MOTION_RANGE, 70, 0, 0, 0)));
            // -1000 tenths gives -100.
            Assert.Equal(-100, tr2.ExtractMessageData(MsgIndex.CI_GET_SET_MIN_VALUE, Frame(CAN_ID.CI_MIN_VALUE, BitConverter.GetBytes(-1000))));
            // 700000 tenths is outside CM's range and gives null.
            Assert.Null(tr2.ExtractMessageData(MsgIndex.CM_GET_SET_MAX_VALUE, Frame(CAN_ID.CM_MAX_VALUE, BitConverter.GetBytes(700000))));
            // A frame on the NT ID is refused when NR is expected.
            Assert.Null(tr2.ExtractMessageData(MsgIndex.NR_GET_SET_NO_MOTION_RANGE, Frame(CAN_ID.NT_NO_MOTION_TIME, 70, 0, 0, 0)));
            // weights in tenths over exactly four bytes, with the range markers
            Assert.Equal(1500.5f, tr2.ExtractMessageData(MsgIndex.GG_GET_GROSS_WEIGHT, Frame(CAN_ID.GG_GROSS_WGT, BitConverter.GetBytes(15005))));
            // FF FF FF 7F is int.MaxValue, which comes out as the 2e9 marker rather than
            // 214748364.7.
            Assert.Equal(2e9f, tr2.ExtractMessageData(MsgIndex.GN_GET_NET_WEIGHT, Frame(CAN_ID.GN_NET_WGT, 0xFF, 0xFF, 0xFF, 0x7F)));
            // Three bytes are refused, as weights need exactly four.
            Assert.Null(tr2.ExtractMessageData(MsgIndex.GG_GET_GROSS_WEIGHT, Frame(CAN_ID.GG_GROSS_WGT, 1, 2, 3)));
            // Two bytes, low byte first: 5, 1 gives 0x0105.
            Assert.Equal(0x0105u, tr2.ExtractMessageData(MsgIndex.FFV_GET_FENSAREN_FW_VERSION, Frame(CAN_ID.FFV_FENSAREN_FW_VERSION, 5, 1)));
            Assert.Equal("TR2-A", tr2.ExtractMessageData(MsgIndex.FPN_GET_FENSAREN_PART_NUM, Frame(CAN_ID.FPN_FENSAREN_PART_NUM, 84, 82, 50, 45, 65, 0, 0, 0)));
            // Six bytes decode as three signed shorts, low byte first: FF FF is -1 and E8 03 is
            // 1000.
            Assert.Equal(new short[] { 2, -1, 1000 }, tr2.ExtractMessageData(MsgIndex.TV_GET_TILT_SENSOR_XYZ, Frame(CAN_ID.TV_TILT_SENSOR_XYZ, 2, 0, 0xFF, 0xFF, 0xE8, 0x03)));
        }

        [Fact]
        public void Tr2WritesAreAcknowledgedByTheStatusFrame()
        {
            var tr2 = new CANConnectionTR2(PCANBasic.PCAN_USBBUS2, (int)TPCANBaudrate.PCAN_BAUD_250K);
            var ok = Frame(CAN_ID.IS_CAN_STATUS, 0x09, 0x00);
            var refused = Frame(CAN_ID.IS_CAN_STATUS, 0x09, 0x01);
            var other = Frame(CAN_ID.CE_CAL_ENTRY_COUNTER, 0x09, 0x00);
            // Only the IS frame whose second byte is 0 acknowledges; a 1 there, or any other ID,
            // does not.
            Assert.Equal(new[] { true, false, false }, new[] { ok, refused, other }.Select(f => tr2.IsWriteAck(MsgIndex.NR_GET_SET_NO_MOTION_RANGE, f)));
            // Whatever is not an acknowledgement counts as a refusal, for the tare command as for
            // NR.
            Assert.Equal(new[] { false, true, true }, new[] { ok, refused, other }.Select(f => tr2.IsWriteNAck(MsgIndex.ST_EXEC_SET_TARE, f)));
            // A two-byte IS frame yields its first byte, 9.
            Assert.Equal(9u, tr2.ExtractMessageData(MsgIndex.IS_GET_STATUS, ok));
            // A one-byte IS frame is refused.
            Assert.Null(tr2.ExtractMessageData(MsgIndex.IS_GET_STATUS, Frame(CAN_ID.IS_CAN_STATUS, 0x09)));
        }
    }
}
