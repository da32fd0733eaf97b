/*
 * Declares a 16-bit enumeration of setting identifiers numbered contiguously from 0x0000 to
 * 0x001E, and a one-method interface for checking one object against another. Each enum member
 * carries a LocalizableDescription whose key string equals the member's own name in
 * Resources.GipTargetLocalization, so renaming a member without renaming its key leaves the two
 * out of step.
 */
using LANRONIX.Tools;

namespace LANRONIX.Device.Swr2
{
    /// <summary>
    /// Backed by ushort, so every value fits in two bytes; the 31 named values leave no gaps, and
    /// casting any other ushort still yields a GipTarget, just an unnamed one.
    /// </summary>
    internal enum GipTarget : ushort
    {
        /// <summary>
        /// As the zero member, Empty is what default(GipTarget) and any unassigned GipTarget field
        /// read as.
        /// </summary>
        [LocalizableDescription("Empty", typeof(Resources.GipTargetLocalization))]
        Empty = 0x0000,

        [LocalizableDescription("VoltageLnMax", typeof(Resources.GipTargetLocalization))]
        VoltageLnMax = 0x0001,

        [LocalizableDescription("VoltageLnMin", typeof(Resources.GipTargetLocalization))]
        VoltageLnMin = 0x0002,

        [LocalizableDescription("VoltageLlMax", typeof(Resources.GipTargetLocalization))]
        VoltageLlMax = 0x0003,

        [LocalizableDescription("VoltageLlMin", typeof(Resources.GipTargetLocalization))]
        VoltageLlMin = 0x0004,

        [LocalizableDescription("VoltageLn10MinutesMax", typeof(Resources.GipTargetLocalization))]
        VoltageLn10MinutesMax = 0x0005,

        [LocalizableDescription("VoltageLl10MinutesMax", typeof(Resources.GipTargetLocalization))]
        VoltageLl10MinutesMax = 0x0006,

        [LocalizableDescription("FrequencyMax", typeof(Resources.GipTargetLocalization))]
        FrequencyMax = 0x0007,

        [LocalizableDescription("FrequencyMin", typeof(Resources.GipTargetLocalization))]
        FrequencyMin = 0x0008,

        [LocalizableDescription("PhaseAngleMax", typeof(Resources.GipTargetLocalization))]
        PhaseAngleMax = 0x0009,

        [LocalizableDescription("PhaseAngleMin", typeof(Resources.GipTargetLocalization))]
        PhaseAngleMin = 0x000A,

        [LocalizableDescription("Rocof", typeof(Resources.GipTargetLocalization))]
        Rocof = 0x000B,

        [LocalizableDescription("DcCurrentOffsetMax", typeof(Resources.GipTargetLocalization))]
        DcCurrentOffsetMax = 0x000C,

        [LocalizableDescription("PreVoltageLnMax", typeof(Resources.GipTargetLocalization))]
        PreVoltageLnMax = 0x000D,

        [LocalizableDescription("PreVoltageLnMin", typeof(Resources.GipTargetLocalization))]
        PreVoltageLnMin = 0x000E,

        [LocalizableDescription("PreFrequencyMax", typeof(Resources.GipTargetLocalization))]
        PreFrequencyMax = 0x000F,

        [LocalizableDescription("PreFrequencyMin", typeof(Resources.GipTargetLocalization))]
        PreFrequencyMin = 0x0010,

        [LocalizableDescription("PreWaitTime", typeof(Resources.GipTargetLocalization))]
        PreWaitTime = 0x0011,

        [LocalizableDescription("PreWaitTimeGridFailure", typeof(Resources.GipTargetLocalization))]
        PreWaitTimeGridFailure = 0x0012,

        [LocalizableDescription("PreWaitTimeShortFailure", typeof(Resources.GipTargetLocalization))]
        PreWaitTimeShortFailure = 0x0013,

        /// <summary>
        /// Each Alt member from here to 0x001A sits exactly 7 above its plain counterpart in the
        /// same order, e.g. PreVoltageLnMax 0x000D + 7 = 0x0014 and PreWaitTimeShortFailure 0x0013
        /// + 7 = 0x001A; inserting a member in either block breaks that pairing.
        /// </summary>
        [LocalizableDescription("PreVoltageLnMaxAlt", typeof(Resources.GipTargetLocalization))]
        PreVoltageLnMaxAlt = 0x0014,

        [LocalizableDescription("PreVoltageLnMinAlt", typeof(Resources.GipTargetLocalization))]
        PreVoltageLnMinAlt = 0x0015,

        [LocalizableDescription("PreFrequencyMaxAlt", typeof(Resources.GipTargetLocalization))]
        PreFrequencyMaxAlt = 0x0016,

        [LocalizableDescription("PreFrequencyMinAlt", typeof(Resources.GipTargetLocalization))]
        PreFrequencyMinAlt = 0x0017,

        [LocalizableDescription("PreWaitTimeAlt", typeof(Resources.GipTargetLocalization))]
        PreWaitTimeAlt = 0x0018,

        [LocalizableDescription("PreWaitTimeGridFailureAlt", typeof(Resources.GipTargetLocalization))]
        PreWaitTimeGridFailureAlt = 0x0019,

        [LocalizableDescription("PreWaitTimeShortFailureAlt", typeof(Resources.GipTargetLocalization))]
        PreWaitTimeShortFailureAlt = 0x001A,

        /// <summary>
        /// This pair comes after the Alt block, so its own Alt pair sits only 2 above it: 0x001B +
        /// 2 = 0x001D and 0x001C + 2 = 0x001E.
        /// </summary>
        [LocalizableDescription("PreVoltageLlMax", typeof(Resources.GipTargetLocalization))]
        PreVoltageLlMax = 0x001B,

        [LocalizableDescription("PreVoltageLlMin", typeof(Resources.GipTargetLocalization))]
        PreVoltageLlMin = 0x001C,

        [LocalizableDescription("PreVoltageLlMaxAlt", typeof(Resources.GipTargetLocalization))]
        PreVoltageLlMaxAlt = 0x001D,

        [LocalizableDescription("PreVoltageLlMinAlt", typeof(Resources.GipTargetLocalization))]
        PreVoltageLlMinAlt = 0x001E
    }

    /// <summary>
    /// Declared without an access modifier, so it is internal to its assembly like the enums beside
    /// it.
    /// </summary>
    interface IVerifiable
    {
        /// <summary>
        /// The signature accepts any IVerifiable, including null or a different implementing type,
        /// so each implementer decides what those cases return.
        /// </summary>
        bool Verify(IVerifiable other);
    }
}
