using LANRONIX.Annotations;

namespace LANRONIX
{
    /// <summary>
    /// Members are marked implicitly used, because the report reads them by name.
    /// </summary>
    [UsedImplicitly(ImplicitUseTargetFlags.Members)]
    public class PowerControlChangeReportData
    {
        public string Version { get; set; }
        public string UserId { get; set; }
        public string UtilityAddress { get; set; }
        public string FitterAddress { get; set; }
        public string StationAddress { get; set; }
        public string Date { get; set; }
        public string InverterInfo { get; set; }
    }
}
