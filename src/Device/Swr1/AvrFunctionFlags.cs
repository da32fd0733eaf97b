/*
 * Bit flags in a 16-bit word, each member owning one distinct bit from 0x0001 to 0x0800, so
 * several combine with bitwise OR and None means no bit set.
 */
namespace LANRONIX.Device.Swr1
{
    using System;

    [Flags]
    public enum AvrFunctionFlags : ushort
    {
        None = 0x0000,
        UsePhaseAngle = 0x0001,
        UseVariableVoltage = 0x0002,
        UseVariableFrequency = 0x0004,
        UseNewFrequencyEvaluation = 0x0008,
        UseReconnection = 0x0010,
        UseCyclicRamCheck = 0x0020,
        UsePassword = 0x0040,
        UseProtectWorkflow = 0x0080,
        UseRocof = 0x0100,
        UseCheckReconnectionOnStartup = 0x0200,
        UseReconnectionFilter = 0x0400,
        UseReconnectionTimeAfterError = 0x0800,
    }
}
