namespace LANRONIX.Tools
{
    using System;
    using System.Globalization;
    using System.Reflection;
    using System.Drawing;

    static class ExtensionMethods
    {
        #region DashedLine
        /// <summary>
        /// Draws dashes with p and any leftover tail with pSimple. Example: length 10, dash 3, gap
        /// 1 gives dashes over 0-3 and 4-7, then the 8-10 tail in pSimple.
        /// </summary>
        internal static void DrawDashedLine(this Graphics g, Pen p, Pen pSimple, float dash, float gap, PointF start, PointF end)
        {
            float deltaX = end.X - start.X;
            float deltaY = end.Y - start.Y;
            float length = (float)Math.Sqrt(deltaX * deltaX + deltaY * deltaY);
            float remainingLength = length;
            // A zero-length line yields NaN here, but the unit values are unused because that case
            // takes the simple-line branch.
            float unitX = deltaX / length;
            float unitY = deltaY / length;

            // Entire length is smaller than a single dash: simple line.
            if (length <= dash + gap)
            {
                g.DrawLine(p, start, end);
            }
            else
            {
                PointF dashStart = start;
                for (; remainingLength > dash + gap; remainingLength = remainingLength - dash - gap)
                {
                    PointF dashEnd = new PointF(dashStart.X + unitX * dash, dashStart.Y + unitY * dash);
                    g.DrawLine(p, dashStart, dashEnd);
                    dashStart = new PointF(dashEnd.X + unitX * gap, dashEnd.Y + unitY * gap);
                }
                if (remainingLength > 0f)
                {
                    g.DrawLine(pSimple, dashStart, end);
                }
            }
        }

        /// <summary>
        /// Fewer than two points draws nothing. The dash pattern restarts at every vertex.
        /// </summary>
        internal static void DrawDashedLines(this Graphics g, Pen p, Pen pSimple, float dash, float gap, params PointF[] points)
        {
            for (int i = 1; i < points.Length; i++)
            {
                DrawDashedLine(g, p, pSimple, dash, gap, points[i - 1], points[i]);
            }
        }
        #endregion

        /// <summary>Formats this instance of an object by using the specified parameters as the format arguments and format provider.</summary>
        /// <param name="source">The string to format.</param>
        /// <param name="values">An array of values that specify the formatting arguments.</param>
        /// <returns>The formatted string.</returns>
        internal static string FormatWith(this string source, params object[] values)
        {
            // Uses the current culture, so numbers and dates follow the user's regional settings.
            return string.Format(CultureInfo.CurrentCulture, source, values);
        }

        /// <summary>
        /// The delegate arrives as a parameter copy, so a concurrent unsubscribe cannot null it
        /// between the check and the call.
        /// </summary>
        internal static void Fire(this EventHandler source, object sender)
        {
            if (source != null)
            {
                source(sender, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Returns formatted DescriptionAttribute from an Enum value, falls back to ToString().
        /// </summary>
        /// <param name="source">The Enum value of which to get the formattted name from.</param>
        /// <returns>The formatted name of this Enum value, as configured by the DescriptionAttribute or alternatively ToString().</returns>
        internal static string GetFriendlyName(this Enum source)
        {
            // GetField finds no field for combined flags or undefined values, whose ToString is a
            // list or a number. These use ToString.
            var fi = source.GetType().GetField(source.ToString());
            if (fi != null)
            {
                // Only the first attribute is read, even though the attribute allows several.
                var attributes = (LocalizableDescriptionAttribute[])fi.GetCustomAttributes(typeof(LocalizableDescriptionAttribute), false);
                return (attributes.Length > 0 && !string.IsNullOrEmpty(attributes[0].Description)) ? attributes[0].Description : source.ToString();
            }
            return source.ToString();
        }

        #region RandomDouble
        /// <summary>
        /// Returns a random floating-point number that is greater than or equal to <paramref name="min"/>, and less than <paramref name="max"/>.
        /// </summary>
        /// <param name="max">The exclusive upper bound of the random number returned.</param>
        /// <param name="min">The inclusive lower bound of the random number returned.</param>
        /// <returns>A double-precision floating point number that is greater than or equal to <paramref name="min"/>, and less than <paramref name="max"/>.</returns>
        /// <exception cref="System.ArgumentException">min is greater than max.</exception>
        internal static double NextDouble(this Random source, double min, double max)
        {
            if (min > max) throw new ArgumentException();
            // Example: min 2, max 5, NextDouble 0.5 gives 3.5. When min equals max, min is always
            // returned.
            return ((max - min) * source.NextDouble() + min);
        }
        #endregion
    }
}
