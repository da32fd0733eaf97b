// Stands in for the chart elements of the framework's System.Windows.Forms.DataVisualization: chart
// areas with their axes, series of data points and text annotations, with the members LANRONIX uses.
// Arrow style, label auto-fit, IsStartedFromZero and the axis names of annotations are kept
// but not drawn.
using System.Collections.ObjectModel;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
	public enum AxisArrowStyle
	{
		None,
		Triangle
	}

	// Same values as System.Drawing.Drawing2D.DashStyle's.
	public enum ChartDashStyle
	{
		Solid = 0,
		Dash = 1,
		Dot = 2
	}

	public enum SeriesChartType
	{
		Point,
		Line
	}

	public abstract class ChartNamedElement
	{
		internal Chart Chart;

		public string Name { get; set; }
	}

	public class ChartNamedElementCollection<T> : Collection<T> where T : ChartNamedElement
	{
		private readonly Chart _chart;

		internal ChartNamedElementCollection(Chart chart)
		{
			_chart = chart;
		}

		/// <summary>
		/// Names are not checked, so a duplicate name is accepted; the library throws
		/// ArgumentException when an element of that name is already in the collection.
		/// </summary>
		protected override void InsertItem(int index, T item)
		{
			item.Chart = _chart;
			base.InsertItem(index, item);
			_chart.Invalidate();
		}
	}

	public class ChartArea : ChartNamedElement
	{
		public ChartArea()
		{
			AxisX = new Axis(this, false);
			AxisY = new Axis(this, true);
		}

		public Axis AxisX { get; }

		public Axis AxisY { get; }
	}

	public class Axis
	{
		private readonly ChartArea _area;
		internal readonly bool IsY;
		private double _minimum;
		/// <summary>
		/// A fixed range of 0 to 1 that never follows the data; in the library, Minimum and Maximum
		/// default to NaN, which sets the range from the points.
		/// </summary>
		private double _maximum = 1;

		internal Axis(ChartArea area, bool isY)
		{
			_area = area;
			IsY = isY;
		}

		public AxisArrowStyle ArrowStyle { get; set; }

		public double Interval { get; set; }

		public bool IsLabelAutoFit { get; set; }

		public bool IsStartedFromZero { get; set; }

		public LabelStyle LabelStyle { get; } = new LabelStyle();

		public ChartDashStyle LineDashStyle { get; set; }

		public Grid MajorGrid { get; } = new Grid();

		public Grid MinorGrid { get; } = new Grid { Enabled = false };

		public TickMark MajorTickMark { get; } = new TickMark();

		public TickMark MinorTickMark { get; } = new TickMark { Enabled = false };

		public string Title { get; set; } = "";

		public double Minimum
		{
			get => _minimum;
			set { _minimum = value; _area.Chart?.Invalidate(); }
		}

		public double Maximum
		{
			get => _maximum;
			set { _maximum = value; _area.Chart?.Invalidate(); }
		}

		// Pixel position in the chart control of a value on this axis (the area must be in a chart).
		public double ValueToPixelPosition(double axisValue)
		{
			var r = _area.Chart.PlotArea;
			var f = (axisValue - Minimum) / (Maximum - Minimum);
			return IsY ? r.Bottom - f * r.Height : r.Left + f * r.Width;
		}
	}

	public class LabelStyle
	{
		public int Angle { get; set; }

		public string Format { get; set; } = "";
	}

	// An Interval of NaN takes the axis interval.
	public class Grid
	{
		public bool Enabled { get; set; } = true;

		public double Interval { get; set; } = double.NaN;

		public Color LineColor { get; set; } = Color.Black;

		public ChartDashStyle LineDashStyle { get; set; }
	}

	public class TickMark : Grid
	{
	}

	public class Series : ChartNamedElement
	{
		public Series()
		{
			Points = new DataPointCollection(this);
		}

		public int BorderWidth { get; set; } = 1;

		public string ChartArea { get; set; }

		public SeriesChartType ChartType { get; set; }

		public Color Color { get; set; } = Color.FromArgb(65, 140, 240);

		public DataPointCollection Points { get; }
	}

	public class DataPointCollection : Collection<DataPoint>
	{
		private readonly Series _series;

		internal DataPointCollection(Series series)
		{
			_series = series;
		}

		public int AddXY(double xValue, double yValue)
		{
			Add(new DataPoint(xValue, yValue));
			return Count - 1;
		}

		protected override void InsertItem(int index, DataPoint item)
		{
			base.InsertItem(index, item);
			_series.Chart?.Invalidate();
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			_series.Chart?.Invalidate();
		}
	}

	public class DataPoint
	{
		public DataPoint(double xValue, double yValue)
		{
			XValue = xValue;
			YValues = new[] { yValue };
		}

		public double XValue { get; set; }

		public double[] YValues { get; set; }
	}

	// Anchored at AnchorDataPoint, else at (AnchorX, AnchorY) in the first area's axis values.
	public abstract class Annotation : ChartNamedElement
	{
		private double _anchorY;
		private DataPoint _anchorDataPoint;

		public ContentAlignment AnchorAlignment { get; set; } = ContentAlignment.BottomCenter;

		public DataPoint AnchorDataPoint
		{
			get => _anchorDataPoint;
			set { _anchorDataPoint = value; Chart?.Invalidate(); }
		}

		public string AnchorDataPointName { get; set; }

		public double AnchorX { get; set; }

		public double AnchorY
		{
			get => _anchorY;
			set { _anchorY = value; Chart?.Invalidate(); }
		}

		public string AxisXName { get; set; }

		public string YAxisName { get; set; }

		internal abstract void Draw(Graphics g, ChartArea area);

		// The point where AnchorAlignment's corner or edge of a box of the given size sits on the anchor.
		internal PointF TopLeft(ChartArea area, SizeF size)
		{
			var x = (float)area.AxisX.ValueToPixelPosition(AnchorDataPoint?.XValue ?? AnchorX);
			var y = (float)area.AxisY.ValueToPixelPosition(AnchorDataPoint?.YValues[0] ?? AnchorY);
			var a = (int)AnchorAlignment;
			if ((a & 0x222) != 0) x -= size.Width / 2;
			if ((a & 0x444) != 0) x -= size.Width;
			if ((a & 0x070) != 0) y -= size.Height / 2;
			if ((a & 0x700) != 0) y -= size.Height;
			return new PointF(x, y);
		}
	}

	public class TextAnnotation : Annotation
	{
		public string Text { get; set; } = "";

		internal override void Draw(Graphics g, ChartArea area)
		{
			var size = g.MeasureString(Text, Chart.Font);
			g.DrawString(Text, Chart.Font, Brushes.Black, TopLeft(area, size));
		}
	}
}
