using System;
using System.Collections.Generic;
using System.Text;

namespace Privatra.Binary.Encoder
{
    /// <summary>
    /// Converts any data to byte arrays
    /// </summary>
    internal class Converter
    {
        public static byte[] GetBytes(int value)
        {
            // Formatting an int as hex prints negatives as their full 32-bit pattern, so negatives
            // always take four bytes.
            string hexString = String.Format("{0:x}", value);
            // A leading zero is prepended for odd digit counts so the string always splits into
            // whole bytes, e.g. "12c" becomes "012c".
            if (0 < (hexString.Length %2))
            {
                // string has to be of bytes, fill with 0 if not
                hexString = "0" + hexString;
            }
            return GetBytes(hexString);
        }
        public static byte[] GetBytes(string byteString)
        {
            List<byte> bytes = new List<byte>();
            // Conversion stops at the first pair that is not valid hex, or at a trailing single
            // character, and the bytes read so far are returned.
            try
            {
                for (int i = 0; i < byteString.Length; i += 2)
                {
                    bytes.Add(Convert.ToByte(byteString.Substring(i, 2), 16));
                }
            }
            catch
            {
                return bytes.ToArray();
            }
            return bytes.ToArray();
        }

        /// <summary>
        /// gets an BER encoded base 128 byte array
        /// </summary>
        /// <param name="value">uint value to encode</param>
        /// <returns>BER encoded byte array</returns>
        public static byte[] GetBytes(uint value)
        {
            List<byte> encodedBytes = new List<byte>();
            try
            {
                do
                {
                    // Seven bits are taken per step from the low end, so the list is built least
                    // significant first.
                    encodedBytes.Add(System.Convert.ToByte((value & 0x7f)));
                    value = (value >> 7);
                } while (value != 0);
                // ok now we have got all bytes already.
                // last bytes is in array (encodedBytes[0]) as it is
                // first bytes has to be masked with 0x80
                // all bytes in between one is already a base 128 value

                // any additional byte is at the end
                // a masking here is necessary except on the first one
                if (1 < encodedBytes.Count)
                {
                    for (int i = 1; i < encodedBytes.Count; ++i)
                    {
                        // Every byte except the last one sent gets the continuation bit. Example:
                        // 300 gives 2C, 02, then 2C, 82, and reversed 82 2C.
                        encodedBytes[i] += 0x80;
                    }
                }
                //we have to pass them in the right order
                encodedBytes.Reverse();
            }
            catch
            {
                // do nothing
            }

            return encodedBytes.ToArray();
        }
    }
}
