/*
 * Checks eight-character passwords that pack 40 bits, 5 per character: a 24-bit user id, a 3-bit
 * level and a 13-bit signature, scattered by fixed bit positions. VerifyPassword unpacks them, and
 * CalculateSignature recomputes the signature from a SHA-1 hash of the id, the level and the
 * shared secret. The password is accepted only when the two match. The SHA-1 instance is owned
 * here and released through Dispose.
 */
namespace LANRONIX.Tools
{
    using System.Security.Cryptography;
    using System;
    using System.Globalization;
    using System.Text;
    using IDisposable = System.IDisposable;

    public class UserPasswordProtection : IDisposable
    {
        private bool _disposed;
        private readonly string _sharedSecret;
        /// <summary>
        /// 32 characters, so each character's index is exactly 5 bits. The lookup is
        /// case-sensitive.
        /// </summary>
        private const string PwCharset = "ABCDEFGHJKMNPQRSTVWXYZ0123456789";
        private readonly SHA1CryptoServiceProvider _sha = new SHA1CryptoServiceProvider();

        public UserPasswordProtection(string sharedSecret)
        {
            _sharedSecret = sharedSecret;
        }

        private ushort CalculateSignature(uint userId, byte level)
        {
            // The hashed text is the low 24 bits of the id as eight decimal digits, then the
            // level, then the secret. For example, id 42 and level 3 give "000000423" followed by
            // the secret.
            var hashBytes = _sha.ComputeHash(Encoding.ASCII.GetBytes(string.Format(CultureInfo.InvariantCulture, "{0:D8}{1}{2}", userId & 0x00FFFFFF, level, _sharedSecret)));
            var hash = new UInt32[5];
            for (var i = 0; i < 0x14; i++)
            {
                // The 20 hash bytes are packed big-endian into five 32-bit words. Byte 5 lands in
                // word 1 at shift 8*(3-1)=16.
                hash[i / 0x4] |= (uint)hashBytes[i] << (0x8 * (3 - i % 0x4));
            }

            // Thirteen chosen hash bits form bits 0 to 12 of the signature, so it ranges from 0 to
            // 8191 and can be compared directly with the one read from the password.
            ushort result = (ushort)((hash[3] >> 0x4) & 0x1);
            result += (ushort)((hash[4] >> 0x1F & 0x1) << 0x1);
            result += (ushort)((hash[1] >> 0x10 & 0x1) << 0x2);
            result += (ushort)((hash[2] >> 0x7 & 0x1) << 0x3);
            result += (ushort)((hash[0] >> 0xC & 0x1) << 0x4);
            result += (ushort)((hash[3] >> 0x17 & 0x1) << 0x5);
            result += (ushort)((hash[1] >> 0x01 & 0x1) << 0x6);
            result += (ushort)((hash[2] >> 0x17 & 0x1) << 0x7);
            result += (ushort)((hash[4] >> 0x11 & 0x1) << 0x8);
            result += (ushort)((hash[0] >> 0x3 & 0x1) << 0x9);
            result += (ushort)((hash[3] >> 0x1D & 0x1) << 0xA);
            result += (ushort)((hash[1] >> 0x13 & 0x1) << 0xB);
            result += (ushort)((hash[2] >> 0x0D & 0x1) << 0xC);
            return result;
        }

        /// <summary>
        /// The out values are filled even when the result is false. Only the first eight characters
        /// are read, and any extra characters are ignored.
        /// </summary>
        public bool VerifyPassword(string password, out uint userId, out byte level)
        {
            // A password shorter than its eight characters is wrong.
            if (password.Length < 0x8)
            {
                userId = 0;
                level = 0;
                return false;
            }

            ulong info = 0;
            for (int i = 0; i < 0x8; i++)
            {
                // Character i supplies bits 5i to 5i+4, so the first character holds the lowest
                // bits. A leading 'B' (index 1) sets info bit 0.
                info += (ulong)PwCharset.IndexOf(password.ToCharArray()[i]) << (0x5 * i);
            }

            // Each line moves one info bit into one id bit. Together with the level and signature
            // mappings, all 40 info bits are used exactly once.
            userId = (uint)((info >> 0x8) & 0x1);
            userId |= (uint)((info >> 0x26 & 0x1) << 0x1);
            userId |= (uint)((info >> 0x18 & 0x1) << 0x2);
            userId |= (uint)((info >> 0x2 & 0x1) << 0x3);
            userId |= (uint)((info >> 0xF & 0x1) << 0x4);
            userId |= (uint)((info >> 0xA & 0x1) << 0x5);
            userId |= (uint)((info >> 0xB & 0x1) << 0x6);
            userId |= (uint)((info >> 0x4 & 0x1) << 0x7);
            userId |= (uint)((info >> 0x22 & 0x1) << 0x8);
            userId |= (uint)((info >> 0x1E & 0x1) << 0x9);
            userId |= (uint)((info >> 0x14 & 0x1) << 0xA);
            userId |= (uint)((info >> 0xC & 0x1) << 0xB);
            userId |= (uint)((info & 0x1) << 0xC);
            userId |= (uint)((info >> 0x21 & 0x1) << 0xD);
            userId |= (uint)((info >> 0x20 & 0x1) << 0xE);
            userId |= (uint)((info >> 0x12 & 0x1) << 0xF);
            userId |= (uint)((info >> 0x9 & 0x1) << 0x10);
            userId |= (uint)((info >> 0x3 & 0x1) << 0x11);
            userId |= (uint)((info >> 0x27 & 0x1) << 0x12);
            userId |= (uint)((info >> 0x19 & 0x1) << 0x13);
            userId |= (uint)((info >> 0x25 & 0x1) << 0x14);
            userId |= (uint)((info >> 0xD & 0x1) << 0x15);
            userId |= (uint)((info >> 0x1C & 0x1) << 0x16);
            userId |= (uint)((info >> 0x17 & 0x1) << 0x17);

            level = (byte)((info >> 0x1F & 0x1));
            level += (byte)((info >> 0x6 & 0x1) << 0x1);
            level += (byte)((info >> 0x16 & 0x1) << 0x2);

            var signature = (ushort)((info >> 0x24) & 0x1);
            signature += (ushort)((info >> 0x1A & 0x1) << 0x1);
            signature += (ushort)((info >> 0xE & 0x1) << 0x2);
            signature += (ushort)((info >> 0x5 & 0x1) << 0x3);
            signature += (ushort)((info >> 0x11 & 0x1) << 0x4);
            signature += (ushort)((info >> 0x10 & 0x1) << 0x5);
            signature += (ushort)((info >> 0x1D & 0x1) << 0x6);
            signature += (ushort)((info >> 0x23 & 0x1) << 0x7);
            signature += (ushort)((info >> 0x15 & 0x1) << 0x8);
            signature += (ushort)((info >> 0x1 & 0x1) << 0x9);
            signature += (ushort)((info >> 0x1B & 0x1) << 0xA);
            signature += (ushort)((info >> 0x13 & 0x1) << 0xB);
            signature += (ushort)((info >> 0x7 & 0x1) << 0xC);
            // The signature is recomputed from the decoded id and level, so changing any of these
            // bits in the password makes the check fail unless the signature bits are changed to
            // match.
            var calculatedSignature = CalculateSignature(userId, level);
            return signature == calculatedSignature;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only an explicit Dispose releases the SHA-1 object. The finalizer path passes false and
        /// leaves managed objects alone, and _disposed makes repeated calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    _sha.Dispose();
                }

                _disposed = true;
            }
        }

        ~UserPasswordProtection()
        {
            Dispose(false);
        }
    }
}
