// Stand-in for the outside real-time chart control that src/ builds on (the namespaces below are
// the ones src/ imports). Written from its callers: a plain WinForms control that keeps its view,
// axes, series and points and draws them with GDI+; it unlocks nothing with its deployment key.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Arction.WinForms.Charting.Annotations;
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.SeriesXY;
using Arction.WinForms.Charting.Views.ViewXY;

namespace Arction.WinForms.Charting
{
	public enum ErrorType { SaveToFile, CopyToClipboard, PrintPreview }
	public enum XAxisScrollMode { None, Scrolling }
	public enum YAxesLayout { Layered = 1, TwoPerSide, Stacked }
	public enum MouseOverHighlight { None }
	public enum MouseButtonAction { Zooming }
	public enum LegendBoxPositionXY { TopRight }
	public enum LineSeriesSolveStatus { Success, OutOfRange }
	public enum ClipboardImageFormat { Emf }
	public enum AnnotationStyle { ImageBubbleWithPointer }
	public enum CoordinateSystem { Relative }
	public enum AnnotationXYSizing { None }

	public struct SeriesPoint
	{
		public double X, Y;
		public SeriesPoint(double x, double y) { X = x; Y = y; }
	}

	public class ChartText { public string Text = ""; public Color Color = Color.White; public Font Font; public MouseOverHighlight MouseHighlight; }
	public class ChartLine { public Color Color = Color.White; public float Width = 1; }
	public class ChartFill { public Color Color, GradientColor; }
	public class ChartXY { public double X, Y; }
	public class ChartTrackPoint { public Color Color1; }

	public class ChartItem : IDisposable
	{
		public bool Visible = true;
		// Items hold nothing unmanaged; callers dispose them before clearing their lists.
		public void Dispose() { }
	}

	public static class ChartTools
	{
		public static string ErrorTypeToString(ErrorType errorType) { return errorType.ToString(); }
	}

	public class LightningChartUltimate : UserControl
	{
		public delegate void ChartErrorEventHandler(ErrorType errorType, string errorDescription, string details, LightningChartUltimate chart, object source, DateTime timeStamp);
		public event ChartErrorEventHandler ChartError;

		internal static string deploymentKey;
		public static void SetDeploymentKey(string key) { deploymentKey = key; }

		public readonly ChartText Title = new ChartText();
		public readonly ViewXY ViewXY;
		int updating;
		LineSeriesCursor dragged;
		// Title, axis range and visibility changes made outside Begin/EndUpdate show on the next tick.
		readonly Timer refresh = new Timer { Interval = 200 };

		static readonly Dictionary<string, ImageFormat> imageFormats = new Dictionary<string, ImageFormat> {
			{ ".png", ImageFormat.Png }, { ".bmp", ImageFormat.Bmp }, { ".gif", ImageFormat.Gif }, { ".jpg", ImageFormat.Jpeg },
			{ ".jpeg", ImageFormat.Jpeg }, { ".tif", ImageFormat.Tiff }, { ".tiff", ImageFormat.Tiff } };

		public LightningChartUltimate()
		{
			ViewXY = new ViewXY(this);
			BackColor = Color.Black;
			DoubleBuffered = true;
			refresh.Tick += (s, e) => { if (updating == 0) Invalidate(); };
			refresh.Start();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				refresh.Dispose();
			base.Dispose(disposing);
		}

		public void BeginUpdate() { updating++; }

		public void EndUpdate()
		{
			if (updating > 0 && --updating == 0)
				Invalidate();
		}

		void Error(ErrorType type, Exception ex)
		{
			ChartError?.Invoke(type, ex.Message, ex.ToString(), this, this, DateTime.Now);
		}

		Bitmap Picture()
		{
			Bitmap bmp = new Bitmap(ClientSize.Width, ClientSize.Height);
			using (Graphics g = Graphics.FromImage(bmp))
				Render(g, ClientRectangle);
			return bmp;
		}

		// Raster formats only; vector formats (emf, wmf, svg) are refused with ChartError.
		public bool SaveToFile(string fileName)
		{
			try
			{
				if (!imageFormats.TryGetValue(Path.GetExtension(fileName).ToLowerInvariant(), out ImageFormat format))
					throw new NotSupportedException("Image format not supported: " + fileName);
				using (Bitmap bmp = Picture())
					bmp.Save(fileName, format);
				return true;
			}
			catch (Exception ex)
			{
				Error(ErrorType.SaveToFile, ex);
				return false;
			}
		}

		// The picture goes on the clipboard as a bitmap whatever format is asked.
		public void CopyToClipboard(ClipboardImageFormat format)
		{
			try
			{
				Clipboard.SetImage(Picture());
			}
			catch (Exception ex)
			{
				Error(ErrorType.CopyToClipboard, ex);
			}
		}

		// The page (Letter landscape at 100 dpi, 1 inch margins) is drawn here and shown in a window of its own,
		// since Mono's print preview needs an installed printer.
		public void PrintPreview()
		{
			try
			{
				using (Bitmap page = new Bitmap(1100, 850))
				using (Form dialog = new Form { Text = "Print preview", ClientSize = new Size(550, 425), BackgroundImage = page, BackgroundImageLayout = ImageLayout.Zoom })
				{
					using (Graphics g = Graphics.FromImage(page))
					{
						g.Clear(Color.White);
						Render(g, new Rectangle(100, 100, 900, 650));
					}
					dialog.ShowDialog(this);
				}
			}
			catch (Exception ex)
			{
				Error(ErrorType.PrintPreview, ex);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Render(e.Graphics, ClientRectangle);
		}

		/// <summary>
		/// Dragging a visible cursor that was pressed within 5 pixels of its line is the only mouse
		/// handling in this stub. The library also zooms with the left button when
		/// LeftMouseButtonAction is Zooming, and pans when PanningEnabled is set. This stub ignores
		/// both settings.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			dragged = ViewXY.LineSeriesCursors.Find(c => c.Visible && Math.Abs(c.xAxis.ValueToCoord(c.ValueAtXAxis, true) - e.X) < 5);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (dragged != null && e.Button == MouseButtons.Left && dragged.xAxis.CoordToValue(e.X, out double x, true))
				dragged.ValueAtXAxis = x;
		}

		static void Line(Graphics g, Color color, float width, float x1, float y1, float x2, float y2)
		{
			using (Pen pen = new Pen(color, width))
				g.DrawLine(pen, x1, y1, x2, y2);
		}

		void DrawText(Graphics g, string s, Font font, Color color, float x, float y)
		{
			using (Brush brush = new SolidBrush(color))
				g.DrawString(s, font ?? Font, brush, x, y);
		}

		static IEnumerable<double> Ticks(AxisBase axis)
		{
			double range = axis.Maximum - axis.Minimum;
			if (!(range > 0))
				yield break;
			double step = Math.Pow(10, Math.Floor(Math.Log10(range / 5)));
			step *= range / step > 20 ? 5 : range / step > 10 ? 2 : 1;
			for (double k = Math.Ceiling(axis.Minimum / step); k * step <= axis.Maximum; k++)
				yield return k * step;
		}

		void Render(Graphics g, Rectangle r)
		{
			ViewXY v = ViewXY;
			if (v.ZoomPanOptions.AutoYFit.Enabled)
				v.FitY();
			Rectangle m = v.Arrange(r);
			// Arrange gives every X axis its pixel extent, but only the first X axis is drawn with
			// a line, ticks, labels and a title, and FitY reads only that axis too. The library
			// draws every axis in XAxes.
			AxisX ax = v.XAxes[0];

			using (Brush back = new SolidBrush(BackColor))
				g.FillRectangle(back, r);
			DrawText(g, Title.Text, Title.Font, Title.Color, r.Left + (r.Width - g.MeasureString(Title.Text, Title.Font ?? Font).Width) / 2, r.Top + 10);

			Line(g, ax.AxisColor, 1, m.Left, m.Bottom, m.Right, m.Bottom);
			// LabelsAngle is never read here, so tick labels are always drawn level in the G6
			// number format. The library rotates the labels by LabelsAngle.
			foreach (double x in Ticks(ax))
			{
				float px = ax.ValueToCoord(x, true);
				Line(g, ax.AxisColor, 1, px, m.Bottom, px, m.Bottom + 5);
				DrawText(g, x.ToString("G6"), null, ax.AxisColor, px - 10, m.Bottom + 7);
			}
			DrawText(g, ax.Title.Text, ax.Title.Font, ax.Title.Color, m.Left + m.Width / 2, m.Bottom + 25);

			foreach (AxisY ay in v.YAxes)
			{
				if (!ay.Visible)
					continue;
				Line(g, ay.AxisColor, 1, ay.pos, ay.from, ay.pos, ay.to);
				foreach (double y in Ticks(ay))
				{
					float py = ay.ValueToCoord(y, true);
					string s = y.ToString("G6");
					Line(g, ay.AxisColor, 1, ay.pos, py, ay.right ? ay.pos + 5 : ay.pos - 5, py);
					DrawText(g, s, null, ay.LabelsColor, ay.right ? ay.pos + 6 : ay.pos - 6 - g.MeasureString(s, Font).Width, py - 7);
				}
				DrawText(g, ay.Title.Text, ay.Title.Font, ay.Title.Color, ay.right ? ay.pos : ay.pos - 55, ay.to - 18);
			}

			RectangleF Band(AxisY ay) { return RectangleF.FromLTRB(m.Left, ay.to, m.Right, ay.from); }
			void DrawConstantLines(bool behind)
			{
				foreach (ConstantLine c in v.ConstantLines)
					if (c.Visible && c.Behind == behind)
					{
						g.SetClip(Band(c.yAxis));
						float py = c.yAxis.ValueToCoord(c.Value, true);
						Line(g, c.LineStyle.Color, c.LineStyle.Width, m.Left, py, m.Right, py);
						DrawText(g, c.Title.Text, c.Title.Font, c.Title.Color, m.Left + 2, py - 24);
					}
			}
			DrawConstantLines(true);
			// PointsVisible is never read here, so only the connecting line of a series is drawn.
			// The library also draws point markers when PointsVisible is set.
			foreach (PointLineSeries s in v.PointLineSeries)
			{
				if (!s.Visible || !s.LineVisible)
					continue;
				int first = Math.Max(0, s.IndexAtX(ax.Minimum) - 1), last = Math.Min(s.Points.Count, s.IndexAtX(ax.Maximum) + 1);
				int step = Math.Max(1, (last - first) / (2 * Math.Max(1, m.Width)));
				g.SetClip(Band(s.yAxis));
				List<PointF> line = new List<PointF>();
				for (int i = first; i < last; i += step)
					line.Add(new PointF(ax.ValueToCoord(s.Points[i].X, true), s.yAxis.ValueToCoord(s.Points[i].Y, true)));
				if (line.Count > 1)
					using (Pen pen = new Pen(s.LineStyle.Color, s.LineStyle.Width))
						g.DrawLines(pen, line.ToArray());
			}
			DrawConstantLines(false);
			g.SetClip(m);

			foreach (LineSeriesCursor c in v.LineSeriesCursors)
			{
				if (!c.Visible)
					continue;
				float px = c.xAxis.ValueToCoord(c.ValueAtXAxis, true);
				Line(g, c.LineStyle.Color, c.LineStyle.Width, px, m.Top, px, m.Bottom);
				foreach (PointLineSeries s in v.PointLineSeries)
				{
					LineSeriesValueSolveResult solved = s.SolveYValueAtXValue(c.ValueAtXAxis);
					if (s.Visible && solved.SolveStatus == LineSeriesSolveStatus.Success)
						using (Brush brush = new SolidBrush(c.TrackPoint.Color1))
							g.FillEllipse(brush, px - 4, s.yAxis.ValueToCoord(solved.YMax, true) - 4, 8, 8);
				}
			}
			g.ResetClip();

			// The legend ignores Position and always stacks the entries down the top right of the
			// plot area. It draws no check boxes, so CheckBoxColor and CheckMarkColor have no
			// effect. The library shows a check box per series that toggles the series'
			// visibility.
			foreach (LegendBoxXY box in v.LegendBoxes)
			{
				if (!box.Visible)
					continue;
				float y = m.Top + 5;
				foreach (PointLineSeries s in v.PointLineSeries)
					if (s.ShowInLegendBox)
					{
						SizeF size = g.MeasureString(s.Title.Text, s.Title.Font ?? Font);
						Line(g, s.LineStyle.Color, s.LineStyle.Width, m.Right - size.Width - 30, y + size.Height / 2, m.Right - size.Width - 10, y + size.Height / 2);
						DrawText(g, s.Title.Text, s.Title.Font, box.UseSeriesTitlesColors ? s.Title.Color : Color.White, m.Right - size.Width - 5, y);
						y += size.Height;
					}
			}

			foreach (AnnotationXY a in v.Annotations)
			{
				if (!a.Visible)
					continue;
				float tx = a.xAxis.ValueToCoord(a.TargetAxisValues.X, true), ty = a.yAxis.ValueToCoord(a.TargetAxisValues.Y, true);
				SizeF size = g.MeasureString(a.Text, a.TextStyle.Font ?? Font);
				RectangleF box = new RectangleF(tx + (float)a.LocationRelativeOffset.X - size.Width / 2 - 4, ty + (float)a.LocationRelativeOffset.Y - size.Height / 2 - 4, size.Width + 8, size.Height + 8);
				box.X = Math.Min(box.X, r.Right - box.Width);
				Line(g, a.Fill.Color, 1, tx, ty, box.Left + box.Width / 2, box.Bottom);
				using (Brush brush = new LinearGradientBrush(box, a.Fill.Color, a.Fill.GradientColor, 90f))
					g.FillRectangle(brush, box);
				if (a.BorderVisible)
					using (Pen pen = new Pen(a.TextStyle.Color))
						g.DrawRectangle(pen, box.X, box.Y, box.Width, box.Height);
				DrawText(g, a.Text, a.TextStyle.Font, a.TextStyle.Color, box.X + 4, box.Y + 4);
			}
		}
	}
}

namespace Arction.WinForms.Charting.Axes
{
	public class AxisBase : ChartItem
	{
		public readonly ChartText Title = new ChartText();
		public Color AxisColor = Color.White;
		public double Minimum, Maximum = 10;
		// Pixel extent set by ViewXY.Arrange: from is the minimum's end, to the maximum's; pos is where a Y axis is drawn.
		internal float from, to, pos;
		internal bool right;

		public void SetRange(double minimum, double maximum)
		{
			Minimum = minimum;
			Maximum = maximum;
		}

		/// <summary>
		/// The last argument is ignored in this stub, so coordinates are always in the control's
		/// own pixels. In the library, that flag chooses between device-independent and physical
		/// pixels.
		/// </summary>
		public float ValueToCoord(double value, bool ignored)
		{
			return (float)(from + (value - Minimum) / (Maximum - Minimum) * (to - from));
		}

		public bool CoordToValue(int coord, out double value, bool ignored)
		{
			value = Minimum + (coord - from) / (double)(to - from) * (Maximum - Minimum);
			return to != from;
		}
	}

	public class AxisX : AxisBase
	{
		public int LabelsAngle;
		public XAxisScrollMode ScrollMode;
		public bool PanningEnabled;

		// Scrolling keeps the range's width and ends it at the new position.
		public double ScrollPosition
		{
			set
			{
				if (ScrollMode == XAxisScrollMode.Scrolling)
					SetRange(value - (Maximum - Minimum), value);
			}
		}

		public string TimeString(double seconds, string format)
		{
			return DateTime.MinValue.AddSeconds(seconds).ToString(format);
		}
	}

	public class AxisY : AxisBase
	{
		public Color LabelsColor = Color.White;
		public bool AllowAutoYFit;
		public readonly ChartText Units = new ChartText();
	}
}

namespace Arction.WinForms.Charting.SeriesXY
{
	public class PointLineSeriesBase : ChartItem
	{
		public readonly List<SeriesPoint> Points = new List<SeriesPoint>();
		public int PointCount { get { return Points.Count; } }

		// Index of the first point at or after x (points are added in X order).
		internal int IndexAtX(double x)
		{
			int lo = 0, hi = Points.Count;
			while (lo < hi)
			{
				int mid = (lo + hi) / 2;
				if (Points[mid].X < x)
					lo = mid + 1;
				else
					hi = mid;
			}
			return lo;
		}
	}

	public class LineSeriesValueSolveResult { public LineSeriesSolveStatus SolveStatus; public double YMin, YMax; }
	public class LineSeriesCoordinateSolveResult { public LineSeriesSolveStatus SolveStatus; public float CoordTop, CoordBottom; }

	public class PointLineSeries : PointLineSeriesBase
	{
		readonly ViewXY view;
		readonly AxisX xAxis;
		internal readonly AxisY yAxis;
		public readonly int AssignYAxisIndex;
		public bool PointsVisible, ScrollingStabilizing, MouseInteraction, LineVisible = true, ShowInLegendBox = true;
		public readonly ChartLine LineStyle = new ChartLine();
		public readonly ChartText Title = new ChartText();

		public PointLineSeries(ViewXY view, AxisX axisX, AxisY axisY)
		{
			this.view = view;
			xAxis = axisX;
			yAxis = axisY;
			AssignYAxisIndex = view.YAxes.IndexOf(axisY);
		}

		public void AddPoints(SeriesPoint[] points, bool invalidateChart)
		{
			Points.AddRange(points);
			if (view.DropOldSeriesData)
				Points.RemoveRange(0, Math.Max(0, IndexAtX(xAxis.Minimum) - 1));
			if (invalidateChart)
				view.chart.Invalidate();
		}

		// Linear interpolation between the points either side of xValue.
		public LineSeriesValueSolveResult SolveYValueAtXValue(double xValue)
		{
			LineSeriesValueSolveResult result = new LineSeriesValueSolveResult { SolveStatus = LineSeriesSolveStatus.OutOfRange };
			int i = IndexAtX(xValue);
			if (i == Points.Count || (i == 0 && Points[0].X > xValue))
				return result;
			SeriesPoint b = Points[i], a = i > 0 ? Points[i - 1] : b;
			result.YMin = result.YMax = b.X == a.X ? b.Y : a.Y + (b.Y - a.Y) * (xValue - a.X) / (b.X - a.X);
			result.SolveStatus = LineSeriesSolveStatus.Success;
			return result;
		}

		public LineSeriesCoordinateSolveResult SolveYCoordAtXCoord(int xCoord)
		{
			xAxis.CoordToValue(xCoord, out double x, true);
			LineSeriesValueSolveResult solved = SolveYValueAtXValue(x);
			return new LineSeriesCoordinateSolveResult { SolveStatus = solved.SolveStatus, CoordTop = yAxis.ValueToCoord(solved.YMax, true), CoordBottom = yAxis.ValueToCoord(solved.YMin, true) };
		}
	}

	public class ConstantLine : ChartItem
	{
		internal readonly AxisY yAxis;
		public bool ShowInLegendBox, MouseInteraction, Behind;
		public double Value;
		public readonly ChartText Title = new ChartText();
		public readonly ChartLine LineStyle = new ChartLine();

		public ConstantLine(ViewXY view, AxisX axisX, AxisY axisY) { yAxis = axisY; }
	}
}

namespace Arction.WinForms.Charting.Views
{
	public class LegendBoxBase : ChartItem
	{
		public enum LegendBoxScrollBarVisibility { Off }

		public bool UseSeriesTitlesColors, AllowMouseResize;
		public LegendBoxScrollBarVisibility ScrollBarVisibility;
		public Color CheckBoxColor, CheckMarkColor;
		public MouseOverHighlight MouseHighlight;
	}
}

namespace Arction.WinForms.Charting.Views.ViewXY
{
	public class AxisLayoutOptions { public YAxesLayout YAxesLayout = YAxesLayout.Layered; }
	public class AutoYFitOptions { public bool Enabled; }
	public class ZoomPanOptions { public MouseButtonAction LeftMouseButtonAction; public readonly AutoYFitOptions AutoYFit = new AutoYFitOptions(); }

	public class ViewXY
	{
		const int AxisWidth = 60;
		internal readonly LightningChartUltimate chart;
		public bool DropOldSeriesData, DropOldEventMarkers;
		public readonly List<AxisX> XAxes = new List<AxisX> { new AxisX() };
		public readonly List<AxisY> YAxes = new List<AxisY> { new AxisY() };
		public readonly List<PointLineSeries> PointLineSeries = new List<PointLineSeries>();
		public readonly List<ConstantLine> ConstantLines = new List<ConstantLine>();
		public readonly List<LineSeriesCursor> LineSeriesCursors = new List<LineSeriesCursor>();
		public readonly List<AnnotationXY> Annotations = new List<AnnotationXY>();
		public readonly List<LegendBoxXY> LegendBoxes = new List<LegendBoxXY> { new LegendBoxXY() };
		public readonly AxisLayoutOptions AxisLayout = new AxisLayoutOptions();
		public readonly ZoomPanOptions ZoomPanOptions = new ZoomPanOptions();

		internal ViewXY(LightningChartUltimate chart) { this.chart = chart; }

		public Rectangle GetMarginsRect() { return Arrange(chart.ClientRectangle); }

		// Lays the plot area out in r and gives each axis its pixel extent; returns the plot area.
		internal Rectangle Arrange(Rectangle r)
		{
			YAxesLayout layout = AxisLayout.YAxesLayout;
			int n = YAxes.Count;
			int right = layout == YAxesLayout.TwoPerSide ? Math.Max(0, n - 2) : 0, left = layout == YAxesLayout.Stacked ? 1 : n - right;
			Rectangle m = Rectangle.FromLTRB(r.Left + 10 + AxisWidth * left, r.Top + 40, r.Right - 10 - AxisWidth * right, r.Bottom - 50);
			foreach (AxisX ax in XAxes)
			{
				ax.from = m.Left;
				ax.to = m.Right;
			}
			for (int i = 0; i < n; i++)
			{
				AxisY ay = YAxes[i];
				int bands = layout == YAxesLayout.Stacked ? n : 1, band = layout == YAxesLayout.Stacked ? i : 0;
				ay.right = layout == YAxesLayout.TwoPerSide && i >= 2;
				ay.pos = ay.right ? m.Right + AxisWidth * (i - 2) : layout == YAxesLayout.Stacked ? m.Left : m.Left - AxisWidth * i;
				ay.to = m.Top + m.Height * band / bands;
				ay.from = m.Top + m.Height * (band + 1) / bands;
			}
			return m;
		}

		// Fits each auto-fit Y axis to the points of its series in the visible X range.
		internal void FitY()
		{
			AxisX ax = XAxes[0];
			foreach (AxisY ay in YAxes)
			{
				if (!ay.AllowAutoYFit)
					continue;
				double min = double.MaxValue, max = double.MinValue;
				foreach (PointLineSeries s in PointLineSeries)
					if (s.yAxis == ay)
						for (int i = s.IndexAtX(ax.Minimum); i < s.Points.Count && s.Points[i].X <= ax.Maximum; i++)
						{
							min = Math.Min(min, s.Points[i].Y);
							max = Math.Max(max, s.Points[i].Y);
						}
				if (min > max)
					continue;
				double pad = max > min ? (max - min) * 0.05 : Math.Abs(max) * 0.05 + 1;
				ay.SetRange(min - pad, max + pad);
			}
		}
	}

	public class PositionChangedEventArgs : EventArgs { public bool CancelRendering; }

	public class LineSeriesCursor : ChartItem
	{
		readonly ViewXY view;
		internal readonly AxisX xAxis;
		double valueAtXAxis;
		public event EventHandler<PositionChangedEventArgs> PositionChanged;
		public bool FullHeight;
		public readonly ChartLine LineStyle = new ChartLine();
		public readonly ChartTrackPoint TrackPoint = new ChartTrackPoint();

		public LineSeriesCursor(ViewXY view, AxisX axisX)
		{
			this.view = view;
			xAxis = axisX;
		}

		public double ValueAtXAxis
		{
			get { return valueAtXAxis; }
			set
			{
				valueAtXAxis = value;
				PositionChangedEventArgs e = new PositionChangedEventArgs();
				PositionChanged?.Invoke(this, e);
				if (!e.CancelRendering)
					view.chart.Invalidate();
			}
		}
	}

	public class LegendBoxXY : LegendBoxBase { public LegendBoxPositionXY Position; }
}

namespace Arction.WinForms.Charting.Annotations
{
	public class AnnotationXY : ChartItem
	{
		internal readonly AxisX xAxis;
		internal readonly AxisY yAxis;
		public AnnotationStyle Style;
		public CoordinateSystem LocationCoordinateSystem;
		public AnnotationXYSizing Sizing;
		public string Text = "";
		public bool BorderVisible = true, TargetMoveByMouse;
		public readonly ChartXY LocationRelativeOffset = new ChartXY(), TargetAxisValues = new ChartXY();
		public readonly ChartText TextStyle = new ChartText();
		public readonly ChartFill Fill = new ChartFill();

		public AnnotationXY(ViewXY view, AxisX axisX, AxisY axisY)
		{
			xAxis = axisX;
			yAxis = axisY;
		}
	}
}

// Imported by src/ but nothing used from them.
namespace Arction.WinForms.Charting.LineSeriesOptimization { }
namespace Arction.WinForms.Charting.Ticks { }
namespace Arction.WinForms.Charting.ImportCsv { }
namespace Arction.WinForms.Charting.ChartOperations { }
namespace Arction.WinForms.Charting.LineStyles { }
namespace Arction.WinForms.Charting.Markers { }
namespace Arction.WinForms.Charting.Views.ViewPolar { }
namespace Arction.WinForms.Charting.EventMarkers { }
namespace Arction.WinForms.Charting.ChartObjects { }
namespace Arction.WinForms.Charting.ConstantLines { }
namespace Arction.WinForms.Metro { }
namespace Ultimate { }
