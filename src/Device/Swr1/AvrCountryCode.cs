/*
 * Names byte codes for country and grid-standard settings; each member has an explicit value, so
 * casting a raw byte yields the matching member.
 */
namespace LANRONIX.Device.Swr1
{
    public enum AvrCountryCode : byte
    {
        Germany = 0x00,
        SpainRd1663 = 0x01,
        Italy = 0x02,
        France = 0x03,
        GreeceContinent = 0x04,
        GreeceIsland = 0x05,
        Netherlands = 0x06,
        Portugal = 0x07,
        CzechRepublic = 0x08,
        Belgium = 0x09,
        /// <summary>
        /// Values jump from 0x09 to 0x10 and from 0x19 to 0x21, so bytes in those gaps cast to
        /// unnamed values.
        /// </summary>
        Switzerland = 0x10,
        Luxembourg = 0x11,
        Austria = 0x12,
        GermanyMediumVoltage = 0x13,
        Usa = 0x14,
        UkCypresG831 = 0x15,
        Slovenia = 0x16,
        UkG59 = 0x17,
        Danmark = 0x18,
        Sweden = 0x19,
        SpainRd661 = 0x21,
        SpainRd1699 = 0x22,
        ItalyCei021 = 0x23,
        ChinaCqc = 0x24,
        Vde012611 = 0x99,
        Unknown = 0xff,
    }
}
