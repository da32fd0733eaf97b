/*
 * Carries one change report's values as text: every property is a string, so numbers and yes/no
 * flags are formatted before being stored, and an unset one is null.
 */
using LANRONIX.Annotations;

namespace LANRONIX
{
    /// <summary>
    /// Members are marked implicitly used, because the report reads them by name.
    /// </summary>
    [UsedImplicitly(ImplicitUseTargetFlags.Members)]
    public class PowerControlFixedQUCharacteristicChangeReportData
    {
        /// <summary>
        /// Voltages run 1, Normal1, Normal2, 2, but the Excitement and CosPhi groups list the outer
        /// points first; as the report reads by name, this order carries no meaning.
        /// </summary>
        public string Voltage1 { get; set; }
        public string VoltageNormal1 { get; set; }
        public string VoltageNormal2 { get; set; }
        public string Voltage2 { get; set; }
        public string Q1 { get; set; }
        public string QNormal1 { get; set; }
        public string QNormal2 { get; set; }
        public string Q2 { get; set; }
        public string Excitement1 { get; set; }
        public string Excitement2 { get; set; }
        public string ExcitementNormal1 { get; set; }
        public string ExcitementNormal2 { get; set; }
        public string LockInPower { get; set; }
        public string LockOutPower { get; set; }
        public string MinCosPhi { get; set; }
        public string DelayTime { get; set; }
        public string DelayReactionTime { get; set; }
        public string Deadband { get; set; }
        public string KFactor { get; set; }
        /// <summary>
        /// A yes/no setting kept as text like the rest.
        /// </summary>
        public string HoldReactivePowerOnVoltageReturn { get; set; }
        public string CosPhi1 { get; set; }
        public string CosPhi2 { get; set; }
        public string CosPhiNormal1 { get; set; }
        public string CosPhiNormal2 { get; set; }
    }
}
