/*
 * Exercises the serial side of the main window: adding and finding connections, the connection
 * list and its registry round trip, polling, the Weighing tab and the serial terminal. It then
 * checks the reply-parsing and registry rules beneath these directly. The constructor resets the
 * device set, returns to the Connections tab, removes every connection and shows the EM100 page,
 * so each test starts from an empty list. Helpers wrap every control access in app.Ui so it runs
 * on the window's thread. The tests compare what the window shows with the Device objects that Dev
 * returns for a port and address.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace ZENRIVEX.Tests
{
    /// <summary>
    /// The serial jobs of the Connections, Weighing and Terminal tabs, driven through the main
    /// window on the stand-in devices of stubs/devices.txt (COM1 EM100-C at 9600, COM2 RS485 bus
    /// at 115200 with EM100-C/F/A at 1-3, COM3 TR2 at 115200).
    /// </summary>
    [Collection("ui")]
    public class SerialConnectionJobsTests : IClassFixture<AppFixture>
    {
        private readonly AppFixture app;

        public SerialConnectionJobsTests(AppFixture app)
        {
            this.app = app;
            // each test starts on fresh default devices (other test classes load sets of their own)
            CanUi.FreshDevices();
            Tab("tpConnections");
            Click("btnRemoveAll");
            app.Ui(() => app.Get<TabControl>("tabControlNewDevice").SelectedTab = app.Get<TabPage>("tabPageDeviceEM100"));
        }

        /// <summary>
        /// Returns the device at this address on the port, or any TR2 there, since a TR2 matches
        /// whatever address is given; throws if neither exists.
        /// </summary>
        static Device Dev(string port, int address = 1) => Devices.On(port).First(d => d.Address == address || d is TR2);

        void Click(string button) => app.Ui(() => app.Get<Button>(button).PerformClick());

        void Tab(string page) => app.Ui(() => app.Get<TabControl>("tabControl").SelectedTab = app.Get<TabPage>(page));

        string Text(string control) => app.Ui(() => app.Get<Control>(control).Text);

        string Status() => app.Ui(() => app.Get<ToolStripStatusLabel>("statusStripLabel").Text);

        int Rows() => app.Ui(() => app.Get<ListView>("lvConnections").Items.Count);

        string Cell(int row, int col) => app.Ui(() => app.Get<ListView>("lvConnections").Items[row].SubItems[col].Text);

        /// <summary>
        /// The selection is cleared first so that exactly one row ends up selected, which is the
        /// row the move and remove buttons and the weighing tab act on.
        /// </summary>
        void Select(string list, int row) => app.Ui(() =>
        {
            ListView lv = app.Get<ListView>(list);
            lv.SelectedItems.Clear();
            lv.Items[row].Selected = true;
        });

        /// <summary>Connects an EM100 from the EM100 page: physical 0 = RS232, 1 = RS485 bus.</summary>
        bool ConnectEm100(int physical, string port, string speed, int address)
        {
            // The row count taken before the click lets the wait spot the new row even when other
            // rows are listed. It returns false after 3 s rather than asserting.
            int rows = Rows();
            app.Ui(() =>
            {
                app.Get<ComboBox>("cbPhysicalConnection").SelectedIndex = physical;
                ComboBox cbPort = app.Get<ComboBox>("cbPort"), cbSpeed = app.Get<ComboBox>("cbSpeed");
                // A disabled port or speed box is left as it is.
                if (cbPort.Enabled) cbPort.SelectedIndex = cbPort.FindStringExact(port);
                if (cbSpeed.Enabled) cbSpeed.SelectedIndex = cbSpeed.FindString(speed);
                // The address is set by index. In these tests the index equals the address: index
                // 1 gives 001 and index 3 gives 003.
                app.Get<ComboBox>("cbAddress").SelectedIndex = address;
            });
            Click("btnConnect");
            return app.WaitFor(() => app.Get<ListView>("lvConnections").Items.Count > rows, 3000);
        }

        void ConnectTr2()
        {
            app.Ui(() =>
            {
                app.Get<TabControl>("tabControlNewDevice").SelectedTab = app.Get<TabPage>("tabPageDeviceTR2Catalog");
                // Only the port is chosen; the TR2 speed box keeps whatever it shows.
                app.Get<ComboBox>("cbPortTR2").SelectedIndex = app.Get<ComboBox>("cbPortTR2").FindStringExact("COM3");
            });
            Click("btnConnect");
            Assert.True(app.WaitFor(() => app.Get<ListView>("lvConnections").Items.Count == 1));
        }

        /// <summary>
        /// Parses with any number style in the current culture and gives NaN for text such as a
        /// Wait message, so any comparison with it fails.
        /// </summary>
        static double Num(string s) => double.TryParse(s, System.Globalization.NumberStyles.Any, null, out double v) ? v : double.NaN;

        [Fact]
        public void AddConnection_Em100OnRs232_Em100sOnRs485Bus_AndTr2()
        {
            Assert.True(ConnectEm100(0, "COM1", "9600", 1));
            Assert.Equal(new[] { "EM100-C", "COM1", "Connected" }, new[] { Cell(0, 0), Cell(0, 3), Cell(0, 6) });
            Click("btnRemoveAll");

            Assert.True(ConnectEm100(1, "COM2", "115200", 1));
            Assert.True(ConnectEm100(1, "COM2", "115200", 3));
            // Column 0 is the part number and column 5 the zero-padded address.
            Assert.Equal(new[] { "EM100-C 001", "EM100-A 003" }, new[] { Cell(0, 0) + " " + Cell(0, 5), Cell(1, 0) + " " + Cell(1, 5) });
            // Two RS485 devices on COM2 share one bus: SerialBus stays open while they are listed
            // and is closed once all are removed.
            Assert.True(SerialBus.IsOpen);
            Click("btnRemoveAll");
            Assert.False(SerialBus.IsOpen);

            ConnectTr2();
            Assert.Equal(new[] { "TR2-A", "COM3", "Connected" }, new[] { Cell(0, 0), Cell(0, 3), Cell(0, 6) });
            // Connecting a TR2 adds the TR2 calibration page to the main tabs.
            Assert.Contains(app.Get<TabPage>("tpCalibrationTR2"), app.Ui(() => app.Get<TabControl>("tabControl").TabPages.Cast<TabPage>().ToArray()));
        }

        [Fact]
        public void FindDevices_SearchesPortsSpeedsAndAddresses_AndUsesTheBusDevices()
        {
            FindDeviceForm find = null;
            // Reads a field of the find dialog by reflection, taking the find variable as it is at
            // the time of the call.
            T F<T>(string name) => (T)typeof(FindDeviceForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(find);
            string FindStatus() => app.Ui(() => F<ToolStripStatusLabel>("statusStripLabel").Text);
            void Search()
            {
                // BeginInvoke is used because the find dialog is modal, and a blocking call would
                // not return until the dialog closed.
                app.Form.BeginInvoke((Action)(() => app.Get<Button>("btnFindDevice").PerformClick()));
                Assert.True(app.WaitFor(() => (find = Application.OpenForms.OfType<FindDeviceForm>().FirstOrDefault()) != null));
                app.Ui(() =>
                {
                    CheckedListBox ports = F<CheckedListBox>("clbPorts"), speeds = F<CheckedListBox>("clbPortSpeeds");
                    // The search covers COM1 and COM2 at 9600 and 115200, in bus mode, over
                    // address indexes 1 to 3.
                    ports.SetItemChecked(ports.Items.IndexOf("COM1"), true);
                    ports.SetItemChecked(ports.Items.IndexOf("COM2"), true);
                    speeds.SetItemChecked(speeds.Items.IndexOf("9600 bps"), true);
                    speeds.SetItemChecked(speeds.Items.IndexOf("115200 bps"), true);
                    F<RadioButton>("rbBUS").Checked = true;
                    F<ComboBox>("cbFirstAddress").SelectedIndex = 1;
                    F<ComboBox>("cbLastAddress").SelectedIndex = 3;
                    F<Button>("btnSearch").PerformClick();
                });
            }

            // Exit during a search closes the window once the attempt under way has returned.
            Search();
            app.Ui(() => F<Button>("btnCancel").PerformClick());
            Assert.True(app.WaitFor(() => !Application.OpenForms.OfType<FindDeviceForm>().Any()));
            // Cancelling must leave the connection list empty.
            Assert.Equal(0, Rows());

            Search();
            // A search that does not finish within 30 s is cancelled so the dialog does not
            // linger, and the test fails with the status text.
            if (!app.WaitFor(() => FindStatus().StartsWith("Device search complete"), 30000))
            {
                app.Ui(() => F<Button>("btnCancel").PerformClick());
                Assert.Fail(FindStatus());
            }

            // The RS232 EM100 on COM1 answers its address too: a list on two ports and speeds is refused.
            ListView found = F<ListView>("lvFoundDevices");
            // Four rows: the three bus devices plus the one on COM1. Close stays disabled while
            // the list is mixed.
            Assert.Equal(4, app.Ui(() => found.Items.Count));
            Assert.Contains("mixed", FindStatus());
            Assert.False(app.Ui(() => F<Button>("btnClose").Enabled));

            app.Ui(() =>
            {
                // Removing row 0 leaves three devices, and Close is then pressed.
                found.Items[0].Selected = true;
                F<Button>("btnRemove").PerformClick();
            });
            Assert.Contains("3 device(s) found", FindStatus());
            app.Ui(() => F<Button>("btnClose").PerformClick());

            // Close adds the remaining devices to the main list as 001 to 003 and leaves the
            // shared bus on COM2.
            Assert.True(app.WaitFor(() => app.Get<ListView>("lvConnections").Items.Count == 3 && !Application.OpenForms.OfType<FindDeviceForm>().Any()));
            Assert.Equal(new[] { "001", "002", "003" }, Enumerable.Range(0, 3).Select(r => Cell(r, 5)).ToArray());
            Assert.Equal("COM2", SerialBus.PortName);
        }

        [Fact]
        public void ConnectionList_MovesAndRemoves_AndComesBackAfterRestart()
        {
            // Three EM100s at addresses 1 to 3 on the COM2 bus.
            for (int a = 1; a <= 3; a++)
                Assert.True(ConnectEm100(1, "COM2", "115200", a));

            // Moving row 2 (003) up gives 001, 003, 002; moving row 0 (001) down then gives 003,
            // 001, 002.
            Select("lvConnections", 2);
            Click("btnMoveDeviceUpList");
            Select("lvConnections", 0);
            Click("btnMoveDeviceDownList");
            Assert.Equal(new[] { "003", "001", "002" }, Enumerable.Range(0, 3).Select(r => Cell(r, 5)).ToArray());
            // Removing the last row leaves 003 and 001, in that order.
            Select("lvConnections", 2);
            Click("btnRemoveDevice");
            Assert.Equal(new[] { "003", "001" }, Enumerable.Range(0, 2).Select(r => Cell(r, 5)).ToArray());

            // Exit writes the list to the registry; the next start opens it again, in its order.
            app.Ui(() => app.Form.Close());
            // After the close, a new MainForm runs on a fresh STA background thread, as WinForms
            // needs, and the fixture's Form is replaced so that later helpers reach the new
            // window. The test waits up to 60 s for it to be shown.
            var shown = new ManualResetEvent(false);
            var ui = new Thread(() =>
            {
                app.Form = new MainForm();
                app.Form.Shown += (s, e) => shown.Set();
                AppFixture.Run(app.Form);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            Assert.True(shown.WaitOne(60000));

            // On start, the saved entries reconnect by themselves, in their saved order, and the
            // bus opens again.
            Assert.True(app.WaitFor(() => app.Get<ListView>("lvConnections").Items.Count == 2));
            Assert.Equal(new[] { "003 Connected", "001 Connected" }, Enumerable.Range(0, 2).Select(r => Cell(r, 5) + " " + Cell(r, 6)).ToArray());
            Assert.True(SerialBus.IsOpen);
        }

        [Fact]
        public void Polling_ShowsNetGrossAdcAndMvVOrNothing()
        {
            // The device is looked up first so that the expectations read its live values.
            Device d = Dev("COM1");
            Assert.True(ConnectEm100(0, "COM1", "9600", 1));
            // ST sets a tare on the device so that net and gross differ.
            d.Execute("ST");
            // Each row gives the radio button, the header it must show, the device value to
            // compare and the allowed difference. The device holds mV/V times 10000, so 12345 must
            // show as about 1.2345.
            foreach (var poll in new (string radio, string header, Func<double> expected, double tolerance)[] {
                ("rbPollNet", "Net weight", () => d.Net, 0.01),
                ("rbPollGross", "Gross weight", () => d.Gross, 0.5),
                ("rbPollADCsamples", "ADC Counts", () => d.Adc, 100),
                ("rbPollmVV", "Net mV/V", () => d.MvV / 10000.0, 0.01) })
            {
                app.Ui(() => app.Get<RadioButton>(poll.radio).Checked = true);
                Assert.Equal(poll.header, app.Ui(() => app.Get<ColumnHeader>("chNetWeight").Text));
                // Column 7 is polled for up to 3 s; the failure message names the mode and shows
                // what was read.
                Assert.True(app.WaitFor(() => Math.Abs(Num(Cell(0, 7)) - poll.expected()) <= poll.tolerance, 3000), poll.radio + ": " + Cell(0, 7));
            }
            app.Ui(() => app.Get<RadioButton>("rbPollOff").Checked = true);
            // With polling off, the value column is empty.
            Assert.Equal("", Cell(0, 7));
        }

        [Fact]
        public void Weighing_Em100_TareZeroMvVTareAndDigitalOutputs()
        {
            Device d = Dev("COM1");
            Assert.True(ConnectEm100(0, "COM1", "9600", 1));
            Tab("tpWeighing");
            // A label counts as ready once its text no longer starts with Wait.
            Func<string, bool> shows = label => app.WaitFor(() => !app.Get<Label>(label).Text.StartsWith("Wait"));
            Assert.True(shows("labelNet"));

            // Set Tare must give a net of 0 and a tare equal to the gross; Reset Tare must give a
            // net equal to the gross and a tare of 0.
            Click("btnSetTare");
            Assert.True(app.WaitFor(() => Num(Text("labelNet")) == 0 && Text("lbWeighTare") == Text("labelGross")));
            Assert.True(d.Tare > 0);
            Click("btnResetTare");
            Assert.True(app.WaitFor(() => Text("labelNet") == Text("labelGross") && Num(Text("lbWeighTare")) == 0));
            // Set Zero brings the gross to 0 and sets a status message; Reset Zero returns it to
            // within 0.5 of the device's gross.
            Click("btnSetZero");
            Assert.True(app.WaitFor(() => Num(Text("labelGross")) == 0 && Status() == "System zero set."));
            Click("btnResetZero");
            Assert.True(app.WaitFor(() => Math.Abs(Num(Text("labelGross")) - d.Gross) < 0.5));

            // In mV/V display, the tare box shows net mV/V to four decimals. Set Tare zeroes it
            // and Reset Tare brings it back above 0, and afterwards the display is switched back
            // to tare.
            app.Ui(() => app.Get<RadioButton>("rbDisplaymVV").Checked = true);
            Assert.True(app.WaitFor(() => Text("lbWeighTareDesc") == "Net mV/V:" && Math.Abs(Num(Text("lbWeighTare")) - d.GrossMvV / 10000.0) < 0.01));
            Click("btnSetTare");
            Assert.True(app.WaitFor(() => Text("lbWeighTare") == "0.0000"));
            Click("btnResetTare");
            Assert.True(app.WaitFor(() => Num(Text("lbWeighTare")) > 0));
            app.Ui(() => app.Get<RadioButton>("rbDisplayTare").Checked = true);

            // Turning output 2 on lights label B7 and, within mask 0xC000, leaves only 0x8000 set
            // in the device status; Off turns the LED off again.
            Click("btDout2_On");
            Assert.True(app.WaitFor(() => app.Get<Label>("lblSignalB7").ForeColor == Globals.LED_ON_COLOUR));
            Assert.Equal(0x8000u, d.Status & 0xC000);
            Click("btDout2_Off");
            Assert.True(app.WaitFor(() => app.Get<Label>("lblSignalB7").ForeColor == Globals.LED_OFF_COLOUR));
        }

        [Fact]
        public void Weighing_Tr2_CalModeAndEngineeringModeBoxes()
        {
            Device d = Dev("COM3");
            ConnectTr2();
            Tab("tpWeighing");
            Assert.True(app.WaitFor(() => !Text("labelNet").StartsWith("Wait")));
            // The engineering-mode box starts disabled for the TR2.
            Assert.False(app.Ui(() => app.Get<CheckBox>("ckbEM_TR2").Enabled));

            // Ticking cal mode sets mask 8 in the device status and lights label B3; ticking
            // engineering mode then sets EM to 1, with a status message.
            app.Ui(() => app.Get<CheckBox>("ckbCalMode_TR2").Checked = true);
            Assert.True(app.WaitFor(() => (d.Status & 8) != 0 && app.Get<Label>("lblSignalB3").ForeColor == Globals.LED_ON_COLOUR));
            app.Ui(() => app.Get<CheckBox>("ckbEM_TR2").Checked = true);
            Assert.True(app.WaitFor(() => Equals(d.Get("EM"), 1) && Status() == "Engineering Mode set."));

            // Unticking cal mode clears mask 8 and also returns EM to 0.
            app.Ui(() => app.Get<CheckBox>("ckbCalMode_TR2").Checked = false);
            Assert.True(app.WaitFor(() => (d.Status & 8) == 0 && Equals(d.Get("EM"), 0)));
        }

        [Fact]
        public void Terminal_TypedAndPeriodicCommands_ShowTheDeviceReplies()
        {
            Assert.True(ConnectEm100(0, "COM1", "9600", 1));
            EnterTerminal();
            app.Ui(() => app.Get<TextBox>("tbTxMsg").Text = "GN");
            Click("btnTerminalTx");
            // The GN reply must be a line starting with N, then a sign, then a digit.
            Assert.True(app.WaitFor(() => Lines().Any(l => Regex.IsMatch(l, @"^N[+-]\d"))));

            // With periodic sending every 100 ms, at least three S+ replies must arrive within 3
            // s. Periodic sending is then switched off so that it does not keep running.
            app.Ui(() =>
            {
                app.Get<TextBox>("tbTxMsg").Text = "GS";
                app.Get<NumericUpDown>("udTerminalMsgPeriod").Value = 100;
                app.Get<CheckBox>("cbPeriodic").Checked = true;
            });
            Assert.True(app.WaitFor(() => Lines().Count(l => l.StartsWith("S+")) >= 3, 3000));
            app.Ui(() => app.Get<CheckBox>("cbPeriodic").Checked = false);
        }

        [Fact]
        public void Terminal_ShortcutAssignedInTheDialog_SendsItsCommand()
        {
            Assert.True(ConnectEm100(0, "COM1", "9600", 1));
            EnterTerminal();
            // The shortcuts dialog is modal, so it is opened with BeginInvoke and then filled in
            // through its private text-box arrays, found by reflection.
            app.Form.BeginInvoke((Action)(() => app.Get<Button>("btnAssignShortcuts").PerformClick()));
            Assert.True(app.WaitFor(() => Application.OpenForms.OfType<ShortcutsForm>().Any()));
            app.Ui(() =>
            {
                ShortcutsForm dialog = Application.OpenForms.OfType<ShortcutsForm>().First();
                T F<T>(string name) => (T)typeof(ShortcutsForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
                // Index 7 is the eighth shortcut, which the button shows as &8 followed by its
                // description.
                F<TextBox[]>("tbDescription")[7].Text = "Address";
                F<TextBox[]>("tbCommand")[7].Text = "AD";
                ((Button)dialog.AcceptButton).PerformClick();
            });
            Assert.True(app.WaitFor(() => Text("btnSerialShortcut8") == "&8: Address"));

            Click("btnSerialShortcut8");
            // AD is answered with the address line A:1.
            Assert.True(app.WaitFor(() => Lines().Contains("A:1")));
        }

        [Fact]
        public void Terminal_OptionsAndLogToFile()
        {
            Assert.True(ConnectEm100(0, "COM1", "9600", 1));
            EnterTerminal();
            // A fixed file in the temp folder, deleted first so that the log holds only this run.
            string log = Path.Combine(Path.GetTempPath(), "serial_terminal_test.txt");
            File.Delete(log);
            app.Ui(() =>
            {
                app.Get<CheckBox>("cbLineNumbers").Checked = true;
                app.Get<CheckBox>("cbTimestamp").Checked = true;
                app.Get<CheckBox>("cbShowRequest").Checked = true;
                app.Get<CheckBox>("cbClearSend").Checked = true;
                app.Get<TextBox>("tbLogFileName").Text = log;
                app.Get<CheckBox>("cbTerminalLog").Checked = true;
                app.Get<TextBox>("tbTxMsg").Text = "AD";
            });
            Click("btnTerminalTx");
            // With request echo, line numbers and timestamps on, the list holds the sent AD and
            // its reply, numbered 00001 and 00002 with a bracketed time. Clear Send empties the
            // command box.
            Assert.True(app.WaitFor(() => Lines().Length == 2));
            Assert.Matches(@"^00001: \[\d\d:\d\d:\d\d\.\d{3}\] AD$", Lines()[0]);
            Assert.Matches(@"^00002: \[.*\] A:1$", Lines()[1]);
            Assert.Equal("", Text("tbTxMsg"));

            // Once logging is switched off, the file must hold exactly the listed lines.
            app.Ui(() => app.Get<CheckBox>("cbTerminalLog").Checked = false);
            Assert.Equal(Lines(), File.ReadAllLines(log));
            app.Ui(() =>
            {
                // The options are unticked again because the window is shared with later tests.
                foreach (string box in new[] { "cbLineNumbers", "cbTimestamp", "cbShowRequest", "cbClearSend" })
                    app.Get<CheckBox>(box).Checked = false;
            });
        }

        /// <summary>Opens the terminal page and puts the focus in the command box, as a click there does.</summary>
        void EnterTerminal()
        {
            // After the page switch and focus, a 300 ms pause and then clearing the list leave it
            // holding only what the test sends next.
            Tab("tpSerialTerminal");
            app.Ui(() => app.Get<TextBox>("tbTxMsg").Focus());
            Thread.Sleep(300);
            app.Ui(() => app.Get<ListBox>("lbTerminal").Items.Clear());
        }

        string[] Lines() => app.Ui(() => app.Get<ListBox>("lbTerminal").Items.Cast<object>().Select(o => o.ToString()).ToArray());

        // ---- the rules these jobs rest on ----

        [Fact]
        public void Rs485Bus_OnlyTheSelectedAddressAnswers_AndAnAddressIsListedOnce()
        {
            // Connecting the same address a second time is refused with a status message. Address
            // index 5 has no device on the bus, so it fails to communicate; address 2 then
            // connects as the second row.
            Assert.True(ConnectEm100(1, "COM2", "115200", 1));
            Click("btnConnect");
            Assert.Equal("Connection rejected - connection to device already in list", Status());
            app.Ui(() => app.Get<ComboBox>("cbAddress").SelectedIndex = 5);
            Click("btnConnect");
            Assert.True(app.WaitFor(() => app.Get<ToolStripStatusLabel>("statusStripLabel").Text == "Failed to communicate with the specified device."));
            Assert.True(ConnectEm100(1, "COM2", "115200", 2));
            Assert.Equal(2, Rows());

            // A tare on the weighing tab of the second device reaches that device alone.
            Device d1 = Dev("COM2", 1), d2 = Dev("COM2", 2);
            // Row 1 is the address-2 device, and device 1 must keep a tare of 0.
            Select("lvConnections", 1);
            Tab("tpWeighing");
            Assert.True(app.WaitFor(() => !Text("labelNet").StartsWith("Wait")));
            Click("btnSetTare");
            Assert.True(app.WaitFor(() => d2.Tare > 0 && Num(Text("labelNet")) == 0));
            Assert.Equal(0, d1.Tare);
        }

        [Fact]
        public void RegistryConnectionEntries_OnlyWellFormedOnesArePending()
        {
            // The connections key path is read from MainForm by reflection, and the key is deleted
            // in finally even when an assertion fails.
            string path = (string)typeof(MainForm).GetField("REG_KEY_ZENRIVEX_CONNECTIONS", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(path))
            {
                // Only entry 1 is well formed. The others lack the last field, have a non-numeric
                // speed, have address 256, or carry an unknown part number or link type, and must
                // be left out.
                key.SetValue("ConnectionsInfo_1", "RS485;COM2;115200;2;EM100-F;21003;V01.05");
                key.SetValue("ConnectionsInfo_2", "RS485;COM2;115200;3;EM100-A;21004");
                key.SetValue("ConnectionsInfo_3", "RS485;COM2;fast;1;EM100-C;21002;V01.05");
                key.SetValue("ConnectionsInfo_4", "RS485;COM2;115200;256;EM100-C;21002;V01.05");
                key.SetValue("ConnectionsInfo_5", "RS485;COM2;115200;1;XY100-C;21002;V01.05");
                key.SetValue("ConnectionsInfo_6", "PIGEON;COM2;115200;1;EM100-C;21002;V01.05");
            }
            try
            {
                // Runs the form's registry reader; well-formed entries go to the connection
                // manager's pending list, which is cleared afterwards.
                app.Call("ReadRegistryConnectionsData");
                ConnectionManager manager = app.Get<ConnectionManager>("connectionManager");
                Assert.Equal(new[] { "COM2 2 EM100-F" }, app.Ui(() => manager.pendingConnectionsInfoList.Select(ci => $"{ci.portName} {ci.netAddress} {ci.device_fpn}").ToArray()));
                app.Ui(() => manager.Clear_Pending_List());
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(path, false);
            }
        }

        [Fact]
        public void SerialReplies_AreParsedByPrefixAndRange()
        {
            // Reply parsing depends on the device family, starting here with an EM100 connection.
            var em = new SerialConnection(DeviceFamily.EM100, InterfaceType.RS232, "COM9", 9600);
            // For weights, the prefix letter must match the request, and a digit after it (N2) is
            // allowed. All-o digits parse to a value that WeightToString shows as <Over>, and a G
            // reply to a net request gives null.
            Assert.Equal(150.5f, em.ExtractMessageData(MsgIndex.GN_GET_NET_WEIGHT, "N+00150.5"));
            Assert.Equal(-12f, em.ExtractMessageData(MsgIndex.GG_GET_GROSS_WEIGHT, "G-00012.0"));
            Assert.Equal(12.5f, em.ExtractMessageData(MsgIndex.GN_GET_NET_WEIGHT, "N2+00012.5"));
            Assert.Equal("<Over>", Globals.WeightToString((float)em.ExtractMessageData(MsgIndex.GG_GET_GROSS_WEIGHT, "Gooooooo"), 1));
            Assert.Null(em.ExtractMessageData(MsgIndex.GN_GET_NET_WEIGHT, "G+00150.5"));
            // ADC counts must not be negative, while mV/V may be negative.
            Assert.Equal(350002, em.ExtractMessageData(MsgIndex.GS_GET_ADC_SAMPLE, "S+350002"));
            Assert.Null(em.ExtractMessageData(MsgIndex.GS_GET_ADC_SAMPLE, "S+-1"));
            Assert.Equal(-70, em.ExtractMessageData(MsgIndex.GMV_GET_NET_MVV, "M-70"));
            // S:021000 gives 0x1500, while S:021001 and S:256000 give null.
            Assert.Equal(0x1500u, em.ExtractMessageData(MsgIndex.IS_GET_STATUS, "S:021000"));
            Assert.Null(em.ExtractMessageData(MsgIndex.IS_GET_STATUS, "S:021001"));
            Assert.Null(em.ExtractMessageData(MsgIndex.IS_GET_STATUS, "S:256000"));
            // An EM100 connection returns the part number's last letter and rejects a TR2 part
            // number; an address of 256 gives null.
            Assert.Equal('F', em.ExtractMessageData(MsgIndex.FPN_GET_FENSAREN_PART_NUM, "P:EM100-F"));
            Assert.Null(em.ExtractMessageData(MsgIndex.FPN_GET_FENSAREN_PART_NUM, "P:TR2-A"));
            Assert.Equal((byte)255, em.ExtractMessageData(MsgIndex.AA_ANNOUNCE_ADDRESS_MSG, "A:255"));
            Assert.Null(em.ExtractMessageData(MsgIndex.AD_GET_ADDRESS, "A:256"));
            // The open reply gives true for OK and false for ERR. Acks match exactly, so
            // lower-case ok is not an ack, and OK is not a nack.
            Assert.Equal(true, em.ExtractMessageData(MsgIndex.OP_SERIAL_OPEN_DEVICE, "OK"));
            Assert.Equal(false, em.ExtractMessageData(MsgIndex.OP_SERIAL_OPEN_DEVICE, "ERR"));
            Assert.True(em.IsWriteAck(MsgIndex.ST_EXEC_SET_TARE, "OK") && em.IsWriteNAck(MsgIndex.ST_EXEC_SET_TARE, "ERR"));
            Assert.False(em.IsWriteAck(MsgIndex.ST_EXEC_SET_TARE, "ok") || em.IsWriteNAck(MsgIndex.ST_EXEC_SET_TARE, "OK"));

            // A TR2 connection parses differently: status is a plain number up to 255, engineering
            // mode must be 0 or 1, the part number is kept whole and must be a TR2 one, and the
            // tare reply parses like a weight.
            var tr2 = new SerialConnection(DeviceFamily.TR2_CATALOG, InterfaceType.RS232, "COM9", 115200);
            Assert.Equal(9u, tr2.ExtractMessageData(MsgIndex.IS_GET_STATUS, "S:9"));
            Assert.Null(tr2.ExtractMessageData(MsgIndex.IS_GET_STATUS, "S:256"));
            Assert.Equal(1u, tr2.ExtractMessageData(MsgIndex.EM_GET_SET_ENGINEERING_MODE, "E:1"));
            Assert.Null(tr2.ExtractMessageData(MsgIndex.EM_GET_SET_ENGINEERING_MODE, "E:2"));
            Assert.Equal("TR2-B", tr2.ExtractMessageData(MsgIndex.FPN_GET_FENSAREN_PART_NUM, "P:TR2-B"));
            Assert.Null(tr2.ExtractMessageData(MsgIndex.FPN_GET_FENSAREN_PART_NUM, "P:EM100-C"));
            Assert.Equal(1500.1f, tr2.ExtractMessageData(MsgIndex.GT_GET_TARE_WEIGHT, "T+01500.1"));
        }
    }
}
