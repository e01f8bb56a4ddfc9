/*
 * Drives the settings and calibration pages through the form's own controls and checks both what
 * the screen shows and the values held by the device objects in Devices. Each test's constructor
 * writes a device list to a temporary file, loads it into Devices.All and hooks the status label
 * so every status text is recorded. Dispose unhooks the label and puts back the list captured at
 * class load. Open connects a single device from the Connections tab, selects the target page
 * through Page, and waits for that page's read status. A test then edits fields, clicks a send or
 * calibrate button and waits for the resulting status.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ZENRIVEX.Tests
{
    /// <summary>
    /// The settings and calibration pages over serial: EM100 and TR2 calibration, filters, filling,
    /// trigger and comms settings, each on a fresh set of stand-in devices.
    /// </summary>
    [Collection("ui")]
    public class SerialSettingsJobsTests : IClassFixture<AppFixture>, IDisposable
    {
        /// <summary>
        /// One temporary path serves the whole class; every constructor overwrites its contents, so
        /// each test loads the same five devices anew.
        /// </summary>
        static readonly string deviceFile = Path.GetTempFileName();
        /// <summary>
        /// Captured once, when the class is first used, so Dispose can restore whatever list
        /// Devices.All held before these tests replaced it.
        /// </summary>
        static readonly List<Device> shared = Devices.All;
        readonly AppFixture app;
        /// <summary>
        /// Every text the status label shows, in order. WaitStatus searches this list, so a status
        /// that appears and is then replaced by another still satisfies a wait.
        /// </summary>
        readonly List<string> statuses = new List<string>();

        /// <summary>
        /// xUnit builds a new instance for each test, so this runs before every test and the
        /// devices always start from the file's values.
        /// </summary>
        public SerialSettingsJobsTests(AppFixture app)
        {
            this.app = app;
            // Five devices: one on COM1 at 9600 with address 1, three on COM2 at 115200 with
            // addresses 1, 2 and 3, and one on COM3 at 115200 with address 0. Open and the Dev
            // lookups rely on these ports and addresses.
            File.WriteAllText(deviceFile, "RS232 COM1 9600 EM100-C 1\nRS485 COM2 115200 EM100-C 1\nRS485 COM2 115200 EM100-F 2\nRS485 COM2 115200 EM100-A 3\nRS232 COM3 115200 TR2-A 0\n");
            Devices.All = Devices.Load(deviceFile);
            app.Ui(() => C<ToolStripStatusLabel>("statusStripLabel").TextChanged += Log);
        }

        public void Dispose()
        {
            // The app and its label are shared across the class, so without unhooking the label
            // would keep calling Log on earlier test instances.
            app.Ui(() => C<ToolStripStatusLabel>("statusStripLabel").TextChanged -= Log);
            Devices.All = shared;
        }

        void Log(object sender, EventArgs e) => statuses.Add(((ToolStripItem)sender).Text);

        T C<T>(string name) => app.Get<T>(name);
        string Text(string name) => app.Ui(() => C<Control>(name).Text);
        void Set(string name, string text) => app.Ui(() => { C<Control>(name).Text = text; });
        void Click(string name) => app.Ui(() => C<Button>(name).PerformClick());
        bool Visible(string name) => app.Ui(() => C<Control>(name).Visible);
        bool Enabled(string name) => app.Ui(() => C<Control>(name).Enabled);
        /// <summary>
        /// Finds the device on a port by address and reads a named value. First throws if no device
        /// has that address, which the comms test relies on after an address change. Values come
        /// back as object, so tests compare them with boxed ints or strings.
        /// </summary>
        static object Dev(string port, int address, string m) => Devices.On(port).First(d => d.Address == address).Get(m);

        /// <summary>
        /// On failure the message lists every status seen so far, copied inside app.Ui.
        /// </summary>
        void WaitStatus(string text) => Assert.True(app.WaitFor(() => statuses.Contains(text)), "status: " + string.Join(" / ", app.Ui(() => statuses.ToArray())));

        // Polled TR2 weights carry the stand-in's slow ADC drift in their one decimal.
        bool Near(string name, double weight) => double.TryParse(Text(name), out double w) && Math.Abs(w - weight) < 1;

        // Selects a page as a user does; a "Caution!" prompt on leaving the calibration page is answered with the given button.
        void Page(string page, string answer = "Yes")
        {
            // The page must be among the tab control's pages before it can be selected.
            Assert.True(app.WaitFor(() => app.Form.tabControl.TabPages.Contains(C<TabPage>(page))), page + " not shown");
            // Posted with BeginInvoke rather than run through app.Ui, so a modal prompt raised by
            // the tab change cannot hold up this thread while the test still has to answer it.
            app.Form.BeginInvoke((MethodInvoker)(() => app.Form.tabControl.SelectedTab = C<TabPage>(page)));
            // Ends as soon as the tab changes or the prompt appears. Its result is not asserted,
            // because the check below decides.
            app.WaitFor(() => app.Form.tabControl.SelectedTab == C<TabPage>(page) || Prompt() != null);
            // Button texts may carry "&" mnemonic markers, so "&Yes" matches the answer "Yes".
            if (app.Ui(() => Prompt()) != null)
                app.Ui(() => Prompt().Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == answer).PerformClick());
            // A click made while the prompt is still closing would land on the page being left.
            Assert.True(app.WaitFor(() => Prompt() == null && (answer != "Yes" || app.Form.tabControl.SelectedTab == C<TabPage>(page))), page + " not selected");
        }

        /// <summary>
        /// Matches on the title alone and returns null when no such prompt is open.
        /// </summary>
        static Form Prompt() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Caution!");

        // Connects one device from the Connections tab, as the only connection, then opens the page.
        void Open(string page, string port, int address, string readStatus)
        {
            Page("tpConnections");
            var lv = C<ListView>("lvConnections");
            app.Ui(() =>
            {
                // Removing every connection first keeps the list at exactly one item, which the
                // wait and the selection below assume.
                C<Button>("btnRemoveAll").PerformClick();
                // COM3 alone uses the other tab and sets only a port; the other ports also set
                // link type, speed and address.
                bool tr2 = port == "COM3";
                C<TabControl>("tabControlNewDevice").SelectedTab = C<TabPage>(tr2 ? "tabPageDeviceTR2Catalog" : "tabPageDeviceEM100");
                C<ComboBox>(tr2 ? "cbPortTR2" : "cbPort").SelectedItem = port;
                if (!tr2)
                {
                    C<ComboBox>("cbPhysicalConnection").SelectedIndex = port == "COM2" ? 1 : 0;
                    var speed = C<ComboBox>("cbSpeed");
                    // The speed item is the first whose text starts with the port's rate, 9600 for
                    // COM1 and 115200 otherwise, so any text after the number does not matter.
                    speed.SelectedItem = speed.Items.Cast<string>().First(s => s.StartsWith(port == "COM1" ? "9600" : "115200"));
                    C<ComboBox>("cbAddress").SelectedItem = address.ToString();
                }
                C<Button>("btnConnect").PerformClick();
            });
            // COM3 is not checked by address because no address is chosen for it; its device sits
            // at address 0.
            Assert.True(app.WaitFor(() => lv.Items.Count == 1 && lv.Items[0].Tag is Connection c && c.isConnected && c.portName == port && (port == "COM3" || c.netAddress == address)), "no connection to " + port);
            app.Ui(() => { lv.SelectedItems.Clear(); lv.Items[0].Selected = true; });
            Page(page);
            WaitStatus(readStatus);
        }

        void OpenEm100Cal()
        {
            Open("tpCalibration", "COM1", 1, "Calibration values successfully read.");
            // The calibration page is ready once the polled gross weight shows 150.0 for the
            // loaded device.
            Assert.True(app.WaitFor(() => Text("tbGrossWeight") == "150.0"));
        }

        void OpenTr2Cal()
        {
            Open("tpCalibrationTR2", "COM3", 0, "Settings successfully read.");
            // 1500 is the starting gross; Near tolerates its drift.
            Assert.True(app.WaitFor(() => Near("tbGrossWeightTR2", 1500)));
        }

        [Fact]
        public void Em100CalibrationReadShowsTheDeviceValues()
        {
            OpenEm100Cal();
            // ZC shows with a thousands separator, and the 1% label is CM1 / 100, so 10000 gives
            // 100.
            Assert.Equal("10000", Text("tbCM1"));
            Assert.Equal("200,000", Text("tbZC"));
            Assert.Equal("1% of CM1 = 100", Text("lbCM1_1pc"));
        }

        [Fact]
        public void Em100CalibrationWriteSendsChangedValuesAndSavesToNvm()
        {
            OpenEm100Cal();
            Set("tbCM1", "20000");
            Set("tbCI", "-500");
            app.Ui(() => app.Form.cbSaveToNVM.Checked = true);
            Click("btnSendCals");
            WaitStatus("Calibration values successfully written to NVM.");
            // The label follows the written CM1, 20000 giving 200, and the TAC field shows 2 once
            // the device's CE is 2.
            Assert.True(app.WaitFor(() => Text("lbCM1_1pc") == "1% of CM1 = 200" && Text("tbTAC") == "2"));
            Assert.Equal(new object[] { 20000, -500, 2 }, new[] { Dev("COM1", 1, "CM1"), Dev("COM1", 1, "CI"), Dev("COM1", 1, "CE") });
            // After a successful write the change marker hides and the send button stays disabled
            // until another edit.
            Assert.False(Visible("labelMaxOutputChange1") || Enabled("btnSendCals"));
        }

        [Fact]
        public void Em100CalibrateZeroMovesGrossToZero()
        {
            OpenEm100Cal();
            app.Ui(() => app.Form.cbEnableCalibration.Checked = true);
            Click("btnCalibrateZero");
            WaitStatus("Zero calibration successful.");
            // The field must match the device's new ZC formatted with N0, the same format the page
            // uses.
            Assert.Equal(((int)Dev("COM1", 1, "ZC")).ToString("N0"), Text("tbZC"));
            Assert.True(app.WaitFor(() => Text("tbGrossWeight") == "0.0"));
            // A calibration leaves something Save can store, so Save becomes enabled.
            Assert.True(Enabled("btnSaveCals"));
        }

        [Fact]
        public void Em100CalibrateSpanMakesTheLoadTheSpanWeight()
        {
            OpenEm100Cal();
            app.Ui(() => app.Form.cbEnableCalibration.Checked = true);
            Set("tbCG", "5000");
            Click("btnCalibrateGain");
            WaitStatus("Gain / span calibration successful.");
            // A span weight of 5000 makes the gross read 500.0.
            Assert.True(app.WaitFor(() => Text("tbGrossWeight") == "500.0"));
        }

        [Fact]
        public void Em100InstallationZeroMovesGrossToZero()
        {
            OpenEm100Cal();
            // Both the enable box and the IZ box are checked before the click.
            app.Ui(() => { app.Form.cbEnableCalibration.Checked = true; C<CheckBox>("cbIZ").Checked = true; });
            Click("btnInstallationZero");
            WaitStatus("Installation zero successfully set.");
            Assert.True(app.WaitFor(() => Text("tbGrossWeight") == "0.0"));
        }

        [Fact]
        public void Em100SaveCalibrationStoresItWithTheTac()
        {
            OpenEm100Cal();
            app.Ui(() => app.Form.cbEnableCalibration.Checked = true);
            Click("btnCalibrateZero");
            WaitStatus("Zero calibration successful.");
            Click("btnSaveCals");
            // Saving after a zero calibration sets CE to 2 both on the page and on the device,
            // then disables Save.
            Assert.True(app.WaitFor(() => Text("tbTAC") == "2"));
            Assert.Equal(2, Dev("COM1", 1, "CE"));
            Assert.False(Enabled("btnSaveCals"));
        }

        [Fact]
        public void LeavingCalibrationWithUnsentChangesAsksFirst()
        {
            OpenEm100Cal();
            // 300 differs from the value read, 200, so the page now holds an unsent change.
            Set("tbZR", "300");
            // "No" keeps the calibration page, with the edit and its marker intact.
            Page("tpFilters", "No");
            Assert.Equal("tpCalibration", app.Ui(() => app.Form.tabControl.SelectedTab.Name));
            Assert.True(Visible("labelZeroRangeChange"));
            // "Yes" leaves the page without sending, so the device keeps ZR 200.
            Page("tpFilters", "Yes");
            Assert.True(app.WaitFor(() => app.Form.tabControl.SelectedTab.Name == "tpFilters"));
            Assert.Equal(200, Dev("COM1", 1, "ZR"));
        }

        [Fact]
        public void Tr2CalibrationReadShowsTheDeviceValues()
        {
            OpenTr2Cal();
            Assert.Equal("10000", Text("tbCM_TR2"));
            // GF is shown with six decimals.
            Assert.Equal("9.806650", Text("tbGF_TR2"));
            Assert.Equal("200,000", Text("tbZC_TR2"));
        }

        [Fact]
        public void Tr2CalibrationWriteUnlocksWritesAndSavesToNvm()
        {
            OpenTr2Cal();
            Set("tbNR_TR2", "5");
            // The masked text box takes a plain string, which the device stores as given.
            Set("mtbUD_TR2", "hello");
            app.Ui(() => app.Form.cbSaveToNVM_TR2.Checked = true);
            Click("btnSendCalsTR2");
            WaitStatus("Settings successfully written to NVM.");
            // After the NVM write the page shows CE 2 and hides the NR change marker.
            Assert.True(app.WaitFor(() => Text("tbCE_TR2") == "2" && !Visible("lbNRchange_TR2")));
            Assert.Equal(new object[] { 5, "hello", 2 }, new[] { Dev("COM3", 0, "NR"), Dev("COM3", 0, "UD"), Dev("COM3", 0, "CE") });
        }

        [Fact]
        public void Tr2CalibrateZeroMovesGrossToZero()
        {
            OpenTr2Cal();
            app.Ui(() => app.Form.cbEnableCalibrationTR2.Checked = true);
            Click("btnCalZeroTR2");
            WaitStatus("Zero calibration successful.");
            Assert.True(app.WaitFor(() => Near("tbGrossWeightTR2", 0)));
        }

        [Fact]
        public void Tr2CalibrateSpanMakesTheLoadTheSpanWeight()
        {
            OpenTr2Cal();
            app.Ui(() => app.Form.cbEnableCalibrationTR2.Checked = true);
            // A weight that is not a whole number is refused, and the weight is polled again.
            Set("tbCW_TR2", "5000.5");
            Click("btnCalGainTR2");
            WaitStatus("Invalid calibration weight!");
            // After the refusal, a whole-number weight goes through.
            Set("tbCW_TR2", "5000");
            Click("btnCalGainTR2");
            WaitStatus("Gain / span calibration successful.");
            Assert.True(app.WaitFor(() => Near("tbGrossWeightTR2", 5000)));
        }

        [Fact]
        public void Tr2SaveCalibrationStoresItWithTheTac()
        {
            OpenTr2Cal();
            app.Ui(() => app.Form.cbEnableCalibrationTR2.Checked = true);
            Click("btnCalZeroTR2");
            WaitStatus("Zero calibration successful.");
            Click("btnSaveCal_TR2");
            Assert.True(app.WaitFor(() => Text("tbCE_TR2") == "2"));
            Assert.Equal(2, Dev("COM3", 0, "CE"));
        }

        [Fact]
        public void Tr2GravityCompensationScalesTheWeight()
        {
            OpenTr2Cal();
            app.Ui(() => app.Form.ckbEGDG_TR2.Checked = true);
            // Six decimals are kept: 9.770000 is stored on the device as 9770000, on the same
            // scale as GF's 9.806650.
            Set("tbGV_TR2", "9.770000");
            Click("btnSendCalsTR2");
            WaitStatus("Settings successfully written.");
            // 1505.6 is 1500 × 9.80665 / 9.77 ≈ 1505.63, the starting weight scaled from GF to the
            // new GV. Near accepts any difference below 1.
            Assert.True(app.WaitFor(() => Enabled("gbGravitySettingsTR2") && Near("tbGrossWeightTR2", 1505.6)));
            // Checking EGDG must leave bit 16 of the device status set; the mask keeps only that
            // bit.
            Assert.Equal(16u, (uint)Devices.On("COM3").First().Status & 16);
            Assert.Equal(9770000, Dev("COM3", 0, "GV"));
        }

        [Fact]
        public void FiltersWriteReadsBackWithTheExpectedRate()
        {
            Open("tpFilters", "COM1", 1, "Filter settings successfully read.");
            // The settings read from the device give 75 SPS at first.
            Assert.StartsWith("75 SPS", Text("tbExpectedSPS"));
            app.Ui(() => { app.Form.cbFilterType.SelectedIndex = 14; app.Form.cbUpdateRate.SelectedIndex = 1; app.Form.udNR.Value = 5; });
            // The expected rate is recomputed from the edits before anything is sent, here giving
            // 60 SPS.
            Assert.StartsWith("60 SPS", Text("tbExpectedSPS"));
            // Focus moves between the page's groups as a user's clicks move it; the edits stay.
            app.Ui(() => { app.Form.cbSaveFiltersToNVM.Focus(); app.Form.udNR.Focus(); app.Form.cbSaveFiltersToNVM.Checked = true; });
            Click("btnSendFilterValues");
            WaitStatus("Filter settings successfully written to NVM.");
            Assert.True(app.WaitFor(() => !Enabled("btnSendFilterValues") && !Visible("labelFilterLevelChange")));
            // On the device the edits arrive as FM 1, FL 5, UR 1 and NR 5.
            Assert.Equal(new object[] { 1, 5, 1, 5 }, new[] { Dev("COM1", 1, "FM"), Dev("COM1", 1, "FL"), Dev("COM1", 1, "UR"), Dev("COM1", 1, "NR") });
        }

        [Fact]
        public void ExpectedRateWarnsWhenTheBaudRateIsTooSlow()
        {
            Open("tpFilters", "COM1", 1, "Filter settings successfully read.");
            // The check is run directly after the programmatic selections, so the text reflects
            // them before it is read.
            app.Ui(() => { app.Form.cbFilterType.SelectedIndex = 0; app.Form.cbUpdateRate.SelectedIndex = 0; app.Call("CheckForFilterChanges"); });
            // COM1 runs at 9600, so index 0's 1200 SPS is flagged in the fail colour with the baud
            // rate named, while index 4's 75 SPS is reported as supported.
            Assert.Equal("1200 SPS\r\n(baudrate=9600 may not support 1200 SPS)", Text("tbExpectedSPS"));
            Assert.Equal(Globals.TEXT_COLOR_FAIL, app.Ui(() => app.Form.tbExpectedSPS.ForeColor));
            app.Ui(() => { app.Form.cbUpdateRate.SelectedIndex = 4; app.Call("CheckForFilterChanges"); });
            Assert.Equal("75 SPS\r\n(baudrate=9600 should support 75 SPS)", Text("tbExpectedSPS"));
        }

        [Fact]
        public void FillingWriteReadsBack()
        {
            Open("tpFilling", "COM2", 2, "Filling / Bottling settings successfully read.");
            app.Ui(() =>
            {
                app.Form.cbPD1_Prefill1.SelectedIndex = 1;
                app.Form.cbPD1_Prefill2.SelectedIndex = 2;
                app.Form.udPD2.Value = 12;
                app.Form.udPD15.Value = 5000;
                // The change check runs after the edits and before the send, as in the other
                // pages' tests.
                app.Call("CheckForFillingSettingsChanges");
            });
            Click("btnSendFillingSettings");
            WaitStatus("Filling / Bottling settings successfully written.");
            Assert.True(app.WaitFor(() => !Visible("lbPD2Change") && !Enabled("btnSendFillingSettings")));
            Assert.Equal(new object[] { 12, 5000 }, new[] { Dev("COM2", 2, "PD2"), Dev("COM2", 2, "PD15") });
            // The prefill selections must survive the read-back that follows the write.
            Assert.Equal(new[] { 1, 2 }, app.Ui(() => new[] { app.Form.cbPD1_Prefill1.SelectedIndex, app.Form.cbPD1_Prefill2.SelectedIndex }));
        }

        [Fact]
        public void TriggerWriteIncludesTheRetriggerFieldsAndSavesToNvm()
        {
            Open("tpTriggerSettings", "COM1", 1, "Trigger/Set-Point settings successfully read.");
            // The retrigger group must be both shown and usable for the COM1 device.
            Assert.True(Visible("gbRetriggerSettings") && Enabled("gbRetriggerSettings"));
            app.Ui(() =>
            {
                app.Form.ud_Trig_TL.Value = 250;
                app.Form.ud_ReTrig_TW.Value = 33;
                app.Form.cbSetPointSourceA0.SelectedIndex = 1;
                app.Call("CheckForTriggerSettingsChanges");
                C<CheckBox>("cbTriggerSettingsSaveToNVM").Checked = true;
            });
            Click("btnSendTriggerSettings");
            WaitStatus("Trigger/Set-Point settings successfully written to NVM.");
            Assert.True(app.WaitFor(() => !Visible("lb_ReTrig_TW_Change")));
            Assert.Equal(new object[] { 250, 33, 1 }, new[] { Dev("COM1", 1, "TL"), Dev("COM1", 1, "TW"), Dev("COM1", 1, "A0") });
            // The value read back after the write is still 33.
            Assert.Equal(33m, app.Ui(() => app.Form.ud_ReTrig_TW.Value));
        }

        [Fact]
        public void CommsAddressChangeReadsBackFromTheNewAddress()
        {
            // Address 3 on COM2 is used by no other test.
            Open("tpCommsSettings", "COM2", 3, "Comm settings successfully read.");
            app.Ui(() =>
            {
                app.Form.udAddress.Value = 7;
                app.Form.cbSyncMode.SelectedIndex = 1;
                app.Call("CheckForComSettingsChanges");
                app.Form.cbComSettingsSaveToNVM.Checked = true;
            });
            Click("btnSendComSettings");
            WaitStatus("Comms settings successfully written to NVM.");
            Assert.True(app.WaitFor(() => !Visible("lbAddressChange") && !Enabled("btnSendComSettings")));
            // Lookups use address 7, and Dev would throw if the device had kept address 3, so this
            // also proves the address change took effect.
            Assert.Equal(new object[] { 7, 1 }, new[] { Dev("COM2", 7, "AD"), Dev("COM2", 7, "SYNC") });
            // The page read back from address 7 and shows it.
            Assert.Equal(7m, app.Ui(() => app.Form.udAddress.Value));
        }

        [Fact]
        public void OutOfRangeValuesAreMarkedAndCannotBeSent()
        {
            OpenEm100Cal();
            Set("tbCM1", "0");
            // CM1 0 is out of range: the field turns the invalid colour and send disables.
            Assert.Equal(Globals.INVALID_CAL_VAL_COLOUR, app.Ui(() => app.Form.tbCM1.BackColor));
            Assert.False(Enabled("btnSendCals"));
            Set("tbCM1", "10000");
            // CI 1, and later AgMv 40000, each keep send disabled on their own while the other
            // fields are valid.
            Set("tbCI", "1");
            Assert.False(Enabled("btnSendCals"));
            Set("tbCI", "-1000");
            Set("tbAgMv", "40000");
            Assert.False(Enabled("btnSendCals"));
            Set("tbAgMv", "20000");
            // With all three back in range, the CM1 field regains the valid colour.
            Assert.Equal(Globals.VALID_CAL_VAL_COLOUR, app.Ui(() => app.Form.tbCM1.BackColor));

            app.Ui(() => app.Form.cbEnableCalibration.Checked = true);
            // A span weight of 99 is refused, with a hint shown, while 100 is accepted.
            Set("tbCG", "99");
            Assert.False(Enabled("btnCalibrateGain"));
            Assert.True(Visible("lbCGhint"));
            Set("tbCG", "100");
            Assert.True(Enabled("btnCalibrateGain"));

            // Open removes the COM1 connection and connects COM3 within the same test.
            OpenTr2Cal();
            // GF 9.900000 is out of range.
            Set("tbGF_TR2", "9.900000");
            Assert.Equal(Globals.INVALID_CAL_VAL_COLOUR, app.Ui(() => app.Form.tbGF_TR2.BackColor));
            Assert.False(Enabled("btnSendCalsTR2"));
        }

        [Fact]
        public void ChangeMarkersFollowEditsAndClearWhenRestored()
        {
            OpenEm100Cal();
            Set("tbZR", "300");
            Assert.True(Visible("labelZeroRangeChange") && Visible("labelValueChanged") && Enabled("btnSendCals"));
            // Putting back the value read, 200, hides every marker and disables send again, so
            // markers compare against the read values rather than recording that an edit happened.
            Set("tbZR", "200");
            Assert.False(Visible("labelZeroRangeChange") || Visible("labelValueChanged") || Enabled("btnSendCals"));
        }

        [Fact]
        public void CalibrationWriteSendsOnlyChangedValuesAfterTheTac()
        {
            OpenEm100Cal();
            // ZI changes on the device behind the page's back, while the page still shows the old
            // ZI.
            Devices.On("COM1").First().Set("ZI", "333");
            Set("tbZR", "300");
            Click("btnSendCals");
            WaitStatus("Calibration values successfully written.");
            // ZI stays 333 after the write, so only the edited ZR was sent.
            Assert.Equal(new object[] { 300, 333 }, new[] { Dev("COM1", 1, "ZR"), Dev("COM1", 1, "ZI") });
            // The page re-reads after the write and shows 333; weight polling has resumed once the
            // net weight no longer reads "Wait ...".
            Assert.True(app.WaitFor(() => Text("tbZI") == "333" && Text("tbNetWeight") != "Wait ..."));

            Set("tbZR", "400");
            // With TAC edited to 7 the write fails, and the device's ZR stays 300, so nothing from
            // this attempt reached it.
            Set("tbTAC", "7");
            Click("btnSendCals");
            WaitStatus("Error reading/writing calibration settings!");
            Assert.Equal(300, Dev("COM1", 1, "ZR"));
        }
    }
}
