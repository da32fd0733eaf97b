// Stands in for the Chart control of the framework's System.Windows.Forms.DataVisualization (Mono's
// throws NotImplementedException): draws the first chart area's axes, grid and labels, its line and
// point series and its text annotations plainly, and saves that drawing as PNG.
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
	public enum ChartImageFormat
	{
		Png = 1
	}

	public class Chart : Control, ISupportInitialize
	{
		public Chart()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
				| ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
			BackColor = Color.White;
			Size = new Size(300, 300);
			ChartAreas = new ChartNamedElementCollection<ChartArea>(this);
			Series = new ChartNamedElementCollection<Series>(this);
			Annotations = new ChartNamedElementCollection<Annotation>(this);
		}

		public ChartNamedElementCollection<ChartArea> ChartAreas { get; }

		public ChartNamedElementCollection<Series> Series { get; }

		public ChartNamedElementCollection<Annotation> Annotations { get; }

		public void BeginInit() { }

		public void EndInit() { }

		// The plot rectangle inside room for labels and titles; every area, series and annotation uses
		// the first chart area's axes on it.
		internal RectangleF PlotArea => new RectangleF(70, 15, Width - 95, Height - 70);

		public void SaveImage(Stream imageStream, ChartImageFormat format)
		{
			using (var bitmap = new Bitmap(Width, Height))
			{
				using (var g = Graphics.FromImage(bitmap))
				{
					g.Clear(BackColor);
					Draw(g);
				}
				bitmap.Save(imageStream, ImageFormat.Png);
			}
		}

		// The chart is drawn first, so Paint handlers draw on top of it.
		protected override void OnPaint(PaintEventArgs e)
		{
			Draw(e.Graphics);
			base.OnPaint(e);
		}

		private void Draw(Graphics g)
		{
			if (ChartAreas.Count == 0) return;
			var area = ChartAreas[0];
			var drawing = g.Save();
			g.SmoothingMode = SmoothingMode.AntiAlias;
			DrawGrid(g, area.AxisX);
			DrawGrid(g, area.AxisY);
			DrawAxis(g, area.AxisX);
			DrawAxis(g, area.AxisY);
			// Series are clipped to the plot, leaving room for markers at its edges.
			var plot = g.Save();
			var clip = PlotArea;
			clip.Inflate(4, 4);
			g.SetClip(clip, CombineMode.Intersect);
			foreach (var series in Series)
			{
				var points = series.Points.Select(p => new PointF((float)area.AxisX.ValueToPixelPosition(p.XValue), (float)area.AxisY.ValueToPixelPosition(p.YValues[0]))).ToArray();
				using (var pen = new Pen(series.Color, series.BorderWidth))
				using (var brush = new SolidBrush(series.Color))
				{
					if (series.ChartType == SeriesChartType.Line && points.Length > 1) g.DrawLines(pen, points);
					if (series.ChartType == SeriesChartType.Point) foreach (var p in points) g.FillEllipse(brush, p.X - 3.5f, p.Y - 3.5f, 7, 7);
				}
			}
			g.Restore(plot);
			foreach (var annotation in Annotations) annotation.Draw(g, area);
			g.Restore(drawing);
		}

		// Grid lines and tick marks as enabled.
		private void DrawGrid(Graphics g, Axis axis)
		{
			var r = PlotArea;
			foreach (var line in new[] { axis.MajorGrid, axis.MinorGrid, axis.MajorTickMark, axis.MinorTickMark }.Where(l => l.Enabled))
			{
				var length = line == axis.MajorTickMark ? 5 : line == axis.MinorTickMark ? 3 : 0;
				using (var pen = new Pen(length == 0 ? line.LineColor : Color.Black) { DashStyle = (DashStyle)line.LineDashStyle })
				{
					foreach (var v in Steps(axis, line.Interval))
					{
						var p = (float)axis.ValueToPixelPosition(v);
						if (axis.IsY) g.DrawLine(pen, r.Left - length, p, length == 0 ? r.Right : r.Left, p);
						else g.DrawLine(pen, p, length == 0 ? r.Top : r.Bottom, p, r.Bottom + length);
					}
				}
			}
		}

		// The axis line at the plot's left or bottom edge, the labels at every Interval and the title.
		private void DrawAxis(Graphics g, Axis axis)
		{
			var r = PlotArea;
			using (var pen = new Pen(Color.Black) { DashStyle = (DashStyle)axis.LineDashStyle })
			{
				if (axis.IsY) g.DrawLine(pen, r.Left, r.Top, r.Left, r.Bottom);
				else g.DrawLine(pen, r.Left, r.Bottom, r.Right, r.Bottom);
			}
			using (var format = new StringFormat { Alignment = axis.IsY ? StringAlignment.Far : StringAlignment.Center, LineAlignment = axis.IsY ? StringAlignment.Center : StringAlignment.Near })
			{
				foreach (var v in Steps(axis, axis.Interval))
				{
					var text = v.ToString(axis.LabelStyle.Format, CultureInfo.CurrentCulture);
					var p = (float)axis.ValueToPixelPosition(v);
					if (axis.IsY) g.DrawString(text, Font, Brushes.Black, r.Left - 7, p, format);
					else if (axis.LabelStyle.Angle == 0) g.DrawString(text, Font, Brushes.Black, p, r.Bottom + 7, format);
					else
					{
						// A turned label ends at its tick.
						var turned = g.Save();
						g.TranslateTransform(p, r.Bottom + 5);
						g.RotateTransform(axis.LabelStyle.Angle);
						format.Alignment = StringAlignment.Far;
						g.DrawString(text, Font, Brushes.Black, 0, 0, format);
						format.Alignment = StringAlignment.Center;
						g.Restore(turned);
					}
				}
				format.Alignment = StringAlignment.Center;
				var state = g.Save();
				g.TranslateTransform(axis.IsY ? 12 : r.Left + r.Width / 2, axis.IsY ? r.Top + r.Height / 2 : r.Bottom + (axis.LabelStyle.Angle == 0 ? 30 : 38));
				if (axis.IsY) g.RotateTransform(-90);
				g.DrawString(axis.Title, Font, Brushes.Black, 0, 0, format);
				g.Restore(state);
			}
		}

		// The multiples of the interval (else of the axis interval, else a fifth of the range) that lie
		// on the axis.
		private static double[] Steps(Axis axis, double interval)
		{
			var step = interval > 0 ? interval : axis.Interval > 0 ? axis.Interval : (axis.Maximum - axis.Minimum) / 5;
			var first = (int)Math.Ceiling(axis.Minimum / step - 1e-9);
			var last = (int)Math.Floor(axis.Maximum / step + 1e-9);
			return Enumerable.Range(first, Math.Max(0, last - first + 1)).Select(k => k * step).ToArray();
		}
	}
}
