/*
 * Tests drive the Real-Time Chart tab of the main window through its own controls, then read the
 * results back from the chart's series, title, text boxes and saved files. For every test the
 * constructor writes the device list, makes a temp folder and starts a fresh AppFixture. Dispose
 * switches back to the Connections tab, closes the window and deletes the folder. Reads and writes
 * of controls run inside app.Ui or Set, so the form is touched on its own thread. Connect fills
 * the new-device form once per device, OpenChart then opens the tab, and Run brackets a streaming
 * interval between the Start and Stop buttons. Because the load never changes, readings and
 * plotted points are compared with fixed numbers and small tolerances.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Arction.WinForms.Charting;
using Arction.WinForms.Charting.SeriesXY;
using Peak.Can.Basic;
using Xunit;

namespace ZENRIVEX.Tests
{
    /// <summary>
    /// The Real-Time Chart tab driven through the main window on the stand-in devices: EM100-Cs on
    /// COM1 (9600) and COM4 (115200), one at address 1 of an RS485 bus on COM2 (115200), a TR2 on COM3 and
    /// EM100-C/F/A CANopen nodes 1-3 on PCAN_USBBUS1.
    /// The load never changes, so an EM100 reads 150.0 gross (ADC 350000 +-40, 0.7 mV/V), a TR2 about 1500.
    /// </summary>
    [Collection("ui")]
    public class ChartJobsTests : IDisposable
    {
        /// <summary>
        /// The window under test, created in the constructor and disposed in Dispose, so no test
        /// inherits another's chart settings.
        /// </summary>
        private readonly AppFixture app;
        /// <summary>
        /// A GUID-suffixed temp folder for this instance. Dispose deletes it recursively, together
        /// with every CSV and image the test saved into it.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "chartjobs_" + Guid.NewGuid().ToString("N"));

        /// <summary>Each test has a main window of its own, since the chart keeps its settings for the session.</summary>
        public ChartJobsTests()
        {
            // One device per line, written before the window is created; these seven entries are
            // the ones Connect can reach by port name or CANopen node number.
            AppFixture.LoadDevices("RS232 COM1 9600 EM100-C 1\nRS485 COM2 115200 EM100-C 1\nRS232 COM3 115200 TR2-A 0\nRS232 COM4 115200 EM100-C 1\n"
                + "CAN PCAN_USBBUS1 250 EM100-C 1\nCAN PCAN_USBBUS1 250 EM100-F 2\nCAN PCAN_USBBUS1 250 EM100-A 3\n");
            Directory.CreateDirectory(dir);
            app = new AppFixture();
        }

        /// <summary>
        /// Switches back to Connections first, the step after which the first test finds every
        /// device told to stop streaming, then closes the window and removes the folder.
        /// </summary>
        public void Dispose()
        {
            Tab("tpConnections");
            app.Dispose();
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Looks up a member of the main window by name through the fixture; the wrappers below
        /// read it inside app.Ui.
        /// </summary>
        T C<T>(string name) => app.Get<T>(name);
        string Txt(string name) => app.Ui(() => C<Control>(name).Text);
        void Set(Action a) => app.Ui(a);
        /// <summary>
        /// The tab control is focused before SelectedTab changes so the switch behaves like a user
        /// picking the tab, which is what starts and stops the chart's streaming.
        /// </summary>
        void Tab(string page) => app.Ui(() => { C<TabControl>("tabControl").Focus(); C<TabControl>("tabControl").SelectedTab = C<TabPage>(page); });
        LightningChartUltimate Chart => C<LightningChartUltimate>("chart");
        string Title => app.Ui(() => Chart.Title.Text);
        /// <summary>
        /// Zero-based channel index (0 is Ch1). The points are copied to an array on the UI thread,
        /// so assertions work on a snapshot that later samples cannot change.
        /// </summary>
        SeriesPoint[] Points(int ch) => app.Ui(() => Chart.ViewXY.PointLineSeries[ch].Points.ToArray());
        /// <summary>
        /// Unparsable text, including an empty box, becomes NaN, and every tolerance or
        /// greater-than test against NaN is false. A WaitFor therefore keeps polling instead of
        /// throwing.
        /// </summary>
        static double Num(string s) => double.TryParse(s, out double d) ? d : double.NaN;

        /// <summary>A click as the user makes it: refused when the button is disabled.</summary>
        void Click(string button) => app.Ui(() => ClickNow(button));

        /// <summary>
        /// Must run on the UI thread. Invoking the protected OnClick raises Click directly, and the
        /// Enabled assertion in front makes a disabled button fail the test instead of being
        /// clicked anyway.
        /// </summary>
        void ClickNow(string button)
        {
            Button b = C<Button>(button);
            Assert.True(b.Enabled, button + " disabled");
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(b, new object[] { EventArgs.Empty });
        }

        /// <summary>Adds connections from the Connections tab: "COM1"/"COM4" (EM100), "COM2" (EM100 on the bus), "COM3" (TR2), or a CANopen node number.</summary>
        void Connect(params object[] devices)
        {
            foreach (object dev in devices)
            {
                // Row count before this device; the wait at the end succeeds only once a new row
                // appears, so devices connect one at a time and in order.
                int rows = app.Ui(() => C<ListView>("lvConnections").Items.Count);
                Set(() =>
                {
                    // Only the string "COM3" selects the TR2 page; every other string and every
                    // int go through the EM100 page.
                    bool tr2 = "COM3".Equals(dev);
                    C<TabControl>("tabControlNewDevice").SelectedTab = C<TabPage>(tr2 ? "tabPageDeviceTR2Catalog" : "tabPageDeviceEM100");
                    // Index 1 is taken for a CANopen node number, index 0 for a serial port name.
                    C<ComboBox>(tr2 ? "cbConnectionTypeTR2" : "cbConnectionType").SelectedIndex = dev is int ? 1 : 0;
                    ComboBox port = C<ComboBox>(tr2 ? "cbPortTR2" : "cbPort");
                    // CAN uses the first port entry. A serial name must match exactly; a name not
                    // listed gives -1, which leaves no port selected.
                    port.SelectedIndex = dev is int ? 0 : port.FindStringExact((string)dev);
                    if (dev is int)
                    {
                        C<ComboBox>("cbSpeed").SelectedIndex = PCANBus.GetSpeed_Index(TPCANBaudrate.PCAN_BAUD_250K);
                        // Node numbers start at 1 and the list at index 0, so node 3 selects index
                        // 2.
                        C<ComboBox>("cbAddress").SelectedIndex = (int)dev - 1;
                    }
                    else if (!tr2)
                    {
                        // COM2 takes the second physical link, the RS485 bus of the device list;
                        // COM1 and COM4 take the first.
                        C<ComboBox>("cbPhysicalConnection").SelectedIndex = "COM2".Equals(dev) ? 1 : 0;
                        // FindString matches by prefix: COM1 picks the first speed starting with
                        // 9600, COM2 and COM4 the first starting with 115200.
                        C<ComboBox>("cbSpeed").SelectedIndex = C<ComboBox>("cbSpeed").FindString("COM1".Equals(dev) ? "9600" : "115200");
                        C<ComboBox>("cbAddress").SelectedIndex = 1;
                    }
                    // Clicked within the same UI call, so the connection uses exactly the values
                    // just set.
                    C<Button>("btnConnect").PerformClick();
                });
                Assert.True(app.WaitFor(() => C<ListView>("lvConnections").Items.Count > rows), "connect " + dev);
            }
        }

        /// <summary>
        /// Waits on the channel numbered by the device count, the last one connected, so every
        /// channel is streaming before the test continues.
        /// </summary>
        void OpenChart(params object[] devices)
        {
            Connect(devices);
            Tab("tpRealTimeChart");
            Assert.True(app.WaitFor(() => C<TextBox>("tbCh" + devices.Length + "Reading").Text != ""));
        }

        /// <summary>
        /// Streams for about ms of wall time; both clicks assert the buttons are enabled.
        /// </summary>
        void Run(int ms)
        {
            Click("btChartStartStreaming");
            Thread.Sleep(ms);
            Click("btChartStop");
        }

        /// <summary>Answers a file dialog of the program (Mono's) with a path, as the user types it; done tells when the program has used it.</summary>
        void AnswerFileDialog(string button, string path, Func<bool> done)
        {
            // BeginInvoke queues the click, so the modal dialog runs on the UI thread while this
            // thread goes on to wait for a second open form.
            app.Form.BeginInvoke((Action)(() => ClickNow(button)));
            Assert.True(app.WaitFor(() => Application.OpenForms.Count > 1));
            Set(() =>
            {
                // The newest open form is taken to be the dialog.
                Form dialog = Application.OpenForms[Application.OpenForms.Count - 1];
                // The filename box is the plain ComboBox whose text has no '*'; the file-type box
                // shows a filter pattern with a wildcard.
                dialog.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && !c.Text.Contains("*")).Text = path;
                // Either caption is accepted, so the same helper answers both save and open
                // dialogs.
                dialog.Controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
            });
            // done is polled because the program uses the path after the dialog has closed, not
            // during this UI call.
            Assert.True(app.WaitFor(done));
        }

        [Fact]
        public void OpeningTheTab_StreamsEachConnection_InTheChosenMode_ChannelsOnAndOff()
        {
            Devices.On("COM1").First().Execute("ST");       // tared: net 0.0, gross 150.0
            Connect("COM1", "COM4", "COM2");
            // the page is offered while an RS232 device is selected, and the bus device is charted too
            Set(() => C<ListView>("lvConnections").Items[0].Selected = true);
            Tab("tpRealTimeChart");
            // Tared COM1 still shows 150.0 here, since the default mode shows gross; the bus
            // device on COM2 is channel 2.
            Assert.True(app.WaitFor(() => Txt("tbCh1Reading") == "150.0" && Txt("tbCh2Reading") == "150.0"), Txt("tbCh1Reading"));
            Assert.StartsWith("Ch1 - COM1 AD1", Txt("gbCh1ChartSetup"));

            // Net is exact because the tare took away all 150.0; the ADC tolerance of 50 covers
            // the device's +-40 jitter.
            double[][] expected = { new[] { 0, 0.0 }, new[] { 350000, 50.0 }, new[] { 0.7, 0.0002 } };     // net, ADC, mV/V: value, tolerance
            for (int mode = 1; mode <= 3; mode++)
            {
                Set(() => C<ComboBox>("cmbChartStreamMode").SelectedIndex = mode);
                double[] want = expected[mode - 1];
                // Each mode is awaited in turn, so a stream that kept the previous mode times out
                // here.
                Assert.True(app.WaitFor(() => Math.Abs(Num(C<TextBox>("tbCh1Reading").Text) - want[0]) <= want[1]), Txt("tbCh1Reading"));
            }
            // The channel's mode label follows the last mode selected.
            Assert.Equal("mV/V", Txt("lbCh1StreamingMode"));

            Set(() => C<CheckBox>("ckbChartChan2Enabled").Checked = false);
            // Unchecking channel 2 drops its samples per second to 0.0 within 3 s, and checking it
            // again brings the rate back above 5.
            Assert.True(app.WaitFor(() => C<TextBox>("tbCh2SPS").Text == "0.0", 3000));
            Set(() => C<CheckBox>("ckbChartChan2Enabled").Checked = true);
            Assert.True(app.WaitFor(() => Num(C<TextBox>("tbCh2SPS").Text) > 5, 3000));

            Tab("tpConnections");
            // each device is told to stop on its own port, the RS232 ones too while the bus is open
            Assert.All(new[] { "COM1", "COM4", "COM2" }.Select(port => Devices.On(port).First()), d => Assert.Null(typeof(Device).GetField("Streaming", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(d)));
        }

        [Fact]
        public void OverCanOpenAndFromATr2_TheStreamReachesTheChart()
        {
            // CANopen nodes 1 and 3, charted as channels 1 and 2.
            OpenChart(1, 3);
            Assert.True(app.WaitFor(() => C<TextBox>("tbCh1Reading").Text == "150.0" && C<TextBox>("tbCh2Reading").Text == "150.0"));
            Set(() => C<ComboBox>("cmbChartStreamMode").SelectedIndex = 2);      // mV/V (Gross): TPDO4
            Assert.True(app.WaitFor(() => Math.Abs(Num(C<TextBox>("tbCh1Reading").Text) - 0.7) <= 0.0002), Txt("tbCh1Reading"));
            // Both channels' series then hold points near 0.7, so the plotted values follow the
            // mode chosen for the readings.
            Run(700);
            Assert.All(new[] { 0, 1 }, ch => Assert.Contains(Points(ch), p => Math.Abs(p.Y - 0.7) < 0.001));

            Tab("tpConnections");
            // Removing every connection first makes the TR2 channel 1 on its own.
            Set(() => C<Button>("btnRemoveAll").PerformClick());
            OpenChart("COM3");
            // The TR2 reading is shown as a whole number, 1500, with no decimals.
            Assert.True(app.WaitFor(() => C<TextBox>("tbCh1Reading").Text == "1500"), Txt("tbCh1Reading"));
            Run(700);
            Assert.Contains(Points(0), p => Math.Abs(p.Y - 1500) < 1);
        }

        [Fact]
        public void StartAndStop_RecordTheStream_AndOldDataIsDroppedOrKept()
        {
            OpenChart("COM1");
            // With old data not kept and an X range of 1 s, points older than the visible window
            // are discarded.
            Set(() => { C<CheckBox>("cbKeepOldSeriesData").Checked = false; C<NumericUpDown>("udXaxisRangeMax").Value = 1; });
            // Kept so that, after the Enter event is raised again, the same chart object can be
            // checked to still be in use.
            LightningChartUltimate chart = Chart;
            Click("btChartStartStreaming");
            Assert.True(app.WaitFor(() => Chart.ViewXY.PointLineSeries[0].PointCount > 0));
            app.Call("tpRealTimeChart_Enter", null, EventArgs.Empty);      // Mono raises Enter again on a click
            // The chart is neither rebuilt nor stacked: the panel still holds a single control.
            Assert.Same(chart, Chart);
            Assert.Equal(1, app.Ui(() => C<Panel>("panelChart").Controls.Count));
            Thread.Sleep(2000);
            Click("btChartStop");
            Assert.Equal("Stopped", Title);
            // After Stop, only Start remains usable.
            Assert.False(app.Ui(() => C<Button>("btChartStop").Enabled));
            SeriesPoint[] run = Points(0);
            Assert.InRange(run.First().X, 0.5, 2.5);                         // the first second was dropped
            // No more points arrive after Stop: the count is unchanged 300 ms later.
            Thread.Sleep(300);
            Assert.Equal(run.Length, Points(0).Length);

            // With old data kept, a new run's points start near 0 s and all 2 s of it stay in the
            // series.
            Set(() => C<CheckBox>("cbKeepOldSeriesData").Checked = true);
            Run(2000);
            Assert.InRange(Points(0).First().X, 0, 0.2);
            Assert.InRange(Points(0).Last().X, 1.8, 2.5);
        }

        [Fact]
        public void Triggers_StartAndStopTheTrace_AndTheTitleTellsTheState()
        {
            OpenChart("COM1");
            // Local helper: turns triggers on and picks the start and stop conditions by list
            // index, each with its level.
            void Trigger(int start, decimal startValue, int stop, decimal stopValue) => Set(() =>
            {
                C<CheckBox>("ckbChartUseTrigger").Checked = true;
                C<ComboBox>("cbxChartTriggerStart").SelectedIndex = start;
                C<NumericUpDown>("udChartTriggerStartValue").Value = startValue;
                C<ComboBox>("cbxChartTriggerStop").SelectedIndex = stop;
                C<NumericUpDown>("udChartTriggerStopValue").Value = stopValue;
            });

            Trigger(0, 200, 4, 0);                                           // rises above 200 (never), stop never
            Click("btChartStartStreaming");
            Thread.Sleep(500);
            // While armed, the title says so and nothing is plotted.
            Assert.Equal("Gross - Awaiting Start Trigger...", Title);
            Assert.Empty(Points(0));
            Tab("tpConnections");                                            // left while armed: not armed again on return
            // At 100 the steady 150 reading would now satisfy the start condition, yet after the
            // return the title reads Stopped and no point is drawn.
            Set(() => C<NumericUpDown>("udChartTriggerStartValue").Value = 100);
            Tab("tpRealTimeChart");
            Thread.Sleep(700);
            Assert.Equal("Stopped", Title);
            Assert.Empty(Points(0));

            Trigger(0, 100, 2, 1);                                           // rises above 100, stop after 1 s
            Click("btChartStartStreaming");
            // Stop index 2 counts the stop value in seconds, so a value of 1 ends the trace with
            // its last point between 0.9 and 1.2 s.
            Assert.True(app.WaitFor(() => Chart.Title.Text == "Stop Triggered", 3000), Title);
            Assert.InRange(Points(0).Last().X, 0.9, 1.2);
            // Start is enabled again after a stop trigger, so the next run can begin.
            Assert.True(app.Ui(() => C<Button>("btChartStartStreaming").Enabled));

            Trigger(1, 200, 1, 50);                                          // falls below 200, stop when it falls below 50
            Click("btChartStartStreaming");
            Thread.Sleep(500);
            // Half a second in, the steady 150 has not fallen below 50, so no stop has fired.
            Assert.NotEqual("Stop Triggered", Title);
            Devices.On("COM1").First().Execute("SZ");                        // the weight falls to 0
            Assert.True(app.WaitFor(() => Chart.Title.Text == "Stop Triggered", 2000), Title);

            // Stop index 3 counts the same box in milliseconds: 300 gives a last point between
            // 0.25 and 0.4 s. The start level of -100 lies below the steady reading, and the trace
            // still starts.
            Trigger(0, -100, 3, 300);                                        // stop after 300 ms
            Click("btChartStartStreaming");
            Assert.True(app.WaitFor(() => Chart.Title.Text == "Stop Triggered", 2000), Title);
            Assert.InRange(Points(0).Last().X, 0.25, 0.4);
        }

        [Fact]
        public void SampleRate_TakesOnePointAnInterval_AndTheSampledCsvSharesOneTimeColumn()
        {
            // The eight enum values map in order to intervals in milliseconds. Index 1, used
            // below, is one point per second.
            Assert.Equal(new[] { 0, 1000, 2000, 5000, 10000, 20000, 30000, 60000 },
                Enumerable.Range(0, 8).Select(i => (int)typeof(MainForm).GetMethod("Chart_Get_SampleRate_Milliseconds").Invoke(null, new object[] { (MainForm.chart_samplerate)i })));

            OpenChart("COM1", "COM4");
            Set(() =>
            {
                C<ComboBox>("cmbSampleRate").SelectedIndex = 1;              // 1 sec
                C<TextBox>("tbChartDirectory").Text = dir;
                C<TextBox>("tbChartFilename").Text = "sampled.csv";
                C<CheckBox>("ckbChartSaveEnable").Checked = true;
            });
            Click("btChartStartStreaming");
            // The title names the chosen sample rate while running.
            Assert.Equal("Gross - Running (Sample rate = 1 sec)", Title);
            // 2.4 s at one point per second gives points at 0, 1 and 2 s.
            Thread.Sleep(2400);
            Click("btChartStop");
            SeriesPoint[] ch1 = Points(0), ch2 = Points(1);
            Assert.Equal(new[] { 0.0, 1, 2 }, ch1.Select(p => Math.Round(p.X)));
            // Both channels' X values agree to 0.01 s, which is what lets the CSV print one shared
            // time column.
            Assert.Equal(ch1.Select(p => Math.Round(p.X, 2)), ch2.Select(p => Math.Round(p.X, 2)));

            Click("btChartSaveReadingsToFile");
            // With sampling on, the header has a single X(secs) column, and each row holds the
            // time and both channels' Y. Every field, the last included, is followed by a comma.
            Assert.Equal(new[] { "X(secs),Ch1 Y,Ch2 Y," }.Concat(ch1.Select((p, i) => p.X + "," + p.Y + "," + ch2[i].Y + ",")),
                File.ReadAllLines(Path.Combine(dir, "sampled.csv")));
        }

        [Fact]
        public void Axes_TimeBaseAndRange_YAxesPerChannel_ZeroLine_AndTheCursorValues()
        {
            OpenChart("COM1", "COM4");
            // Time base index 0 is milliseconds; the X axis then spans 0 to 1000.
            Set(() => C<ComboBox>("cmbXaxisTimeBase").SelectedIndex = 0);
            Assert.Equal(new object[] { "millisecs (ms)", 0.0, 1000.0 }, app.Ui(() => new object[] { Chart.ViewXY.XAxes[0].Title.Text, Chart.ViewXY.XAxes[0].Minimum, Chart.ViewXY.XAxes[0].Maximum }));
            Run(500);
            // After a 500 ms run the last point lies between 400 and 700, so X values are scaled
            // to the chosen base.
            Assert.InRange(Points(0).Last().X, 400, 700);
            // Index 2 is minutes, and the range box sets the axis maximum in that unit.
            Set(() => { C<ComboBox>("cmbXaxisTimeBase").SelectedIndex = 2; C<NumericUpDown>("udXaxisRangeMax").Value = 2; });
            Assert.Equal(new object[] { "minutes", 2.0 }, app.Ui(() => new object[] { Chart.ViewXY.XAxes[0].Title.Text, Chart.ViewXY.XAxes[0].Maximum }));
            // Back to seconds, so the cursor time below reads in seconds.
            Set(() => C<ComboBox>("cmbXaxisTimeBase").SelectedIndex = 1);

            Set(() =>
            {
                // Per-channel limits take effect with auto fit off and separate Y axes; layout
                // index 2 is Stacked.
                C<CheckBox>("cbYaxisAutoFit").Checked = false;
                C<CheckBox>("cbSingleYaxis").Checked = false;
                C<NumericUpDown>("udCh2YAxisMin").Value = -10;
                C<NumericUpDown>("udCh2YAxisMax").Value = 2000;
                C<ComboBox>("cbYaxisLayout").SelectedIndex = 2;
                C<CheckBox>("cbChXaxisShow").Checked = true;
            });
            Assert.True(app.Ui(() => C<GroupBox>("gbCh2Yaxis").Visible));
            // Expected: two Y axes, the second with the entered limits, auto Y fit off, and every
            // constant line visible at 0 as the zero line.
            Assert.Equal(new object[] { 2, -10.0, 2000.0, YAxesLayout.Stacked, false, true },
                app.Ui(() => new object[] { Chart.ViewXY.YAxes.Count, Chart.ViewXY.YAxes[1].Minimum, Chart.ViewXY.YAxes[1].Maximum, Chart.ViewXY.AxisLayout.YAxesLayout,
                    Chart.ViewXY.ZoomPanOptions.AutoYFit.Enabled, Chart.ViewXY.ConstantLines.All(l => l.Visible && l.Value == 0) }));

            Run(1000);
            // Moving the cursor to 0.5 s makes the annotation list each channel's value there and
            // the time to three decimals.
            Set(() => { C<CheckBox>("cbShowVerticalCursor").Checked = true; Chart.ViewXY.LineSeriesCursors[0].ValueAtXAxis = 0.5; });
            string values = app.Ui(() => Chart.ViewXY.Annotations[0].Text);
            Assert.Matches(@"Channel 1: +150\.0 *\r?\nChannel 2: +150\.0 *\r?\n\r?\nTime: 0\.500 sec", values);
        }

        [Fact]
        public void ChartTitle_AdcNet_AndTheErrorLog()
        {
            OpenChart("COM1");
            // With index 2 the RS232 reading becomes the ADC count, about 350000, and the typed
            // title replaces the mode word.
            Set(() => { C<TextBox>("tbChartTitle").Text = "Load test"; C<ComboBox>("cmbChartStreamMode").SelectedIndex = 2; });
            Click("btChartStartStreaming");
            Assert.Equal("Load test - Running (Sample rate = All samples)", Title);
            Click("btChartStop");
            Assert.Equal("Load test - Stopped", Title);

            // The reading settles near 350000, within the +-40 jitter plus margin.
            Assert.True(app.WaitFor(() => Math.Abs(Num(C<TextBox>("tbCh1Reading").Text) - 350000) <= 50), Txt("tbCh1Reading"));
            Set(() => C<CheckBox>("ckbChartADCNetMode").Checked = true);
            // After Take Net in ADC net mode, readings sit within 5 of zero, and so does every
            // point plotted afterwards.
            Click("btChartADCTakeNet");
            Assert.True(app.WaitFor(() => Math.Abs(Num(C<TextBox>("tbCh1Reading").Text)) <= 5), Txt("tbCh1Reading"));
            Run(500);
            Assert.All(Points(0), p => Assert.InRange(p.Y, -5, 5));

            // Saving to .emf is expected to fail here; the failure ends up in the error log box
            // instead of reaching the test as an exception.
            app.Ui(() => Chart.SaveToFile(Path.Combine(dir, "chart.emf")));
            Assert.Contains("Error Type: SaveToFile", Txt("tbChartErrorLog"));
        }

        [Fact]
        public void CsvExport_HoldsTheStreamedPoints_NumberedOrOverwritten_ByButtonOrOnStop()
        {
            OpenChart("COM1", "COM4");
            Set(() => C<CheckBox>("ckbChartSaveEnable").Checked = true);
            // Typing a full path in the New-file dialog fills both the filename box and the
            // directory box.
            AnswerFileDialog("btChartFileNew", Path.Combine(dir, "run.csv"), () => C<TextBox>("tbChartFilename").Text == "run.csv");
            Assert.Equal(dir, Txt("tbChartDirectory"));
            Run(1000);

            // Builds one row: each channel's X and Y with a separator after each, or two blank
            // fields once that channel has run out of points. The longer channel sets the row
            // count.
            string Row(SeriesPoint[] a, SeriesPoint[] b, int i, string sep) =>
                string.Concat(new[] { a, b }.Select(s => i < s.Length ? s[i].X + sep + s[i].Y + sep : " " + sep + " " + sep));
            SeriesPoint[] ch1 = Points(0), ch2 = Points(1);
            // Without a sample rate each channel gets its own X column.
            string[] lines = new[] { "Ch1 X(secs),Ch1 Y,Ch2 X(secs),Ch2 Y," }.Concat(Enumerable.Range(0, Math.Max(ch1.Length, ch2.Length)).Select(i => Row(ch1, ch2, i, ","))).ToArray();
            Click("btChartSaveReadingsToFile");
            Assert.Equal(lines, File.ReadAllLines(Path.Combine(dir, "run.csv")));
            // Saving again to an existing name adds _001 instead of replacing the file, and the
            // status shows the new name.
            Click("btChartSaveReadingsToFile");
            Assert.Equal(lines, File.ReadAllLines(Path.Combine(dir, "run_001.csv")));
            Assert.Equal("File saved:-\r\nrun_001.csv", Txt("tbChartSaveFileStatus"));

            Set(() =>
            {
                // Overwrite, save on Stop, a semicolon separator and no header: the Run below
                // alone rewrites run.csv.
                C<RadioButton>("rbChartFileOverWrite").Checked = true;
                C<RadioButton>("rbChartFileSaveOnStopButton").Checked = true;
                C<TextBox>("tbChartFileSeperatorChar").Text = ";";
                C<CheckBox>("ckbChartFileIncludeHeader").Checked = false;
            });
            Run(500);
            ch1 = Points(0); ch2 = Points(1);
            Assert.Equal(Enumerable.Range(0, Math.Max(ch1.Length, ch2.Length)).Select(i => Row(ch1, ch2, i, ";")), File.ReadAllLines(Path.Combine(dir, "run.csv")));
            // Two files only: run.csv was replaced in place and no further numbered file was
            // added.
            Assert.Equal(2, Directory.GetFiles(dir).Length);

            // a file that another program holds open is not written, and the status says so
            using (new FileStream(Path.Combine(dir, "run.csv"), FileMode.Open, FileAccess.Read, FileShare.None))
                Click("btChartSaveReadingsToFile");
            // The lock is released by now, but the status written during the click remains.
            Assert.Equal("Problem saving file", Txt("tbChartSaveFileStatus"));
        }

        [Fact]
        public void CsvExport_WithAMiddleChannelOff_KeepsTheLaterChannelsPoints()
        {
            // Three CANopen nodes; channel 2 is turned off before streaming.
            OpenChart(1, 2, 3);
            Set(() =>
            {
                C<CheckBox>("ckbChartChan2Enabled").Checked = false;
                C<TextBox>("tbChartDirectory").Text = dir;
                C<TextBox>("tbChartFilename").Text = "can.csv";
                C<CheckBox>("ckbChartSaveEnable").Checked = true;
            });
            Run(1500);
            Click("btChartSaveReadingsToFile");
            string[] lines = File.ReadAllLines(Path.Combine(dir, "can.csv"));
            // The header skips the disabled channel, so Ch3 moves into the second X/Y pair.
            Assert.Equal("Ch1 X(secs),Ch1 Y,Ch3 X(secs),Ch3 Y,", lines[0]);
            SeriesPoint[] ch3 = Points(2);
            Assert.NotEmpty(ch3);
            // Fields 2 and 3 of each row must be Ch3's own points, in order.
            Assert.Equal(ch3.Select(p => p.X + "," + p.Y), lines.Skip(1).Take(ch3.Length).Select(l => string.Join(",", l.Split(',').Skip(2).Take(2))));
        }

        [Fact]
        public void ChartImage_SavedCopiedAndPrintPreviewed()
        {
            OpenChart("COM1");
            Run(500);
            string png = Path.Combine(dir, "chart.png");
            // The path ends in .png, and the saved file must begin with the first four bytes of
            // the PNG signature.
            AnswerFileDialog("btSave", png, () => File.Exists(png));
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, File.ReadAllBytes(png).Take(4));

            Click("btCopy");
            // Copy puts an image on the clipboard.
            Assert.True(app.Ui(() => Clipboard.ContainsImage()));

            // Print opens a modal preview, so the click is queued. The test waits for the preview
            // form, then closes it.
            app.Form.BeginInvoke((Action)(() => ClickNow("btPrint")));
            Assert.True(app.WaitFor(() => Application.OpenForms.Cast<Form>().Any(f => f.Text == "Print preview")));
            Set(() => Application.OpenForms.Cast<Form>().First(f => f.Text == "Print preview").Close());
            // None of the image actions logged an error.
            Assert.Equal("", Txt("tbChartErrorLog"));
        }
    }
}
