namespace LANRONIX.Device.Contracts
{
    /// <summary>
    /// Active power over voltage P(U). The voltages are per unit of the nominal voltage (1.1 is
    /// 110 %); the times are seconds.
    /// </summary>
    public class PowerOverVoltageConfiguration
    {
        public float ReductionStartVoltage { get; set; }
        public float ReductionEndVoltage { get; set; }
        public float ReductionOffVoltage { get; set; }

        public float WaitTimeOnVoltageReturn { get; set; }
        public float SettlingTime { get; set; }
        public bool SettlingTimeSupported { get; set; }

        public bool HoldPowerOnVoltageDecrease { get; set; }
        public bool UseRampOnVoltageReturn { get; set; }

        public byte ReferencePower { get; set; }
    }
}
