/*
 * Declares the grid- and plant-protection contract: lock and configuration-mode checks, reads of
 * the API info, ranges, target counts and stored parameters, and clearing, adding and saving
 * parameters. Parameters are read one at a time by a byte index, so at most 256 can be addressed.
 */
using LANRONIX.Device.Swr2;

namespace LANRONIX.Device.Contracts
{
    /// <summary>
    /// Schnittstelle für die "Netz- und Anlagenschutz" Funktionalität.
    /// </summary>
    internal interface IGridInterfaceProtectionFeature
    {
        bool IsLocked();

        void EnableConfiguration( bool enable = true );
        
        void EnableConfigurationAndWaitForSuccess( bool enable = true );

        bool IsConfigurationEnabled();

        GipApiInfo ReadApiInfo();

        GipRanges ReadRanges();

        GipTargetCounts ReadTargetCounts();

        byte ReadNoOfParameters();

        GipRawParameter ReadParameter( byte index );

        void ClearParameters();

        void AddParameter( GipRawParameter parameter );

        void SaveParameters();
    }
}
