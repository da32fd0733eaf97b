using LANRONIX.Annotations;

namespace LANRONIX
{
    /// <summary>
    /// Members are marked implicitly used, because the report reads them by name.
    /// </summary>
    [UsedImplicitly(ImplicitUseTargetFlags.Members)]
    public class PowerControlEeg6ChangeReportData
    {
        public string MaxAcActivePower { get; set; }
        public string MaxAcApparentPower { get; set; }
    }
}
