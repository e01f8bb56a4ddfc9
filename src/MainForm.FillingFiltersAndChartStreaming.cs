/*
 * Event handlers for a WinForms main form that cover the connection list, the Filling and Filters
 * tabs, and the real-time chart tab, where connected devices stream readings over serial or CAN.
 * The handlers share form state: current_connection and tab_entered, the per-tab helper objects
 * fillingSettings and filters, and chart_channels with the static chart_channel settings. Each
 * tab's Enter handler resets that state and builds fresh helper objects. Its Leave handler clears
 * them again. Value-changed handlers act only when their control has focus, so values loaded by
 * code do not count as user edits. On the chart tab, Enter sends the streaming commands to the
 * devices straight away. The Start and Stop buttons only control whether incoming points are
 * recorded into the chart.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.SeriesXY;
using Arction.WinForms.Charting.ChartOperations;
using Arction.WinForms.Charting.LineStyles;
using Arction.WinForms.Charting;
using Arction.WinForms.Charting.Markers;
using System.Threading;

namespace ZENRIVEX
{
    public partial class MainForm : Form
    {
        //--------------------
        // CONNECTION HANDLERS  
        //--------------------

        private void lvConnections_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no selection, for example after the last item is removed, the else branch
            // clears the connection tabs and disables the move and remove buttons.
            if (lvConnections.SelectedItems.Count > 0)
            {
                // Each list item's Tag holds its Connection object. A Tag of any other type makes
                // this cast throw.
                Connection c = (Connection)lvConnections.SelectedItems[0].Tag;
                ShowConnectionTabs(c);
                // Up is disabled on the first row and Down on the last. With 3 items and index 2
                // selected, Up is enabled and Down is disabled because 2 < 2 is false. With a
                // single item both are disabled.
                btnMoveDeviceUpList.Enabled = (lvConnections.SelectedIndices[0] != 0) ? true : false;
                btnMoveDeviceDownList.Enabled = (lvConnections.SelectedIndices[0] < (lvConnections.Items.Count - 1)) ? true : false;
                btnRemoveDevice.Enabled = true;
            }
            else
            {
                ShowConnectionTabs(null);
                btnMoveDeviceUpList.Enabled = false;
                btnMoveDeviceDownList.Enabled = false;
                btnRemoveDevice.Enabled = false;
            }

            // Runs in both branches, so the title always matches the current selection.
            Display_Selected_Connection_In_Form_Text();

        }//end lvConnections_SelectedIndexChanged

        private void Display_Selected_Connection_In_Form_Text()
        {
            // The title restarts from swFullTitle on every call, so the device suffix is replaced
            // rather than appended again.
            string title = swFullTitle;
            if (lvConnections.SelectedItems.Count > 0)
            {
                int connIndex = lvConnections.SelectedItems[0].Index;
                Connection c = (Connection)lvConnections.Items[connIndex].Tag;
                // The device number is 1-based. Selecting the first row gives "Device #1 = "
                // followed by the connection description.
                title += " Device #" + (connIndex + 1).ToString() + " = " + c.Get_Device_Connection_Description();
            }
            this.Text = title;
        }

        private void Display_Default_Form_Text()
        {
            this.Text = swFullTitle;
        }

        private void Populate_ComboBox_With_Connections(ComboBox cb)
        {
            // The combo is filled only while some connection is selected. Otherwise its existing
            // items are left unchanged, even though every connection is listed once filling
            // starts.
            if (lvConnections.SelectedItems.Count > 0)
            {
                // Clearing first keeps repeated calls from adding duplicate entries.
                cb.Items.Clear();
                cb.DisplayMember = "displayTxt";

                // cnt numbers the entries from 1 in list order, matching the "Device #" numbering
                // in the form title.
                int cnt = 0;
                foreach (ListViewItem item in lvConnections.Items)
                {
                    Connection c = (Connection)item.Tag;

                    string s = "";
                    if (c.GetConnectionType() == ConnectionType.SERIAL)
                    {
                        // Serial connections on a bus also show their port name. Other serial
                        // connections show only the AD address, and non-serial ones label the
                        // address "Address".
                        if (c.GetConnectionPhysical() == ConnectionPhysical.BUS)
                        {
                            s = string.Format("#{0} = {1} SerNo {2} AD{3} on {4}",
                                (cnt + 1).ToString(), c.deviceType, c.Get_serialNumber_as_String(), c.netAddress.ToString(), c.portName);
                        }
                        else
                        {
                            s = string.Format("#{0} = {1} SerNo {2} AD{3}",
                                (cnt + 1).ToString(), c.deviceType, c.Get_serialNumber_as_String(), c.netAddress.ToString());
                        }
                    }
                    else
                    {
                        s = string.Format("#{0} = {1} SerNo {2} Address {3}",
                            (cnt + 1).ToString(), c.deviceType, c.Get_serialNumber_as_String(), c.netAddress.ToString());
                    }

                    // The BoxItem pairs the display text with the Connection, so the selected
                    // combo item yields the connection itself.
                    BoxItem i = new BoxItem(s, c);
                    cb.Items.Add(i);
                    cnt++;
                }
            }
        }//end Populate_ComboBox_With_Connections

        //--------------------
        // FILLING HANDLERS  
        //--------------------

        private void cbPD1_Prefill1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The ContainsFocus guard limits the check to user edits. Changes made while the
            // control is unfocused, such as values filled in by code, leave the Send button state
            // alone.
            if (cbPD1_Prefill1.ContainsFocus)
            {
                CheckForFillingSettingsChanges();
            }
        }

        private void cbPD1_Prefill2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbPD1_Prefill2.ContainsFocus)
            {
                CheckForFillingSettingsChanges();
            }
        }

        /// <summary>
        /// Every PD up-down handler below uses the same focus guard and the same check.
        /// </summary>
        private void udPD2_ValueChanged(object sender, EventArgs e)
        {
            if (udPD2.ContainsFocus)
            {
                CheckForFillingSettingsChanges();
            }
        }

        private void udPD3_ValueChanged(object sender, EventArgs e)
        {
            if (udPD3.ContainsFocus)
            {
                CheckForFillingSettingsChanges();
            }
        }

        private void udPD4_ValueChanged(object sender, EventArgs e)
        {
            if (udPD4.ContainsFocus)
            {
                CheckForFillingSettingsChanges();
            }
        }

        private void udPD5_ValueChanged(object sender, EventArgs e)
        {
            if (udPD5.ContainsFocus)
            {
                CheckForFillingSettingsChanges();
            }
        }

        private void udPD6_ValueChanged(object sender, EventArgs e)
        {
            if (udPD6.ContainsFocus)
            {
                CheckForFillingSettingsChanges();
            }
        }

        private void udPD7_ValueChanged(object sender, EventArgs e)
        {
            if (udPD7.ContainsFocus)
            {
                CheckForFillingSettingsChanges();
            }
        }

        private void udPD8_ValueChanged(object sender, EventArgs e)
        {
            if (udPD8.ContainsFocus)
            {
                CheckForFillingSettingsChanges();
            }
        }

        private void udPD9_ValueChanged(object sender, EventArgs e)
        {
            if (udPD9.ContainsFocus)
            {
                CheckForFillingSettingsChanges();
            }
        }

        private void udPD10_ValueChanged(object sender, EventArgs e)
        {
            if (udPD10.ContainsFocus)
            {
                CheckForFillingSettingsChanges();
            }
        }

        private void udPD11_ValueChanged(object sender, EventArgs e)
        {
            if (udPD11.ContainsFocus)
            {
                CheckForFillingSettingsChanges();
            }
        }

        private void udPD12_ValueChanged(object sender, EventArgs e)
        {
            if (udPD12.ContainsFocus)
            {
                CheckForFillingSettingsChanges();
            }
        }

        private void udPD13_ValueChanged(object sender, EventArgs e)
        {
            if (udPD13.ContainsFocus)
            {
                CheckForFillingSettingsChanges();
            }
        }

        private void udPD14_ValueChanged(object sender, EventArgs e)
        {
            if (udPD14.ContainsFocus)
            {
                CheckForFillingSettingsChanges();
            }
        }

        private void udPD15_ValueChanged(object sender, EventArgs e)
        {
            if (udPD15.ContainsFocus)
            {
                CheckForFillingSettingsChanges();
            }
        }

        private void udPD16_ValueChanged(object sender, EventArgs e)
        {
            if (udPD16.ContainsFocus)
            {
                CheckForFillingSettingsChanges();
            }
        }

        private void udPD17_ValueChanged(object sender, EventArgs e)
        {
            if (udPD17.ContainsFocus)
            {
                CheckForFillingSettingsChanges();
            }
        }

        private void udPD18_ValueChanged(object sender, EventArgs e)
        {
            if (udPD18.ContainsFocus)
            {
                CheckForFillingSettingsChanges();
            }
        }

        private void udPD19_ValueChanged(object sender, EventArgs e)
        {
            if (udPD19.ContainsFocus)
            {
                CheckForFillingSettingsChanges();
            }
        }

        private void udPD20_ValueChanged(object sender, EventArgs e)
        {
            if (udPD20.ContainsFocus)
            {
                CheckForFillingSettingsChanges();
            }
        }

        private void udPD21_ValueChanged(object sender, EventArgs e)
        {
            if (udPD21.ContainsFocus)
            {
                CheckForFillingSettingsChanges();
            }
        }

        private void btnSendFillingSettings_Click(object sender, EventArgs e)
        {
            // fillingSettings is null when the tab was entered with no connections or with a
            // device that fails the Is_Connected_To_EM100_F check. The click then does nothing.
            if (fillingSettings != null)
            {
                fillingSettings.StartWrite();
            }
        }

        private void btnReadFillingSettings_Click(object sender, EventArgs e)
        {
            if (fillingSettings != null)
            {
                fillingSettings.StartRead();
            }
        }

        public void CheckForFillingSettingsChanges()
        {
            // Without a current connection the flag is false and fillingSettings is not touched.
            // Otherwise the result of ValidateValues decides the flag.
            fillingSettingsChanged = current_connection == null ? false : fillingSettings.ValidateValues();

            // Send and Save-to-NVM are always enabled or disabled together, following the same
            // flag.
            btnSendFillingSettings.Enabled = fillingSettingsChanged;
            cbFillingSettingsSaveToNVM.Enabled = fillingSettingsChanged;
        }

        private void tpFilling_Enter(object sender, EventArgs e)
        {
            // Enter can fire again while this tab is still the active one. The guard keeps those
            // repeats from wiping the current session.
            if (tab_entered == tpFilling)
                return;
            tab_entered = tpFilling;

            //Reset Globals
            current_connection = null;
            // The previous session's objects are dropped before the controls are reset, so nothing
            // refers to the old connection.
            fillingSettings = null;

            fillingSettingsChanged = false;

            // The settings group and its buttons are left disabled here. Nothing in this handler
            // enables gbFillingSettings again.
            Filling_GUI_Init();

            if (lvConnections.Items.Count > 0)
            {
                // Falls back to the first connection in the list when none is selected.
                int connIndex = lvConnections.SelectedItems.Count > 0 ? lvConnections.SelectedItems[0].Index : 0;
                current_connection = (Connection)lvConnections.Items[connIndex].Tag;

                // A FillingSettings object is created only for a device that passes this check.
                // For any other device it stays null, and the Send and Read clicks do nothing.
                if (current_connection.Is_Connected_To_EM100_F())
                {
                    fillingSettings = new FillingSettings(this, current_connection, btnSendFillingSettings, cbFillingSettingsSaveToNVM);
                }

            }
        }//end tpFilling_Enter

        private void tpFilling_Leave(object sender, EventArgs e)
        {
            // tab_entered is cleared only while it still names this tab, so a tab that has already
            // registered itself is not undone.
            if (tab_entered == tpFilling)
                tab_entered = null;
            //Reset Globals
            current_connection = null;
            fillingSettings = null;

            fillingSettingsChanged = false;

            Connection_Tab_Set_Null_Handlers();

        }

        public void Filling_GUI_Init()
        {

            // Controls are reset to their defaults before being disabled. Save-to-NVM is unchecked
            // so a choice from an earlier session does not carry over.
            Utils.Reset_GroupBox_Inherited_Controls_To_Default(gbFillingSettings);
            btnSendFillingSettings.Enabled = false;
            cbFillingSettingsSaveToNVM.Enabled = false;
            cbFillingSettingsSaveToNVM.Checked = false;
            gbFillingSettings.Enabled = false;

        }//end Filling_GUI_Init

        //--------------------
        // FILTERS HANDLERS  
        //--------------------

        private void cbFilterType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Uses the same focus guard as the Filling handlers.
            if (cbFilterType.ContainsFocus)
            {
                CheckForFilterChanges();
            }
        }

        private void cbUpdateRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbUpdateRate.ContainsFocus)
            {
                CheckForFilterChanges();
            }
        }

        /// <summary>
        /// NR and NT have no focus guard, so value changes made by code also run the check. The
        /// check does nothing while filters or current_connection is null.
        /// </summary>
        private void udNR_ValueChanged(object sender, EventArgs e)
        {
            CheckForFilterChanges();
        }

        private void udNT_ValueChanged(object sender, EventArgs e)
        {
            CheckForFilterChanges();
        }

        private void btnSendFilterValues_Click(object sender, EventArgs e)
        {
            if (filters != null)
            {
                filters.StartFilterWrite();
            }
        }

        private void btnReadFilterSettings_Click(object sender, EventArgs e)
        {
            if (filters != null)
            {
                filters.StartRead();
            }
        }

        public void CheckForFilterChanges()
        {
            // The guard makes this a no-op outside an active Filters session.
            if (current_connection != null && filters != null)
            {
                filtersChanged = filters.ValidateValues();

                // The expected SPS display is recalculated on every check, even when the values
                // are unchanged.
                filters.Display_Calculated_SPS();

                btnSendFilterValues.Enabled = filtersChanged;
                cbSaveFiltersToNVM.Enabled = filtersChanged;
            }
        }

        private void tpFilters_Enter(object sender, EventArgs e)
        {
            // Uses the same re-entry guard as tpFilling_Enter.
            if (tab_entered == tpFilters)
                return;
            tab_entered = tpFilters;

            //Reset Globals
            current_connection = null;
            filters = null;

            filtersChanged = false;

            Filter_GUI_Init();

            if (lvConnections.Items.Count > 0)
            {
                int connIndex = lvConnections.SelectedItems.Count > 0 ? lvConnections.SelectedItems[0].Index : 0;

                current_connection = (Connection)lvConnections.Items[connIndex].Tag;

                cbFilterType.Items.Clear();
                List<filter_setting> filter_list;
                // Devices that pass Is_Connected_To_EM100_A use their own filter table, and every
                // other device uses the CFGL table. The chosen table feeds both the combo and the
                // Filters object, so their indexes line up.
                if (current_connection.Is_Connected_To_EM100_A())
                {
                    filter_list = EM100_A_Filter_List;
                }
                else
                {
                    filter_list = EM100_CFGL_Filter_List;
                }
                // Descriptions are added in table order, so combo index i refers to
                // filter_list[i].
                cbFilterType.Items.AddRange(Get_Filter_Description_List(filter_list).ToArray());

                tbFilterDetails.Clear();
                // The help text depends on the connection type. Any type other than SERIAL or CAN
                // leaves the box empty.
                if (current_connection.GetConnectionType() == ConnectionType.SERIAL)
                {
                    foreach (string s in serial_sps_mess)
                    {
                        // TextBox needs "\r\n" to start a new line.
                        tbFilterDetails.AppendText(s + "\r\n");
                    }
                }
                else if (current_connection.GetConnectionType() == ConnectionType.CAN)
                {
                    foreach (string s in can_sps_mess)
                    {
                        tbFilterDetails.AppendText(s + "\r\n");
                    }
                }

                //Create new filters object
                filters = new Filters(this, current_connection, btnSendFilterValues, cbSaveFiltersToNVM, filter_list);
            }
        }//end tpFilters_Enter

        private void tpFilters_Leave(object sender, EventArgs e)
        {
            if (tab_entered == tpFilters)
                tab_entered = null;
            // The Filters object is disposed on Leave. Enter sets the reference to null before it
            // builds a new one.
            if (filters != null)
                filters.Dispose();

            //Reset Globals
            current_connection = null;

            filtersChanged = false;

            Connection_Tab_Set_Null_Handlers();

        }

        /// <summary>
        /// With full_init false, the entered values and the expected SPS text are kept. Only the
        /// buttons and groups are disabled again.
        /// </summary>
        public void Filter_GUI_Init(bool full_init = true)
        {
            if (full_init)
            {
                Utils.Reset_GroupBox_Inherited_Controls_To_Default(gbFilter);
                Utils.Reset_GroupBox_Inherited_Controls_To_Default(gbMotionDetection);
                tbExpectedSPS.Clear();
            }

            btnSendFilterValues.Enabled = false;
            cbSaveFiltersToNVM.Enabled = false;
            // Save-to-NVM is unchecked each time, so values are not written to NVM unless the user
            // chooses it again.
            cbSaveFiltersToNVM.Checked = false;
            gbFilter.Enabled = false;
            gbMotionDetection.Enabled = false;

        }//end Filter_GUI_Init

        /// <summary>
        /// Returns the descriptions in table order. An empty table gives an empty list.
        /// </summary>
        public List<string> Get_Filter_Description_List(List<filter_setting> filter_table)
        {
            List<string> desc_list = new List<string>();
            filter_table.ForEach(fs => desc_list.Add(fs.description));
            return desc_list;
        }

        //--------------------
        // CHART HANDLERS  
        //--------------------

        private void btChartStartStreaming_Click(object sender, EventArgs e)
        {
            Chart_Start_Streaming_To_Chart();
            btChartStop.Enabled = true;
            // Stop was enabled on the line above, so this always disables Start.
            btChartStartStreaming.Enabled = btChartStop.Enabled ? false : true;
        }

        private bool Start_Button_Enable()
        {
            // Start is enabled only while at least one chart channel is enabled. The same value is
            // returned to the caller.
            btChartStartStreaming.Enabled = Chart_Channels_Enabled_Count() > 0;
            if (btChartStartStreaming.Enabled)
            {
                // Clears any earlier status message, such as the "No channel(s) enabled" failure,
                // once starting is possible again.
                StatusStripClear();
            }
            return btChartStartStreaming.Enabled;
        }

        private void btChartStop_Click(object sender, EventArgs e)
        {
            // false marks this as a manual stop, so the title shows "stopped" rather than "trigger
            // stopped".
            Chart_Stop_Streaming_To_Chart(false);
        }

        private void Chart_Start_Streaming_To_Chart()
        {
            //Update Button Controls
            btChartStop.Enabled = true;
            // No command is sent to the devices here, because they have been streaming since the
            // tab was entered. Starting only resets the sampling and trigger state and begins
            // recording points.
            btChartStartStreaming.Enabled = btChartStop.Enabled ? false : true;

            // ----------------------------------------------------------------------
            // Start Timers for Chart SPS - Which are used for points incrementation
            // ----------------------------------------------------------------------
            MsgIndex msgIndex = GetStreamingModeMsgIndex();

            // Remember last status for Y auto-scale
            Chart_Save_Status();
            // Initialize Sampling
            chart_channel.Chart_Sampling_Init((chart_samplerate)cmbSampleRate.SelectedIndex);
            // Init chart trigger controls
            chart_channel.Chart_Trigger_Controls_Init();
            // default to false unless no trigger
            chart_channel.Is_Streaming_to_Chart = false;

            StatusStripClear();

            // The X axis is reset using the range-max value from the up-down control.
            Chart_Set_Xaxis_Min_Max_To_Start_Position((double)udXaxisRangeMax.Value);

            // Learn X-axis timebase
            chart_channel.xaxis_Timebase = (xaxis_timebase)cmbXaxisTimeBase.SelectedIndex;

            // The series are rebuilt before the sampling timer starts, so new points go into empty
            // series.
            Chart_Init_PointLineSeries_By_Channel(true);

            Tmr_Chart_Sampling_Start();

            if (!chart_channel.chart_trigger_enabled)
            {
                // no trigger delay so start now
                chart_channel.sw_points_timer.Start();
                // Without a trigger, the stopwatch and the recording flag start together, so point
                // timing begins at zero.
                chart_channel.Is_Streaming_to_Chart = true; // activate start of buffer
            }

            // ----------------------------------------------------------------------
            //end Timers for SPS and Points
            // ----------------------------------------------------------------------

            Chart_Controls_Disable_While_Streaming(true);
            // msgIndex was read once above, so the title shows the mode in force when recording
            // started.
            Chart_Title_Started(msgIndex);

        }//end Chart_Start_Streaming

        /// <summary>
        /// Every channel's display and SPS counter are cleared, but commands go only to channels
        /// that are open to stream. A failed channel shows "???" in its reading box. Returns true
        /// if at least one channel started.
        /// </summary>
        private bool Chart_EM100_Start_Serial_Streaming()
        {
            int cnt_cams_ok = 0;
            foreach (chart_channel c in chart_channels)
            {
                c.Streaming_Display_Clear();
                c.SPS_Init();
                if (c.IsOpen_to_Stream())
                {
                    if (Chart_EM100_Start_Serial_Streaming_By_Channel(c.channelNum))
                    {
                        cnt_cams_ok++;
                    }
                    else
                    {
                        c.tbReading.Text = "???";
                    }
                }
            }
            return cnt_cams_ok > 0;
        }//end Chart_EM100_Start_Serial_Streaming                 

        /// <summary>
        /// Maps the selected mode to a carriage-return-terminated command and records on the
        /// channel which message its replies belong to. For example, Net sends "SN\r". CAN-only
        /// modes fall to default: nothing is sent, streamMsgIndex keeps its old value, and false is
        /// returned.
        /// </summary>
        private bool Chart_EM100_Start_Serial_Streaming_By_Channel(ChannelNum ch_num)
        {
            chart_channel c = Get_chart_channel_By_ChannelNum(ch_num);

            MsgIndex index = GetStreamingModeMsgIndex();

            string msg = "";
            bool ok = true;
            switch (index)
            {
                case MsgIndex.GG_GET_GROSS_WEIGHT:
                    msg = "SG\r"; 
                    c.streamMsgIndex = MsgIndex.GG_GET_GROSS_WEIGHT;
                    break;
                case MsgIndex.GN_GET_NET_WEIGHT:
                    msg = "SN\r";
                    c.streamMsgIndex = MsgIndex.GN_GET_NET_WEIGHT;
                    break;
                case MsgIndex.GS_GET_ADC_SAMPLE:
                    msg = "SX\r";
                    c.streamMsgIndex = MsgIndex.GS_GET_ADC_SAMPLE;
                    break;
                case MsgIndex.GMV_GET_NET_MVV:
                    msg = "SMV\r";
                    c.streamMsgIndex = MsgIndex.GMV_GET_NET_MVV;
                    break;
                default:
                    ok = false;
                    break;
            }

            if (ok)
            {
                // The return value is the result of the send.
                ok = c.conn.SendMessage(msg, 0, 0);
            }
            return ok;
        }//end Chart_EM100_Start_Serial_Streaming_By_Channel

        /// <summary>
        /// Used when the mode changes during a session. Each open channel is sent the new command,
        /// and individual failures are ignored.
        /// </summary>
        private void Chart_EM100_Serial_Set_New_Mode()
        {
            foreach (chart_channel c in chart_channels)
            {
                if (c.IsOpen_to_Stream())
                {
                    Chart_EM100_Start_Serial_Streaming_By_Channel(c.channelNum);
                }
            }
        }//end Chart_EM100_Serial_Set_New_Mode

        private bool Chart_EM100_Start_CAN_Streaming()
        {
            int cnt_cams_ok = 0;

            //ensure this is set to null
            PCANBus.SetCANopenTPDOHandler(null);

            foreach (chart_channel c in chart_channels)
            {
                c.Streaming_Display_Clear();
                c.SPS_Init();
                // Unlike the serial path, a failed CAN channel leaves its reading box unchanged.
                if (c.IsOpen_to_Stream())
                {
                    if (Chart_EM100_Start_CAN_Streaming_By_Channel(c.channelNum))
                    {
                        cnt_cams_ok++;
                    }
                }
            }

            //set back
            PCANBus.SetCANopenTPDOHandler(new CANopenTPDOHandlerDelegate(CANopen_ReceivedHandler_TPDO));

            return cnt_cams_ok > 0;
        }//end Chart_EM100_Start_CAN_Streaming

        private bool Chart_EM100_Start_CAN_Streaming_By_Channel(ChannelNum ch_num)
        {
            bool ok = true;
            chart_channel c = Get_chart_channel_By_ChannelNum(ch_num);
            byte netAddress = c.conn.netAddress;
            // Compound &= still runs the right-hand call after a failure, so the RPDO is sent even
            // if the NMT switch failed. The result is true only if both succeeded.
            ok &= PCANBus.NMT_Switch_State(netAddress, NMT_Cmd.SET_TO_OPERATIONAL, 0);
            ok &= Send_RPDO_By_Channel(c);
            return ok;
        }//end Chart_EM100_Start_CAN_Streaming_By_Channel

        /// <summary>
        /// Every open channel is sent the RPDO even after an earlier failure. Returns false when no
        /// channel is open, otherwise the AND of all sends.
        /// </summary>
        private bool Chart_EM100_CANopen_Set_New_Mode()
        {
            bool ok = true;
            bool channel_found = false;

            foreach (chart_channel c in chart_channels)
            {
                if (c.IsOpen_to_Stream())
                {
                    channel_found = true;
                    ok &= Send_RPDO_By_Channel(c);
                }
            }

            if (channel_found == true)
            {
                return ok;
            }
            else
            {
                return false;
            }
        }//end Chart_EM100_CANopen_Set_New_Mode

        private bool Send_RPDO_By_Channel(chart_channel ch)
        {
            bool ok = false;
            byte netAddress = ch.conn.netAddress;
            // The channel's streamMsgIndex is updated from the combo before the RPDO is chosen.
            // Serial-only modes reach default and return false.
            ch.streamMsgIndex = GetStreamingModeMsgIndex();
            switch (ch.streamMsgIndex)
            {
                case MsgIndex.SG_STREAM_GROSS:
                    // Gross and Net streaming are both requested through RPDO1, and the result is
                    // that single call's return value.
                    ok = PCANBus.RPDO1_Stream_Gross(netAddress);
                    break;
                case MsgIndex.SN_STREAM_NET:
                    ok = PCANBus.RPDO1_Stream_Net(netAddress);
                    break;
                case MsgIndex.SMV_STREAM_MVV:
                    ok &= PCANBus.RPDO3_Stream_mVV(netAddress);
                    break;
                case MsgIndex.SMV_STREAM_GROSS_MVV:
                    ok &= PCANBus.RPDO3_Stream_mVV(netAddress);
                    ok &= PCANBus.RPDO3_Stream_Gross_mVV(netAddress);
                    break;
                case MsgIndex.SMV_STREAM_NET_MVV:
                    ok &= PCANBus.RPDO3_Stream_mVV(netAddress);
                    ok = PCANBus.RPDO3_Stream_Net_mVV(netAddress);
                    break;
                default:
                    ok = false;
                    break;
            }
            return ok;
        }//end Send_RPDO_By_Channel

        private void Chart_Stop_Streaming_To_Chart(bool stopped_by_trigger)
        {
            // This method may be called from a thread other than the UI thread. Invoke runs it
            // again on the UI thread and blocks the caller until it finishes. The return stops the
            // original call from touching the controls.
            if (btChartStop.InvokeRequired)
            {
                btChartStop.Invoke(new Action<bool>(Chart_Stop_Streaming_To_Chart), stopped_by_trigger);
                return;
            }

            // Only recording stops here. Unlike Chart_EM100_Stop_Streaming, the timers and the
            // device streams keep running.
            btChartStop.Enabled = false;
            btChartStartStreaming.Enabled = true;

            chart_channel.Is_Streaming_to_Chart = false;
            chart_channel.sw_points_timer.Stop();
            // Reset sets the elapsed time back to zero, so the next Start measures point times
            // from the beginning.
            chart_channel.sw_points_timer.Reset();

            if (cbKeepOldSeriesData.Checked)
            {
                // When old series data is kept, the X axis scroll mode is set to None.
                Chart_Set_Xaxis_ScrollMode(XAxisScrollMode.None);
            }
            Chart_Controls_Disable_While_Streaming(false);

            if (stopped_by_trigger)
            {
                Chart_Title_Stop_Triggered();
            }
            else
            {
                Chart_Title_Stopped();
            }

            // save channels
            if (rbChartFileSaveOnStopButton.Checked)
            {
                // Points are saved to file on stop only when the save-on-stop option is selected.
                Chart_Save_Points_To_File();
            }

        }//end Chart_Stop_Streaming_To_Chart

        /// <summary>
        /// A full stop: recording flag, timers, stopwatch, then the device-level stop chosen by the
        /// shared connection type. Any type other than SERIAL takes the CAN path.
        /// </summary>
        private void Chart_EM100_Stop_Streaming()
        {
            chart_channel.Is_Streaming_to_Chart = false;
            btChartStop.Enabled = false;

            // The timers stop before the devices are told to stop.
            Tmr_Chart_Weight_SPS_Readings_Stop();
            Tmr_Chart_Sampling.Stop();

            chart_channel.sw_points_timer.Stop();
            chart_channel.sw_points_timer.Reset();

            if (chart_channel.connectionType == ConnectionType.SERIAL)
            {
                Chart_EM100_Stop_Serial_Streaming();
            }
            else
            {
                Chart_EM100_Stop_CAN_Streaming();
            }

            Chart_Controls_Disable_While_Streaming(false);
            Chart_Title_Stopped();
        }//end Chart_EM100_Stop_Streaming

        /// <summary>
        /// Works in two passes. First each open channel is sent the blocking open-comms command and
        /// its SPS counter is reset. After one shared 200 ms wait, each buffer is flushed, so
        /// readings that arrived during the wait are discarded before the displays are cleared.
        /// </summary>
        private void Chart_EM100_Stop_Serial_Streaming()
        {

            foreach (chart_channel c in chart_channels)
            {
                if (c.IsOpen())
                {
                    c.conn.Open_Comms_Channel_Blocking();                    
                    c.SPS_Init();
                }
            }

            Thread.Sleep(200);

            foreach (chart_channel c in chart_channels)
            {
                if (c.IsOpen())
                {
                    c.conn.FlushMessageBuffer();
                    c.Streaming_Display_Clear();
                }
            }
        }//end Chart_EM100_Stop_Serial_Streaming           

        private bool Chart_EM100_Stop_Serial_Streaming_By_Channel(ChannelNum ch_num)
        {
            chart_channel c = Get_chart_channel_By_ChannelNum(ch_num);
            // Returns the result of the open-comms call for that channel only.
            return c.conn.Open_Comms_Channel_Blocking();
        }//end Chart_EM100_Stop_Serial_Streaming_By_Channel

        private void Chart_EM100_Stop_CAN_Streaming()
        {
            // One NMT command moves all nodes to pre-operational, instead of one command per
            // channel.
            PCANBus.NMT_Switch_All_To_PreOperational_State(0);
        }//end Chart_EM100_Stop_CAN_Streaming

        private bool Chart_EM100_Stop_CAN_Streaming_By_Channel(ChannelNum ch_num)
        {
            chart_channel c = Get_chart_channel_By_ChannelNum(ch_num);
            // Moves only this channel's node to pre-operational and returns whether the switch
            // succeeded.
            return PCANBus.NMT_Switch_State(c.conn.netAddress, NMT_Cmd.SET_TO_PRE_OPERATIONAL, 0);
        }//end Chart_EM100_Stop_CAN_Streaming_By_Channel

        //---------------------
        // CHART : Tab Handlers

        private void tpRealTimeChart_Enter(object sender, EventArgs e)
        {
            // Mono raises Enter more than once for one visit; the chart of this visit lives until Leave
            if (chart != null && !chart.IsDisposed) return;

            // The default title replaces the per-device suffix while the chart tab is shown.
            Display_Default_Form_Text();

            StatusStripClear();

            // The chart controls are set up once per form lifetime, so choices such as timebase
            // and sample rate persist across visits.
            if (!isChartInitialised)
            {
                Chart_Controls_Init();
                isChartInitialised = true;
            }

            //TIMER USED TO DISPLAY COUNTS PER SECOND FROM CHANNELS as no CAN messages are being sent for SPS
            // this is used for both SERIAL and CAN connections
            Tmr_Chart_Weight_SPS_Readings = new System.Timers.Timer(1);
            // New 1 ms timers are created on each visit. With SynchronizingObject set to the form,
            // their Elapsed handlers run on the UI thread. RealTime_Chart_Dispose disposes them on
            // Leave.
            Tmr_Chart_Weight_SPS_Readings.SynchronizingObject = this;
            Tmr_Chart_Weight_SPS_Readings.Elapsed += Tmr_Chart_Weight_SPS_Readings_Elapsed;

            //TIMER USED AS A START RATE
            Tmr_Chart_Sampling = new System.Timers.Timer(1);
            Tmr_Chart_Sampling.SynchronizingObject = this;
            Tmr_Chart_Sampling.Elapsed += Tmr_Chart_Sampling_Elapsed;

            // With no connections, the timers are created but never started, and the chart is not
            // built.
            if (Get_Number_Of_Connections_In_List() > 0)
            {

                Chart_Channels_Init();

                //initialise the combobox chart mode controls
                cmbChartStreamMode.SelectedIndexChanged -= new EventHandler(cmbChartStreamMode_SelectedIndexChanged);
                Chart_Channels_Init_StreamModes();
                cmbChartStreamMode.SelectedIndexChanged += new EventHandler(cmbChartStreamMode_SelectedIndexChanged);

                Chart_Channels_Init_GroupBox();

                Chart_Channels_Init_Trigger_Controls();

                Chart_Init();

                Chart_Init_Yaxis_Series_By_Channel(true);
                Chart_Init_PointLineSeries_By_Channel(true);
                Chart_Init_Various_Series(true);

                // Make sure there is no streaming going on, in case it was not properly stopped before
                Chart_EM100_Stop_Streaming();
                // The labels show the mode left selected by Chart_Channels_Init_StreamModes.
                Chart_Set_Channel_Streaming_Labels();

                Chart_Controls_Disable_While_Streaming(false);
                Chart_Title_Stopped();

                //Don't want trigger events being called until we have started streaming
                chart_channel.Chart_Trigger_Controls_Init();

                if (chart_channel.connectionType == ConnectionType.SERIAL)
                {
                    // Devices start streaming as soon as the tab is entered. The Start button only
                    // begins recording into the chart.
                    Chart_EM100_Start_Serial_Streaming();
                }
                else
                {
                    Chart_EM100_Start_CAN_Streaming();
                }

                // Also clears the status strip when at least one channel is enabled.
                if (!Start_Button_Enable())
                {
                    StatusStripFail("No channel(s) enabled");
                }

                // The timers start after the streaming commands have been sent.
                Tmr_Chart_Weight_SPS_Readings_Start();
                Tmr_Chart_Sampling_Start();
                EnableADCControls();
            }
        }//end tpRealTimeChart_Enter

        private void tpRealTimeChart_Leave(object sender, EventArgs e)
        {
            // Stop chart streaming and open current connection
            Chart_EM100_Stop_Streaming();

            //cleanup
            foreach (chart_channel c in chart_channels)
            {
                if(c.IsOpen())
                {
                    // Channels are closed only after streaming has been stopped above.
                    c.Close();
                }
            }

            // The timer and chart fields keep their references after disposal. The Enter guard
            // checks chart.IsDisposed, so the next visit builds a new chart.
            RealTime_Chart_Dispose();

            //Reset Globals
            Connection_Tab_Set_Null_Handlers();

            // Restores the per-device title that Enter replaced with the default.
            Display_Selected_Connection_In_Form_Text();
        }//end tpRealTimeChart_Leave

        private void RealTime_Chart_Dispose()
        {
            // --------------
            // Timers
            // --------------
            if (Tmr_Chart_Weight_SPS_Readings != null)
            {
                Tmr_Chart_Weight_SPS_Readings.Stop();
                Tmr_Chart_Weight_SPS_Readings.Dispose();
            }

            if (Tmr_Chart_Sampling != null)
            {
                Tmr_Chart_Sampling.Stop();
                Tmr_Chart_Sampling.Dispose();
            }

            //Lightning Chart Control
            chart?.Dispose();

        }//end RealTime_Chart_Dispose

        //-------------------
        // CHART : Init Controls
        private void Chart_Controls_Init()
        {
            // The timebase enum value is used as the combo index, so the combo's item order must
            // match the enum's order.
            lastXaxisTimeBase = xaxis_timebase.SECS;
            cmbXaxisTimeBase.SelectedIndex = (int)lastXaxisTimeBase;

            // Ychart Axis layout
            cbYaxisLayout.Items.Clear();
            string[] layouts = Enum.GetNames(typeof(YAxesLayout));
            // Names come from Enum.GetNames in declaration order, so the combo index equals the
            // position of the enum member.
            for (int i = 0; i < layouts.Length; i++) { layouts[i] = "Y-Axis " + layouts[i]; }
            cbYaxisLayout.Items.AddRange(layouts);
            cbYaxisLayout.SelectedIndex = 1; // TwoPerSide

            // reselect the designer defaults here, otherwise the multiplier can be something like 1.23456
            cmbSampleRate.SelectedIndex = 0;
            cbxChartTriggerStart.SelectedIndex = 0;
            // Indexes 0 and 4 are the fixed start and stop trigger defaults, and the combos must
            // hold at least that many items.
            cbxChartTriggerStop.SelectedIndex = 4;

        }//end Chart_Controls_Init

        private void Chart_Set_Channel_Streaming_Labels()
        {
            MsgIndex msgIndex = GetStreamingModeMsgIndex();
            string s = Get_Streaming_Mode_As_String(msgIndex);
            // All channels stream in a single mode, so the four labels always show the same text.
            lbCh1StreamingMode.Text = s;
            lbCh2StreamingMode.Text = s;
            lbCh3StreamingMode.Text = s;
            lbCh4StreamingMode.Text = s;
        }//end Chart_Set_Channel_Streaming_Labels

        private string Get_Streaming_Mode_As_String(MsgIndex msgIndex)
        {
            // Serial and CAN message indexes for the same quantity map to one label. For example,
            // both GN_GET_NET_WEIGHT and SN_STREAM_NET give "Net", and any unlisted index gives
            // "???".
            switch (msgIndex)
            {
                case MsgIndex.GG_GET_GROSS_WEIGHT:
                case MsgIndex.SG_STREAM_GROSS:
                    return "Gross";
                    
                case MsgIndex.GN_GET_NET_WEIGHT:
                case MsgIndex.SN_STREAM_NET:
                    return "Net";

                case MsgIndex.GS_GET_ADC_SAMPLE:
                    return "Counts";

                case MsgIndex.GMV_GET_NET_MVV:
                case MsgIndex.SMV_STREAM_MVV:
                case MsgIndex.SMV_STREAM_GROSS_MVV:
                case MsgIndex.SMV_STREAM_NET_MVV:
                    return "mV/V";

                default:
                    return "???";
            }
        }

        private MsgIndex GetStreamingModeMsgIndex()
        {
            // Needs a selected BoxItem. With no selection, modeSelected is null and reading
            // tagValue throws.
            BoxItem modeSelected = (BoxItem)cmbChartStreamMode.SelectedItem;
            MsgIndex _msgIndex = (MsgIndex)modeSelected.tagValue;
            return _msgIndex;
        }//end GetStreamingModeMsgIndex

        private void EnableADCControls()
        {
            // Net mode applies only to ADC sample streaming. Each call unchecks it and disables
            // Take Net, so any mode change resets net mode.
            bool isADC = GetStreamingModeMsgIndex() == MsgIndex.GS_GET_ADC_SAMPLE;
            ckbChartADCNetMode.Enabled = isADC;
            ckbChartADCNetMode.Checked = false;
            btChartADCTakeNet.Enabled = false;

        }//end EnableADCControls

        private void cmbChartStreamMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            Chart_Set_Channel_Streaming_Labels();

            // The new mode is sent to the open channels straight away. Other connection types only
            // get the labels and the ADC controls updated.
            if (chart_channel.connectionType == ConnectionType.SERIAL)
            {
                Chart_EM100_Serial_Set_New_Mode();
            }
            else if (chart_channel.connectionType == ConnectionType.CAN)
            {
                Chart_EM100_CANopen_Set_New_Mode();
            }

            EnableADCControls();

        }//end cmbChartStreamMode_SelectedIndexChanged

        /// <summary>
        /// Builds the mode list for the shared connection type and family: four serial modes, one
        /// serial mode for other families, or four CAN modes. The combo's DataSource is replaced
        /// only when the list differs, so returning to the tab with the same kind of device keeps
        /// the previous selection.
        /// </summary>
        private void Chart_Channels_Init_StreamModes()
        {
            bool items_dirty = false;
            List<BoxItem> mode_list = new List<BoxItem>();

            if (chart_channel.connectionType == ConnectionType.SERIAL)
            {
                if (chart_channel.connectionFamily == ConnFamily.EM100)
                {
                    mode_list.Add(new BoxItem("Gross (SG)", (int)MsgIndex.GG_GET_GROSS_WEIGHT));
                    mode_list.Add(new BoxItem("Net (SN)", (int)MsgIndex.GN_GET_NET_WEIGHT));
                    mode_list.Add(new BoxItem("ADC Sample (SX)", (int)MsgIndex.GS_GET_ADC_SAMPLE));
                    mode_list.Add(new BoxItem("mV/V (SMV)", (int)MsgIndex.GMV_GET_NET_MVV));
                }
                else //assume EM100F
                {
                    mode_list.Add(new BoxItem("Gross (SG)", (int)MsgIndex.GG_GET_GROSS_WEIGHT));
                }
            }
            else //CAN BUS
            {
                mode_list.Add(new BoxItem("Gross", (int)MsgIndex.SG_STREAM_GROSS));
                mode_list.Add(new BoxItem("Net", (int)MsgIndex.SN_STREAM_NET));
                mode_list.Add(new BoxItem("mV/V (Gross)", (int)MsgIndex.SMV_STREAM_GROSS_MVV));
                mode_list.Add(new BoxItem("mV/V (Net)", (int)MsgIndex.SMV_STREAM_NET_MVV));
            }

            // Check IF the data has changed
            if (cmbChartStreamMode.DataSource is List<BoxItem>)
            {
                // A different count is enough to rebuild. For example, switching from the
                // single-mode list to a four-mode list.
                if (((List<BoxItem>)cmbChartStreamMode.DataSource).Count != mode_list.Count)
                {
                    items_dirty = true;
                }
                else
                {
                    //Compare values
                    int i = 0;
                    foreach (var c in (List<BoxItem>)cmbChartStreamMode.DataSource)
                    {
                        // Items are compared by position on tagValue only, so a change in display
                        // text alone does not trigger a rebuild.
                        if (!object.Equals(c.tagValue, mode_list[i].tagValue))
                        {
                            items_dirty = true;
                            break;
                        }
                        i++;
                    }
                }
            }
            else
            {
                // When the combo has no list DataSource yet, such as on the first visit, it is
                // always filled.
                items_dirty = true;
            }


            // Only change control if we have new items in the list
            if (items_dirty)
            {
                cmbChartStreamMode.DataSource = mode_list;
                cmbChartStreamMode.DisplayMember = "displayTxt";
                cmbChartStreamMode.ValueMember = "tagValue";
                // After a rebuild the first mode is selected.
                cmbChartStreamMode.SelectedIndex = 0;
            }

        }//Chart_Channels_Init_StreamModes

        // CHART :  ToggleButton Handlers
        private void CkbChartChan1Enabled_CheckedChanged(object sender, EventArgs e)
        {
            // Ticking or clearing the box starts or stops that channel on the device immediately.
            // The Start button is then re-evaluated.
            Chart_EM100_Enable_Stream_By_Channel(ChannelNum.CHANNEL_1, ckbChartChan1Enabled.Checked);
            Start_Button_Enable();
        }

        private void CkbChartChan2Enabled_CheckedChanged(object sender, EventArgs e)
        {
            Chart_EM100_Enable_Stream_By_Channel(ChannelNum.CHANNEL_2, ckbChartChan2Enabled.Checked);
            Start_Button_Enable();
        }

        private void CkbChartChan3Enabled_CheckedChanged(object sender, EventArgs e)
        {
            Chart_EM100_Enable_Stream_By_Channel(ChannelNum.CHANNEL_3, ckbChartChan3Enabled.Checked);
            Start_Button_Enable();
        }

        private void CkbChartChan4Enabled_CheckedChanged(object sender, EventArgs e)
        {
            Chart_EM100_Enable_Stream_By_Channel(ChannelNum.CHANNEL_4, ckbChartChan4Enabled.Checked);
            Start_Button_Enable();
        }

        /// <summary>
        /// The path is chosen from the shared connection type, and the start or stop result is
        /// ignored.
        /// </summary>
        private void Chart_EM100_Enable_Stream_By_Channel(ChannelNum ch_num, bool enable)
        {
            if (enable == false)
            {
                if (chart_channel.connectionType == ConnectionType.SERIAL)
                {
                    Chart_EM100_Stop_Serial_Streaming_By_Channel(ch_num);
                }
                else
                {
                    Chart_EM100_Stop_CAN_Streaming_By_Channel(ch_num);
                }

            }
            else
            {
                if (chart_channel.connectionType == ConnectionType.SERIAL)
                {
                    Chart_EM100_Start_Serial_Streaming_By_Channel(ch_num);
                }
                else
                {
                    Chart_EM100_Start_CAN_Streaming_By_Channel(ch_num);
                }
            }
        }//end Chart_EM100_Enable_Stream_By_Channel

        private void Chart_Controls_Disable_While_Streaming(bool is_streaming)
        {
            //disable all controls except EM100 text areas and Stop button
            gbChartReadingsSelection.Enabled = !is_streaming;

            // These controls stay locked while recording, so settings copied in at Start cannot
            // change mid-run.
            cmbXaxisTimeBase.Enabled = !is_streaming;
            cbSingleYaxis.Enabled = !is_streaming;
            cmbSampleRate.Enabled = !is_streaming;

            if (is_streaming == true)
            {
                // The vertical cursor is switched off when recording starts.
                cbShowVerticalCursor.Checked = false;
                ckbChartChan1Enabled.Enabled = false;
                ckbChartChan2Enabled.Enabled = false;
                ckbChartChan3Enabled.Enabled = false;
                ckbChartChan4Enabled.Enabled = false;
                gbChartSaveToFile.Enabled = false;
            }
            else
            {
                // After recording, each channel box is enabled only if its setup group is enabled.
                // The save-to-file group returns only when a save path is configured.
                ckbChartChan1Enabled.Enabled = gbCh1ChartSetup.Enabled;
                ckbChartChan2Enabled.Enabled = gbCh2ChartSetup.Enabled;
                ckbChartChan3Enabled.Enabled = gbCh3ChartSetup.Enabled;
                ckbChartChan4Enabled.Enabled = gbCh4ChartSetup.Enabled;
                gbChartSaveToFile.Enabled = Chart_Save_Is_Pathname_Configured();
            }

            cbShowVerticalCursor.Enabled = !is_streaming;
            ckbChartUseTrigger.Enabled = !is_streaming;

            // The trigger group is usable only when not recording and the trigger option is
            // ticked.
            gbChartTrigger.Enabled = (!is_streaming && ckbChartUseTrigger.Checked) ? true : false;
            tbChartTitle.Enabled = !is_streaming;

            btSave.Enabled = !is_streaming;
            btPrint.Enabled = !is_streaming;

        }//end Chart_Controls_Disable_While_Streaming
    }
}
