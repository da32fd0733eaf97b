/*
 * Carries over-frequency settings for a change report as text: Enabled, Statism, Gradient and
 * StartFrequency appear twice, plain and with the Increase prefix.
 */
using LANRONIX.Annotations;

namespace LANRONIX
{
    /// <summary>
    /// Members are marked implicitly used, because the report reads them by name.
    /// </summary>
    [UsedImplicitly(ImplicitUseTargetFlags.Members)]
    public class PowerOverFrequencyChangeReportData
    {
        /// <summary>
        /// Enabled is text like the rest, so a flag is formatted before it is stored.
        /// </summary>
        public string Enabled { get; set; }
        public string Statism { get; set; }
        public string Gradient { get; set; }
        public string StartFrequency { get; set; }
        public string IncreaseEnabled { get; set; }
        public string IncreaseStatism { get; set; }
        public string IncreaseGradient { get; set; }
        public string IncreaseStartFrequency { get; set; }
        /// <summary>
        /// From here on each setting appears once, with no Increase counterpart.
        /// </summary>
        public string FrequencyLowerLimit { get; set; }
        public string FrequencyUpperLimit { get; set; }
        public string CheckTime { get; set; }
        public string DelayTime { get; set; }
        public string HoldPowerOnFrequencyDecrease { get; set; }
        public string UseRampOnFrequencyReturn { get; set; }
    }
}
