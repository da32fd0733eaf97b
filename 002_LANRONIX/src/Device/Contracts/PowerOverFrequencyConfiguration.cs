namespace LANRONIX.Device.Contracts
{
    /// <summary>
    /// Active power over frequency P(f): reduction above FrequencyRampStart by droop (Statics) or
    /// gradient, increase below IncreaseStartFrequency, and the return conditions. Droops and
    /// gradients are fractions (0.05 is 5 %). ReferencePowerLower and ReferencePowerUpper are 1 or
    /// 2.
    /// </summary>
    public class PowerOverFrequencyConfiguration
    {
        public double FrequencyLowerLimit { get; set; }
        public double FrequencyUpperLimit { get; set; }
        public double FrequencyRampStart { get; set; }
        public double FrequencyRampEnd { get; set; }
        public double Statics { get; set; }
        public double Gradient { get; set; }

        // Seconds
        public ushort PfCheckTime { get; set; }
        public double PfDelayTime { get; set; }
        public bool PfDelayTimeSupported { get; set; }

        public float IncreaseStatic { get; set; }
        public float IncreaseStartFrequency { get; set; }
        public float IncreaseGradient { get; set; }
        public bool PfIncreaseSupported { get; set; }
        public bool UseBatteryOnFrequencyIncrease { get; set; }

        public byte ReferencePowerLower { get; set; }
        public byte ReferencePowerUpper { get; set; }

        public bool HoldPowerOnFrequencyDecrease { get; set; }
        public bool UseRampOnFrequencyReturn { get; set; }
    }
}
