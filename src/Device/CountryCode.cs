/*
 * Holds grid codes as 16-bit values. Most put a country number in the high byte and a variant in
 * the low byte, as Spain's 0x0100 to 0x0102 do. Germany's two codes, Vde012611 (0xFE00) and
 * Unknown (0xFFFF) sit outside that scheme at the top of the range.
 */
namespace LANRONIX.Device
{
    internal enum CountryCode : ushort
    {
        GermanyLowVoltage = 0xFFF0,
        GermanyMediumVoltage = 0xFF0F,
        SpainRd1663 = 0x0100,
        SpainRd661 = 0x0101,
        SpainRd1699 = 0x0102,
        Italy = 0x0200,
        ItalyCei021 = 0x0201,
        ItalyCei016 = 0x0202,
        France = 0x0300,
        GreeceContinent = 0x0400,
        GreeceIsland = 0x0401,
        Netherlands = 0x0500,
        Portugal = 0x0600,
        CzechRepublic = 0x0700,
        Belgium = 0x0800,
        Switzerland = 0x0900,
        Luxembourg = 0x0A00,
        Austria = 0x0B00,
        Usa = 0x0C00,
        UkG59 = 0x0D00,
        UkG831 = 0x0D01,
        Cypres = 0x0E00,
        Slovenia = 0x0F00,
        Danmark = 0x1000,
        Sweden = 0x1100,
        ChinaCqc = 0x1200,
        ThailandPea = 0x1300,
        ThailandMea = 0x1301,
        Vde012611 = 0xFE00,
        Unknown = 0xFFFF
    }
}
