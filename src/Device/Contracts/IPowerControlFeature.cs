/*
 * Declares the power-control contract: API version and function flags, active-power limits, and
 * read/write pairs for over-frequency, over-voltage, LVRT/HVRT, start-up ramp, external reduction
 * time and RoCoF settings. Each of these settings is passed as one configuration object. LVRT/HVRT
 * and RoCoF also have their own support query.
 */
using LANRONIX.Device.Swr2;

namespace LANRONIX.Device.Contracts
{
    /// <summary>
    /// Schnittstelle für die Leistungsregelung (LSR - PowerControl) Funktionalität.
    /// </summary>
    internal interface IPowerControlFeature
    {
        LsrVersion ReadLsrApiVersion();

        LsrFunctionFlags ReadFunctionFlags();

        uint ReadPowerId();

        double ReadNominalMaxAcApparentPower();

        double ReadMaxAcActivePower();

        void WriteMaxAcActivePower( double activePower );

        /// <summary>
        /// Returns both bounds of the range through out parameters.
        /// </summary>
        void ReadMaxAcActivePowerRange( out double minPower, out double maxPower );

        double ReadMaxAcActivePowerPlantAtGridConnectionPoint();

        void WriteMaxAcActivePowerPlantAtGridConnectionPoint( double activePowerPlantAtGridConnectionPoint );

        bool IsPowerOverFrequencyReductionEnabled();

        bool IsPowerOverFrequencyIncreaseEnabled();

        /// <summary>
        /// Sets both over-frequency directions in one call, while reading them back takes the two
        /// separate queries above.
        /// </summary>
        void EnablePowerOverFrequency( bool enableReduction, bool enableIncrease );

        PowerOverFrequencyConfiguration ReadPowerOverFrequency();

        bool IsLvrtHvrtSupported();

        LvrtHvrtConfiguration ReadLvrtHvrt();

        void WriteLvrtHvrt( LvrtHvrtConfiguration lhc );

        bool IsPowerOverVoltageEnabled();

        /// <summary>
        /// enable defaults to true, so calling this without an argument switches over-voltage
        /// control on.
        /// </summary>
        void EnablePowerOverVoltage( bool enable = true );

        void WritePowerOverFrequency( PowerOverFrequencyConfiguration pofc );

        PowerOverVoltageConfiguration ReadPowerOverVoltage();

        void WritePowerOverVoltage( PowerOverVoltageConfiguration povc );

        StartUpRampConfiguration ReadStartUpRamp();

        void WriteStartUpRamp(StartUpRampConfiguration surc);

        ExternalPowerReductionTimeConfiguration ReadExternalPowerReductionTime();

        void WriteExternalPowerReductionTime(ExternalPowerReductionTimeConfiguration value);

        bool IsRoCoFSupported();

        RoCoFConfiguration ReadRoCoF();

        void WriteRoCoF(RoCoFConfiguration rocofc);
    }
}
