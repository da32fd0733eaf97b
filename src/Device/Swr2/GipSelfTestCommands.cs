/*
 * Declares byte-sized codes for a self-test's overall state and for the limit under test, a packed
 * limit/time pair of two floats, and the per-parameter outcome states. Target and outcome members
 * carry description keys equal to their own names.
 */
using System.Diagnostics;
using System.Runtime.InteropServices;
using LANRONIX.Tools;

namespace LANRONIX.Device.Swr2
{
    /// <summary>
    /// Byte-backed; Inactive is 0, so default(GipSelfTestState) reads as Inactive.
    /// </summary>
    internal enum GipSelfTestState : byte
    {
        Inactive = 0,
        Ready = 1,
        Testing = 2,
        StartUp = 3,
    }

    /// <summary>
    /// Has no zero member, so default(GipSelfTestTarget) is an unnamed value. Its numbering differs
    /// from GipTarget's despite sharing names and resource keys: FrequencyMax is 0x03 here but
    /// 0x0007 there, so casting one enum to the other picks the wrong member.
    /// </summary>
    internal enum GipSelfTestTarget : byte
    {
        [LocalizableDescription("VoltageLnMax", typeof(Resources.GipTargetLocalization))]
        VoltageLnMax = 0x01,

        [LocalizableDescription("VoltageLnMin", typeof(Resources.GipTargetLocalization))]
        VoltageLnMin = 0x02,

        [LocalizableDescription("FrequencyMax", typeof(Resources.GipTargetLocalization))]
        FrequencyMax = 0x03,

        [LocalizableDescription("FrequencyMin", typeof(Resources.GipTargetLocalization))]
        FrequencyMin = 0x04,

        [LocalizableDescription("VoltageLn10MinutesMax", typeof(Resources.GipTargetLocalization))]
        VoltageLn10MinutesMax = 0x05,

        [LocalizableDescription("VoltageLlMax", typeof(Resources.GipTargetLocalization))]
        VoltageLlMax = 0x06,

        [LocalizableDescription("VoltageLlMin", typeof(Resources.GipTargetLocalization))]
        VoltageLlMin = 0x07,

        [LocalizableDescription("VoltageLl10MinutesMax", typeof(Resources.GipTargetLocalization))]
        VoltageLl10MinutesMax = 0x08,
    }

    /// <summary>
    /// Pack = 1 with two floats gives exactly 8 bytes, Limit at offset 0 and Time at offset 4, with
    /// no padding between or after.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    [DebuggerDisplay("Limit:{Limit} Time:{Time}")]
    internal struct GipSelfTestRawParameter
    {
        /// <summary>
        /// float! 4 byte
        /// </summary>
        public float Limit;

        /// <summary>
        /// float! 4 byte
        /// </summary>
        public float Time;
    }

    /// <summary>
    /// No underlying type is given, so this one is int-backed, unlike the byte enums above;
    /// Untested (0) is its default.
    /// </summary>
    internal enum GipSelfTestParameterState
    {
        [LocalizableDescription("Untested", typeof(Resources.GipSelfTestParameterStateLocalization))]
        Untested = 0,

        [LocalizableDescription("InProgress", typeof(Resources.GipSelfTestParameterStateLocalization))]
        InProgress = 0x01,

        [LocalizableDescription("Passed", typeof(Resources.GipSelfTestParameterStateLocalization))]
        Passed = 0x02,

        [LocalizableDescription("Failed", typeof(Resources.GipSelfTestParameterStateLocalization))]
        Failed = 0x03
    }
}
