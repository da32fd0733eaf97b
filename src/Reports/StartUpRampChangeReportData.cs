using LANRONIX.Annotations;

namespace LANRONIX
{
    /// <summary>
    /// Members are marked implicitly used, because the report reads them by name.
    /// </summary>
    [UsedImplicitly(ImplicitUseTargetFlags.Members)]
    public class StartUpRampChangeReportData
    {
        public string RampTime { get; set; }
        public string OnEveryStart { get; set; }
        public string OnlyAfterGridError { get; set; }
    }
}
