/*
 * Holds seven power-over-frequency settings as plain strings with no parsing or checks, so any
 * text or null may be stored.
 */
using LANRONIX.Annotations;

namespace LANRONIX
{
    /// <summary>
    /// The Members flag extends the implicit-use mark to each property.
    /// </summary>
    [UsedImplicitly(ImplicitUseTargetFlags.Members)]
    public class PowerOverFrequencyCei021ChangeReportData
    {
        public string Enabled { get; set; }
        public string Statism { get; set; }
        public string FrequencyLowerLimit { get; set; }
        public string FrequencyUpperLimit { get; set; }
        public string CheckTime { get; set; }
        public string RampTime { get; set; }
        public string DelayTime { get; set; }
    }
}
