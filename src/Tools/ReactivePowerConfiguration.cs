using LANRONIX.UI.Controls;

namespace LANRONIX.Tools
{
    /// <summary>
    /// The reactive-power command of one EVU entry as <see cref="ReactivePowerPicker"/> edits it.
    /// For FixedDeltaCosPhi, Value is the deviation of cos φ from 1 (as
    /// Mmi.EvuCommandFixedCosPhi.DeltaCosPhi); for FixedReactivePower it is Q as a fraction of the
    /// nominal apparent power (as Mmi.EvuCommandFixedQ.Q). Positive is over-excited, negative
    /// under-excited.
    /// </summary>
    public struct ReactivePowerConfiguration
    {
        public ReactivePowerConfiguration(ReactivePowerMode mode, double value)
        {
            Mode = mode;
            Value = value;
        }

        public ReactivePowerMode Mode { get; }

        public double Value { get; }
    }
}
