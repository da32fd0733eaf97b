using System.Collections.Generic;
using LANRONIX.Annotations;

namespace LANRONIX
{
    /// <summary>
    /// Members are marked implicitly used, because the report reads them by name.
    /// </summary>
    [UsedImplicitly(ImplicitUseTargetFlags.Members)]
    public class GipSelfTestReportData
    {
        public string Version { get; set; }
        public string UserId { get; set; }
        public string UtilityAddress { get; set; }
        public string FitterAddress { get; set; }
        public string StationAddress { get; set; }
        public string Date { get; set; }
        public string InverterInfo { get; set; }
        public List<GipSelfTestParameterReportData> Params { get; set; } = new List<GipSelfTestParameterReportData>();
        public List<GipSelfTestMeasureReportData> Measures { get; set; } = new List<GipSelfTestMeasureReportData>();
    }

    /// <summary>
    /// Members are marked implicitly used, because the report reads them by name.
    /// </summary>
    [UsedImplicitly(ImplicitUseTargetFlags.Members)]
    public class GipSelfTestParameterReportData
    {
        public string Target { get; set; }
        public string Phase { get; set; }
        public string Limit { get; set; }
        public string ResultTime { get; set; }
        public string State { get; set; }
        public string Time { get; set; }
    }

    /// <summary>
    /// Members are marked implicitly used, because the report reads them by name.
    /// </summary>
    [UsedImplicitly(ImplicitUseTargetFlags.Members)]
    public class GipSelfTestMeasureReportData
    {
        public string Measure { get; set; }
        public string ExternalValue { get; set; }
        public string InternalValue { get; set; }
        public string Tolerance { get; set; }
    }
}
