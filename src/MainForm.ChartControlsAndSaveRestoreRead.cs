using System;
using System.IO;
using System.Drawing;
using System.ComponentModel.Design;
using System.Windows.Forms;


using System.Timers;


using Arction.WinForms.Charting;
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.Views.ViewXY;
using Arction.WinForms.Charting.SeriesXY;
using Arction.WinForms.Charting.Views.ViewPolar;
using Arction.WinForms.Charting.EventMarkers;
using Arction.WinForms.Charting.Annotations;


namespace ZENRIVEX
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		private void udXaxisRangeMax_ValueChanged(object sender, EventArgs e)
		{
			// Every handler that touches the chart returns early until the chart is initialised,
			// because designer-time value changes fire these events before the chart exists.
			if (!isChartInitialised) return;

			// If the user just changed the time base then Cmb_Chart_XaxisTimeBase_SelectedIndexChanged will call
			// Chart_Set_Xaxis, do not also call it from this event handler. The time base change is identified by
			// comparing the current time base with the last one. If they are equal then the change is not due to changes in
			// the time base.

			xaxis_timebase xtb;

			// Only the range of the time base that was already selected is stored. When the
			// selection differs, the stored ranges are left alone and only lastXaxisTimeBase is
			// updated, so a time base change does not overwrite the range kept for the new unit.
			xtb = GetXaxisTimebaseSelection();
			if (xtb == lastXaxisTimeBase)
			{
				// Update the range associated with the current time base
				switch (xtb)
				{
					case xaxis_timebase.MILLISECS: xaxis_msec_range = udXaxisRangeMax.Value; break;
					case xaxis_timebase.SECS: xaxis_sec_range = udXaxisRangeMax.Value; break;
					case xaxis_timebase.MINS: xaxis_min_range = udXaxisRangeMax.Value; break;
					// Any time base value outside the three named ones is stored as the seconds
					// range.
					default: xaxis_sec_range = udXaxisRangeMax.Value; break;
				}
			}
			else
			{
				lastXaxisTimeBase = xtb;
			}

			// The axis is set on every change, whether or not the time base changed.
			Chart_Set_Xaxis((double)udXaxisRangeMax.Value, Chart_Get_Xaxis_Title());
		}

		private void cbChXaxisShow_CheckedChanged(object sender, EventArgs e)
		{
			if (!isChartInitialised) return;

			if (cbChXaxisShow.Checked)
			{
				Chart_Chan_Show_Xaxis_Line();
			}
			else
			{
				Chart_Chan_Hide_Xaxis_Line();
			}
		}

		private void cmbXaxisTimeBase_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!isChartInitialised) return;

			Chart_Xaxis_Init();
		}

		/// <summary>
		/// Loading the range kept for the chosen unit into udXaxisRangeMax raises
		/// udXaxisRangeMax_ValueChanged, which then sees a new time base and only records it in
		/// lastXaxisTimeBase.
		/// </summary>
		private void Chart_Xaxis_Init(xaxis_timebase xtb)
		{
			switch (xtb)
			{
				case xaxis_timebase.MILLISECS: udXaxisRangeMax.Value = xaxis_msec_range; break;
				case xaxis_timebase.SECS: udXaxisRangeMax.Value = xaxis_sec_range; break;
				// MINS and any unlisted value both take the minutes range, while the ValueChanged
				// handler stores unlisted values under seconds.
				default: udXaxisRangeMax.Value = xaxis_min_range; break;
			}

			// It's not actually necessary to call Chart_Set_Xaxis we could just use the Dependency method in Chart_Demo_Series.
			// Call for the title though.
			Chart_Set_Xaxis((double)udXaxisRangeMax.Value, Chart_Get_Xaxis_Title());
		}

		private void Chart_Xaxis_Init()
		{
			xaxis_timebase xtb;

			xtb = GetXaxisTimebaseSelection();
			Chart_Xaxis_Init(xtb);
		}

		/// <summary>
		/// This relies on the combo box items being in the same order as the xaxis_timebase enum
		/// values. A SelectedIndex of -1 gives a value that matches no case.
		/// </summary>
		private xaxis_timebase GetXaxisTimebaseSelection()
		{
			return (xaxis_timebase)cmbXaxisTimeBase.SelectedIndex;
		}

		private string Chart_Get_Xaxis_Title(xaxis_timebase xtb)
		{
			string title;

			switch (xtb)
			{
				case xaxis_timebase.MILLISECS: title = "millisecs (ms)"; break;
				case xaxis_timebase.SECS: title = "secs (s)"; break;
				// Any value other than MILLISECS or SECS is labelled as minutes, matching the
				// default in Chart_Xaxis_Init.
				default: title = "minutes"; break;
			}

			return title;
		}

		private string Chart_Get_Xaxis_Title()
		{
			xaxis_timebase xtb = (xaxis_timebase)cmbXaxisTimeBase.SelectedIndex;
			return Chart_Get_Xaxis_Title(xtb);
		}

		private void cbYaxisLayout_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!isChartInitialised) return;

			// The combo index is offset by one from YAxesLayout, so the first item maps to enum
			// value 1. Reordering either side changes the mapping.
			YAxesLayout yaxesLayout = (YAxesLayout)(cbYaxisLayout.SelectedIndex + 1);
			chart.ViewXY.AxisLayout.YAxesLayout = yaxesLayout;
		}


		private void cbYaxisAutoFit_CheckedChanged(object sender, EventArgs e)
		{
			if (!isChartInitialised) return;

			// Must have same AutoFit setting for all Y axes otherwise they do not track correctly over the start of
			// the range as the readings fall below the range of a non autoscaled channel. This will especially be a
			// problem when the single Y axis is in use. But might also happen for separate Y axes.
			chart.ViewXY.ZoomPanOptions.AutoYFit.Enabled = cbYaxisAutoFit.Checked;

			Chart_Channels_Init_GroupBox();
		}

		private void cbSingleYaxis_CheckedChanged(object sender, EventArgs e)
		{
			if (!isChartInitialised) return;

			// If the number of axes has changed we have to redo the series assignment
			Chart_Init_Yaxis_Series_By_Channel(true);
			// The order matters here. The Y axes are rebuilt first, so the series and the group
			// box assign themselves to the new set of axes.
			Chart_Init_PointLineSeries_By_Channel(true);
			Chart_Init_Various_Series(true);
			Chart_Channels_Init_GroupBox();
		}

		private void udCh1YAxisMin_ValueChanged(object sender, EventArgs e)
		{
			if (!isChartInitialised) return;
			Chart_Set_Chan_Min_Yaxis(ChannelNum.CHANNEL_1, (double)udCh1YAxisMin.Value);
		}

		private void udCh1YAxisMax_ValueChanged(object sender, EventArgs e)
		{
			if (!isChartInitialised) return;
			Chart_Set_Chan_Max_Yaxis(ChannelNum.CHANNEL_1, (double)udCh1YAxisMax.Value);
		}

		private void udCh2YAxisMin_ValueChanged(object sender, EventArgs e)
		{
			if (!isChartInitialised) return;
			Chart_Set_Chan_Min_Yaxis(ChannelNum.CHANNEL_2, (double)udCh2YAxisMin.Value);
		}

		private void udCh2YAxisMax_ValueChanged(object sender, EventArgs e)
		{
			if (!isChartInitialised) return;
			Chart_Set_Chan_Max_Yaxis(ChannelNum.CHANNEL_2, (double)udCh2YAxisMax.Value);
		}

		private void udCh3YAxisMin_ValueChanged(object sender, EventArgs e)
		{
			if (!isChartInitialised) return;
			Chart_Set_Chan_Min_Yaxis(ChannelNum.CHANNEL_3, (double)udCh3YAxisMin.Value);
		}

		private void udCh3YAxisMax_ValueChanged(object sender, EventArgs e)
		{
			if (!isChartInitialised) return;
			Chart_Set_Chan_Max_Yaxis(ChannelNum.CHANNEL_3, (double)udCh3YAxisMax.Value);
		}

		private void udCh4YAxisMin_ValueChanged(object sender, EventArgs e)
		{
			if (!isChartInitialised) return;
			Chart_Set_Chan_Min_Yaxis(ChannelNum.CHANNEL_4, (double)udCh4YAxisMin.Value);
		}

		private void udCh4YAxisMax_ValueChanged(object sender, EventArgs e)
		{
			if (!isChartInitialised) return;
			Chart_Set_Chan_Max_Yaxis(ChannelNum.CHANNEL_4, (double)udCh4YAxisMax.Value);
		}

		private void cbShowVerticalCursor_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!isChartInitialised) return;

			if (cbShowVerticalCursor.Checked)
				Chart_ShowCursors();
			else
				Chart_HideCursors();
		}

		private void cbKeepOldSeriesData_CheckedChanged(object sender, EventArgs e)
		{
			if (!isChartInitialised) return;

			chart.BeginUpdate();
			// The same checkbox controls both series data and event markers, so both are kept or
			// dropped together.
			chart.ViewXY.DropOldSeriesData = !cbKeepOldSeriesData.Checked;
			chart.ViewXY.DropOldEventMarkers = !cbKeepOldSeriesData.Checked;
			chart.EndUpdate();
		}

		private void btChartTitleClear_Click(object sender, EventArgs e)
		{
			tbChartTitle.Clear();
		}

		// LC is requesting chart start. May need a trigger.
		private void Chart_Title_Started(MsgIndex msgIndex)
		{
			string title;

			// Create title based on user input and whether or not custom chart is running
			if (tbChartTitle.Text != "")
			{
				title = tbChartTitle.Text;
			}
			else
			{
				title = Get_Streaming_Mode_As_String(msgIndex);
			}
			// Example results are "MyTitle - Running (Sample rate = All samples)" or "MyTitle -
			// Awaiting Start Trigger...".
			title += " - ";

			if(ckbChartUseTrigger.Checked)
			{
				if (chart_channel.chart_trigger_start_is_triggered == false)
					title += "Awaiting Start Trigger...";
				else
					title += "Awaiting Trigger";
			}
			else
			{
				title += "Running";
				string s;
				// Index 0 is taken to be the all-samples entry, so it is shown as text rather than
				// as the combo text.
				if(cmbSampleRate.SelectedIndex == 0)
					s = "All samples";
				else
					s = cmbSampleRate.Text;
				title += " (Sample rate = " + s + ")";
			}

			chart.Title.Text = title;
		}


		private void Chart_Title_Stopped()
		{
			if (tbChartTitle.Text != "")
			{
				chart.Title.Text = tbChartTitle.Text + " - Stopped";
			}
			else
			{
				chart.Title.Text = "Stopped";
			}
		}

		private void Chart_Title_Start_Triggered()
		{
			// This gets calls as a callback. Uses TextBox.text which writes to the TextBox from non creating thread
			if (tbChartTitle.InvokeRequired)
			{
				// This re-enters itself on the UI thread and returns, so the code below only runs
				// on the thread that owns the controls.
				tbChartTitle.Invoke(new Action(() => { Chart_Title_Start_Triggered(); }));
				return;
			}

			// Shows it's running again after the start trigger has occurred.
			if (tbChartTitle.Text != "")
			{
				chart.Title.Text = tbChartTitle.Text + " - Start Triggered";
			}
			else
			{
				chart.Title.Text = "Start Triggered";
			}
		}

		private void Chart_Title_Stop_Triggered()
		{
			if (tbChartTitle.Text != "")
			{
				chart.Title.Text = tbChartTitle.Text + " - Stop Triggered";
			}
			else
			{
				chart.Title.Text = "Stop Triggered";
			}
		}

		private void btPrint_Click(object sender, EventArgs e)
		{
			chart.PrintPreview();
		}

		private void btSave_Click(object sender, EventArgs e)
		{
			SaveFileDialog saveFileDialog1 = new SaveFileDialog();

			saveFileDialog1.Filter = "Image files (*.gif;*.bmp;*.png;*.jpg;*.tif;*.emf;*.svg;*.wmf)|*.gif;*.bmp;*.png;*.jpg;*.tif;*.emf;*.svg;*.wmf|All files (*.*)|*.*";
			if (saveFileDialog1.ShowDialog() == DialogResult.OK)
			{
				try
				{
					if (!chart.SaveToFile(saveFileDialog1.FileName))
						MessageBox.Show("Save to file failed.", "Fensaren Charts", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				catch (Exception ex)
				{
					// InnerException may be null, and then only the message and a trailing space
					// are shown.
					MessageBox.Show(ex.Message + " " + ex.InnerException);
				}
			}
		}

		private void btCopy_Click(object sender, EventArgs e)
		{
			// The chart is copied as a vector EMF image rather than a bitmap.
			chart.CopyToClipboard(ClipboardImageFormat.Emf);            
		}

		private void ckbChartADCNetMode_CheckedChanged(object sender, EventArgs e)
		{
			btChartADCTakeNet.Enabled = ckbChartADCNetMode.Checked;

			// Net mode is only applied to the channels once a tare has been taken. Before that,
			// only the Take Net button is enabled or disabled.
			if(Chart_Channels_ADC_Samples_Are_Tared())
			{
				chart_channel.ADC_Sample_Net_Enable(ckbChartADCNetMode.Checked);

				Chart_Set_Channel_Streaming_Labels();
			}
		}

		private void btChartADCTakeNet_Click(object sender, EventArgs e)
		{
			Chart_Channels_ADC_Samples_Take_Tare();
			Chart_Set_Channel_Streaming_Labels();
		}
	
		private void Tmr_Chart_Weight_SPS_Readings_Start()
		{
			// display weight readings and SPS every second
			weight_readings_reload_count = 10;
			// The limit is 998 ms rather than 1000 so that a tick landing just short of a second
			// still counts and is not pushed to the next tick.
			chart_sps_lower_limit = 998;
			SW_Chart_Readings_SPS.Reset();
			SW_Chart_Readings_SPS.Start();
			Tmr_Chart_Weight_SPS_Readings.Start();
		}

		private void Tmr_Chart_Weight_SPS_Readings_Stop()
		{
			SW_Chart_Readings_SPS.Stop();
			Tmr_Chart_Weight_SPS_Readings.Stop();
		}
			
		/// <summary>
		/// The timer's SynchronizingObject is this form, so this handler runs on the UI thread.
		/// </summary>
		private void Tmr_Chart_Weight_SPS_Readings_Elapsed(object sender, ElapsedEventArgs e)
		{
			// Poll everything but display SPS less often to prevent display flicker
			if (SW_Chart_Readings_SPS.ElapsedMilliseconds >= chart_sps_lower_limit)
			{
				foreach (chart_channel ch in chart_channels)
				{
					// Takes about 15ms - 16ms per channel including 10ms display update
					// Takes about 5ms per channel without display update
					if (ch.IsOpen())
					{
						ch.SPS_Update();
					}
				}

				SW_Chart_Readings_SPS.Reset();
				SW_Chart_Readings_SPS.Start();
			}

			// weight_readings_count counts down and reloads from weight_readings_reload_count. Any
			// starting value of zero or less displays on the first tick.
			if (--weight_readings_count <= 0)
			{
				weight_readings_count = weight_readings_reload_count;
				foreach (chart_channel ch in chart_channels)
				{
					// Takes about 15ms - 16ms per channel including display
					// Takes about 5ms per channel without display
					if (ch.IsOpen())
					{
						// Display readings if there are any. If not, just clear whatever data is there currently.
						ch.Display_Streaming_Readings();
						ch.SPS_Display();
					}
				}


			}
		}

		private void ckbChartUseTrigger_CheckedChanged(object sender, EventArgs e)
		{
			gbChartTrigger.Enabled = ckbChartUseTrigger.Checked;
		}

		/// <summary>
		/// The result is in milliseconds. Zero means every sample is used, and an unlisted rate
		/// falls back to 1000 ms.
		/// </summary>
		public static int Chart_Get_SampleRate_Milliseconds(chart_samplerate sr)
		{
			int interval = 0;

			switch (sr)
			{
				case chart_samplerate.SAMPLE_ALL_SAMPLES: interval = 0; ; break;
				case chart_samplerate.SAMPLE_1SEC: interval = 1000; break;
				case chart_samplerate.SAMPLE_2SECS: interval = 2000; break;
				case chart_samplerate.SAMPLE_5SECS: interval = 5000; break;
				case chart_samplerate.SAMPLE_10SECS: interval = 10000; break;
				case chart_samplerate.SAMPLE_20SECS: interval = 20000; break;
				case chart_samplerate.SAMPLE_30SECS: interval = 30000; break;
				case chart_samplerate.SAMPLE_60SECS: interval = 60000; break;
				default: interval = 1000; break;
			}

			return interval;

		}

		private void btChartSaveReadingsToFile_Click(object sender, EventArgs e)
		{
			if (Chart_Save_Is_Pathname_Configured())
			{
				Chart_Save_Points_To_File();
			}
		}

		// ---------------------------------------------------------------------------------
		// Save / Restore tab
		// ---------------------------------------------------------------------------------

		private void btnFileBrowse_Click(object sender, EventArgs e)
		{
			string file_pathname = null;

			using (OpenFileDialog openFileDialog1 = new OpenFileDialog())
			{
				openFileDialog1.DefaultExt = "csv";
				openFileDialog1.Filter = "Comma Seperated Value files (*.csv)|*.csv";
				openFileDialog1.RestoreDirectory = true;

				if (openFileDialog1.ShowDialog() == DialogResult.OK)
				{
					file_pathname = openFileDialog1.FileName;
				}
			}

			if (file_pathname != null)
			{
				// Read the file
                txbReadFrom.Text = file_pathname;
                txbFileNameRead.Text = file_pathname;
                // An unreadable file is reported and the handler returns without parsing.
                try
                {
                    txbScriptText.Text = File.ReadAllText(file_pathname);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error Reading CSV file");
                    StatusStripFail("Error reading CSV file");
                    return;
                }

				// null means the script is parsed for reading only. It is not being composed for a
				// device.
				if (save_restore.Parse_Read_CSV_Script(txbScriptText.Text, null))   // not composing script
				{
					tabControlSaveRestoreLogs.SelectTab(tabPageSaveRestoreScript);

                    txbScriptErrorText.BackColor = Color.Empty;
					txbScriptErrorText.Text = "No errors";

					StatusStripSuccess("CSV file Ok");
				} 
                else
                {
					tabControlSaveRestoreLogs.SelectTab(tabPageSaveRestoreErrors);

					txbScriptErrorText.BackColor = Color.Salmon;
					save_restore.Display_Script_Errors();

					StatusStripFail("CSV file contains errors");
				}

                // Settings were read from a file so shouldn't change labels or relevant default settings for eg TR2 catalog.
                Save_Restore_Disable_Read_Device_Params_Controls();
            }
		}

		private void btnFileSaveAs_Click(object sender, EventArgs e)
		{
			string file_pathname = null;

			// null means the script is checked for saving to a file, not for sending to a device.
			if (!Check_Script_OK_For_Writing(null))     // not sending script to device
				return;

			// Get pathname of where to save
			using (SaveFileDialog saveFileDialog1 = new SaveFileDialog())
			{
				saveFileDialog1.RestoreDirectory = true;
				saveFileDialog1.DefaultExt = "csv";
				saveFileDialog1.Filter = "Comma Seperated Value files (*.csv)|*.csv";
				saveFileDialog1.Title = "Save CSV File";

				if (saveFileDialog1.ShowDialog() == DialogResult.OK)
				{
					file_pathname = saveFileDialog1.FileName;
				}
			}

			// Write the file
			if (file_pathname != null)
			{
				bool success = true;

				try
				{
					File.WriteAllText(file_pathname, txbScriptText.Text);
				}
				catch (Exception ex)
				{
					success = false;
					MessageBox.Show(ex.Message, "Error Writing CSV file");
					StatusStripFail("Error writing CSV file");
				}

				if (success)
				{
					MessageBox.Show("Parameters saved to CSV file");
					StatusStripSuccess("Parameters saved to CSV file");
				}
			}

		}

		private void cmbDeviceRead_SelectedIndexChanged(object sender, EventArgs e)
		{
			bool new_index_selected = cmbDeviceRead.SelectedIndex >= 0;

			// This runs when SelectedIndex is -1 too, and then SelectedItem is null and the cast
			// dereferences null. Save_Restore_Disable_Read_Device_Params_Controls detaches this
			// handler before setting -1 for that reason.
			BoxItem curr_item = (BoxItem)cmbDeviceRead.SelectedItem;
			Connection c = (Connection)curr_item.tagObject;

			btnDeviceRead.Enabled = new_index_selected;

			if(c.deviceFamily == DeviceFamily.TR2_CATALOG)
			{
				gbTR2_SaveRestore.Enabled = new_index_selected;
			}
			else
			{
				// EM100. Enable the group box
				gbEM100_SaveRestore.Enabled = new_index_selected;

				if (c.GetConnectionType() == ConnectionType.CAN)
				{
                    // USB checkbox not relevant to CAN connections
                    ckb_EM100_5_SerialComms_Params.Enabled = false;
                    ckb_EM100_5_SerialComms_Params.Checked = false;

                    // CAN checkbox not relevant to CAN connections
                    ckb_EM100_6_CAN_Params.Enabled = false;
                    ckb_EM100_6_CAN_Params.Checked = false;
				}
				else
				{
                    ckb_EM100_5_SerialComms_Params.Enabled = true;
                    ckb_EM100_6_CAN_Params.Enabled = true;
				}

				if(c.Is_Connected_To_EM100_A())
				{
                    // EM100-A doesn't use setpoints
                    ckb_EM100_4_SetPoint_Params.Enabled = false;
                    ckb_EM100_4_SetPoint_Params.Checked = false;

                    // EM100-A doesn't use trigger
                    ckb_EM100_7_Trigger_Params.Enabled = false;
                    ckb_EM100_7_Trigger_Params.Checked = false;

                    // EM100-A has sync, but to nothing else
                    ckb_EM100A_Sync_Params.Enabled = true;
				}
				else
				{
                    ckb_EM100_4_SetPoint_Params.Enabled = true;
                    ckb_EM100_7_Trigger_Params.Enabled = true;

                    ckb_EM100A_Sync_Params.Enabled = false;
                    ckb_EM100A_Sync_Params.Checked = false;
				}

                // Applies only to EM100-C
				if(c.Is_Connected_To_EM100_C())
				{
                    ckb_EM100C_ReTrigger_Params.Enabled = true;
				}
				else
				{
                    ckb_EM100C_ReTrigger_Params.Enabled = false;
                    ckb_EM100C_ReTrigger_Params.Checked = false;
				}

				// Applies only to EM100-F
				if (c.Is_Connected_To_EM100_F())
				{
					ckb_EM100F_Filling_Params.Enabled = true;
				}
				else
				{
					ckb_EM100F_Filling_Params.Enabled = false;
					ckb_EM100F_Filling_Params.Checked = false;
				}
			}
		}

        private void btnDeviceRead_Click(object sender, EventArgs e)
        {
			if(cmbDeviceRead.SelectedIndex >= 0)
			{
				// Display the name of where params were read from
				txbReadFrom.Text = cmbDeviceRead.Text;

				// Empty any currently existing text
				txbScriptText.Clear();
				tabControlSaveRestoreLogs.SelectTab(tabPageSaveRestoreScript);

                StatusStripNeutral("Reading params...");

				BoxItem currItem = (BoxItem)cmbDeviceRead.SelectedItem;
				Connection c = (Connection)currItem.tagObject;

				// The list of parameters to read is built before any message is sent. The handlers
				// walk through it one message at a time.
				save_restore.Populate_read_param_list(c);

				// The EM100 must open the serial connection whereas the TR2 doesn't require it
				if(c.deviceFamily == DeviceFamily.TR2_CATALOG)
				{
					TR2_StartReadingSettings(c);
				}
				else
				{
					EM100_StartReadingSettings(c);

				}
				
			}
        }

        private void EM100_StartReadingSettings(Connection c)
		{
            // The handlers must be set before the first SendMessage so that the first reply is
            // routed to them.
            c.SetHandlers(EM100_ReadSettingsReceivedMessageHandler, ReadSettingsMessageTimeoutHandler);

            if (c.GetConnectionType() == ConnectionType.SERIAL)
            {
                Read_Device_Script_Append("CONNECTION,SERIAL");
                int arg = c.netAddress;
                // Over USB the serial open is sent first. Its acknowledgement in the handler
                // triggers the first parameter read.
                c.SendMessage(MsgIndex.OP_SERIAL_OPEN_DEVICE, arg, CallBackIndex.NONE, c.EstimateResponseTime());
            }
            else
            {
                // The CANopen connection needs no serial open, so start reading the parameters straight away.
                Read_Device_Script_Append("CONNECTION,CANOPEN");
                MsgIndex currMsgIndex = save_restore.Get_Next_MsgIndex_In_read_param_list();
                c.SendMessage(currMsgIndex, CallBackIndex.NONE, c.EstimateResponseTime());
            }
        }

        public void EM100_ReadSettingsReceivedMessageHandler(Connection c)
        {
            // We set this delegate with SetGraphDelegate so that we end up in the thread that
            // owns the UI elements. This lets us read them in CSVMessageHandler.
            this.BeginInvoke(new MethodInvoker(() => { EM100_ReadSettingsMessageHandler(c); }));
        }

        public void EM100_ReadSettingsMessageHandler(Connection c)
        {
            // This flag is set by each branch that accepts a reply. Only then is the next request
            // sent, so one reply causes at most one new SendMessage.
            bool has_exited_handler = false;       // dummy to prevent several calls to SendMessage, not good if the callbacks don't match up

            object objMsg;

            // Every queued reply is drained. Each accepted one advances the read list by one
            // entry.
            while ((objMsg = c.GetMessage()) != null)
            {
                if(c.msgIndex == MsgIndex.OP_SERIAL_OPEN_DEVICE)
                {
                    if (c.IsWriteAck(c.msgIndex, objMsg))
                    {
                        c.CallBackCleanUp();
                        has_exited_handler = true;
                    }
                }
                else if (c.msgIndex == MsgIndex.FPN_GET_FENSAREN_PART_NUM)
                {
                    bool is_valid_EM100 = false;
                    string FPN = null;

                    c.CallBackCleanUp();
                    c.ExtractMessageData(c.msgIndex, objMsg);

                    if (c.extractedMsgData != null)
                    {
                        if (c.GetConnectionType() == ConnectionType.CAN)
                        {
                            // Over CAN the part number arrives as an integer that is checked
                            // against the known models. Over USB it is a single character added
                            // after "EM100-".
                            is_valid_EM100 = Globals.IsValidEm100Model((int)(c.extractedMsgData), out FPN);
                        }
                        else if (c.GetConnectionType() == ConnectionType.SERIAL)
                        {
                            FPN = string.Format("EM100-{0}", (char)c.extractedMsgData);
                            is_valid_EM100 = Connection.FPN_Is_EM100(FPN);
                        }
                    }

                    // An unrecognised part number does not advance the list, so reading stops
                    // there until the timeout handler reports failure.
                    if(is_valid_EM100)
                    {
                        Read_Device_Script_Append(MsgIndex.FPN_GET_FENSAREN_PART_NUM, FPN);

                        has_exited_handler = true;
                    }
                }
                else if (c.msgIndex == MsgIndex.FFV_GET_FENSAREN_FW_VERSION)
                {
                    c.CallBackCleanUp();
                    c.ExtractMessageData(c.msgIndex, objMsg);

                    if (c.extractedMsgData != null)
                    {
                        string firmware_ver = null;

                        if (c.GetConnectionType() == ConnectionType.CAN)
                        {
                            firmware_ver = Globals.EM100_CANopen_Get_FFV_From_U32((uint)(c.extractedMsgData));
                        }
                        else if (c.GetConnectionType() == ConnectionType.SERIAL)
                        {
                            firmware_ver = (string)c.extractedMsgData;
                        }

                        if (firmware_ver != null)
                        {
                            Read_Device_Script_Append(MsgIndex.FFV_GET_FENSAREN_FW_VERSION, firmware_ver);

                            has_exited_handler = true;
                        }
                    }
                }
                else if (save_restore.Get_Current_MsgIndex_To_Read() == c.msgIndex)
                {
                    c.CallBackCleanUp();

                    c.ExtractMessageData(c.msgIndex, objMsg);   // Extract relevant response and put in messageData

                    if (c.extractedMsgData != null)
                    {
                        // Among string replies, only the preset tare is written to the script.
                        // Other string values are dropped, but the list still advances.
                        if (c.extractedMsgData is string)
                        {
                            if (c.msgIndex == MsgIndex.SP_GET_SET_PRESET_TARE)
                            {
                                // strip out decimal point because want (floating point) device view
                                string str = ((string)(c.extractedMsgData)).Replace(".", "");

                                Read_Device_Script_Append(c.msgIndex, str);
                            }
                        }
                        else
                        {
                            Read_Device_Script_Append(c.msgIndex, ((int)c.extractedMsgData).ToString());
                        }
                    }

                    // The list advances even when the reply had no extractable data, so one bad
                    // parameter does not stall the read.
                    has_exited_handler = true;
                }

                if (has_exited_handler)
                {
                    has_exited_handler = false;  // set it back ready for next go through loop
                    MsgIndex currMsgIndex = save_restore.Get_Next_MsgIndex_In_read_param_list();

                    // INVALID_MSG_INDEX marks the end of the read list.
                    if (currMsgIndex != MsgIndex.INVALID_MSG_INDEX)
                    {
                        c.SendMessage(currMsgIndex, CallBackIndex.NONE, c.EstimateResponseTime());
                    }
                    else
                    {
                        StatusStripSuccess("Parameters Read");
                    }
                }   // has_exited_handler
            }   // GetMessage
        }

        public void ReadSettingsMessageTimeoutHandler(Connection c)
        {
            this.BeginInvoke(new MethodInvoker(() => { ReadSettingsMessageTimeout(); }));
        }

        public void ReadSettingsMessageTimeout()
        {
			StatusStripFail("Timed out trying to read device");
        }

        private void tpSaveRestoreSettings_Enter(object sender, EventArgs e)
        {
			// Mono raises Enter again on clicks inside the page; this visit's state lives until Leave
			if (save_restore != null) return;

			Display_Default_Form_Text();

            Save_Restore_Disable_Read_Device_Params_Controls();
            btnDeviceWrite.Enabled = false;

            ckb_Device_Save_To_NVM.Checked = false;
            ckb_Device_Save_To_NVM.Enabled = false;

            txbReadFrom.Clear();
            txbFileNameRead.Clear();
            txbScriptText.Clear();
            txbScriptErrorText.Clear();
			txbScriptErrorText.BackColor = Color.Empty;

			tbParamsWrittenLog.Clear();
			tbParamsWrittenLog.BackColor = Color.Empty;

            StatusStripClear();

            // Have to allow re-use of TabPages on this sheet, so remove and add back in as appropriate.
            tabControlSaveRestore.TabPages.Clear();

            if (Get_First_Connection_DeviceFamily() == DeviceFamily.TR2_CATALOG)
			{
				tabControlSaveRestore.TabPages.Add(tpTR2CatalogSaveRestore);

				TR2_save_restore = new TR2_Save_Restore(this);

				// Have base and derived classes so that downcasting can take place to appropriate Display_Script_Errors
				save_restore = TR2_save_restore;
			}
			else
			{
				tabControlSaveRestore.TabPages.Add(tpEM100SaveRestore);

				EM100_save_restore = new EM100_Save_Restore(this);

                // Have base and derived classes so that downcasting can take place to appropriate Display_Script_Errors
				save_restore = EM100_save_restore;
			}

			Populate_ComboBox_With_Connections(cmbDeviceRead);
            Populate_ComboBox_With_Connections(cmbDeviceWrite);


        }

        private void tpSaveRestoreSettings_Leave(object sender, EventArgs e)
        {
            // Sometimes Leave gets called before Validating (for some unknown reason E.g. when leaving from the Selected Connection Combo Box
            // even though it has CauseValidation = true. But it does seem to get called between Leave and Enter of the destination control).

			// ButtonBase.CauseValidation = true(suffers same issue with Leave being called before its Validating which then checks
			// CauseValidation of the tab being left, so both have to be set true for the Leave to take place, but this has to happen after Validating)
			// disable by default. CauseValidation for this tab should not be used because we show its contents in response to a click

			StatusStripClear();
            Connection_Tab_Set_Null_Handlers();
			Display_Selected_Connection_In_Form_Text();

            // These are released on leave and rebuilt on the next Enter, so every visit starts
            // with new save and restore state.
            save_restore = null;
            EM100_save_restore = null;
            TR2_save_restore = null;
        }

        private void Save_Restore_Disable_Read_Device_Params_Controls()
        {
            btnDeviceRead.Enabled = false;
			// The handler is detached while the index is set to -1, because that handler would
			// dereference the null SelectedItem.
			cmbDeviceRead.SelectedIndexChanged -= new System.EventHandler(this.cmbDeviceRead_SelectedIndexChanged);
            cmbDeviceRead.SelectedIndex = -1;
			cmbDeviceRead.SelectedIndexChanged += new System.EventHandler(this.cmbDeviceRead_SelectedIndexChanged);

			// EM100
            gbEM100_SaveRestore.Enabled = false;

            // Only direct CheckBox children are cleared. Checkboxes inside nested containers are
            // left as they are.
            foreach (Control ctrl in gbEM100_SaveRestore.Controls)
            {
                if (ctrl is CheckBox)
                {
                    ((CheckBox)ctrl).Checked = false;
                }
            }

            // TR2 catalog
			gbTR2_SaveRestore.Enabled = false;
			ckb_TR2_Select_All.Checked = false;
        }

        private void ckb_EM100_Select_All_CheckedChanged(object sender, EventArgs e)
        {
            // Only enabled boxes follow Select All, so options that do not apply to the connected
            // model stay unchecked.
            if (ckb_EM100_1_Cal_Params.Enabled)
                ckb_EM100_1_Cal_Params.Checked = ckb_EM100_Select_All.Checked;

            if (ckb_EM100_2_Motion_Params.Enabled)
                ckb_EM100_2_Motion_Params.Checked = ckb_EM100_Select_All.Checked;

            if (ckb_EM100_4_SetPoint_Params.Enabled)
                ckb_EM100_4_SetPoint_Params.Checked = ckb_EM100_Select_All.Checked;

            if (ckb_EM100_5_SerialComms_Params.Enabled)
                ckb_EM100_5_SerialComms_Params.Checked = ckb_EM100_Select_All.Checked;

            if (ckb_EM100_6_CAN_Params.Enabled)
                ckb_EM100_6_CAN_Params.Checked = ckb_EM100_Select_All.Checked;

            if (ckb_EM100_7_Trigger_Params.Enabled)
                ckb_EM100_7_Trigger_Params.Checked = ckb_EM100_Select_All.Checked;

            if (ckb_EM100A_Sync_Params.Enabled)
                ckb_EM100A_Sync_Params.Checked = ckb_EM100_Select_All.Checked;

            if (ckb_EM100C_ReTrigger_Params.Enabled)
                ckb_EM100C_ReTrigger_Params.Checked = ckb_EM100_Select_All.Checked;

			if (ckb_EM100F_Filling_Params.Enabled)
				ckb_EM100F_Filling_Params.Checked = ckb_EM100_Select_All.Checked;
		}

		/// <summary>
		/// This runs on Click rather than CheckedChanged and sets Checked itself. That makes it
		/// work only if AutoCheck is off, and it requires a confirmation before checking.
		/// </summary>
		private void ckb_EM100_3_eCal_Params_Click(object sender, EventArgs e)
		{
				CheckBox cb = (CheckBox)sender;

				if (cb.Checked == false)
				{
					DialogResult result = MessageBox.Show("Writing these settings to another EM100 will overwrite its user calibration. Are you sure?", "Advanced Feature - eCal",
						MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

					if (result == DialogResult.Yes)
						cb.Checked = true;
				}
				else
				{
						cb.Checked = false;
				}
		}

		private void ckb_TR2_Select_All_CheckedChanged(object sender, EventArgs e)
		{
			ckb_TR2_1_Cal_Params.Checked = ckb_TR2_Select_All.Checked;
			ckb_TR2_2_Motion_Params.Checked = ckb_TR2_Select_All.Checked;
			ckb_TR2_Gravity_Params.Checked = ckb_TR2_Select_All.Checked;
			ckb_TR2_CANbus_Params.Checked = ckb_TR2_Select_All.Checked;
			ckb_TR2_LoadcellMinCurrent_Params.Checked = ckb_TR2_Select_All.Checked;
			ckb_TR2_UserData_Params.Checked = ckb_TR2_Select_All.Checked;
		}

		public void Read_Device_Script_Append(String s)
		{
			txbScriptText.AppendText(s + "\r\n");
		}

		public void Read_Device_Script_Append(MsgIndex msgIndex, String param_value)
		{
			string param1_ident = save_restore.Get_param1_ident_by_msgIndex(msgIndex);
			Read_Device_Script_Append(param1_ident + "," + param_value);
		}

		public void Params_Written_Append_No_LF(String s)
		{
			tbParamsWrittenLog.AppendText(s);
		}

		public void Params_Written_Append_LF(String s)
		{
			tbParamsWrittenLog.AppendText(s + "\r\n");
		}

		private void cmbDeviceWrite_SelectedIndexChanged(object sender, EventArgs e)
		{
			bool selection_made = cmbDeviceWrite.SelectedIndex >= 0;

			btnDeviceWrite.Enabled = selection_made;
			ckb_Device_Save_To_NVM.Enabled = selection_made;

			// Enable the group box
			// Applies only to EM100
			gbEM100_SaveRestore.Enabled = selection_made;
		}



		/*
			Once it's read all the settings it iterates through them and writes the script to the Write to device.
			Send each line as a separate write msg.
		*/

		private void btnDeviceWrite_Click(object sender, EventArgs e)
		{
			BoxItem currItem = (BoxItem)cmbDeviceWrite.SelectedItem;
			// SelectedItem is cast before the null check on c, so this assumes a device has been
			// selected. The button is only enabled when one is.
			Connection c = (Connection)currItem.tagObject;

			// Passing c means the script is checked against the target device before anything is
			// sent.
			if (!Check_Script_OK_For_Writing(c))        // Writing script to device
				return;

			if (c != null)
			{
				tbParamsWrittenLog.Clear();
				tbParamsWrittenLog.BackColor = Color.Empty;

				Params_Written_Append_LF("Writing parameters to:-");
				Params_Written_Append_LF(cmbDeviceWrite.Text);
				Params_Written_Append_LF("");

				tabControlSaveRestoreLogs.SelectTab(tabPageSaveRestoreParamsWritten);

				StatusStripNeutral("Writing params...");

				// The write state is set up for this connection before the device-specific write
				// starts.
				save_restore.Init_For_Write(c);

				if (c.deviceFamily == DeviceFamily.TR2_CATALOG)
				{
					TR2_StartWritingSettings(c);
				}
				else
				{
					EM100_StartWritingSettings(c);
				}
			}
		}
	}
}
