using LANRONIX.Annotations;

namespace LANRONIX
{
    /// <summary>
    /// Members are marked implicitly used, because the report reads them by name.
    /// </summary>
    [UsedImplicitly(ImplicitUseTargetFlags.Members)]
    public class PowerControlFixedCosPhiChangeReportData
    {
        public string CosPhi { get; set; }
        public string Excitement { get; set; }
    }
}
