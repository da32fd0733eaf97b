/*
 * One-byte self-test command codes 0x01 to 0x07, from setting the state to reading a trip time.
 */
namespace LANRONIX.Device.Swr2
{
    internal enum GipSelfTestCommand : byte
    {
        SetState = 0x01,
        GetState = 0x02,
        GetValue = 0x03,
        GetActualNoOfParameters = 0x04,
        GetParameterWithIndex = 0x05,
        TriggerParameterTrip = 0x06,
        GetParameterTripTime = 0x07,
    }
}
