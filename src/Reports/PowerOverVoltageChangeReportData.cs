using LANRONIX.Annotations;

namespace LANRONIX
{
    /// <summary>
    /// Members are marked implicitly used, because the report reads them by name.
    /// </summary>
    [UsedImplicitly(ImplicitUseTargetFlags.Members)]
    public class PowerOverVoltageChangeReportData
    {
        public string Enabled { get; set; }
        public string ReductionStartVoltage { get; set; }
        public string ReductionEndVoltage { get; set; }
        public string ReductionOffVoltage { get; set; }
        public string WaitTimeOnVoltageReturn { get; set; }
        public string SettlingTime { get; set; }
        public string HoldPowerOnVoltageDecrease { get; set; }
        public string UseRampOnVoltageReturn { get; set; }
    }
}
