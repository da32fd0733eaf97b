/*
 * Declares two ushort-backed enums for country codes and directive codes. Their numbers are
 * implicit and sequential, so each member's value depends on its position.
 */
namespace LANRONIX.Device.Swr2
{
    using Annotations;

    /// <summary>
    /// Marks every member as used implicitly, so tooling does not report members that are never
    /// referenced by name.
    /// </summary>
    [UsedImplicitly(ImplicitUseTargetFlags.Members)]
    internal enum GipCountryCode : ushort
    {
        /// <summary>
        /// Counting starts at 1, so Italy is 2 and Thailand is 22. Inserting a member shifts every
        /// later value.
        /// </summary>
        Germany = 1,
        Italy,
        Austria,
        Belgium,
        Switzerland,
        CzechRepublic,
        Denmark,
        Spain,
        France,
        Greece,
        Luxembourg,
        Netherlands,
        Poland,
        Portugal,
        Sweden,
        Slovenia,
        Slovakia,
        UnitedKingdom,
        Hungary,
        China,
        Australia,
        Thailand,
        /// <summary>
        /// Europe is pinned at 99, outside the sequence, so reordering the members above it leaves
        /// it unchanged.
        /// </summary>
        Europe = 99
    }

    internal enum GipDirectiveCode : ushort
    {
        /// <summary>
        /// NotSet takes 0, the enum's default value, so GermanyVdeArN4105 is 1 and ThailandMea is
        /// 37.
        /// </summary>
        NotSet,
        GermanyVdeArN4105,
        GermanyVde0126,
        Austria,
        CzechRepublic,
        GermanyMsrBsew2008,
        SpainRd1663,
        SpainRd1699,
        SpainRd661,
        France,
        GreeceContinent,
        GreeceIsland,
        ItalyCei021,
        Netherlands,
        Portugal,
        Slovenia,
        UnitedKingdomG59,
        UnitedKingdomG83,
        Eol,
        Sweden,
        Iec61727,
        ItalyCei016,
        BelgiumGt10,
        Cypress,
        En50438,
        France2014,
        PortugalPt1,
        PortugalPt2,
        SloveniaSondo2011,
        AustriaTorD4Msr,
        ChinaNbtNst,
        ChinaNbtSt,
        AustriaTorD4Nsr,
        BelgiumLt10,
        UnitedKingdomG59Lv,
        Australia,
        ThailandPea,
        /// <summary>
        /// New members are safest appended here, since inserting earlier renumbers all later
        /// members.
        /// </summary>
        ThailandMea
    }
}
