/*
 * Bit flags pairing four LV options in the low byte with matching MV options in the high byte.
 */
namespace LANRONIX.Device.Swr1
{
    using System;

    [Flags]
    public enum Ia4EvuFunctionFlags : ushort
    {
        None = 0x0000,
        LvPf = 0x0001,
        LvQ = 0x0002,
        LvPfR = 0x0004,
        LvFrt = 0x0008,
        MvPf = 0x0100,
        MvQ = 0x0200,
        MvPfR = 0x0400,
        MvFrt = 0x0800
    }
}
