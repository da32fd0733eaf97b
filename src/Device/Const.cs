using System;
using System.Globalization;

namespace LANRONIX.Device
{
    /// <summary>
    /// Conversions and look-ups shared by the device classes and the power-control controls.
    /// </summary>
    internal static class Const
    {
        /// <summary>
        /// The largest relative reactive power Q/S at the smallest cos phi, 1 - maxDeltaCosPhi:
        /// sin(acos(1 - d)). A delta of 0.1 (cos phi 0.9) gives 0.4359.
        /// </summary>
        public static double ConvertMaxDeltaCosPhiToMaxRelativeReactivePower(double maxDeltaCosPhi)
        {
            return Math.Sin(Math.Acos(1.0 - maxDeltaCosPhi));
        }

        /// <summary>
        /// The article number as printed: eight hex digits, so 0x10007266 gives "10007266".
        /// </summary>
        public static string GetArticleNoText(uint articleNo)
        {
            return articleNo.ToString("X8", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Fallback for devices that can't report their type label. There is no product table for
        /// article numbers, so the name is the article number text.
        /// </summary>
        public static string GetProductName(uint articleNo)
        {
            return GetArticleNoText(articleNo);
        }
    }
}
