using System;
using System.Runtime.InteropServices;
using LANRONIX.Tools;

namespace LANRONIX.Device.Swr2
{
    /// <summary>
    /// Each command is sent as a single byte, so codes must stay within 0–255. The values are fixed
    /// by the device and must not be renumbered.
    /// </summary>
    internal enum LsrCommand : byte
    {
        //Common
        ResetAll = 0x00,
        GetLsrMode = 0x01,

        //LVRT, HVRT
        GetDirective = 0x02,
        GetSetPowerLimit = 0x03,

        //EvuFixQ, EvuCosPhi, FixQ, FixCosPhi, VariableQuP
        GetSetPf = 0x04,

        //EvuFixQ, EvuCosPhi
        GetSetWakeUpRamp = 0x05,
        GetMaxPowerLimit = 0x06,

        //VariableQPU, QuP
        GetSetPu = 0x07,

        GetMinMaxRelativePowerLimit = 0x08,

        //EvuFixQ, EvuCosPhi()
        GetSetExternalPowerReductionTime = 0x0B,
        GetSetLvrtHvrt = 0x0C,
        GetSetSettlingTimeForExtReactivePowerControl = 0x0D,
        GetSetFallback = 0x0F,

        /// <summary>
        /// The mode-specific commands reuse the LsrMode value of their mode, e.g. GetSetFixQ = 120
        /// = LsrMode.FixQ. Keep both enums in step.
        /// </summary>
        GetSetFixQ = 120,
        GetSetFixCosPhi = 130,

        GetSetCosPhiPu = 140,
        GetSetQuP = 150,
        GetSetQPU = 160,

        GetDefaultFunctionFlags = 0xFD,
        GetMinCosPhiForQu = 0xFE,
        GetLsrVersion = 0xFF
    }

    /*
"Sub-Command" ist 0x00 für "Read" und 0xFF (= (-1)) für "Write".
*/

    internal enum LsrSubCommand : byte
    {
        Read = 0x00,
        Write = 0xFF
    }

    /// <summary>
    /// Each member is a single bit of a 32-bit word. Members combine with bitwise OR and are tested
    /// with masks, and the bit positions are fixed by the device.
    /// </summary>
    [Flags]
    internal enum LsrFunctionFlags : uint
    {
        /// <summary>
        /// None is zero, so HasFlag(None) is true for every value. To test for "no flags set",
        /// compare with None instead.
        /// </summary>
        None = 0x00000000,
        /// <summary>
        /// LSR nach NS831-1,  Low-Voltage-Richtlinie einschalten
        /// </summary>
        LowVoltageDirective = 0x00000001,
        /// <summary>
        /// LSR nach NS831-2,  Medium-Voltage-Richtlinie einschalten
        /// </summary>
        MediumVoltageDirective = 0x00000002,
        /// <summary>
        /// Netzinselerkennung durch 51.5Hz Abschaltung aktivieren 
        /// </summary>
        IslandGridDetection = 0x00000004,
        /// <summary>
        /// Low-Voltage-Ride-Through aktiv
        /// </summary>
        Lvrt = 0x00000008,
        /// <summary>
        /// Aufwärmrampe nach Schieflast und Kurzschlussabschaltung auslösen
        /// </summary>
        WakeUpRampAfterGridError = 0x00000010,
        /// <summary>
        /// Leistungsbegrenzung durch EVU aktiv (per Modbus-Schnittstelle)
        /// </summary>
        PowerReductionByEvu = 0x00000020,
        /// <summary>
        /// Das EVU schaltet PF-Transfer ein
        /// </summary>
        EnablePf = 0x00000040,
        /// <summary>
        /// PF-Vorgabe für Blindleistung durch den EVU
        /// </summary>
        ReactivePowerByEvu = 0x00000080,
        /// <summary>
        /// Hochlauf der Einspeiseleistung wird altersbedingt verzögert
        /// </summary>
        PowerReductionByGip = 0x00000100,
        /// <summary>
        /// Leistungsreduktion bei Umgebungstemperatur &lt; -15°C
        /// </summary>
        PowerReductionThroughUnderTemperature = 0x00000200,
        /// <summary>
        /// Einspeiseleistung wird nach Rückkehr in netzfrequenzhaltigen Bereich hochgeregelt
        /// </summary>
        UseRampOnFrequencyReturn = 0x00000400,
        /// <summary>
        ///  Einspeiseleistung wird beim Abregeln NICHT konstant gehalten. Dies ist nur im Mittelspannungszweig von Bedeutung
        /// </summary>
        HoldPowerOnFrequencyDecrease = 0x00000800,
        /// <summary>
        /// Aufwärmrampe auch bei Rücksetzung der Leistungsanforderung auf OpMode 12
        /// </summary>
        AlwaysWakeUpRamp = 0x00001000,
        /// <summary>
        /// U(Q) Autolock
        /// </summary>
        HoldOnQuP = 0x00002000,
        /// <summary>
        /// Schnelle Leistungsreduzierung (ohne Minimalisierung der Lastschrittweite)
        /// </summary>
        UseFastPowerReduction = 0x00004000,
        /// <summary>
        /// Leistungsreduktion durch Übertemperatur
        /// </summary>
        PowerReductionThroughOverTemperature = 0x00008000,
        /// <summary>
        /// High Voltage Ride Through
        /// </summary>
        Hvrt = 0x00010000,
        /// <summary>
        /// On LVRT-Event: Pause_t = T_HYS _LV (z.Zt. fest auf 60.0s gesetzt)
        /// </summary>
        DeadBandLvrtHvrt = 0x00020000,
        /// <summary>
        ///  End of  LVRT Event by retrun U > 90% (and not only by temporal dead band)
        /// </summary>
        PowerReturnLvrtHvrt = 0x00040000,
        /// <summary>
        ///AC voltage average of last 5 cycles is used for Q(U) and P(U
        /// </summary>
        AcVoltageAverageForQuAndPu = 0x00080000,
        /// <summary>
        /// AC voltage min of last 5 cycles is used for Q(U) and P(U)
        /// </summary>
        AcVoltageMinForQuAndPu = 0x00100000,
        /// <summary>
        /// A new flag must take a bit that no other member uses, or two features would share one
        /// switch.
        /// </summary>
        TypeOfPowerReduction = 0x00800000,
        PowerReductionThroughAcOverVoltage = 0x01000000, // Active Power Limitation with increased AC voltage
        HoldPowerOnVoltageDecrease = 0x02000000, // Turns on/off that the active power will be limited according AC over voltage measured on ULn (for HOPCS50 it is on UL12)
        UseRampOnVoltageReturn = 0x04000000 // Turns on/off that the active power will be limited according AC over voltage measured on ULn (for HOPCS50 it is on UL12)
    }

    /// <summary>
    /// Default is 0, so a zeroed byte selects the default strategy.
    /// </summary>
    internal enum LsrReactivePowerStrategy : byte
    {
        Default = 0,
        Fallback = 1,
    }

    /// <summary>
    /// Stored as one byte. 0 (None) is also what a zeroed LsrInfoMode field reads as.
    /// </summary>
    internal enum LsrMode : byte
    {
        None = 0,
        EvuFixQ = 20,
        EvuCosPhi = 30,
        FixQ = 120,
        FixCosPhi = 130,
        VariableCosPhiPu = 140,
        VariableQuP = 150,
        VariableQPU = 160

    }

    #region Device Infos

    /// <summary>
    /// Pack = 1 with sequential layout leaves no padding: three one-byte fields make 3 bytes. The
    /// field order is the byte order, so do not reorder the fields.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct LsrInfoMode
    {
        public LsrMode DefaultMode;
        public LsrMode FallbackMode;
        public LsrMode ActiveMode;
    }

    /// <summary>
    /// Two floats with no padding make 8 bytes: InverterMinCosPhiForQ at offset 0 and
    /// DirectiveDefaultMinCosPhiForQU at offset 4.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct LsrInfoMinCosPhi
    {
        public float InverterMinCosPhiForQ;
        public float DirectiveDefaultMinCosPhiForQU;
    }

    /// <summary>
    /// Three floats make 12 bytes. The added middle field moves DirectiveDefaultMinCosPhiForQU from
    /// offset 4 to offset 8, so this struct and LsrInfoMinCosPhi cannot be read from the same
    /// bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct LsrInfoMinCosPhiv6
    {
        public float InverterMinCosPhiForQ;
        public float InverterMinCosPhiForCosPhi;
        public float DirectiveDefaultMinCosPhiForQU;
    }

    /// <summary>
    /// Two floats make 8 bytes: Min at offset 0 and Max at offset 4.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct LsrInfoMinMaxRelativeAcActivePowerLimit
    {
        public float Min;
        public float Max;
    }

    /// <summary>
    /// Versions must ascending, e. g. 1.1 -> 1.2 -> ...
    /// </summary>
    internal enum LsrVersion : int
    {
        /// <summary>
        /// Initial version
        /// </summary>
        Version1 = 1,
        /// <summary>
        /// Each value equals its version number, so versions compare numerically, e.g. Version6
        /// &gt;= Version5.
        /// </summary>
        Version2 = 2,
        Version3 = 3,
        Version4 = 4,
        Version5 = 5,
        Version6 = 6,
        Version7 = 7,
        Version8 = 8,
        Version9 = 9,
        Version10 = 10,
        Version11 = 11,
        Version12 = 12,
        Version13 = 13,
        Version14 = 14,
        Version15 = 15
    }

    #endregion
}
