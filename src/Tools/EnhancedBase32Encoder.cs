/*
 * Wraps a base encoder, built with a fixed default alphabet or a caller-supplied one and '='
 * padding, so that encoded text is upper-cased and split by dashes into groups of four characters,
 * and Decode removes those dashes before decoding.
 */
namespace LANRONIX.Tools
{
    using System;

    class EnhancedBase32Encoder : Base32Encoder
    {
        const string _DEF_ENCODING_TABLE = "ybndrfg8ejkmcpqxot1uwisza345h769";
        const char _DEF_PADDING = '=';

        public EnhancedBase32Encoder()
            : base(_DEF_ENCODING_TABLE, _DEF_PADDING)
        { }

        public EnhancedBase32Encoder(string encodingTable) : base(encodingTable, _DEF_PADDING) { }

        public override string Encode(byte[] input)
        {
            string result = base.Encode(input).ToUpperInvariant();
            // Dashes go after every fourth character: a 12-character result becomes
            // "ABCD-EFGH-IJKL", and an 8-character one becomes "ABCD-EFGH" with no trailing dash.
            int index = 4;
            while (index < result.Length)
            {
                result = result.Insert(index, "-");
                index += 5;
            }
            return result;
        }

        public override byte[] Decode(string data)
        {
            return base.Decode(data.Replace("-", "").ToUpperInvariant());
        }
    }
}
