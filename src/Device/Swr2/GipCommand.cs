/*
 * One-byte protection command codes 0x01 to 0x0A, running from setting the configuration state to
 * saving parameters.
 */
namespace LANRONIX.Device.Swr2
{
    internal enum GipCommand : byte
    {
        SetConfigState = 0x01,
        IsInConfigState = 0x02,
        GetApiInfo = 0x03,
        GetRanges = 0x04,
        GetMaxNoOfParameters = 0x05,
        GetActualNoOfParameters = 0x06,
        GetParameterWithIndex = 0x07,
        ClearParameters = 0x08,
        AddParameter = 0x09,
        SaveParameters = 0x0A,
    }
}
