using LANRONIX.Annotations;

namespace LANRONIX
{
    /// <summary>
    /// Members are marked implicitly used, because the report reads them by name.
    /// </summary>
    [UsedImplicitly(ImplicitUseTargetFlags.Members)]
    public class PowerControlFallbackTimeoutStrategyChangeReportData
    {
        public string Timeout { get; set; }
        public string Strategy { get; set; }
        public bool UseFallback { get; set; }
    }
}
