/*
 * Connects the device links to the form's display. It sends CANopen TPDO frames to the matching
 * real-time chart channel and writes chart series points to a delimited text file, either one X/Y
 * pair per channel (streamed) or one shared time column (sampled). It also finishes asynchronous
 * connection tests on the UI thread and adds each tested connection as a row in lvConnections,
 * where the row's Tag holds the Connection that the polling, terminal and shutdown code read back.
 * Startup reads the registry, reopens the bus and runs any saved pending connection list. Each
 * result then returns through ConnectionTestCompleteCallback, which moves on to the next entry.
 * The tab pages are rebuilt to suit the connected device family.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Security.Cryptography.X509Certificates;

using Peak.Can.Basic;
using TPCANHandle = System.UInt16;

using Microsoft.Win32;
using System.Threading;

using Arction.WinForms.Charting;
using Arction.WinForms.Charting.Views.ViewXY;
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.SeriesXY;

using static ZENRIVEX.ConnectionAppData;
using static ZENRIVEX.ConnectionManager;
using static ZENRIVEX.TR2_ConnectionAppData;

namespace ZENRIVEX
{
    public partial class MainForm : Form
    {
        private Stopwatch SW_Chart_Sampling = new Stopwatch();

        // real_time_chart
        private chart_channel[] chart_channels = new chart_channel[(int)ChannelNum.MAX_CHANNELS];

        private int max_poll_weight_timeout_ms = 100; // Fastest read is 600SPS = 1.67mSecs = round up to 10 * Messages are looped 10 times

        // COMMS - Page
        #region SERIAL and CAN SPS Information Message Array

        // CurrentSPS>600      && CurrentSPSCode=FL0                  : Full Speed SPS=1200  :  TSPR=150SPS
        // CurrentSPS<=600     || CurrentSPSCode!=FL0 Any     FM0     : Forced Speed SPS=600 :  TSPR=40SPS
        // CurrentSPS>200      && CurrentSPSCode!=FL0 Any     FM1     : Filtered Speed SPS=600:
        // CurrentSPS<=200     && CurrentSPSCode = FL3,FL4    Any     : Filtered Speed SPS=200:
        // CurrentSPS<=150     && CurrentSPSCode = FL5-FL6    Any     : Filtered Speed SPS=150:
        // CurrentSPS<=100     && CurrentSPSCode = FL6-Fl7    Any     : Filtered Speed SPS=100:
        // CurrentSPS<=50      && CurrentSPSCode = FL7+       Any     : Filtered Speed SPS=50 :

        // Meant to have SPS, SerialBaudrate, Streaming_Speed_Limit
        private string[] serial_sps_mess = { "If you intend using the basic streaming commands (SG, SN etc) the following guidelines will help select the minimum baudrate:-\r\n",
                                                "SPS = 1200 (Baudrate 230400)",
                                                "SPS = 600 (Baudrate 115200)",
                                                "SPS = 300 (Baudrate 57600)",
                                                "SPS = 200 (Baudrate 38400)",
                                                "SPS = 100 to 150 (Baudrate 19200)",
                                                "SPS < 100 (Baudrate 9600)\r\n",
                                                "If you intend using the longer streaming commands (SL, SW etc) then you may require the next baudrate up" };

        /// <summary>
        /// Each string is one line of guidance text for the CAN bitrate. The first and last entries
        /// frame the SPS-to-bitrate rows, and the embedded \r\n leaves a blank line after the
        /// opening and before the closing note.
        /// </summary>
        private string[] can_sps_mess = { "If the EM100 is going to be put into CANopen Operational Mode the following guidelines will help select the minimum CANbus bitrate:-\r\n",
                                                "SPS = 1200 (250 kbits/sec)",
                                                "SPS = 600 (125 kbits/sec)",
                                                "SPS = 300 (50 kbits/sec)",
                                                "SPS = 200 (50 kbitssec)",
                                                "SPS <= 100 (20 kbits/sec)",
                                                "SPS <= 50 (10 kbits/sec)\r\n",
                                                "(Based on CANbus packet size of 108 bits)"};
        #endregion

        #region EM100 CFGL filter list
        // List of Filter types. EM100 and EM100-A have the same number of Filter variants, this list is used for quick lookups for both EM100 versions
        private List<filter_setting> EM100_CFGL_Filter_List = new List<filter_setting>
        {
                new filter_setting (1200, "FM0, FL0 : FIR 1200 SPS, No Filter"),
                new filter_setting (600, "FM0, FL1 : IIR 600 SPS, 18Hz cut-off"),
                new filter_setting (600, "FM0, FL2 : IIR 600 SPS, 8Hz cut-off"),
                new filter_setting (600, "FM0, FL3 : IIR 600 SPS, 4Hz cut-off"),
                new filter_setting (600, "FM0, FL4 : IIR 600 SPS, 3Hz cut-off"),
                new filter_setting (600, "FM0, FL5 : IIR 600 SPS, 2Hz cut-off"),
                new filter_setting (600, "FM0, FL6 : IIR 600 SPS, 1Hz cut-off"),
                new filter_setting (600, "FM0, FL7 : IIR 600 SPS, 0.5 Hz cut-off"),
                new filter_setting (600, "FM0, FL8 : IIR 600 SPS, 0.25 Hz cut-off"),

                new filter_setting (1200, "FM1, FL0 : FIR 1200 SPS 18Hz cut-off"),
                new filter_setting (600, "FM1, FL1 : FIR 600 SPS, 19.7Hz cut-off"),
                new filter_setting (300, "FM1, FL2 : FIR 300 SPS, 9.8Hz cut-off"),
                new filter_setting (200, "FM1, FL3 : FIR 200 SPS, 6.5Hz cut-off"),
                new filter_setting (150, "FM1, FL4 : FIR 150 SPS, 4.9Hz cut-off"),
                new filter_setting (120, "FM1, FL5 : FIR 120 SPS, 3.9Hz cut-off"),
                new filter_setting (100, "FM1, FL6 : FIR 100 SPS, 3.2Hz cut-off"),
                new filter_setting (85.7f, "FM1, FL7 : FIR 85.7 SPS, 2.8Hz cut-off"),
                new filter_setting (75, "FM1, FL8 : FIR  75 SPS, 2.5Hz cut-off"),
        };
        #endregion

        #region EM100_A CFGL filter list
        // List of Filter types. EM100 and EM100-A have the same number of Filter variants, this list is used for quick lookups for both EM100 versions
        private List<filter_setting> EM100_A_Filter_List = new List<filter_setting>
        {
                new filter_setting (80, "FM0, FL0 : IIR 80 SPS, 18 Hz cut-off"),
                new filter_setting (40, "FM0, FL1 : IIR 40 SPS, 10 Hz cut-off"),
                new filter_setting (20, "FM0, FL2 : IIR 20 SPS, 5 Hz cut-off"),
                new filter_setting (12, "FM0, FL3 : IIR 12 SPS, 3 Hz cut-off"),
                new filter_setting (12, "FM0, FL4 : IIR 12 SPS, 2 Hz cut-off"),
                new filter_setting (5, "FM0, FL5 : IIR 5 SPS, 1.5 Hz cut-off"),
                new filter_setting (5, "FM0, FL6 : IIR 5 SPS, 1 Hz cut-off"),
                new filter_setting (2.5f, "FM0, FL7 : IIR 2.5 SPS, 0.5 Hz cut-off"),
                new filter_setting (2.5f, "FM0, FL8 : IIR 2.5 SPS, 0.2 Hz cut-off"),

                new filter_setting (40, "FM1, FL0 : No filter, 40 SPS"),
                new filter_setting (40, "FM1, FL1 : FIR 40 SPS, 10 Hz cut-off"),
                new filter_setting (40, "FM1, FL2 : FIR 40 SPS, 8 Hz cut-off"),
                new filter_setting (40, "FM1, FL3 : FIR 40 SPS, 5 Hz cut-off"),
                new filter_setting (40, "FM1, FL4 : FIR 40 SPS, 3 Hz cut-off"),
                new filter_setting (40, "FM1, FL5 : FIR 40 SPS, 2 Hz cut-off"),
                new filter_setting (40, "FM1, FL6 : FIR 40 SPS, 1 Hz cut-off"),
                new filter_setting (40, "FM1, FL7 : FIR 40 SPS, 0.5 Hz cut-off"),
                new filter_setting (40, "FM1, FL8 : FIR 40 SPS, 0.2 Hz cut-off"),
                new filter_setting (40, "FM1, FL9 : FIR 40 SPS, 0.1 Hz cut-off"),
        };

        #endregion

        // Stores the window sizes when switching renderers
        private decimal xaxis_msec_range = (decimal)1000.0;   // msec
        /// <summary>
        /// Each timebase keeps its width in its own unit, as a decimal. The default seconds window
        /// is 10 s, beside the 1000 ms and 10 minute defaults.
        /// </summary>
        private decimal xaxis_sec_range = (decimal)10;    // sec
        private decimal xaxis_min_range = (decimal)10;    // minutes

        private Stopwatch SW_Chart_Readings_SPS = new Stopwatch();

        private string last_deviceType = "";


        #region CANopen Chart Code

        /// <summary>
        /// Decodes the COB-ID into a frame type and a node id. A TPDO1 payload becomes weight plus
        /// status and a TPDO4 payload becomes mV/V plus status. The value goes to the first open
        /// chart channel whose connection has that net address. Any other frame type is ignored.
        /// </summary>
        private void CANopen_ReceivedHandler_TPDO(TPCANMsg canMsg)
        {
            (CANopen_COB_ID frame, uint cnx_net_id) = PCANBus.Decode_CANopen_COB_ID(canMsg.ID);

            if (frame == CANopen_COB_ID.TPDO1)
            {
                foreach (chart_channel chan in chart_channels)   // chan is local to this block
                {
                    // The node id from the COB-ID must equal the channel's network address, so
                    // frames from devices that aren't charted fall through and are dropped.
                    if (chan.IsOpen() && chan.conn.netAddress == cnx_net_id)
                    {
                        (float wt, CANopen_TPDO_Weight_Status sts) = CANOpenMsg.Convert_TPDO1_Data_To_Weight_Status(canMsg.DATA);

                        chan.CANopen_TPDO1_Handler_For_Streaming_Points_To_Graph(wt, sts);
                        // Returning after the first match means one frame feeds one channel, even
                        // if two slots shared the same address.
                        return;
                    }
                }
            }
            else if (frame == CANopen_COB_ID.TPDO4)
            {
                foreach (chart_channel chan in chart_channels)   // chan is local to this block
                {
                    if (chan.IsOpen() && chan.conn.netAddress == cnx_net_id)
                    {
                        (float mV_V, CANopen_TPDO_Weight_Status sts) = CANOpenMsg.Convert_TPDO4_Data_To_mVV_Status(canMsg.DATA);

                        // Same routing as TPDO1, but the payload is decoded as mV/V, so a channel
                        // can be fed from either frame type.
                        chan.CANopen_TPDO4_Handler_For_Streaming_Points_To_Graph(mV_V, sts);
                        return;
                    }
                }
            }
        }
        #endregion

        #region rtchart_set Chart Save Code

        /// <summary>
        /// Enabling the setup group alone is not enough. The status text also has to be refreshed,
        /// because it reads the same checkbox.
        /// </summary>
        private void ckbChartSaveEnable_CheckedChanged(object sender, EventArgs e)
        {
            gbChartSaveToFileSetup.Enabled = ckbChartSaveEnable.Checked;
            Chart_Save_Status();
        }

        /// <summary>
        /// Uses an OpenFileDialog, so only an existing file can be picked. The chosen path is split
        /// into the directory and filename boxes, which Chart_Save_Pathname joins again later.
        /// </summary>
        private void btChartFileOpen_Click(object sender, EventArgs e)
        {
            OpenFileDialog saveFileDialog1 = new OpenFileDialog
            {
                DefaultExt = "csv",
                Filter = csv_filter,
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
                RestoreDirectory = true
            };

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                tbChartDirectory.Text = Path.GetDirectoryName(saveFileDialog1.FileName);
                tbChartFilename.Text = Path.GetFileName(saveFileDialog1.FileName);
            }

            // Runs even when the dialog is cancelled. The boxes keep their old text and the save
            // group's enable state is recomputed from them.
            gbChartSaveToFile.Enabled = Chart_Save_Is_Pathname_Configured();
            Chart_Save_Status();
        }

        /// <summary>
        /// Same as the Open button, but a SaveFileDialog lets the user type a name that does not
        /// exist yet.
        /// </summary>
        private void btChartFileNew_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog
            {
                DefaultExt = "csv",
                Filter = csv_filter,
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
                RestoreDirectory = true
            };

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                tbChartDirectory.Text = Path.GetDirectoryName(saveFileDialog1.FileName);
                tbChartFilename.Text = Path.GetFileName(saveFileDialog1.FileName);
            }

            gbChartSaveToFile.Enabled = Chart_Save_Is_Pathname_Configured();
            Chart_Save_Status();
        }

        /// <summary>
        /// Describes what a later save will do. It first resets the background, because a finished
        /// save leaves it GreenYellow or Salmon.
        /// </summary>
        private void Chart_Save_Status()
        {
            tbChartSaveFileStatus.BackColor = SystemColors.Control;

            if (ckbChartSaveEnable.Checked)
            {
                if (Chart_Save_Is_Pathname_Configured())
                {
                    // A trigger with any stop mode other than Continue means the chart saves
                    // itself when the trigger ends. Without that, nothing is saved yet.
                    if (ckbChartUseTrigger.Checked && cbxChartTriggerStop.SelectedIndex != (int)chart_channel.ChartTriggerStop.Continue)
                    {
                        tbChartSaveFileStatus.Text = "On trigger, will save to:-\r\n";
                    }
                    else
                    {
                        tbChartSaveFileStatus.Text = "Not saved. Save to:-\r\n";
                    }
                    // Shows the name Chart_Save_Pathname would choose right now. With auto-create
                    // on and data.csv present, this reads data_001.csv rather than the typed name.
                    tbChartSaveFileStatus.Text += Path.GetFileName(Chart_Save_Pathname());
                }
                else
                {
                    tbChartSaveFileStatus.Text = "No file selected";
                }
            }
            else
            {
                tbChartSaveFileStatus.Clear();
            }
        }

        /// <summary>
        /// Works out the pathname once, so the success message names the file that was actually
        /// written, including any numbered suffix. The writer is chosen from the static sample-rate
        /// type shared by all chart channels.
        /// </summary>
        private void Chart_Save_Points_To_File()
        {
            // Max 4 channels
            // n points however different channels may have more than, less than, or exactly the same number

            bool saveOK = false;
            string pathname = Chart_Save_Pathname();

            try
            {
                // Streamed channels each have their own X values and need paired columns. Sampled
                // channels share one time axis and get a single X column.
                if (chart_channel.chart_samplerate_type == chart_channel.ChartSampleRateType.Streamed)
                {
                    saveOK = Chart_Save_Streamed_Points_To_File(pathname);
                }
                else
                {
                    saveOK = Chart_Save_Sampled_Points_To_File(pathname);
                }
            }
            catch (IOException)
            {
                // A locked file, or one that may not be written, leaves saveOK false for the status below.
            }
            catch (UnauthorizedAccessException)
            {
            }

            // saveOK stays false when either catch fires, so write errors end up here as the
            // Salmon "Problem saving file" status.
            if (saveOK)
            {
                string filename = Path.GetFileName(pathname);
                tbChartSaveFileStatus.Text = "File saved:-\r\n";
                tbChartSaveFileStatus.Text += filename;
                tbChartSaveFileStatus.BackColor = Color.GreenYellow;
            }
            else
            {
                tbChartSaveFileStatus.Text = "Problem saving file";
                tbChartSaveFileStatus.BackColor = Color.Salmon;
            }
        }

        /// <summary>
        /// True only when both boxes hold text and the directory exists. Whether the file itself
        /// exists is not checked, because Open and New both feed this.
        /// </summary>
        private bool Chart_Save_Is_Pathname_Configured()
        {
            bool retVal = false;
            string directory = tbChartDirectory.Text;
            string filename = tbChartFilename.Text;
            string pathname = directory + "\\" + filename;

            if (directory != "" && filename != "" && Directory.Exists(directory))
            {
                retVal = true;
            }
            return retVal;
        }

        /// <summary>
        /// Joins directory and filename with a backslash. When auto-create is checked and that file
        /// exists, it tries name_001.ext, name_002.ext and so on, and takes the first one that is
        /// free. Example: with data.csv and data_001.csv present, it returns data_002.csv. Without
        /// auto-create the existing file is returned and later overwritten.
        /// </summary>
        private string Chart_Save_Pathname()
        {
            string directory = tbChartDirectory.Text;
            string filename = tbChartFilename.Text;
            string pathname = directory + "\\" + filename;

            if (rbChartFileAutoCreate.Checked)
            {
                if (File.Exists(pathname))
                {
                    string pre_ext = Path.GetExtension(filename);
                    string pre_filename = Path.GetFileNameWithoutExtension(filename);
                    string prospective_path = pathname;

                    for (int i = 1; i < 1000; i++)
                    {
                        // D3 pads the counter to three digits, e.g. 7 gives "007", so numbered
                        // files sort in order.
                        prospective_path = directory + "\\" + pre_filename + "_" + i.ToString("D3") + pre_ext;
                        if (!File.Exists(prospective_path))
                        {
                            break;
                        }
                    }
                    pathname = prospective_path;
                }
            }

            return pathname;
        }

        /// <summary>
        /// Makes two passes over chart_channels. The first records each open channel's point count
        /// and the largest count. The second writes that many rows, with an X and a Y cell for
        /// every open channel. Channels that run out of points get blank cells, so their columns
        /// stay aligned. Example: channel A has 5 points and B has 3, so 5 rows are written and
        /// rows 3 and 4 have blank B cells.
        /// </summary>
        private bool Chart_Save_Streamed_Points_To_File(string path)
        {
            bool retVal = false;    // problem writing points to file

            int cnt;
            // Indexed by slot, not by open-channel order, so it lines up with channelIndex in both
            // passes.
            int[] pCountArray = new int[(int)ChannelNum.MAX_CHANNELS];
            int channelIndex = 0;
            int pCount = 0;

            // Calc max number of points available
            foreach (chart_channel chan in chart_channels)
            {
                // Channels that are not open to stream take no part in the count or the file, but
                // their slot still moves channelIndex on.
                if (chan.IsOpen_to_Stream())
                {
                    // channelIndex is the slot in chart_channels, which is also the index of the
                    // channel's PointLineSeries (one per open channel, in the same order).
                    cnt = ((PointLineSeriesBase)chart.ViewXY.PointLineSeries[channelIndex]).PointCount;
                    // pCount becomes the largest count, so no channel's points are cut off.
                    if (cnt > pCount)
                    {
                        pCount = cnt;
                    }
                    pCountArray[channelIndex] = cnt;
                }
                channelIndex++;
            }

            // StreamWriter without an append flag truncates an existing file. If it throws (for
            // example a locked file), Chart_Save_Points_To_File catches it and shows the problem.
            using (StreamWriter outputFile = new StreamWriter(path))
            {
                // Create saved file's header
                if (ckbChartFileIncludeHeader.Checked)
                {
                    // The header is built by walking the channels with the same filter as the rows
                    // below, so the column names line up with the data.
                    string header = Chart_File_Streamed_Header();
                    outputFile.WriteLine(header);
                }

                // Write points
                for (int i = 0; i < pCount; i++)
                {
                    string line = "";
                    channelIndex = 0;

                    foreach (chart_channel chan in chart_channels)
                    {
                        if (chan.IsOpen_to_Stream())
                        {
                            cnt = pCountArray[channelIndex];
                            // This channel has fewer points than the longest one, so blank cells
                            // take the place of its X and Y.
                            if (i >= cnt)
                            {
                                // Writes two separators, the same number a real X,Y pair adds, so
                                // later channels stay in their columns.
                                line += " " + tbChartFileSeperatorChar.Text + " " + tbChartFileSeperatorChar.Text;  // No Points
                            }
                            else
                            {
                                SeriesPoint point = chart.ViewXY.PointLineSeries[channelIndex].Points[i];

                                double X = point.X;
                                double Y = point.Y;
                                // Every cell is followed by the separator, so each row ends with
                                // one. The numbers use the current culture's default double
                                // formatting.
                                line += (X.ToString()) + tbChartFileSeperatorChar.Text + (Y.ToString()) + tbChartFileSeperatorChar.Text;
                            }

                        }
                        // As in the counting loop above, this increments for every slot.
                        channelIndex++;
                    }
                    outputFile.WriteLine(line);
                }
                // Reached only if every WriteLine succeeded. An exception skips it and goes to the
                // caller's catch.
                retVal = true;   // all points written to file
            }
            return retVal;
        }


        /// <summary>
        /// Gives each open channel two headings, "&lt;short name&gt; X(&lt;timebase title&gt;)" and
        /// "&lt;short name&gt; Y". Each is followed by the separator, matching the paired cells
        /// that Chart_Save_Streamed_Points_To_File writes.
        /// </summary>
        private string Chart_File_Streamed_Header()
        {
            string srcString = "";
            string timeScale = chart_channel.Chart_Get_Xaxis_Timebase_Title();

            int channelCount = 0;

            foreach (chart_channel chan in chart_channels)
            {
                if (chan.IsOpen_to_Stream())
                {
                    srcString += chan.name_short + " X(" + timeScale + ")" + tbChartFileSeperatorChar.Text + chan.name_short + " Y" + tbChartFileSeperatorChar.Text;
                    channelCount++;
                }
            }
            return srcString;
        }


        /// <summary>
        /// Writes one shared X column, taken from the first open channel, then one Y per open
        /// channel. The row count is the smallest point count among the open channels, so every row
        /// has a value for each channel. Example: A has 5 points and B has 3, so only 3 rows are
        /// written. With no open channel, pCount stays 0 and only the header, if any, is written.
        /// </summary>
        private bool Chart_Save_Sampled_Points_To_File(string path)
        {
            bool retVal = false;    // problem writing points to file

            int cnt;
            int channelIndex = 0;
            int pCount = 0;
            bool init = false;

            // Calc max number of points available
            foreach (chart_channel chan in chart_channels)
            {
                if (chan.IsOpen_to_Stream())
                {
                    cnt = ((PointLineSeriesBase)chart.ViewXY.PointLineSeries[channelIndex]).PointCount;
                    // init lets the first open channel set the minimum. Starting from 0 would
                    // always give 0 rows.
                    if (!init)
                    {
                        pCount = cnt;
                        init = true;
                    }
                    if (cnt < pCount)
                    {
                        pCount = cnt;
                    }
                }
                channelIndex++;
            }

            using (StreamWriter outputFile = new StreamWriter(path))
            {
                // Create saved file's header
                if (ckbChartFileIncludeHeader.Checked)
                {
                    string header = Chart_File_Sampled_Header();
                    outputFile.WriteLine(header);
                }

                // Write points
                for (int i = 0; i < pCount; i++)
                {
                    string line = "";
                    bool isTimeWritten = false;

                    channelIndex = 0;

                    foreach (chart_channel chan in chart_channels)
                    {
                        if (chan.IsOpen_to_Stream())
                        {
                            SeriesPoint point = chart.ViewXY.PointLineSeries[channelIndex].Points[i];

                            double X = point.X;
                            double Y = point.Y;
                            // Only the first open channel's X goes into the row. The other
                            // channels are taken to share that time point at the same index.
                            if (!isTimeWritten)
                            {
                                line = X.ToString() + tbChartFileSeperatorChar.Text;
                                isTimeWritten = true;
                            }
                            // Example row for two channels: "t,yA,yB," with the separator after
                            // every cell, including the last.
                            line += Y.ToString() + tbChartFileSeperatorChar.Text;

                        }
                        // As in the counting loop above and in the streamed writer, the index goes
                        // up for every slot.
                        channelIndex++;
                    }
                    outputFile.WriteLine(line);
                }
                retVal = true;   // all points written to file
            }
            return retVal;
        }

        /// <summary>
        /// Produces "X(&lt;timebase title&gt;)" once, then "&lt;short name&gt; Y" for each open
        /// channel, matching the sampled row layout. With no open channel it returns an empty
        /// string, which still becomes a blank first line.
        /// </summary>
        private string Chart_File_Sampled_Header()
        {
            string srcString = "";
            string timeScale = chart_channel.Chart_Get_Xaxis_Timebase_Title();

            bool isTimeWritten = false;
            int channelCount = 0;

            foreach (chart_channel chan in chart_channels)
            {
                if (chan.IsOpen_to_Stream())
                {
                    if (!isTimeWritten)
                    {
                        srcString = "X(" + timeScale + ")" + tbChartFileSeperatorChar.Text;
                        isTimeWritten = true;
                    }
                    srcString += chan.name_short + " Y" + tbChartFileSeperatorChar.Text;
                    channelCount++;
                }
            }
            return srcString;
        }
        #endregion

        #region Asynchronous Connection Testing Handling

        /// <summary>
        /// Passed to the ConnectionManager constructor in MainForm_Shown. BeginInvoke queues the
        /// work on the UI thread and returns without waiting, so the manager's calling thread is
        /// never blocked by control updates.
        /// </summary>
        public void ConnectionTestCompleteCallback(Connection c, CnxTestResult result)
        {
            BeginInvoke((MethodInvoker)(() => _ConnectionAttemptComplete(c, result)));
        }

        // Called when manager.connection_testing flag is set false i.e. after ConnectionTestComplete raised
        // Raised as a result of manager.ConnectSerial_Async() or manager.ConnectCAN_Async()
        private void _ConnectionAttemptComplete(Connection c, CnxTestResult r)
        {
            // The connection-tab handlers are attached whatever the result. A failed manual
            // connection is closed just below.
            c.SetHandlers(Connection_Tab_RxMsgHandler, Connection_Tab_MsgTimeoutHandler);

            Display_Status_On_StatusStrip(c, r);

            // A non-empty pending list means this result belongs to a saved list being replayed.
            // Every result is added to the list view, failures included, where they show as "Error
            // !!!". Then the head entry is removed and the next one is started.
            if (connectionManager.pendingConnectionsInfoList.Count > 0)
            {
                Display_Connection_In_Connection_List(c);

                connectionManager.pendingConnectionsInfoList.RemoveAt(0);
                // Polling is enabled and the controls locked only when the manager reports that it
                // started another entry.
                if (connectionManager.Execute_Pending_Connection_List())
                {
                    // Calls connection_testing again
                    Poll_Weight_Enable();
                    Disable_Connection_Controls();
                }
                return;
            }
            else
            {
                #region Configuration using Manual Connections
                // On a manual connection only a success is added to the list. It also sets the
                // flag that MainForm_FormClosing passes to WriteRegistryData, so the list is saved
                // at exit.
                if (r == CnxTestResult.SUCCESS)
                {
                    Display_Connection_In_Connection_List(c);

                    Disable_Connection_Controls();

                    this.ShowConnectionTabs(c);

                    Poll_Weight_Enable();

                    save_connections_list_to_registry = true;

                    return;
                }
                else
                {
                    // A failed manual attempt is closed and disposed, and never reaches
                    // lvConnections, so nothing else holds a reference to it.
                    c.Close();
                    c.Dispose();
                }
                #endregion
            }
        }

        #endregion


        #region User Interface
        #region Connection Tab

        /// <summary>
        /// Picks one of three messages: PORT_ERROR names the port, SUCCESS names the device, and
        /// any other result gets a generic failure.
        /// </summary>
        private void Display_Status_On_StatusStrip(Connection c, CnxTestResult r)
        {
            if (r == CnxTestResult.PORT_ERROR)
            {
                StatusStripFail(string.Format("Failed to open {0}. The port may already be in use.", c.portName));
            }
            else if (r == CnxTestResult.SUCCESS)
            {
                string hdr;

                if (c.GetConnectionType() == ConnectionType.SERIAL)
                {
                    // A point-to-point serial link is named by its port. Bus and CAN links are
                    // named by serial number, because several devices can share one port.
                    if (c.GetConnectionPhysical() == ConnectionPhysical.P2P)
                    {
                        hdr = string.Format("Success: {0} connected on {1}.", c.deviceType, c.portName);
                    }
                    else
                    {
                        hdr = string.Format("Success: {0} SerNo {1} connected.", c.deviceType, c.Get_serialNumber_as_String());
                    }
                }
                else
                {
                    hdr = string.Format("Success: {0} SerNo {1} connected.", c.deviceType, c.Get_serialNumber_as_String());
                }
                StatusStripSuccess(hdr);
            }
            else
            {
                StatusStripFail("Failed to communicate with the specified device.");
            }
        }

        /// <summary>
        /// Adds one row with columns in this order: device type, serial number, firmware, port or
        /// PCAN channel, speed, net address, status, and a polled value. The row's Tag keeps the
        /// Connection for the handlers and for shutdown. Selects the new row and returns its index.
        /// </summary>
        private int Display_Connection_In_Connection_List(Connection c)
        {
            lvConnections.BeginUpdate();
            ListViewItem lvi = lvConnections.Items.Add(c.deviceType);
            lvi.Tag = c;
            lvi.Font = new Font("Arial", 10);

            lvi.SubItems.Add(c.Get_serialNumber_as_String());

            lvi.SubItems.Add(c.fwVersion);

            if (c.GetConnectionType() == ConnectionType.SERIAL)
            {
                lvi.SubItems.Add(c.portName);
            }
            else
            {
                lvi.SubItems.Add(PCANBus.GetShortChannelName((TPCANHandle)c.portNum));
            }
            lvi.SubItems.Add(c.connectionSpeedStr);
            // The 000 format pads the address, e.g. 5 gives "005".
            lvi.SubItems.Add(string.Format("{0:000}", c.netAddress));

            if (c.GetConnectionType() == ConnectionType.CAN)
            {
                if (c.isConnected)
                {
                    lvi.SubItems.Add("Connected");
                }
                else
                {
                    lvi.SubItems.Add("Error !!!");
                }
            }
            else
            {
                if (c.isConnected)
                {
                    lvi.SubItems.Add("Connected");
                }
                else
                {
                    lvi.SubItems.Add("Error !!!");
                }
            }

            // Column 7 starts empty. The poll handlers later write into it the value read, or
            // "Timed out".
            lvi.SubItems.Add("");
            lvConnections.Items[lvi.Index].Selected = true;

            lvConnections.EndUpdate();

            return lvi.Index;
        }
        #endregion

        #region Connection Tab Weight Polling

        /// <summary>
        /// Sends every listed connection's messages back to the connection-tab handlers, the same
        /// pair _ConnectionAttemptComplete attaches.
        /// </summary>
        public void Connection_Tab_Set_Handlers()
        {
            if (lvConnections.Items.Count > 0)
            {
                foreach (ListViewItem lvi in lvConnections.Items)
                {
                    Connection c = (Connection)lvi.Tag;
                    c.SetHandlers(Connection_Tab_RxMsgHandler, Connection_Tab_MsgTimeoutHandler);
                }
            }
        }

        /// <summary>
        /// Passes null for both handlers on every listed connection, detaching the connection-tab
        /// handlers.
        /// </summary>
        public void Connection_Tab_Set_Null_Handlers()
        {
            if (lvConnections.Items.Count > 0)
            {
                foreach (ListViewItem lvi in lvConnections.Items)
                {
                    Connection c = (Connection)lvi.Tag;
                    c.SetHandlers(null, null);
                }
            }
        }

        // Called when message received on connection
        public void Connection_Tab_RxMsgHandler(Connection c)
        {
            // Receive events may arrive off the UI thread. The work is queued with BeginInvoke,
            // and a null connection is dropped there.
            BeginInvoke((MethodInvoker)(() =>
            {
                if (c != null)
                {
                    _Connection_Tab_RxMsgHandler(c);
                }
            }));
        }

        public void _Connection_Tab_RxMsgHandler(Connection c)
        {
            // Only the newest message is used, and the buffer is flushed straight after. A burst
            // of replies then updates the cell once, and stale replies are not handled later.
            object msgObj = c.GetLatestMessage();    // multiple messages could have arrived in a burst but we are only interested in responding to the last one
            c.FlushMessageBuffer();

            if (msgObj != null)
            {
                object read_data = c.ExtractMessageData(c.msgIndex, msgObj);

                if (read_data != null)
                {
                    // The timeout is cancelled only once data has been extracted. A message that
                    // yields nothing leaves the timer running, so the timeout handler can still
                    // fire.
                    c.CancelTimeoutTimer();

                    switch (c.callBackIndex)
                    {
                        case CallBackIndex.NONE:
                            break;

                        case CallBackIndex.CONNECTION_TAB_POLL:
                            // Mimimise unnecessary displaying by returning if no connections are still trying to use the serial bus
                            if (c.list_index >= lvConnections.Items.Count)
                                break;

                            // Configurable messages could be streamed too - not to be confused with the chart window
                            string sWt = "";

                            // With polling set to Off, sWt stays empty and the cell is cleared
                            // instead of being left with an old value.
                            if (!rbPollOff.Checked)
                            {
                                // The display depends on the type of the value. A float is shown
                                // as a weight with the connection's decimal places. An int is
                                // shown as mV/V with 4 decimals for GMV_GET_NET_MVV, and otherwise
                                // grouped with N0 (12345 gives 12,345 in en-US). A uint is grouped
                                // with N0. Any other type leaves the cell blank.
                                if (read_data is float)
                                {
                                    sWt = Globals.WeightToString((float)read_data, c.nof_dps);
                                }
                                else if (read_data is int)
                                {
                                    if (c.msgIndex == MsgIndex.GMV_GET_NET_MVV)
                                    {
                                        sWt = Globals.mVVToString((int)read_data, 4, false);
                                    }
                                    else
                                    {
                                        sWt = ((int)read_data).ToString("N0");
                                    }
                                }
                                else if (read_data is uint)
                                {
                                    sWt = ((uint)read_data).ToString("N0");
                                }
                            }
                            // Writes to column 7, the value column placeholder added by
                            // Display_Connection_In_Connection_List.
                            lvConnections.Items[c.list_index].SubItems[7].Text = sWt;
                            break;

                        case CallBackIndex.CONNECTION_TAB_POLL_SERIAL_BUS:
                            // The same sent request is sent again, which is the polling feature
                            Poll_Weight(c);
                            break;

                        default:
                            break;
                    }
                }
            }
        }

        // This has not been seen to run when individual packets are dropped and the communication is still otherwise 'running'
        // Monitor through the CANbus tool to check that the device is still polling the EM100. The lost packet will be repeated anyway.
        public void Connection_Tab_MsgTimeoutHandler(Connection c)
        {
            BeginInvoke((MethodInvoker)(() =>
            {
                if (c != null)
                {
                    _Connection_Tab_MsgTimeoutHandler(c);
                }
            }));
        }

        /// <summary>
        /// Cleans up the callback first. Then, for a serial device with a nonzero address while the
        /// shared SerialBus is closed, it sends OP_SERIAL_OPEN_DEVICE with the connection-tab poll
        /// callback. Finally it marks the row "Timed out" when the callback index is one of the two
        /// poll indices.
        /// </summary>
        public void _Connection_Tab_MsgTimeoutHandler(Connection c)
        {
            // If you got here, then the weight was getting polled but the device did not respond
            // Send a dummy packet to the same unit to keep polling
            c.CallBackCleanUp();

            if (c.GetConnectionType() == ConnectionType.SERIAL && !SerialBus.IsOpen && (c.netAddress != 0))
            {
                c.SendMessage(MsgIndex.OP_SERIAL_OPEN_DEVICE, (int)c.netAddress, CallBackIndex.CONNECTION_TAB_POLL, 20);
            }

            switch (c.callBackIndex)
            {
                case CallBackIndex.NONE:
                    break;

                case CallBackIndex.CONNECTION_TAB_POLL:
                case CallBackIndex.CONNECTION_TAB_POLL_SERIAL_BUS:
                    // list_index can point past the end after rows are removed, so the row is
                    // written only when it still exists.
                    if (c.list_index < lvConnections.Items.Count)
                        lvConnections.Items[c.list_index].SubItems[7].Text = "Timed out";
                    break;

                default:
                    break;
            }
        }

        #endregion

        #region Serial Terminal

        // Called from Page Change Handler
        public void Set_Terminal_Handlers(Connection c)
        {
            // Replaces the connection's handlers, so its messages go to the terminal view instead
            // of the connection tab.
            c.SetHandlers(TerminalReceivedMessageHandler, TerminalMessageTimeoutHandler);
        }

        public void TerminalReceivedMessageHandler(Connection c)
        {
            // Unlike the connection-tab handler, this drains every queued message in arrival order
            // until GetMessage returns null, so no terminal line is skipped.
            BeginInvoke((MethodInvoker)(() =>
            {
                string msgStr;

                while ((msgStr = (string)c.GetMessage()) != null)
                {
                    AddMessageToTerminalView(msgStr);
                }
            }));
        }

        public void TerminalMessageTimeoutHandler(Connection c)
        {
            BeginInvoke((MethodInvoker)(() =>
            {
                // A terminal timeout only cleans up the callback. Nothing is shown and nothing is
                // re-sent.
                c.CallBackCleanUp();
            }));
        }
        #endregion
        #endregion

        #region Form

        /// <summary>
        /// Only builds the controls. Registry reads, the manager and connection startup wait for
        /// MainForm_Shown.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the title from the assembly name and version, creates the ConnectionManager, and
        /// puts every combo at its first entry. It then reads the registry. If a pending connection
        /// list was saved, it selects the matching device tab and opens the bus the list needs
        /// before executing it. isLoaded is set last.
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            Windows_Font_Check();

            string[] versionParts = Application.ProductVersion.Split('.');
            string appName = Assembly.GetExecutingAssembly().GetName().Name;
            swFullTitle = string.Format("{0} V{1}.{2}.", appName, versionParts[0], versionParts[1]);
            this.Text = swFullTitle;
            helpAboutToolStripMenuItem.Text = string.Format("About {0} ...", appName);

            Init_Control_Ranges();

            current_connection = null;
            // Created before the registry reads and the pending-list deduction, both of which go
            // through connectionManager.
            connectionManager = new ConnectionManager(ConnectionTestCompleteCallback);
            canOpenTerminal = null;

            Serial_Terminal_Log_Init();
            Serial_Shortcuts_Init();
            CAN_Shortcuts_Init();

            btnMoveDeviceUpList.Text = "↑ Move ↑";
            btnMoveDeviceDownList.Text = "↓ Move ↓";

            // The tab Tag records which device family each connection page serves.
            tabPageDeviceEM100.Tag = DeviceFamily.EM100;
            tabPageDeviceTR2Catalog.Tag = DeviceFamily.TR2_CATALOG;

            // The index is set before Populate_EM100_Connection_Controls runs, because the
            // populate step follows the selected connection type.
            cbConnectionType.SelectedIndex = 0;
            cbPhysicalConnection.SelectedIndex = 0;
            Populate_EM100_Connection_Controls();

            cbConnectionTypeTR2.SelectedIndex = 0;
            Populate_TR2_Connection_Controls();

            cals = null;
            someCalsChanged = false;

            cbUpdateRate.SelectedIndex = 0;
            cbFilterType.SelectedIndex = 0;
            cbBaudRate.SelectedIndex = 0;
            cbDuplex.SelectedIndex = 0;
            cbRS485TermResistor.SelectedIndex = 0;
            cbRS485BiasResistor.SelectedIndex = 0;
            cbCANbusSpeed.SelectedIndex = 0;
            cbCANbusTermResistor.SelectedIndex = 0;
            cbSyncMode.SelectedIndex = 0;
            cb_Trig_TE.SelectedIndex = 0;
            cbPD1_Prefill1.SelectedIndex = 0;
            cbPD1_Prefill2.SelectedIndex = 0;

            // With null, only the first tab is left until a device connects.
            ShowConnectionTabs(null);

            ReadRegistryAppData();
            ReadRegistryConnectionsData();

            // A positive count means a saved list exists. openPendingList may still be cleared
            // below if its bus can't be opened.
            bool openPendingList = connectionManager.Deduce_Pending_List_Interface_Configuration() > 0;

            if (openPendingList)
            {
                if (connectionManager.pending_deviceFamily == DeviceFamily.TR2_CATALOG)
                {
                    TR2_Connection_Only_Tab();

                    // A TR2 CANopen list needs the PCAN adaptor. A TR2 serial list opens nothing
                    // here and keeps openPendingList true.
                    if (connectionManager.Get_Pending_ConnectionType() == ConnectionType.CAN_TR2)
                    {
                        if (PCANBus.adaptor_IsAvailable)
                        {
                            cbConnectionTypeTR2.SelectedIndex = 1;
                            Populate_TR2_Connection_Controls();
                        }
                        else
                        {
                            openPendingList = false;
                            StatusStripFail("PCAN adaptor not detected - Cannot open list of CANopen connections");
                        }
                    }
                }
                else
                {
                    EM100_Connection_Only_Tab();

                    if (connectionManager.Get_Pending_ConnectionType() == ConnectionType.SERIAL)
                    {
                        // An RS485 list shares one SerialBus. The controls are set from the saved
                        // port and speed, and the bus is opened before any device is tried. A
                        // point-to-point serial list opens nothing here.
                        if (connectionManager.pending_interface_type == InterfaceType.RS485)
                        {
                            cbPhysicalConnection.SelectedIndex = 1;
                            cbPort.SelectedIndex = Get_Comport_SelectedIndex(connectionManager.pending_port_name);
                            int speedIndex = SerialConnection.Get_Speed_Index(connectionManager.pending_speed);
                            cbSpeed.SelectedIndex = speedIndex;

                            openPendingList = SerialBus.Open(connectionManager.pending_port_name, connectionManager.pending_speed);
                            if (!openPendingList)
                            {
                                StatusStripFail("SerialPort not detected - Cannot open list of Serial connections");
                            }
                        }
                    }
                    else if (PCANBus.adaptor_IsAvailable)
                    {
                        if (connectionManager.Get_Pending_ConnectionType() == ConnectionType.CAN)
                        {
                            cbConnectionType.SelectedIndex = 1;
                            Populate_EM100_Connection_Controls();
                            cbPhysicalConnection.SelectedIndex = 1;

                            int handleIndex = PCANBus.Get_Handle_Index((TPCANHandle)connectionManager.pending_port_num);
                            // A saved PCAN channel that is missing from cbPort means that adaptor
                            // channel is not present. In that case the pending list is cleared,
                            // rather than only left unopened.
                            if (handleIndex < cbPort.Items.Count)
                            {
                                cbPort.SelectedIndex = handleIndex;
                                int speedIndex = PCANBus.GetSpeed_Index((TPCANBaudrate)connectionManager.pending_speed);
                                cbSpeed.SelectedIndex = speedIndex;

                                openPendingList = PCANBus.Open((TPCANHandle)connectionManager.pending_port_num, (TPCANBaudrate)connectionManager.pending_speed);
                            }
                            else
                            {
                                openPendingList = false;
                                connectionManager.Clear_Pending_List();
                                StatusStripFail("PCAN adaptor not detected - Cannot open list of CANopen connections");
                            }
                        }
                    }
                    else
                    {
                        openPendingList = false;
                        StatusStripFail("PCAN adaptor not detected - Cannot open list of CANopen connections");
                    }
                }
            }

            // The connection type controls are locked while the list runs. Port and speed are
            // locked only for bus lists, whose entries all share them.
            if (openPendingList)
            {
                cbConnectionType.Enabled = false;
                cbPhysicalConnection.Enabled = false;

                if (connectionManager.PendingList_IsBus())
                {
                    cbPort.Enabled = false;
                    cbSpeed.Enabled = false;
                }
                // Starts the first entry. Each completion comes back through
                // ConnectionTestCompleteCallback, and _ConnectionAttemptComplete starts the next.
                connectionManager.Execute_Pending_Connection_List();
            }

            // Set after all startup work, so anything that checks isLoaded knows startup has
            // finished.
            isLoaded = true;
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The registry is written before the loop closes the connections and clears the row
            // Tags.
            WriteRegistryData(save_connections_list_to_registry);

            for (int i = 0; i < lvConnections.Items.Count; i++)
            {
                ((Connection)lvConnections.Items[i].Tag).Close();
                lvConnections.Items[i].Tag = null;
            }

            // The shared PCAN and serial buses are closed after every connection on them has been
            // closed.
            PCANBus.Close();
            SerialBus.Close();
        }

        #endregion

        #region Status Strip

        /// <summary>
        /// The four status strip methods share one label and differ only in text colour. Clear also
        /// empties the text.
        /// </summary>
        public void StatusStripNeutral(string msg)
        {
            statusStripLabel.ForeColor = Globals.TEXT_COLOR_NEUTRAL;
            statusStripLabel.Text = msg;
        }

        public void StatusStripFail(string msg)
        {
            statusStripLabel.ForeColor = Globals.TEXT_COLOR_FAIL;
            statusStripLabel.Text = msg;
        }

        public void StatusStripSuccess(string msg)
        {
            statusStripLabel.ForeColor = Globals.TEXT_COLOR_SUCCESS;
            statusStripLabel.Text = msg;
        }

        public void StatusStripClear()
        {
            statusStripLabel.ForeColor = Globals.TEXT_COLOR_NEUTRAL;
            statusStripLabel.Text = "";
        }

        #endregion

        #region Tab Pages

        /// <summary>
        /// Builds the tabs for the first listed connection, or for null when the list is empty,
        /// which leaves only the first tab.
        /// </summary>
        private void ShowConnectionTabsByFirstConnection()
        {
            Connection c = null;

            if (Get_Number_Of_Connections_In_List() > 0)
            {
                c = (Connection)lvConnections.Items[0].Tag;
            }
            ShowConnectionTabs(c);
        }

        /// <summary>
        /// Removes every tab after index 0, then adds pages to suit the device. If the connection
        /// is null or not connected, only the first tab is left.
        /// </summary>
        private void ShowConnectionTabs(Connection c)
        {
            bool showChart = true;

            while (tabControl.TabPages.Count > 1)
            {
                tabControl.TabPages.RemoveAt(1);
            }

            if (c != null && c.isConnected)
            {
                AddTabPage(tpWeighing, -1);

                if (c.deviceFamily == DeviceFamily.EM100)
                {
                    // For EM100, the chart shows unless the interface is RS485. For other families
                    // it shows only over serial. Polling in mV/V is offered only for EM100.
                    showChart = c.interfaceType != InterfaceType.RS485;
                    rbPollmVV.Enabled = true;
                }
                else
                {
                    showChart = c.GetConnectionType() == ConnectionType.SERIAL;
                    rbPollmVV.Enabled = false;
                }

                if (showChart)
                {
                    AddTabPage(tpRealTimeChart, -1);
                }

                if (c.deviceFamily == DeviceFamily.TR2_CATALOG)
                {
                    AddTabPage(tpCalibrationTR2, -1);
                }
                else
                {
                    AddTabPage(tpCalibration, -1);
                    AddTabPage(tpFilters, -1);

                    // On EM100, comms settings appear for serial or EM100-A links. Trigger
                    // settings are hidden for EM100-A, and filling appears only for EM100-F.
                    if (c.GetConnectionType() == ConnectionType.SERIAL || c.Is_Connected_To_EM100_A())
                    {
                        AddTabPage(tpCommsSettings, -1);
                    }
                    if (!c.Is_Connected_To_EM100_A())
                    {
                        AddTabPage(tpTriggerSettings, -1);
                    }
                    if (c.Is_Connected_To_EM100_F())
                    {
                        AddTabPage(tpFilling, -1);
                    }
                }

                AddTabPage(tpSaveRestoreSettings, -1);

                // A serial connection gets the serial terminal and any other connection type gets
                // the CAN terminal.
                if (c.GetConnectionType() == ConnectionType.SERIAL)
                {
                    AddTabPage(tpSerialTerminal, -1);
                }
                else
                {
                    AddTabPage(tpCanTerminal, -1);
                }
            }
        }

        /// <summary>
        /// Skips a page that is already present. A negative or too-large pos, such as the -1 used
        /// above, appends the page at the end.
        /// </summary>
        private void AddTabPage(TabPage tp, int pos)
        {
            if (!tabControl.TabPages.Contains(tp))
            {
                if (pos < 0 || pos > tabControl.TabPages.Count)
                {
                    pos = tabControl.TabPages.Count;
                }
                tabControl.TabPages.Insert(pos, tp);
            }
        }

        #endregion
    }
}
