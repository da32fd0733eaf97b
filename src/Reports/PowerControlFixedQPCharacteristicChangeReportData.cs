using System.Collections.Generic;
using LANRONIX.Annotations;

namespace LANRONIX
{
    /// <summary>
    /// Members are marked implicitly used, because the report reads them by name.
    /// </summary>
    [UsedImplicitly(ImplicitUseTargetFlags.Members)]
    public class PowerControlFixedQPCharacteristicChangeReportData
    {
        public string LockInPower { get; set; }
        public string LockOutPower { get; set; }
        public string DelayTime { get; set; }
        public List<PowerQReportData> Params { get; set; } = new List<PowerQReportData>();

        /// <summary>
        /// Members are marked implicitly used, because the report reads them by name.
        /// </summary>
        [UsedImplicitly(ImplicitUseTargetFlags.Members)]
        public class PowerQReportData
        {
            public string Power { get; set; }
            public string Q { get; set; }
            public string Excitement { get; set; }
            public string CosPhi { get; set; }
        }
    }
}
