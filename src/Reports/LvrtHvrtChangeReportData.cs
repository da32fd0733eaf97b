/*
 * Holds the LVRT and HVRT settings as text for the change report. The report reads each property
 * by name, so renaming a property breaks its binding.
 */
using LANRONIX.Annotations;

namespace LANRONIX
{
    /// <summary>
    /// Members are marked implicitly used, because the report reads them by name.
    /// </summary>
    [UsedImplicitly(ImplicitUseTargetFlags.Members)]
    public class LvrtHvrtChangeReportData
    {
        /// <summary>
        /// Every value here is a string, flags included, so the caller formats numbers and switches
        /// before setting them.
        /// </summary>
        public string EnableLvrt { get; set; }
        public string EntryThresholdLvrt { get; set; }
        public string ExitThresholdLvrt { get; set; }
        public string KFactorLvrt { get; set; }
        public string EnableHvrt { get; set; }
        public string EntryThresholdHvrt { get; set; }
        public string ExitThresholdHvrt { get; set; }
        public string KFactorHvrt { get; set; }
        public string FillUpWithActiveCurrent { get; set; }
        public string AddReactivePowerBeforeFaultToKfactorCharacteristic { get; set; }
        public string RampTime { get; set; }
        public string VoltageRefIsInfo { get; set; }
    }
}
