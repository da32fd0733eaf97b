/*
 * Tells the second-generation string inverter apart from every other kind.
 */
namespace LANRONIX.Device
{
    internal enum InverterGeneration
    {
        StringInverterSecondGeneration,
        Other,
    }
}
