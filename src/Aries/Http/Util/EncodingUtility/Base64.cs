/*
 * Thin wrappers over Convert's Base64 encoding with formatting options and decoding; decoding
 * invalid text throws FormatException.
 */
using System;

namespace Aries.Http.Util.EncodingUtility
{
    public static class Base64{
        public static string Encode(byte[] data, Base64FormattingOptions opts)
        {
            return Convert.ToBase64String(data, opts);
        }
        public static byte[] Decode(string data) {
            return Convert.FromBase64String(data);
        }
    }
}
