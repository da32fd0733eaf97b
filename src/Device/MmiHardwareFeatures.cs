/*
 * Hardware feature flag bits: Zwr is bit 0 (value 1) and Swr2 is bit 6 (value 64).
 */
using System;

namespace LANRONIX.Device
{
    [Flags]
    public enum MmiHardwareFeatures : uint
    {
        None = 0,
        Zwr = (1 << 0),
        Swr2 = (1 << 6)
    }
}
