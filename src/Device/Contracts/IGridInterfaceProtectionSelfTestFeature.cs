/*
 * Declares the protection self-test contract: switching the test on, reading its state and
 * measured values, and reading or tripping single test parameters addressed by target, byte index
 * and phase.
 */
using System.Threading;

namespace LANRONIX.Device.Contracts
{
    /// <summary>
    /// Schnittstelle für die "Netz- und Anlagenschutz - Selbsttest" Funktionalität.
    /// </summary>
    internal interface IGridInterfaceProtectionSelfTestFeature
    {
        void EnableSelfTest(bool enable = true);

        Swr2.GipSelfTestState ReadSelfTestState();

        float ReadSelfTestValue( Swr2.GipSelfTestMeasure measure );

        byte ReadNoOfSelfTestParameters( Swr2.GipSelfTestTarget target );

        Swr2.GipSelfTestRawParameter ReadSelfTestParameter( Swr2.GipSelfTestTarget target, byte index );

        void TriggerSelfTestParameterTrip( Swr2.GipSelfTestTarget target, byte index, byte phase );

        /// <summary>
        /// This is the waiting form of the trigger. The time-out is a float, and the token defaults
        /// to none, so cancellation is optional.
        /// </summary>
        void TriggerSelfTestParameterTripAndWaitForSuccess( Swr2.GipSelfTestTarget target, byte index, byte phase, float timeOut, CancellationToken token = default( CancellationToken ) );

        float ReadSelfTestParameterTripTime( Swr2.GipSelfTestTarget target, byte index, byte phase );
    }
}
