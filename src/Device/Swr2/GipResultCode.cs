/*
 * One-byte results of protection commands. Zero means no parameter, 0xA1 to 0xA3 mean a completed
 * add, clear or save, and 0xF1 to 0xF4 are errors.
 */
using LANRONIX.Annotations;

namespace LANRONIX.Device.Swr2
{
    [UsedImplicitly( ImplicitUseTargetFlags.Members )]
    internal enum GipResultCode : byte
    {
        NoParameter = 0x00,
        AddParameterDone = 0xA1,
        ClearParametersDone = 0xA2,
        SaveParametersDone = 0xA3,
        ParameterError = 0xF1,
        ParameterOutOfRangeError = 0xF2,
        ParameterFullError = 0xF3,
        CommandError = 0xF4
    }
}
