using LANRONIX.Annotations;

namespace LANRONIX
{
    /// <summary>
    /// Members are marked implicitly used, because the report reads them by name.
    /// </summary>
    [UsedImplicitly(ImplicitUseTargetFlags.Members)]
    public class SettlingTimeExtReactivePowerControlChangeReportData
    {
        public string SettlingTime { get; set; }
        public string Mode { get; set; }
        public string Pt1Time { get; set; }
        public string Pt1LowPriorityTime { get; set; }
        public string Gradient { get; set; }
        public string GradientLowPriority { get; set; }
        public bool UseDefault { get; set; }
        public bool UsePt1 { get; set; }
        public bool UseGradient { get; set; }
    }
}
