using System;

namespace LANRONIX.Device
{
    /// <summary>
    /// The serial number read from the device is not valid.
    /// </summary>
    [Serializable]
    public class InvalidSerialNoException : Exception
    {
        public InvalidSerialNoException(string message)
            : base(message)
        {
        }
    }
}
