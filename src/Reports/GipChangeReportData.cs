using System.Collections.Generic;
using LANRONIX.Annotations;

namespace LANRONIX
{
    /// <summary>
    /// Members are marked implicitly used, because the report reads them by name.
    /// </summary>
    [UsedImplicitly(ImplicitUseTargetFlags.Members)]
    public class GipChangeReportData
    {
        public string Version { get; set; }
        public string UserId { get; set; }
        public string UtilityAddress { get; set; }
        public string FitterAddress { get; set; }
        public string StationAddress { get; set; }
        public string Date { get; set; }
        public string InverterInfo { get; set; }
        public List<GipParameterReportData> Params { get; set; } = new List<GipParameterReportData>();
    }

    /// <summary>
    /// Members are marked implicitly used, because the report reads them by name.
    /// </summary>
    [UsedImplicitly(ImplicitUseTargetFlags.Members)]
    public class GipParameterReportData
    {
        public string Target { get; set; }
        public string Data1 { get; set; }
        public string Data2 { get; set; }
    }
}
