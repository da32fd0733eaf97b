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

        /// <summary>
        /// Droop as a fraction of the 50 Hz nominal frequency: the reduction ramp from
        /// FrequencyRampStart to FrequencyRampEnd spans Statics x 50 Hz (50.3 to 51.5 Hz is 0.024).
        /// </summary>
        public double Statics
        {
            get { return (FrequencyRampEnd - FrequencyRampStart) / 50.0; }
            set { FrequencyRampEnd = FrequencyRampStart + value * 50.0; }
        }

        /// <summary>
        /// Reduction per Hz as a fraction of the power, the reciprocal of the ramp width.
        /// </summary>
        public double Gradient
        {
            get { return 1.0 / (FrequencyRampEnd - FrequencyRampStart); }
            set { FrequencyRampEnd = FrequencyRampStart + 1.0 / value; }
        }

        // Seconds
        public ushort PfCheckTime { get; set; }
        public double PfDelayTime { get; set; }
        public bool PfDelayTimeSupported { get; set; }

        public float IncreaseStatic { get; set; }
        public float IncreaseStartFrequency { get; set; }

        /// <summary>
        /// Increase per Hz as a fraction of the power, the reciprocal of the ramp that the droop
        /// IncreaseStatic spans at 50 Hz.
        /// </summary>
        public float IncreaseGradient
        {
            get { return 1f / (IncreaseStatic * 50f); }
        }
        public bool PfIncreaseSupported { get; set; }
        public bool UseBatteryOnFrequencyIncrease { get; set; }

        public byte ReferencePowerLower { get; set; }
        public byte ReferencePowerUpper { get; set; }

        public bool HoldPowerOnFrequencyDecrease { get; set; }
        public bool UseRampOnFrequencyReturn { get; set; }
    }
}
