/*
 * Declares two read-write property sets for parameter memory, one with stage-2 voltage and
 * frequency limits and their times, one with restart limits after an error; an implementer must
 * accept assignment of every property.
 */
namespace LANRONIX.Device.Swr1
{
    /// <summary>
    /// Parammemory with DNP3 support, Fu1216_x
    /// </summary>
    internal interface IAvrEeprom408
    {
        ushort VoltageLowerTime { get; set; }
        /// <summary>
        /// Lower voltage limits are byte while upper ones are ushort, so a lower limit can only
        /// hold 0 to 255.
        /// </summary>
        byte VoltageLowerStage2 { get; set; }
        ushort VoltageLowerStage2Time { get; set; }

        ushort VoltageUpperTime { get; set; }
        ushort VoltageUpperStage2 { get; set; }
        ushort VoltageUpperStage2Time { get; set; }

        ushort FrequencyLowerTime { get; set; }
        float FrequencyLowerStage2 { get; set; }
        ushort FrequencyLowerStage2Time { get; set; }
        ushort FrequencyUpperTime { get; set; }
    }

    /// <summary>
    /// Parammemory with "wake-up-on-grid" support
    /// </summary>
    internal interface IAvrEeprom414
    {
        ushort RestartTimeAfterError { get; set; }
        byte RestartVoltageLower { get; set; }
        ushort RestartVoltageUpper { get; set; }
        float RestartFrequencyLower { get; set; }
        float RestartFrequencyUpper { get; set; }
    }
}
