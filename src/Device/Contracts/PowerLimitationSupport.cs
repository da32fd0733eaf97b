/*
 * Tells whether a device limits active power, apparent power, or neither.
 */
namespace LANRONIX.Device.Contracts
{
    enum PowerLimitationSupport
    {
        None = 0x00,
        ActivePower = 0x01,
        ApparentPower = 0x02
    }
}
