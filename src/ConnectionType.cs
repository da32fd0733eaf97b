/*
 * Lists the two ways a connection can be made: TCP or serial.
 */
namespace LANRONIX
{
    public enum ConnectionType
    {
        Tcp,
        Serial
    }
}
