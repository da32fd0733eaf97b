/*
 * Carries the external power-reduction timing settings as plain data: a mode, a time, PT1 and
 * gradient values with low-priority variants, and two support flags; nothing here validates or
 * links them.
 */
namespace LANRONIX.Device.Contracts
{
    public class ExternalPowerReductionTimeConfiguration
    {
        public enum ExternalPowerReductionMode : int
        {
            Default,
            Pt1,
            LinearGradient
        }

        public float Time { get; set; }
        public ExternalPowerReductionMode Mode { get; set; }
        public float Pt1Time { get; set; }
        public float Pt1LowPriorityTime { get; set; }
        public float Gradient { get; set; }
        public float GradientLowPriority { get; set; }
        public bool IsPt1OrGradientSupported { get; set; }
        public bool IsLowPrioritySupported { get; set; }
    }
}
