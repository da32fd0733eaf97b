using System;
using System.Linq;
using System.Text;

namespace LANRONIX.Device
{
    /// <summary>
    /// Serial number stored as NUL-terminated ASCII text, e.g. "90342JFE1000B". Only letters and
    /// digits are valid, so the text is safe in a file name.
    /// </summary>
    public class SerialNoNew : SerialNo
    {
        readonly string _text;

        /// <exception cref="InvalidSerialNoException">The text holds other characters.</exception>
        public SerialNoNew(byte[] data)
        {
            int length = Array.IndexOf(data, (byte)0);
            _text = Encoding.ASCII.GetString(data, 0, length < 0 ? data.Length : length);

            if (!_text.All(char.IsLetterOrDigit))
            {
                throw new InvalidSerialNoException("Invalid serial number.");
            }
        }

        public override string ToString()
        {
            return _text;
        }
    }
}
