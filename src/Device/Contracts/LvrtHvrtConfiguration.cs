namespace LANRONIX.Device.Contracts
{
    /// <summary>
    /// Plain ride-through settings. LVRT and HVRT each have their own enable flag, entry and exit
    /// thresholds, K-factor, current limit and dynamic limit.
    /// </summary>
    class LvrtHvrtConfiguration
    {
        // Zeitrampe
        public float RampTime { get; set; }

        // K-Faktor
        public float KFactorLvrt { get; set; }
        public float KFactorHvrt { get; set; }

        // Conds
        public float EntryThresholdHvrt { get; set; }
        public float ExitThresholdHvrt { get; set; }
        public float EntryThresholdLvrt { get; set; }
        public float ExitThresholdLvrt { get; set; }

        // Enables
        public bool EnableLvrt { get; set; }
        public bool EnableHvrt { get; set; }

        public bool FillUpWithActiveCurrent { get; set; }

        // BP1
        public bool AddReactivePowerBeforeFaultToKfactorCharacteristic { get; set; }

        // BP2
        public bool VoltageRefIsNominalVoltage { get; set; }

        // Definiert die Unterspannungsgrenze, ab der sogenannte FRT Detection 1s aktiviert wird. So werden die Fault Ride Through Routinen auch beim Unterschreiten des Fault Ride Through Ereignissen ausgelöst. 
        public float RestrictedThresholdFrt { get; set; }

        public float RestrictedThresholdFrtLeave { get; set; }

        public float MaxCurrentHvrt { get; set; }

        public float MaxCurrentLvrt { get; set; }

        public float MaxDynamicLimitLvrt { get; set; }

        public float MaxDynamicLimitHvrt { get; set; }

        public bool FrtDetection1s { get; set; }

        public bool LimitIqBeforeFrt { get; set; }
    }
}
