/*
 * Builds and drives the live streaming chart for the measurement channels. Chart_Init creates the
 * chart and its X-axis. The Chart_Init_* methods then rebuild the Y-axes, zero lines, one line
 * series per open channel, the legend, and the cursor with its readout annotation. The sampling
 * timer moves buffered channel points into those series and scrolls the X-axis. Series, axes and
 * zero lines are looked up by channel number, so their list positions must match the channel
 * numbering. The cursor, annotation and legend are always used at index 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using System.IO.Ports;
using System.Net.Sockets;

using Arction.WinForms.Charting;
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.LineSeriesOptimization;
using Arction.WinForms.Charting.SeriesXY;
using Arction.WinForms.Charting.Ticks;
using Arction.WinForms.Charting.Views.ViewXY;
using Arction.WinForms.Charting.ImportCsv;
using Arction.WinForms.Charting.Annotations;


using Arction.WinForms.Metro;
using Arction.WinForms.Charting.Views;
using System.Drawing;

using System.Timers;
using Timer = System.Timers.Timer;

using System.Net.NetworkInformation;

namespace ZENRIVEX {
	public partial class MainForm : Form {

		#region Chart Init
		void Chart_Init()
		{
			//Chart init
			chart = new Arction.WinForms.Charting.LightningChartUltimate();
			// All setup between BeginUpdate and EndUpdate is applied in one pass instead of
			// redrawing after each property change.
			chart.BeginUpdate();

			#region Global Chart Setup
			// Both flags are the inverse of the keep-old-data checkbox, so unchecking it lets the
			// chart discard data that has scrolled out of view.
			chart.ViewXY.DropOldSeriesData = !cbKeepOldSeriesData.Checked;
			chart.ViewXY.DropOldEventMarkers = !cbKeepOldSeriesData.Checked;

			// add chart to panel
			chart.Parent = panelChart;
			chart.Name = "Fensaren ZENRIVEX Chart";
			chart.Dock = DockStyle.Fill;

			// set title
			chart.Title.Text = "EM100 Streaming";
			chart.Title.Color = Color.White;
			chart.Title.MouseHighlight = MouseOverHighlight.None;

			// get reference to X-axis
			Arction.WinForms.Charting.Views.ViewXY.ViewXY view = chart.ViewXY;
			Arction.WinForms.Charting.Axes.AxisX axisX = view.XAxes[0];

			// change axis appearance
			axisX.SetRange(0, (double)udXaxisRangeMax.Value);
			axisX.Title.Text = "seconds";
			axisX.Title.Color = Color.White;
			axisX.Title.MouseHighlight = MouseOverHighlight.None;
			axisX.LabelsAngle = 90;
			axisX.AxisColor = Color.White;
			// Scrolling mode lets the timer move the visible window forward through ScrollPosition
			// once data passes the axis maximum.
			axisX.ScrollMode = XAxisScrollMode.Scrolling;
			axisX.PanningEnabled = true;


			// The combo box index is offset by one to map to the YAxesLayout enum, so combo item 0
			// selects enum value 1.
			view.AxisLayout.YAxesLayout = (YAxesLayout)(cbYaxisLayout.SelectedIndex + 1);

			view.ZoomPanOptions.LeftMouseButtonAction = MouseButtonAction.Zooming;

			// The default legend box is hidden here; Chart_Init_Various_Series adds the legend box
			// that is actually shown.
			view.LegendBoxes[0].Visible = false;

			view.YAxes[0].AxisColor = Color.White;
			#endregion Global

			#region Chart Events
			chart.Load += _chart_Load;
			chart.Resize += _chart_Resize;
			chart.SizeChanged += _chart_SizeChanged;
			chart.ChartError += Chart_ChartError;		
			#endregion

			chart.EndUpdate();

			// Runs after EndUpdate, so further X-axis setup works on a chart that is already
			// attached to the panel.
			Chart_Xaxis_Init();
		}

		/// <summary>
		/// Appends each chart error to the log text box as a time line, a details line and a
		/// separator line.
		/// </summary>
		void Chart_ChartError(ErrorType errorType, string errorDescription, string details, Arction.WinForms.Charting.LightningChartUltimate chart, object source, DateTime timeStamp)
		{
			tbChartErrorLog.AppendText(timeStamp.ToShortTimeString()
								   + " - Error Type: "
								   + ChartTools.ErrorTypeToString(errorType) + "\r\n");
			tbChartErrorLog.AppendText(details + "\r\n");
			tbChartErrorLog.AppendText("------------------------------------------\r\n");
		}

		// disposes all items of a generic <T> disposable list and clears it
		public static void DisposeAllAndClear<T>(List<T> list) where T : IDisposable
		{
			// A null list is ignored, and null items are skipped by the null-conditional Dispose
			// before the list is emptied.
			if (list == null) return;
			foreach (T item in list)
				((IDisposable)item)?.Dispose();

			list.Clear();
		}

		/// <summary>
		/// Restores the X-axis to the start of a run, switching back to scrolling mode and showing
		/// the range 0 to maxrange.
		/// </summary>
		void Chart_Set_Xaxis_Min_Max_To_Start_Position(double maxrange)
		{
			chart.BeginUpdate();

			Chart_Set_Xaxis_ScrollMode(XAxisScrollMode.Scrolling);
			chart.ViewXY.XAxes[0].Minimum = 0;
			chart.ViewXY.XAxes[0].Maximum = maxrange;

			chart.EndUpdate();
		}

		void Chart_Set_Xaxis(double max_Xaxis, string title)
		{
			chart.BeginUpdate();

			chart.ViewXY.XAxes[0].Title.Text = title;
			chart.ViewXY.XAxes[0].SetRange(0, max_Xaxis);

			chart.EndUpdate();
		}
		void Chart_Set_Xaxis_ScrollMode(XAxisScrollMode xscrollmode)
		{
			chart.ViewXY.XAxes[0].ScrollMode = xscrollmode;
		}

		/// <summary>
		/// The Y-axis is picked by channel index, so this relies on one Y-axis per channel in
		/// channel order, as built when the single Y-axis option is off.
		/// </summary>
		void Chart_Set_Chan_Max_Yaxis(ChannelNum ch, double maxval)
		{
			chart.ViewXY.YAxes[(int)ch].Maximum = maxval;
		}
		void Chart_Set_Chan_Min_Yaxis(ChannelNum ch, double minval)
		{
			chart.ViewXY.YAxes[(int)ch].Minimum = minval;
		}

		void Chart_ShowCursors()
		{
			// update result annotation
			foreach (LineSeriesCursor lsc in chart.ViewXY.LineSeriesCursors)
			{
				// Each cursor is placed at the middle of the visible X range, for example at 15
				// when the axis shows 0 to 30.
				lsc.ValueAtXAxis = (chart.ViewXY.XAxes[0].Minimum + chart.ViewXY.XAxes[0].Maximum) / 2;
				lsc.Visible = true;
			}

			// Annotation 0 is the cursor readout bubble created in Chart_Init_Various_Series.
			chart.ViewXY.Annotations[0].Visible = true;

		}
		void Chart_HideCursors()
		{
			foreach (LineSeriesCursor lsc in chart.ViewXY.LineSeriesCursors)
			{
				lsc.Visible = false;
			}

			chart.ViewXY.Annotations[0].Visible = false;
		}

		/// <summary>
		/// Zero lines are reached by the same index as the Y-axes, so constant line i must belong
		/// to Y-axis i. Only lines of visible axes are reset to 0 and shown.
		/// </summary>
		void Chart_Chan_Show_Xaxis_Line()
		{
			int numofAxes = chart.ViewXY.YAxes.Count;
			for (int i=0; i < numofAxes; i++)
			{ 
				if (chart.ViewXY.YAxes[i].Visible)
				{
				chart.ViewXY.ConstantLines[i].Value = 0.0;
				chart.ViewXY.ConstantLines[i].Visible = true;
			}
		}
		}
		void Chart_Chan_Hide_Xaxis_Line()
		{
			foreach (ConstantLine cl in chart.ViewXY.ConstantLines)
			{
				cl.Visible = false;
			}
		}




		/// <summary>
		/// Rebuilds the readout bubble from the Y values of every visible series at the cursor X.
		/// It does nothing while the vertical cursor checkbox is off.
		/// </summary>
		void chart_UpdateCursorResult()
		{
			if (cbShowVerticalCursor.Checked == false)
				return;

			chart.BeginUpdate();

			// get reference to corresponding line series cursor
			var cursor = chart.ViewXY.LineSeriesCursors[0];

			// get reference to corresponding annotation
			var annotation = chart.ViewXY.Annotations[0];

			// calculate annotation position inside margins at bottom of chart
			var yCoordBottom = chart.ViewXY.GetMarginsRect().Bottom;
			// The bottom pixel of the plot margins is converted into a Y-axis 0 value. The
			// bubble's target sits at the foot of the cursor, and its relative offset places the
			// text above.
			chart.ViewXY.YAxes[0].CoordToValue(yCoordBottom, out double yValueAtChartDown, true);
			annotation.TargetAxisValues.X = cursor.ValueAtXAxis;
			annotation.TargetAxisValues.Y = yValueAtChartDown;

			double val = 0;
			StringBuilder sb = new StringBuilder();
			int count = 1;
			// The value is passed in already formatted as a string, so the numeric pattern has no
			// effect and only the width of 12 right-aligns it.
			const string STR_FORMAT = "Channel {0}: {1,12:#####.###} {2}";
			bool annotationVisible = false;
			// Fixed to true, so the value-based solver is the one used for each series.
			bool weightAccurate = true;
			string annotationStr = "";

			// format result label with results from each selected series
			foreach (Arction.WinForms.Charting.SeriesXY.PointLineSeries series in chart.ViewXY.PointLineSeries)
			{
				if (series.Visible)
				{
					bool successOperation = false;
					annotationStr = "";

					if (weightAccurate)
						successOperation = chart_SolveValueAccurate(series, cursor.ValueAtXAxis, out val);
					else
						successOperation = chart_SolveValueCoarse(series, cursor.ValueAtXAxis, out val);

					// Each series reads the units of its own Y-axis, which differ per channel when
					// separate axes are used.
					var yAxis = chart.ViewXY.YAxes[series.AssignYAxisIndex];

					if (successOperation)
					{
						// The bubble becomes visible once at least one series has a solved value.
						// If every series fails, the text is still built but stays hidden.
						annotationVisible = true;
						// unit for each Y-axis can be defined, so display them
						annotationStr = string.Format(STR_FORMAT,
							count,
							val.ToString("0.0"),
							yAxis.Units.Text);
					}
					else
					{
						// A series with no data at the cursor still gets a line, showing dashes,
						// so the rows stay in channel order.
						annotationStr = string.Format(STR_FORMAT,
									count,
									"---",
									yAxis.Units.Text);
					}

					sb.AppendLine(annotationStr);
				}

				// The counter advances for hidden series too, so labels keep their channel number.
				// With series 2 hidden, the rows read Channel 1 and Channel 3.
				count++;
			}

			// calculate the final result string
			sb.AppendLine("");
			// The time line follows the time base combo box. Index 0 prints the cursor X as msec.
			// Index 2 scales it by 60 and formats it as hours, minutes and seconds. Any other
			// index prints seconds with three decimals.
			if (cmbXaxisTimeBase.SelectedIndex == 0)
			{ 
				sb.AppendLine("Time: " + cursor.ValueAtXAxis.ToString("N0") + " msec");
			}
			else if (cmbXaxisTimeBase.SelectedIndex == 2)
			{
				sb.AppendLine("Time (hh:mm:ss): " + chart.ViewXY.XAxes[0].TimeString(cursor.ValueAtXAxis * 60, "HH:mm:ss"));
			}
			else
			{
				sb.AppendLine("Time: " + cursor.ValueAtXAxis.ToString("N3") + " sec");
			}

			// update annotation result text
			annotation.Text = sb.ToString();
			annotation.Visible = annotationVisible;

			chart.EndUpdate();
		}

		/// <summary>
		/// Solves Y in data values at the given X and returns the midpoint of the Y span the chart
		/// reports there, for example 3 when YMin is 2 and YMax is 4. It returns false with yValue
		/// 0 when solving fails.
		/// </summary>
		bool chart_SolveValueAccurate(PointLineSeries series, double xValue, out double yValue)
		{
			var yAxis = chart.ViewXY.YAxes[series.AssignYAxisIndex];

			yValue = 0;

			// see implementation in class LineSeriesValueSolveResult and enum LineSeriesSolveStatus
			var solveResult = series.SolveYValueAtXValue(xValue);

			if (solveResult.SolveStatus == LineSeriesSolveStatus.Success)
			{
				yValue = (solveResult.YMax + solveResult.YMin) * 0.5;

				return true;
			}

			return false;
		}

		/// <summary>
		/// Works in screen pixels instead of data values. The cursor X is rounded to a pixel
		/// column, the series' top and bottom pixels in that column are averaged, and that pixel is
		/// converted back to a Y value on the series' axis.
		/// </summary>
		bool chart_SolveValueCoarse(PointLineSeries series, double xValue, out double yValue)
		{
			bool success = false;

			var yAxis = chart.ViewXY.YAxes[series.AssignYAxisIndex];

			// convert to coordinate in case of inverted X-axis
			float xCoord = chart.ViewXY.XAxes[0].ValueToCoord(xValue, true);

			yValue = 0;

			// convert to coordinate so that fast coordinate based methods can be used
			// see implementation in class LineSeriesCoordinateSolveResult and enum LineSeriesSolveStatus
			var solveResultCoordinate = series.SolveYCoordAtXCoord((int)Math.Round(xCoord));

			if (solveResultCoordinate.SolveStatus == LineSeriesSolveStatus.Success)
			{
				var yCoord = (solveResultCoordinate.CoordBottom + solveResultCoordinate.CoordTop) * 0.5f;

				// coordinate to value conversion can be used
				success = yAxis.CoordToValue((int)Math.Round(yCoord), out yValue, true);
			}

			return success;
		}


		private void _chart_Resize(object sender, EventArgs e)
		{
		}

		private void _chart_SizeChanged(object sender, EventArgs e)
		{
		}

		private void cursor_PositionChanged(object sender, Arction.WinForms.Charting.Views.ViewXY.PositionChangedEventArgs e)
		{
			// Rendering for this move is cancelled because chart_UpdateCursorResult wraps its own
			// changes in BeginUpdate and EndUpdate, which gives one redraw for both.
			e.CancelRendering = true;

			chart_UpdateCursorResult();
		}

		private void _chart_Load(object sender, EventArgs e)
		{
		}


		/// <summary>
		/// Rebuilds the Y-axes and their zero lines from the channel list and the single Y-axis
		/// option. With dispose_series false, new axes are appended to the existing ones.
		/// </summary>
		void Chart_Init_Yaxis_Series_By_Channel(bool dispose_series)
		{
			//Create first Y-axis
			chart.BeginUpdate();
			Arction.WinForms.Charting.Views.ViewXY.ViewXY view = chart.ViewXY;
			view.ZoomPanOptions.AutoYFit.Enabled = cbYaxisAutoFit.Checked;

			if (dispose_series == true)
				DisposeAllAndClear(view.YAxes);

			// One axis is added per channel until the first channel that is not open. This keeps
			// axis i equal to channel i only while open channels form a run starting at channel 1.
			if (cbSingleYaxis.Checked == false)
			{ 
				foreach (chart_channel chnx in chart_channels)
				{
					if (!chnx.IsOpen())
					{
						//No more YAxes needed, return
						break;
					}

					Arction.WinForms.Charting.Axes.AxisY axisY = new Arction.WinForms.Charting.Axes.AxisY();

					axisY.SetRange((double)chnx.udYaxisMin.Value, (double)chnx.udYaxisMax.Value);
					axisY.Title.Text = chnx.name_long;
					axisY.Title.Color = Get_Channel_Color(chnx.channelNum);
					axisY.AxisColor = Get_Channel_Color(chnx.channelNum);
					axisY.LabelsColor = Get_Channel_Color(chnx.channelNum);
					axisY.AllowAutoYFit = true;
					axisY.Visible = true;

					// add axis to view
					view.YAxes.Add(axisY);
				}
			}
			else
			{
				Arction.WinForms.Charting.Axes.AxisY axisY = new Arction.WinForms.Charting.Axes.AxisY();

				// In single-axis mode the shared axis takes its range from the channel 1 limit
				// controls.
				axisY.SetRange((double)udCh1YAxisMin.Value, (double)udCh1YAxisMax.Value);
				System.Drawing.Color temp_color = System.Drawing.Color.White;
				axisY.Title.Text = "Channels";
				axisY.Title.Color = temp_color;
				axisY.AxisColor = temp_color;
				axisY.LabelsColor = temp_color;
				axisY.AllowAutoYFit = true;

				view.YAxes.Add(axisY);

			}
			// Zero lines are rebuilt after the axes because each one is bound to a Y-axis that
			// must already exist.
			if (dispose_series == true)
				DisposeAllAndClear<Arction.WinForms.Charting.SeriesXY.ConstantLine>(chart.ViewXY.ConstantLines);

			if (cbSingleYaxis.Checked == false)
			{ 
				foreach (chart_channel chnx in chart_channels)
				{
					if (!chnx.IsOpen())
						break;
					// The zero line binds to the Y-axis at the channel index, so its position in
					// ConstantLines matches the axis and channel, as Chart_Chan_Show_Xaxis_Line
					// expects.
					Arction.WinForms.Charting.SeriesXY.ConstantLine ch_xaxis = new Arction.WinForms.Charting.SeriesXY.ConstantLine(chart.ViewXY, chart.ViewXY.XAxes[0], chart.ViewXY.YAxes[(int)chnx.channelNum]);
					
					ch_xaxis.ShowInLegendBox = false;
					ch_xaxis.Title.Text = "0";
					ch_xaxis.LineStyle.Color = Color.FromArgb(200, Get_Channel_Color(chnx.channelNum));
					ch_xaxis.Title.Color = ch_xaxis.LineStyle.Color;
					ch_xaxis.Title.Font = new System.Drawing.Font("Segoe UI", 12, FontStyle.Bold);
					ch_xaxis.LineStyle.Width = 1;

					ch_xaxis.MouseInteraction = true;

					ch_xaxis.Value = 0;

					ch_xaxis.Behind = true;

					ch_xaxis.Visible = cbChXaxisShow.Checked;


					chart.ViewXY.ConstantLines.Add(ch_xaxis);
				}
			}
			else
			{
				Arction.WinForms.Charting.SeriesXY.ConstantLine ch_xaxis = new Arction.WinForms.Charting.SeriesXY.ConstantLine(chart.ViewXY, chart.ViewXY.XAxes[0], chart.ViewXY.YAxes[0]);
				
				ch_xaxis.Title.Text = "0";
				ch_xaxis.LineStyle.Color = Color.FromArgb(200, Color.White);
				ch_xaxis.Title.Color = ch_xaxis.LineStyle.Color;
				ch_xaxis.Title.Font = new System.Drawing.Font("Segoe UI", 12, FontStyle.Bold);
				ch_xaxis.LineStyle.Width = 1;

				ch_xaxis.MouseInteraction = true;

				ch_xaxis.Value = 0;

				ch_xaxis.Behind = true;

				ch_xaxis.Visible = cbChXaxisShow.Checked;
				ch_xaxis.ShowInLegendBox = false;
				chart.ViewXY.ConstantLines.Add(ch_xaxis);

			}
			chart.EndUpdate();

		}
		/// <summary>
		/// Creates one line series per open channel, bound to that channel's Y-axis or to the
		/// shared axis 0. The timer later finds each series by channel number. Open channels
		/// therefore need to form a run starting at channel 1 for the indexes to line up.
		/// </summary>
		void Chart_Init_PointLineSeries_By_Channel(bool dispose_series)
		{
			Arction.WinForms.Charting.Views.ViewXY.ViewXY view = chart.ViewXY;
			if (dispose_series == true)
				DisposeAllAndClear(view.PointLineSeries);

			foreach (chart_channel chnx in chart_channels)
			{
				if (chnx.IsOpen())
				{
					// The channel's buffered points are cleared first, so data gathered for the
					// old series is not added to the new one.
					chnx.Points_Clear_For_New_Series();
					Arction.WinForms.Charting.SeriesXY.PointLineSeries series;

					if (cbSingleYaxis.Checked == false)
						series = new Arction.WinForms.Charting.SeriesXY.PointLineSeries(view, view.XAxes[0], view.YAxes[(int)chnx.channelNum]);
					else
						series = new Arction.WinForms.Charting.SeriesXY.PointLineSeries(view, view.XAxes[0], view.YAxes[0]);

					// set point visibility
					series.PointsVisible = false;

					// set autoscroll
					series.ScrollingStabilizing = true;

					// switch mouse interaction off
					series.MouseInteraction = false;

					// customize appearance
					series.LineStyle.Width = 2.0f;
					series.LineStyle.Color = Get_Channel_Color(chnx.channelNum);
					series.LineVisible = true;
					series.Visible = true;
					series.ShowInLegendBox = true;

					// On legend
					series.Title.Text = chnx.name_short;
					series.Title.Color = Get_Channel_Color(chnx.channelNum);
					// add series to view
					view.PointLineSeries.Add(series);
				}
			}
		}

		/// <summary>
		/// Recreates the legend, the cursor readout annotation and the vertical cursor. The
		/// annotation and cursor must end up at index 0, where every cursor method looks for them.
		/// </summary>
		void Chart_Init_Various_Series(bool dispose_series)
		{

			chart.BeginUpdate();

			Arction.WinForms.Charting.Views.ViewXY.ViewXY view = chart.ViewXY;
			
			// Foreground legend box
			if (dispose_series == true)
				DisposeAllAndClear(view.LegendBoxes);

			Arction.WinForms.Charting.Views.ViewXY.LegendBoxXY rectLegendBox = new Arction.WinForms.Charting.Views.ViewXY.LegendBoxXY();

			// show local values
			rectLegendBox.UseSeriesTitlesColors = true;

			// make sure the legend box is visible
			rectLegendBox.Visible = true;

			// configure the legend box properties
			rectLegendBox.Position = LegendBoxPositionXY.TopRight;
			rectLegendBox.ScrollBarVisibility = LegendBoxBase.LegendBoxScrollBarVisibility.Off;
			rectLegendBox.CheckBoxColor = Color.Gray;
			rectLegendBox.CheckMarkColor = Color.Gray;
			rectLegendBox.AllowMouseResize = false;
			rectLegendBox.MouseHighlight = MouseOverHighlight.None;

			view.LegendBoxes.Add(rectLegendBox);

			//
			// Setup cursor reading value annotation
			//
			// text which is displayed is set in chart_UpdateCursorResult


			if (dispose_series == true)
				DisposeAllAndClear(chart.ViewXY.Annotations);

			Arction.WinForms.Charting.Annotations.AnnotationXY annoCursorValues = new Arction.WinForms.Charting.Annotations.AnnotationXY(chart.ViewXY, chart.ViewXY.XAxes[0], chart.ViewXY.YAxes[0]);

			annoCursorValues.Style = AnnotationStyle.ImageBubbleWithPointer;
			// With relative location, the offset of 130 and -200 places the bubble relative to its
			// target point at the cursor's foot.
			annoCursorValues.LocationCoordinateSystem = CoordinateSystem.Relative;
			annoCursorValues.LocationRelativeOffset.X = 130;
			annoCursorValues.LocationRelativeOffset.Y = -200;

			annoCursorValues.Sizing = AnnotationXYSizing.None;
			annoCursorValues.TextStyle.Font = new Font("Lucida console", 10, FontStyle.Regular);
			annoCursorValues.TextStyle.Color = System.Drawing.Color.Black;
			annoCursorValues.Text = "";
			annoCursorValues.Fill.Color = Color.White;
			annoCursorValues.Fill.GradientColor = Color.FromArgb(120, Color.Cyan);
			annoCursorValues.BorderVisible = false;

			annoCursorValues.TargetMoveByMouse = false;
			annoCursorValues.Visible = cbShowVerticalCursor.Checked;

			chart.ViewXY.Annotations.Add(annoCursorValues);

			//
			// Setup cursor curve
			//
			//LineSeriesCursor
			if (dispose_series == true)
				DisposeAllAndClear(chart.ViewXY.LineSeriesCursors);

			Arction.WinForms.Charting.Views.ViewXY.LineSeriesCursor lsc1 = new Arction.WinForms.Charting.Views.ViewXY.LineSeriesCursor(chart.ViewXY, chart.ViewXY.XAxes[0]);
			chart.ViewXY.LineSeriesCursors.Add(lsc1);

			// subscribe to PositionChanged event
			lsc1.PositionChanged += cursor_PositionChanged;

			lsc1.FullHeight = true;
			lsc1.LineStyle.Width = 2;
			lsc1.ValueAtXAxis = 10.0;
			lsc1.LineStyle.Color = Color.FromArgb(150, Color.Red);
			lsc1.TrackPoint.Color1 = System.Drawing.Color.White;

			lsc1.Visible = cbShowVerticalCursor.Checked;
			chart.EndUpdate();

		}

		/// <summary>
		/// Resets the redraw throttle so the first timer tick draws at once. After that it draws
		/// about every 30 ms, with that interval converted into X-axis units.
		/// </summary>
		void Tmr_Chart_Sampling_Start()
		{
			scroll_target_time = 0;
			scroll_interval_time = chart_channel.Chart_Convert_Millisecs_To_Xaxis_Timebase(30.0);
			// The timer starts only after Chart_Init has created the chart, because the tick
			// handler uses the chart without a null check.
			if (chart != null)
				Tmr_Chart_Sampling.Start();

		}

		

		/// <summary>
		/// Runs on the UI thread via the timer's SynchronizingObject. Throttled to one pass per
		/// scroll_interval_time: if elapsed time has not reached scroll_target_time, nothing is
		/// drawn and the trigger check is skipped.
		/// </summary>
		void Tmr_Chart_Sampling_Elapsed(object sender, ElapsedEventArgs e)
		{
			bool chart_points_added = false;

			double xlast = (double)chart_channel.Chart_Get_Elapsed_Time();

			// When the target is reached it moves ahead by one interval, not to the current time.
			// With an interval of 0.03 and a target of 0, a tick at 0.0 draws and sets the target
			// to 0.03, and a tick at 0.02 then returns early.
			if (xlast >= scroll_target_time)
				scroll_target_time = scroll_target_time + scroll_interval_time;
			else
				return;

			if (chart_channel.Is_Streaming_to_Chart)
			{ 
				chart.BeginUpdate();    // Stop chart from update
										//
									    // Add points for streaming mode
				if (chart_channel.chart_samplerate_interval_ms == 0)
				{ 
					foreach (chart_channel chnx in chart_channels)
					{
						if (chnx.IsOpen())
						{

							PointLineSeries series_new = chart.ViewXY.PointLineSeries[(int)chnx.channelNum];

							// For adding live data use:
							// add some new samples to recordings
							// add points
							lock (chnx.latest_points_list)
							{
								SeriesPoint[] newPoints = chnx.latest_points_list.ToArray();

								if (newPoints.Length > 0)
								{
									chnx.latest_points_list.Clear();
									series_new.AddPoints(newPoints, false);
								}
							}
						}
					}
					chart_points_added = true;
				}
				else
				{
					if (chart_channel.Chart_Sampling_Record_Reading() == true)
					{ 
						foreach (chart_channel chnx in chart_channels)
						{
							if (chnx.IsOpen())
							{

								PointLineSeries series_new = chart.ViewXY.PointLineSeries[(int)chnx.channelNum];

								// For adding live data use:
								// add some new samples to recordings
								SeriesPoint newPoint = chnx.latest_point;
								
								// The point gets the current elapsed time as its X, so all
								// channels share the same time stamp for this sample.
								newPoint.X = (double)chart_channel.Chart_Get_Elapsed_Time();	
								series_new.AddPoints(new SeriesPoint[] { newPoint } ,false);
							}
						}
						chart_points_added = true;
					}
				}

				// Scroll the X-axis automatically, once maximum of X-axis exceeded
				if (chart_points_added)
				{ 
					xlast = (double)chart_channel.Chart_Get_Elapsed_Time();
					// Once the newest time passes the visible maximum, the scroll position is set
					// to that time so the latest data stays in view.
					if (xlast > chart.ViewXY.XAxes[0].Maximum)
						chart.ViewXY.XAxes[0].ScrollPosition = xlast;
				}

				chart.EndUpdate();  // Release chart update when done with updates
			}


			// The trigger check runs whether or not streaming is active, but it is skipped on
			// ticks that the throttle returned from early.
			chart_channel.Is_Chart_TriggerWeight_Or_TriggerTime_Reached();
		}

		/// <summary>
		/// Pairs list view connections, in list order, with channel numbers starting at 0, up to
		/// MAX_CHANNELS. The remaining channels get no connection. With two connections and four
		/// channels, channels 0 and 1 have connections and channels 2 and 3 get null.
		/// </summary>
		void Chart_Channels_Init()
		{

			// List of channel => connection number mapping. Should be init beofre making the connection
			// Update also MainForm.Main should you add more channels
			// Retrieve connection from lvConnections, assign it to corresponding channel
			int i = 0;
			foreach (ListViewItem lvItem in lvConnections.Items)
			{
				Connection conx = (Connection)lvItem.Tag;
				chart_channels[i] = new chart_channel((ChannelNum)i, this, conx);

				i++;
				// See that we dont't exceed maximum amount of channels
				if (i >= (int)ChannelNum.MAX_CHANNELS)
					break;
			}

			// Open more channels (not specified by connections)
			for (int n = i; n < (int)ChannelNum.MAX_CHANNELS; n++)
			{
				chart_channels[n] = new chart_channel((ChannelNum)n, this, null);
			}


		}

		static Color Get_Channel_Color(ChannelNum ch_num)
		{
			switch (ch_num)
			{
				case ChannelNum.CHANNEL_1:
					return Color.Yellow;
				case ChannelNum.CHANNEL_2:
					return Color.Orange;
				case ChannelNum.CHANNEL_3:
					return Color.SkyBlue;
				case ChannelNum.CHANNEL_4:
				// Channel 4 and any other value fall through to light green.
				default:
					return Color.LightGreen;
			}
		}
		chart_channel Get_chart_channel_By_ChannelNum(ChannelNum ch_num)
		{
			return chart_channels[(int)ch_num];
		}

		/// <summary>
		/// Enables the setup group box of each open channel, labels it with the 1-based channel
		/// number and its connection, and returns how many channels are open. Channel index 0 is
		/// labelled "Ch1".
		/// </summary>
		int Chart_Channels_Init_GroupBox()
		{ 
			int chan_cnt = 0;

			foreach (chart_channel chnx in chart_channels)
			{
				bool state = chnx.IsOpen();
				chnx.gbChartSetup.Enabled = state;
				if (state == true)
				{
					chan_cnt++;
					ChannelNum ch_num = chnx.channelNum;

					if (chart_channel.connectionType == chart_channel.EM_ConnectionType.SERIAL)
						chnx.gbChartSetup.Text = string.Format("Ch{0} - {1} AD{2} ", ((int)ch_num + 1).ToString(), chnx.conn.portName, chnx.conn.netAddress.ToString());
					else
						chnx.gbChartSetup.Text = string.Format("Ch{0} - CAN Addr{1} ", ((int)ch_num + 1).ToString(), chnx.conn.netAddress.ToString());

					chnx.tbReading.BackColor = Get_Channel_Color(ch_num);

					//Hide Y-axis setting groupbox, if autoscale or single yaxis checked
					if (cbYaxisAutoFit.Checked)
						chart_channels[(int)ch_num].gbYaxis.Visible = false;
					else if (cbSingleYaxis.Checked)
					{
						if (ch_num == ChannelNum.CHANNEL_1)
							chart_channels[(int)ch_num].gbYaxis.Visible = true;
						else
							chart_channels[(int)ch_num].gbYaxis.Visible = false;
					}
					else
						chart_channels[(int)ch_num].gbYaxis.Visible = true;
				}
			}
			return chan_cnt;
		}

		/// <summary>
		/// Counts channels that are both open and ticked as enabled, so an open but unticked
		/// channel is not counted.
		/// </summary>
		int Chart_Channels_Enabled_Count()
		{
			int chans = 0;
			foreach (chart_channel chnx in chart_channels)
			{
				if ((chnx.IsOpen()) && (chnx.ckbChanEnabled.Checked))
					chans++;
			}

			return chans;

		}

		/// <summary>
		/// Starts a tare on each open channel and then turns net readings on for all channels
		/// through the shared static switch.
		/// </summary>
		void Chart_Channels_ADC_Samples_Take_Tare()
		{
			foreach (chart_channel chnx in chart_channels)
			{
				if (chnx.IsOpen())
				{
					chnx.ADC_Sample_Take_Tare_Init();
				}
			}
			chart_channel.ADC_Sample_Net_Enable(true);
		}


		/// <summary>
		/// Returns false for an empty channel array. It returns true when no channel is open,
		/// because only open channels are checked.
		/// </summary>
		bool Chart_Channels_ADC_Samples_Are_Tared()
		{
			bool tared = true;
			if (chart_channels.Length == 0)
				return false;

			foreach (chart_channel chnx in chart_channels)
			{
				if (chnx.IsOpen())
					tared &= chnx.adc_sample_tare_is_taken;
			}

			return tared;
		}

		/// <summary>
		/// Lists one trigger entry per open channel, numbered from Ch1 in order. The previous
		/// selection is kept if it is still in range, otherwise the first entry is selected.
		/// </summary>
		void Chart_Channels_Init_Trigger_Controls()
		{
			int old_index = cbxChartTriggerChan.SelectedIndex;
			int i = 1;

			cbxChartTriggerChan.Items.Clear();
			foreach (chart_channel chnx in chart_channels)
			{
				if (chnx.IsOpen())
				{
					cbxChartTriggerChan.Items.Add("Ch" + i.ToString());
					i++;
				}
			}

			int sel_index = 0;
			if (old_index >= 0 && old_index < cbxChartTriggerChan.Items.Count)
				sel_index = old_index;


			cbxChartTriggerChan.SelectedIndex = sel_index;

		}
		#endregion

	}
}
