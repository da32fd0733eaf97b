namespace LANRONIX.Device.Swr1
{
    /// <summary>
    /// A 16-bit layout number. 0x0005 has no member, and casting a read value to this enum still
    /// succeeds, so a value may match no named layout.
    /// </summary>
    public enum AvrMemoryLayout : ushort
    {
        /// <summary>
        /// Parammemory without DNP3 and without ROCOF
        /// </summary>
        Layout0 = 0x0000,

        /// <summary>
        /// Parammemory having DNP3 support
        /// </summary>
        Layout1 = 0x0001,

        /// <summary>
        /// Parammemory having ROCOF support
        /// </summary>
        Layout2 = 0x0002,

        /// <summary>
        /// Parammemory having ROCOF support and "wake-up-on-grid" support
        /// </summary>
        Layout3 = 0x0003,

        /// <summary>
        /// Layout for Italy hardware 1216 with external antenna and without GPS
        /// </summary>
        Layout4 = 0x0004,

        /// <summary>
        /// Layout for Italy 1216_0 with L4 filter and without GPS
        /// </summary>
        Layout6 = 0x0006,
    }
}
