namespace LANRONIX.Tools
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;
    using LANRONIX.Device.Contracts;
    using LANRONIX.Resources;

    /// <summary>
    /// Charts of the reactive-power characteristics: active power 0..100 % along X, the signed
    /// setpoint (positive over-excited) along Y; forReport gives a fixed-size chart for the protocol
    /// image, otherwise the chart fills its host.
    /// </summary>
    static class ChartImageGenerator
    {
        internal static Chart CreatePowerControlFixedCosPhiPCharacteristicChartImageControl(double maxDeltaCosPhi, IEnumerable<PowerDeltaCosPhiPoint> points, bool forReport)
        {
            return CreateChart(maxDeltaCosPhi, 0.01, "Δcos φ", "F2", points.Select(p => (p.Power, p.DeltaCosPhi)), forReport);
        }

        internal static Chart CreatePowerControlFixedQPCharacteristicChartImageControl(double maxReactivePower, IEnumerable<PowerQPoint> points, bool forReport)
        {
            return CreateChart(maxReactivePower, 0.1, "Relative Q", "p0", points.Select(p => ((double)p.Power, (double)p.DeltaQ)), forReport);
        }

        internal static byte[] ToByteArray(Chart chart)
        {
            using (var stream = new MemoryStream())
            {
                chart.SaveImage(stream, ChartImageFormat.Png);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// The Y axis runs from -maxDelta to maxDelta, rounded up to its interval, a multiple of unit
        /// that gives about five steps: max Δ 0.05 and unit 0.01 give ±0.05 in steps of 0.01.
        /// </summary>
        private static Chart CreateChart(double maxDelta, double unit, string title, string format, IEnumerable<(double X, double Y)> points, bool forReport)
        {
            var interval = unit * Math.Max(1, Math.Ceiling(maxDelta / unit / 5));
            var limit = interval * Math.Max(1, Math.Ceiling(maxDelta / interval));

            var area = new ChartArea { Name = "area" };
            foreach (var axis in new[] { area.AxisX, area.AxisY })
            {
                axis.MajorGrid.LineColor = Color.LightGray;
                axis.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
            }
            area.AxisX.Minimum = 0;
            area.AxisX.Maximum = 1;
            area.AxisX.Interval = 0.1;
            area.AxisX.LabelStyle.Format = "p0";
            area.AxisX.Title = "P/Pn";
            area.AxisY.Minimum = -limit;
            area.AxisY.Maximum = limit;
            area.AxisY.Interval = interval;
            area.AxisY.LabelStyle.Format = format;
            area.AxisY.Title = title;

            var chart = new Chart();
            if (forReport) chart.Size = new Size(600, 350); else chart.Dock = DockStyle.Fill;
            chart.ChartAreas.Add(area);

            // The curve as a line and its points as markers.
            foreach (var type in new[] { SeriesChartType.Line, SeriesChartType.Point })
            {
                var series = new Series { Name = type.ToString(), ChartArea = area.Name, ChartType = type, Color = Color.Green, BorderWidth = 2 };
                foreach (var p in points) series.Points.AddXY(p.X, p.Y);
                chart.Series.Add(series);
            }

            chart.Annotations.Add(new TextAnnotation { Name = "OverExcited", Text = Localization.OverExcited, AnchorAlignment = ContentAlignment.TopLeft, AnchorX = 0, AnchorY = limit, AxisXName = "area\\rX", YAxisName = "area\\rY" });
            chart.Annotations.Add(new TextAnnotation { Name = "UnderExcited", Text = Localization.UnderExcited, AnchorAlignment = ContentAlignment.BottomLeft, AnchorX = 0, AnchorY = -limit, AxisXName = "area\\rX", YAxisName = "area\\rY" });
            return chart;
        }
    }
}
