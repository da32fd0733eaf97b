/*
 * GIP API versions 1 to 5, stored as 16-bit values.
 */
namespace LANRONIX.Device.Swr2
{
	public enum GipApiVersion : ushort
    {
        Version1 = 1,
        Version2 = 2,
        Version3 = 3,
        Version4 = 4,
        Version5 = 5,
    }
}
