/*
 * Byte codes 1 to 6 for the voltage and frequency of each of the three phases. Each code has a
 * description under the same-named key in GipSelfTestMeasureLocalization. No member is zero, so a
 * default-initialized value is not a named measure.
 */
using LANRONIX.Resources;
using LANRONIX.Tools;

namespace LANRONIX.Device.Swr2
{
    internal enum GipSelfTestMeasure : byte
    {
        [LocalizableDescription( "VoltageL1", typeof( GipSelfTestMeasureLocalization ) )]
        VoltageL1 = 0x01,
        [LocalizableDescription( "VoltageL2", typeof( GipSelfTestMeasureLocalization ) )]
        VoltageL2 = 0x02,
        [LocalizableDescription( "VoltageL3", typeof( GipSelfTestMeasureLocalization ) )]
        VoltageL3 = 0x03,
        [LocalizableDescription( "FrequencyL1", typeof( GipSelfTestMeasureLocalization ) )]
        FrequencyL1 = 0x04,
        [LocalizableDescription( "FrequencyL2", typeof( GipSelfTestMeasureLocalization ) )]
        FrequencyL2 = 0x05,
        [LocalizableDescription( "FrequencyL3", typeof( GipSelfTestMeasureLocalization ) )]
        FrequencyL3 = 0x06
    }
}
