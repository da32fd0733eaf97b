/*
 * Carries sixteen numbered entries, 00 to 15, for a change report: each has a Power held as a
 * double and a ReactivePower held as preformatted text, matched only by their shared two-digit
 * suffix.
 */
using LANRONIX.Annotations;

namespace LANRONIX
{
    /// <summary>
    /// Members are marked implicitly used, because the report reads them by name.
    /// </summary>
    [UsedImplicitly(ImplicitUseTargetFlags.Members)]
    public class PowerControlOnlineChangeReportData
    {
        /// <summary>
        /// An unset Power reads 0, the same as a set zero; adding an entry means adding both a
        /// PowerNN and a ReactivePowerNN named the same way, since the report finds them by name.
        /// </summary>
        public double Power00 { get; set; }
        public double Power01 { get; set; }
        public double Power02 { get; set; }
        public double Power03 { get; set; }
        public double Power04 { get; set; }
        public double Power05 { get; set; }
        public double Power06 { get; set; }
        public double Power07 { get; set; }
        public double Power08 { get; set; }
        public double Power09 { get; set; }
        public double Power10 { get; set; }
        public double Power11 { get; set; }
        public double Power12 { get; set; }
        public double Power13 { get; set; }
        public double Power14 { get; set; }
        public double Power15 { get; set; }
        /// <summary>
        /// An unset ReactivePower is null, not 0, because it is a string; its formatting is done by
        /// whoever fills it.
        /// </summary>
        public string ReactivePower00 { get; set; }
        public string ReactivePower01 { get; set; }
        public string ReactivePower02 { get; set; }
        public string ReactivePower03 { get; set; }
        public string ReactivePower04 { get; set; }
        public string ReactivePower05 { get; set; }
        public string ReactivePower06 { get; set; }
        public string ReactivePower07 { get; set; }
        public string ReactivePower08 { get; set; }
        public string ReactivePower09 { get; set; }
        public string ReactivePower10 { get; set; }
        public string ReactivePower11 { get; set; }
        public string ReactivePower12 { get; set; }
        public string ReactivePower13 { get; set; }
        public string ReactivePower14 { get; set; }
        public string ReactivePower15 { get; set; }
    }
}
