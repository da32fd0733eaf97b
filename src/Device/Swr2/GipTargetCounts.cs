/*
 * Gives the count of parameters the device takes for each GipTarget. The fields are laid out one
 * byte each with no padding, so when the struct is copied to or from a byte block, the declaration
 * order fixes each count's offset. GetCount is the one way in by target: it maps each enum value
 * to its field, and each Alt value to the field named ...Second.
 */
using System.Runtime.InteropServices;

namespace LANRONIX.Device.Swr2
{
    /// <summary>
    /// How many parameters the device takes per GipTarget: one byte per target code, in code
    /// order (31 bytes). The Alt targets are named ...Second here.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct GipTargetCounts
    {
        /// <summary>
        /// Empty sits at offset 0, so each field's offset is its place in this list: VoltageLnMax
        /// is at 1 and Rocof at 11.
        /// </summary>
        public byte Empty;
        public byte VoltageLnMax;
        public byte VoltageLnMin;
        public byte VoltageLlMax;
        public byte VoltageLlMin;
        public byte VoltageLn10MinutesMax;
        public byte VoltageLl10MinutesMax;
        public byte FrequencyMax;
        public byte FrequencyMin;
        public byte PhaseAngleMax;
        public byte PhaseAngleMin;
        public byte Rocof;
        public byte DcCurrentOffsetMax;
        public byte PreVoltageLnMax;
        public byte PreVoltageLnMin;
        public byte PreFrequencyMax;
        public byte PreFrequencyMin;
        public byte PreWaitTime;
        public byte PreWaitTimeGridFailure;
        public byte PreWaitTimeShortFailure;
        /// <summary>
        /// The ...Second fields take offsets 20 to 26, directly after PreWaitTimeShortFailure at
        /// 19.
        /// </summary>
        public byte PreVoltageLnMaxSecond;
        public byte PreVoltageLnMinSecond;
        public byte PreFrequencyMaxSecond;
        public byte PreFrequencyMinSecond;
        public byte PreWaitTimeSecond;
        public byte PreWaitTimeGridFailureSecond;
        public byte PreWaitTimeShortFailureSecond;
        /// <summary>
        /// The PreVoltageLl fields come last, at offsets 27 to 30, after the ...Second block and
        /// not beside the PreVoltageLn fields. Moving them would shift their offsets.
        /// </summary>
        public byte PreVoltageLlMax;
        public byte PreVoltageLlMin;
        public byte PreVoltageLlMaxSecond;
        public byte PreVoltageLlMinSecond;

        /// <summary>
        /// Each listed target returns its own field as stored, so a target the device takes no
        /// parameters for gives 0.
        /// </summary>
        public byte GetCount(GipTarget target)
        {
            switch (target)
            {
                case GipTarget.Empty: return Empty;
                case GipTarget.VoltageLnMax: return VoltageLnMax;
                case GipTarget.VoltageLnMin: return VoltageLnMin;
                case GipTarget.VoltageLlMax: return VoltageLlMax;
                case GipTarget.VoltageLlMin: return VoltageLlMin;
                case GipTarget.VoltageLn10MinutesMax: return VoltageLn10MinutesMax;
                case GipTarget.VoltageLl10MinutesMax: return VoltageLl10MinutesMax;
                case GipTarget.FrequencyMax: return FrequencyMax;
                case GipTarget.FrequencyMin: return FrequencyMin;
                case GipTarget.PhaseAngleMax: return PhaseAngleMax;
                case GipTarget.PhaseAngleMin: return PhaseAngleMin;
                case GipTarget.Rocof: return Rocof;
                case GipTarget.DcCurrentOffsetMax: return DcCurrentOffsetMax;
                case GipTarget.PreVoltageLnMax: return PreVoltageLnMax;
                case GipTarget.PreVoltageLnMin: return PreVoltageLnMin;
                case GipTarget.PreFrequencyMax: return PreFrequencyMax;
                case GipTarget.PreFrequencyMin: return PreFrequencyMin;
                case GipTarget.PreWaitTime: return PreWaitTime;
                case GipTarget.PreWaitTimeGridFailure: return PreWaitTimeGridFailure;
                case GipTarget.PreWaitTimeShortFailure: return PreWaitTimeShortFailure;
                // Each Alt target reads the ...Second field for the same limit, so
                // PreVoltageLnMaxAlt returns PreVoltageLnMaxSecond.
                case GipTarget.PreVoltageLnMaxAlt: return PreVoltageLnMaxSecond;
                case GipTarget.PreVoltageLnMinAlt: return PreVoltageLnMinSecond;
                case GipTarget.PreFrequencyMaxAlt: return PreFrequencyMaxSecond;
                case GipTarget.PreFrequencyMinAlt: return PreFrequencyMinSecond;
                case GipTarget.PreWaitTimeAlt: return PreWaitTimeSecond;
                case GipTarget.PreWaitTimeGridFailureAlt: return PreWaitTimeGridFailureSecond;
                case GipTarget.PreWaitTimeShortFailureAlt: return PreWaitTimeShortFailureSecond;
                case GipTarget.PreVoltageLlMax: return PreVoltageLlMax;
                case GipTarget.PreVoltageLlMin: return PreVoltageLlMin;
                case GipTarget.PreVoltageLlMaxAlt: return PreVoltageLlMaxSecond;
                case GipTarget.PreVoltageLlMinAlt: return PreVoltageLlMinSecond;
            }

            // Any GipTarget value without a case also gives 0, the same result as a listed target
            // whose byte is 0.
            return 0;
        }
    }
}
