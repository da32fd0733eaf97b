/*
 * Declares the reactive-power feature contract: capability queries that each return a bool,
 * per-strategy reads and writes of the reactive-power settings, and the fallback timeout and
 * selection. The supporting enums choose between the default and fallback settings.
 */
using System;

namespace LANRONIX.Device.Contracts
{
    /// <summary>
    /// Schnittstelle für die "Blindleistungs- und Netzspannungsregelung nach TOR D4",
    /// "Blindstromeinspeisung bei Netzfehler" bzw. "Blindleistungsvorgabe bei ONS-Betrieb" Funktionalität.
    /// </summary>
    internal interface IFixedReactivePowerControlFeature
    {
        bool IsFourPointCosPhiPCharacteristicSupported();
        bool IsLockInOutVoltageOrPowerSupported();
        bool IsQuForTorD4Supported();
        bool IsMinCosPhiForQuSupported();
        bool IsDelayReactionTimeForQuSupported();
        bool IsSettlingTimeForCosPhiPCharacteristicSupported();
        bool IsDeadbandForQuSupported();
        bool IsKFactorForQuSupported();
        bool IsQNormalForQuSupported();
        bool IsExternalControlFallbackStrategySupported();
        bool IsSettlingTimeForExtReactivePowerControlSupported();
        bool IsReactivePowerQpCharacteristicSupported();
        double ReadDefaultMinCosPhiForQu();
		ReactivePowerFeatures ReadAvailableReactivePowerFeatures();
		/// <summary>
		/// The strategy picks which of the two stored settings is read, Default (0) or Fallback
		/// (1).
		/// </summary>
		FixedReactivePower ReadReactivePower( ReactivePowerStrategy strategy );
		/// <summary>
		/// Same read with an extra nullable LSR mode, so callers may also pass no mode at all.
		/// </summary>
		FixedReactivePower ReadReactivePower( ReactivePowerStrategy strategy, Swr2.LsrMode? lsrMode );
		/// <summary>
		/// Unlike the other writers in this contract, this one returns a bool result.
		/// </summary>
		bool WriteReactivePower( ReactivePowerStrategy strategy, FixedReactivePower reactivePower );
		double ReadMaxDeltaCosPhiForCosPhi();
        double ReadMaxDeltaCosPhiForQ();
        double ReadSettlingTimeForExtReactivePowerControl();
        void WriteSettlingTimeForExtReactivePowerControl( double settlingTime );
        TimeSpan ReadReactivePowerFallbackTimeout();
        void WriteReactivePowerFallbackTimeout( TimeSpan timeout );
		ReactivePowerStrategySelection ReadReactivePowerFallbackSelection();
		void WriteReactivePowerFallbackSelection( ReactivePowerStrategySelection selection );
    }

    [Flags]
	internal enum ReactivePowerFeatures
    {
        None = 0,
        /// <summary>
        /// Available is bit 0 (value 1), and None (0) has no bit set.
        /// </summary>
        Available = (1 << 0)
    }

	public enum ReactivePowerStrategy
    {
        Default = 0,
        Fallback = 1,
    }

	/// <summary>
	/// Dieser Selector dient zur eindeutigen Unterscheidung, ob der Default-Wert oder der Fallback-Wert verwendet werden soll.
	/// </summary>
	public enum ReactivePowerStrategySelection
	{
		/// <summary>
		/// UseDefault (0) and UseFallback (1) match the two ReactivePowerStrategy members, while
		/// HoldLast (2) has no strategy counterpart. The enum has no Flags attribute, so a combined
		/// value such as 3 formats as a plain number.
		/// </summary>
		UseDefault = 0,
		UseFallback = (1 << 0),
		HoldLast = (1 << 1),
	}
}
