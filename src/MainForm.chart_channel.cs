/*
 * Ties one device connection, or none, to one channel's controls on MainForm and turns its
 * streamed readings into chart points. Serial lines arrive through Serial_Streaming_RxMsgHandler
 * and CANopen values through the two TPDO handlers that MainForm calls. All of them end in
 * Add_Reading, which runs on the receiving thread, stores the display text, tests the start
 * trigger and appends timed points under a lock on latest_points_list. Static fields hold what
 * every channel shares, loaded before a run by Chart_Sampling_Init and
 * Chart_Trigger_Controls_Init. The display and rate methods set text boxes, so they belong on the
 * UI thread.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

using Arction.WinForms.Charting;
using Arction.WinForms.Charting.SeriesXY;

namespace ZENRIVEX
{
    public partial class MainForm : Form
    {
        // EM100-F streams gross weight only
        private enum ConnFamily
        {
            EM100,
            EM100_F
        };

        /// <summary>
        /// One chart channel: a connection streaming readings (serial SG/SN/SX/SMV or CANopen TPDO1/TPDO4)
        /// and the controls of its channel. The static members hold what all channels share: the run
        /// state, time base, sample rate and trigger.
        /// </summary>
        private class chart_channel
        {
            /// <summary>
            /// Streamed puts every charted reading into latest_points_list. Sampled, chosen when
            /// the sample interval is not zero, leaves the list alone so that only latest_point
            /// changes.
            /// </summary>
            public enum ChartSampleRateType
            {
                Streamed,
                Sampled
            };

            // Index of "Never" in cbxChartTriggerStop: the trace runs on until Stop
            public enum ChartTriggerStop
            {
                Continue = (int)chart_trigger.NEVER
            };

            public static class EM_ConnectionType
            {
                public const ConnectionType SERIAL = ConnectionType.SERIAL;
            }

            #region Shared by all channels
            private static MainForm mainForm;

            /// <summary>
            /// Each open channel's constructor overwrites connectionType and connectionFamily, so
            /// they describe the last open channel built.
            /// </summary>
            public static ConnectionType connectionType;
            public static ConnFamily connectionFamily;

            public static bool Is_Streaming_to_Chart;
            public static xaxis_timebase xaxis_Timebase;
            /// <summary>
            /// Gives every point its x value; it restarts when the start trigger fires, so a
            /// triggered trace begins near zero.
            /// </summary>
            public static Stopwatch sw_points_timer = new Stopwatch();

            public static int chart_samplerate_interval_ms;
            public static ChartSampleRateType chart_samplerate_type;
            private static long next_sample_ms;

            public static bool chart_trigger_enabled;
            public static bool chart_trigger_start_is_triggered;
            /// <summary>
            /// Only this channel's readings are tested against the start trigger, and its last
            /// in-range reading against a weight stop trigger.
            /// </summary>
            private static chart_channel trigger_channel;
            private static chart_trigger trigger_start, trigger_stop;
            private static double trigger_start_value, trigger_stop_value;

            private static bool adc_sample_net_enabled;
            #endregion

            public ChannelNum channelNum;
            public Connection conn;
            public MsgIndex streamMsgIndex;
            public string name_short;
            public string name_long;

            public GroupBox gbChartSetup;
            public GroupBox gbYaxis;
            public NumericUpDown udYaxisMin;
            public NumericUpDown udYaxisMax;
            public TextBox tbReading;
            public TextBox tbSPS;
            public CheckBox ckbChanEnabled;

            /// <summary>
            /// Also serves as the lock for itself and latest_point, since Add_Reading changes both
            /// on the receiving thread.
            /// </summary>
            public List<SeriesPoint> latest_points_list = new List<SeriesPoint>();
            /// <summary>
            /// Replaced by every in-range reading, even when not streaming or in Sampled mode, so
            /// it always holds the newest value with its elapsed time.
            /// </summary>
            public SeriesPoint latest_point;

            public bool adc_sample_tare_is_taken;
            private int adc_sample_tare;
            /// <summary>
            /// Raw count of the newest ADC sample, before any tare is subtracted;
            /// ADC_Sample_Take_Tare_Init copies it as the tare.
            /// </summary>
            private int adc_sample_last;

            private bool is_open;
            private double reading;
            private string reading_text;
            /// <summary>
            /// Counts every reading, charted or not; it is incremented with Interlocked on the
            /// receiving thread and swapped to zero by SPS_Update.
            /// </summary>
            private int readings_count;
            private double sps;
            private Stopwatch sw_sps = new Stopwatch();

            public chart_channel(ChannelNum ch_num, MainForm mf, Connection c)
            {
                mainForm = mf;
                channelNum = ch_num;
                conn = c;
                is_open = c != null;
                name_short = "Ch" + ((int)ch_num + 1).ToString();
                // With a connection, the device type is appended, as in "Ch1 - " followed by
                // c.deviceType; a channel without one keeps the short name.
                name_long = is_open ? name_short + " - " + c.deviceType : name_short;

                switch (ch_num)
                {
                    case ChannelNum.CHANNEL_1:
                        gbChartSetup = mf.gbCh1ChartSetup; gbYaxis = mf.gbCh1Yaxis; udYaxisMin = mf.udCh1YAxisMin; udYaxisMax = mf.udCh1YAxisMax;
                        tbReading = mf.tbCh1Reading; tbSPS = mf.tbCh1SPS; ckbChanEnabled = mf.ckbChartChan1Enabled;
                        break;
                    case ChannelNum.CHANNEL_2:
                        gbChartSetup = mf.gbCh2ChartSetup; gbYaxis = mf.gbCh2Yaxis; udYaxisMin = mf.udCh2YAxisMin; udYaxisMax = mf.udCh2YAxisMax;
                        tbReading = mf.tbCh2Reading; tbSPS = mf.tbCh2SPS; ckbChanEnabled = mf.ckbChartChan2Enabled;
                        break;
                    case ChannelNum.CHANNEL_3:
                        gbChartSetup = mf.gbCh3ChartSetup; gbYaxis = mf.gbCh3Yaxis; udYaxisMin = mf.udCh3YAxisMin; udYaxisMax = mf.udCh3YAxisMax;
                        tbReading = mf.tbCh3Reading; tbSPS = mf.tbCh3SPS; ckbChanEnabled = mf.ckbChartChan3Enabled;
                        break;
                    // Any channel number not matched above, not only CHANNEL_4, gets the fourth
                    // channel's controls.
                    default:
                        gbChartSetup = mf.gbCh4ChartSetup; gbYaxis = mf.gbCh4Yaxis; udYaxisMin = mf.udCh4YAxisMin; udYaxisMax = mf.udCh4YAxisMax;
                        tbReading = mf.tbCh4Reading; tbSPS = mf.tbCh4SPS; ckbChanEnabled = mf.ckbChartChan4Enabled;
                        break;
                }

                if (is_open)
                {
                    connectionType = c.GetConnectionType();
                    connectionFamily = c.Is_Connected_To_EM100_F() ? ConnFamily.EM100_F : ConnFamily.EM100;

                    // Streamed lines arrive through the connection's message handler (CANopen TPDOs come through MainForm)
                    if (connectionType == ConnectionType.SERIAL)
                        c.SetHandlers(Serial_Streaming_RxMsgHandler, null);
                }
            }

            public bool IsOpen()
            {
                return is_open;
            }

            public bool IsOpen_to_Stream()
            {
                // A channel streams only when it has a connection and its enable box is ticked;
                // the box is read afresh on each call.
                return is_open && ckbChanEnabled.Checked;
            }

            // The device stream itself is stopped by MainForm (OP or NMT pre-operational) before this
            public void Close()
            {
                // The channel must have been built with a connection, as conn is used here without
                // a null check.
                conn.SetHandlers(null, null);
                is_open = false;
            }

            #region Streamed readings
            private void Serial_Streaming_RxMsgHandler(Connection c)
            {
                object msg;
                // Drains every queued message in one call, stopping when GetMessage gives null.
                while ((msg = c.GetMessage()) != null)
                {
                    object val = c.ExtractMessageData(streamMsgIndex, msg);
                    // The type of the extracted value picks the handling: a float is a weight, an
                    // int is mV/V for GMV_GET_NET_MVV and raw ADC counts otherwise; any other type
                    // is dropped.
                    if (val is float)
                    {
                        float w = (float)val;
                        // Weight_Single_Is_Legal decides whether the weight is charted; a weight
                        // that fails it is still shown as text.
                        Add_Reading(w, Globals.WeightToString(w, c.nof_dps), Globals.Weight_Single_Is_Legal(w));
                    }
                    else if (val is int && streamMsgIndex == MsgIndex.GMV_GET_NET_MVV)
                    {
                        int mvv = (int)val;
                        // The int holds ten-thousandths of a mV/V, so 12345 charts as 1.2345.
                        Add_Reading(mvv / 10000.0, Globals.mVVToString(mvv, 4, false), true);
                    }
                    else if (val is int)
                    {
                        Add_ADC_Sample((int)val);
                    }
                }
            }//end Serial_Streaming_RxMsgHandler

            public void CANopen_TPDO1_Handler_For_Streaming_Points_To_Graph(float wt, CANopen_TPDO_Weight_Status sts)
            {
                string range = Status_Range_Text(sts);
                // A status flagged under or over range shows "<Under>" or "<Over>" instead of the
                // value and keeps that value off the chart.
                Add_Reading(wt, range ?? Globals.WeightToString(wt, conn.nof_dps), range == null);
            }

            public void CANopen_TPDO4_Handler_For_Streaming_Points_To_Graph(float mV_V, CANopen_TPDO_Weight_Status sts)
            {
                string range = Status_Range_Text(sts);
                Add_Reading(mV_V, range ?? mV_V.ToString("F4"), range == null);
            }

            private static string Status_Range_Text(CANopen_TPDO_Weight_Status sts)
            {
                if ((sts & CANopen_TPDO_Weight_Status.UNDER_RANGE) != 0)
                    return "<Under>";
                if ((sts & CANopen_TPDO_Weight_Status.OVER_RANGE) != 0)
                    return "<Over>";
                return null;
            }

            private void Add_ADC_Sample(int counts)
            {
                // Stored before the tare is subtracted, so a tare taken later is always a raw
                // count.
                adc_sample_last = counts;
                if (adc_sample_net_enabled && adc_sample_tare_is_taken)
                    counts -= adc_sample_tare;
                Add_Reading(counts, counts.ToString("N0"), true);
            }

            // Runs on the thread that received the reading. An out of range reading is shown but not charted.
            private void Add_Reading(double y, string text, bool in_range)
            {
                // The reading is counted and its text kept before the range test, so SPS includes
                // readings that are not charted.
                Interlocked.Increment(ref readings_count);
                reading_text = text;
                if (!in_range)
                    return;
                reading = y;

                // The start trigger fires at most once per run and only for trigger_channel. It
                // restarts the points timer, turns streaming on and calls
                // MainForm.Chart_Title_Start_Triggered.
                if (chart_trigger_enabled && !chart_trigger_start_is_triggered && this == trigger_channel
                    && Is_Trigger_Level_Reached(trigger_start, trigger_start_value, y))
                {
                    chart_trigger_start_is_triggered = true;
                    sw_points_timer.Restart();
                    Is_Streaming_to_Chart = true;
                    mainForm.Chart_Title_Start_Triggered();
                }

                lock (latest_points_list)
                {
                    // The point is stamped with the time since the points timer last restarted, in
                    // the current x-axis time base.
                    latest_point = new SeriesPoint(Chart_Get_Elapsed_Time(), y);
                    // Only Streamed mode appends here; in Sampled mode only latest_point changes.
                    if (Is_Streaming_to_Chart && chart_samplerate_type == ChartSampleRateType.Streamed)
                        latest_points_list.Add(latest_point);
                }
            }//end Add_Reading

            public void Points_Clear_For_New_Series()
            {
                lock (latest_points_list)
                {
                    latest_points_list.Clear();
                }
            }
            #endregion

            #region Display
            public void Streaming_Display_Clear()
            {
                reading_text = null;
                tbReading.Clear();
                tbSPS.Clear();
            }

            public void Display_Streaming_Readings()
            {
                tbReading.Text = reading_text ?? "";
            }

            public void SPS_Init()
            {
                readings_count = 0;
                sps = 0;
                sw_sps.Restart();
            }

            public void SPS_Update()
            {
                // Reads and zeroes the count in one atomic step, so readings that arrive meanwhile
                // fall into the next period; 50 readings over 0.5 s give 100.0.
                sps = Interlocked.Exchange(ref readings_count, 0) / sw_sps.Elapsed.TotalSeconds;
                sw_sps.Restart();
            }

            public void SPS_Display()
            {
                tbSPS.Text = sps.ToString("F1");
            }
            #endregion

            #region ADC net
            public void ADC_Sample_Take_Tare_Init()
            {
                // The last ADC sample becomes the net zero
                adc_sample_tare = adc_sample_last;
                // If no sample has arrived yet, adc_sample_last is still 0, so the tare is 0.
                adc_sample_tare_is_taken = true;
            }

            public static void ADC_Sample_Net_Enable(bool enable)
            {
                adc_sample_net_enabled = enable;
            }
            #endregion

            #region Time base
            /// <summary>
            /// For example, 90000 ms gives 90 in SECS, and 1.5 in any time base other than
            /// MILLISECS or SECS, which the default treats as minutes.
            /// </summary>
            public static double Chart_Convert_Millisecs_To_Xaxis_Timebase(double ms)
            {
                switch (xaxis_Timebase)
                {
                    case xaxis_timebase.MILLISECS: return ms;
                    case xaxis_timebase.SECS: return ms / 1000.0;
                    default: return ms / 60000.0;
                }
            }

            public static double Chart_Get_Elapsed_Time()
            {
                return Chart_Convert_Millisecs_To_Xaxis_Timebase(sw_points_timer.Elapsed.TotalMilliseconds);
            }

            public static string Chart_Get_Xaxis_Timebase_Title()
            {
                switch (xaxis_Timebase)
                {
                    case xaxis_timebase.MILLISECS: return "msec";
                    case xaxis_timebase.SECS: return "secs";
                    default: return "mins";
                }
            }
            #endregion

            #region Sample rate
            public static void Chart_Sampling_Init(chart_samplerate sr)
            {
                chart_samplerate_interval_ms = Chart_Get_SampleRate_Milliseconds(sr);
                // An interval of 0 means every reading is streamed; setting next_sample_ms to 0
                // makes the first check record at once.
                chart_samplerate_type = (chart_samplerate_interval_ms == 0) ? ChartSampleRateType.Streamed : ChartSampleRateType.Sampled;
                next_sample_ms = 0;
            }

            // True once per sample interval of the points timer
            public static bool Chart_Sampling_Record_Reading()
            {
                if (sw_points_timer.ElapsedMilliseconds < next_sample_ms)
                    return false;
                // The due time moves one interval on from the last due time, not from now. With
                // 100 ms and the timer at 350 ms, four calls in a row return true. An interval of
                // 0 returns true on every call.
                next_sample_ms += chart_samplerate_interval_ms;
                return true;
            }
            #endregion

            #region Trigger
            // Armed only for a run started by the Start button (Stop enabled); the start trigger is tested on
            // each reading of the trigger channel, the stop trigger on each chart tick.
            public static void Chart_Trigger_Controls_Init()
            {
                chart_trigger_enabled = mainForm.ckbChartUseTrigger.Checked && mainForm.btChartStop.Enabled;
                chart_trigger_start_is_triggered = false;
                // The combo box indexes are cast straight to chart_trigger, so their item order
                // must follow the enum.
                trigger_start = (chart_trigger)mainForm.cbxChartTriggerStart.SelectedIndex;
                trigger_stop = (chart_trigger)mainForm.cbxChartTriggerStop.SelectedIndex;
                trigger_start_value = (double)mainForm.udChartTriggerStartValue.Value;
                trigger_stop_value = (double)mainForm.udChartTriggerStopValue.Value;
                // Trigger channel items list the open channels, which are the first ones
                trigger_channel = mainForm.chart_channels[Math.Max(0, mainForm.cbxChartTriggerChan.SelectedIndex)];
            }

            private static bool Is_Trigger_Level_Reached(chart_trigger t, double level, double value)
            {
                // The comparisons are strict: with a level of 100, a value of exactly 100 triggers
                // in neither direction, and any other trigger kind gives false.
                return (t == chart_trigger.WEIGHT_RISES_ABOVE && value > level) || (t == chart_trigger.WEIGHT_DROPS_BELOW && value < level);
            }

            public static bool Is_Chart_TriggerWeight_Or_TriggerTime_Reached()
            {
                if (!chart_trigger_enabled || !chart_trigger_start_is_triggered || !Is_Streaming_to_Chart)
                    return false;

                bool reached;
                switch (trigger_stop)
                {
                    case chart_trigger.TIME_SECS_REACHES:
                        // Time stops are measured on the points timer, which restarted when the
                        // start trigger fired, so they count from that moment.
                        reached = sw_points_timer.Elapsed.TotalSeconds >= trigger_stop_value;
                        break;
                    case chart_trigger.TIME_MSECS_REACHES:
                        reached = sw_points_timer.Elapsed.TotalMilliseconds >= trigger_stop_value;
                        break;
                    default:
                        // Any other stop choice is a level test on trigger_channel's last in-range
                        // reading, which is false for kinds that are not weight levels.
                        reached = Is_Trigger_Level_Reached(trigger_stop, trigger_stop_value, trigger_channel.reading);
                        break;
                }

                if (reached)
                    mainForm.Chart_Stop_Streaming_To_Chart(true);
                return reached;
            }//end Is_Chart_TriggerWeight_Or_TriggerTime_Reached
            #endregion
        }
    }
}
