using System;
using System.Collections.Generic;
using System.Net;
using System.Text;

namespace Privatra.Binary.Encoder
{
    /// <summary>
    /// This class encodes data to a byte array using the Basic Encoding Rules standard
    /// </summary>
    public class BerEncoder
    {
        /// <summary>
        /// Encode data to bytes using Basic Encoding Rules
        /// </summary>
        /// <param name="data">Any data type to encode</param>
        /// <returns>Encoded bytes, null will be returned if the data is null; an ArgumentException is thrown if the type is not supported</returns>
        public static byte[] Encode(Object data)
        {
            // Null gives null rather than an exception, so callers must check the result before
            // using it.
            if (data == null)
            {
                return null;
            }
            else if (data is int)
            {
                return Encode((int)data);
            }
            else if (data is string)
            {
                return Encode((string)data);
            }
            else if(data is ObjectId)
            {
                return Encode((ObjectId)data);
            }
            else if (data is IPAddress)
            {
                return Encode((IPAddress)data);
            }
            else if (data is TimeSpan)
            {
                return Encode((TimeSpan)data);
            }
            else
            {
                // Only int, string, ObjectId, IPAddress and TimeSpan are dispatched; any other
                // type, including other numeric types such as long or uint, ends here.
                throw new ArgumentException();
            }
        }

        public static byte[] Encode(int data)
        {
            // Returns the minimal two's-complement-free hex bytes: 300 becomes 01 2C, 0 becomes
            // 00, and -1 becomes FF FF FF FF.
            byte[] byteData = Converter.GetBytes(data);
            return CreateBerBytes(Tag.Integer, byteData);
        }
        public static byte[] Encode(string data)
        {
            if (data == null)
            {
                return null;
            }
            // Characters outside ASCII are replaced by the encoder's substitute byte, so the
            // length counts bytes, not characters.
            byte[] byteData = System.Text.Encoding.ASCII.GetBytes(data);
            return CreateBerBytes(Tag.OctetString, byteData);
        }
        public static byte[] Encode(ObjectId data)
        {
            if (data == null)
            {
                return null;
            }
            byte[] byteData = data.ToBinary();
            return CreateBerBytes(Tag.ObjectIdentifier, byteData);
        }
        public static byte[] Encode(IPAddress data)
        {
            if (data == null)
            {
                return null;
            }
            // IPv4 gives 4 bytes and IPv6 gives 16 under the same tag.
            byte[] byteData = data.GetAddressBytes();
            return CreateBerBytes(Tag.IpAddress, byteData);
        }
        /// <summary>
        /// Example: 1.5 s is 1500 ms, 1500 / 10 = 150, giving bytes 96. Convert.ToInt32 rounds
        /// halves to even and throws OverflowException past the int range.
        /// </summary>
        public static byte[] Encode(System.TimeSpan data)
        {
            // time spann is encoded as: 1/100 seconds
            // to get this value we have to divide the total milliseconds through ten and round
            byte[] byteData = Converter.GetBytes(Convert.ToInt32(data.TotalMilliseconds / 10));
            return CreateBerBytes(Tag.TimeTicks, byteData);
        }

        protected static byte[] CreateBerBytes(Tag type, byte[] value)
        {
            return CreateBerBytes((byte)type, value);
        }
        /// <summary>
        /// Output layout is always tag byte, then length bytes, then the value itself, in that
        /// order.
        /// </summary>
        protected static byte[] CreateBerBytes(byte type, byte[] value)
        {
            // Initialize the total bytes array to return
            List<byte> totalData = initBytes(type);

            //now get the length bytes and add them
            byte[] lengthData = getLengthByte(value.Length);
            totalData.AddRange(lengthData);

            //and finally the whole data field
            totalData.AddRange(value);
            return totalData.ToArray();
        }
        private static List<byte> initBytes(byte type)
        {
            return new List<byte>() { type };
        }
        public static byte[] getLengthByte(int length)
        {
            // Short form: lengths 0 to 127 fit in one byte with the high bit clear.
            if (length < 128)
            {
                return new byte[] { System.Convert.ToByte(length) };
            }
            // Long form: the first byte holds 0x80 plus the count of length bytes. Example: 200
            // gives lengthBytes C8, the count 1 becomes 81, so the result is 81 C8.
            byte[] lengthBytes = Converter.GetBytes(length);
            byte[] headerSize = Converter.GetBytes(lengthBytes.Length);
            headerSize[0] |= 0x80;
            List<byte> returnBytes = new List<byte>(headerSize);
            returnBytes.AddRange(lengthBytes);
            return returnBytes.ToArray();
        }
    }
}
