using System.Collections.Generic;
using LANRONIX.Annotations;

namespace LANRONIX
{
    /// <summary>
    /// Members are marked implicitly used, because the report reads them by name.
    /// </summary>
    [UsedImplicitly(ImplicitUseTargetFlags.Members)]
    public class PowerControlFixedCosPhiPCharacteristicChangeReportData
    {
        public string LockInVoltage { get; set; }
        public string LockOutVoltage { get; set; }
        public string SettlingTime { get; set; }
        public byte[] Graph { get; set; }
        public List<PowerCosPhiPointReportData> Params { get; set; } = new List<PowerCosPhiPointReportData>();
    }

    /// <summary>
    /// Members are marked implicitly used, because the report reads them by name.
    /// </summary>
    [UsedImplicitly(ImplicitUseTargetFlags.Members)]
    public class PowerCosPhiPointReportData
    {
        public string CosPhi { get; set; }
        public string Power { get; set; }
        public string Excitement { get; set; }
    }
}
