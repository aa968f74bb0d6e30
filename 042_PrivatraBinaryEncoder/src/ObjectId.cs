using System;
using System.Collections.Generic;
using System.Text;

namespace Privatra.Binary.Encoder
{
    public class ObjectId
    {
        /// <summary>
        /// The idstring will be of the form 1 followed by a sequence of decimal numbers with '.' as separator e.g. "1.255.67.123"
        /// </summary>
        public string IdString
        {
            set
            {
                if(value == null)
                {
                    // Null is stored as an empty string so IdArray never splits null.
                    value = string.Empty;
                }
                _idString = value;
            }
            get
            {
                if(_idString == null)
                {                    
                    _idString = string.Empty;
                }
                return _idString;
            }
        }
        /// <summary>
        /// gets an array for every decimal number of the id
        /// </summary>
        public uint[] IdArray
        {
            get
            {
                // An empty string splits into one empty part, which fails to parse and yields an
                // empty array.
                string[] idStringSplitted = IdString.Split(new char[] { '.' });
                List < uint > idArray = new List<uint>();
                try
                {
                    foreach (String tmpString in idStringSplitted)
                    {
                        // Any part that is not a non-negative integer within uint range makes the
                        // whole array empty, not partial.
                        idArray.Add(uint.Parse(tmpString));
                    }
                    return idArray.ToArray();
                }
                catch
                {
                    return new uint[0];
                }
            }
        }

        private string _idString = string.Empty;

        public ObjectId(string idstring)
        {
            IdString = idstring;
        }
        /// <summary>
        /// returns the BER (Basic Encoding Rules) encoded ID
        /// </summary>
        /// <remarks>
        /// We do not differ between universal, application, context and private classes and the transmitted package type
        /// </remarks>
        /// <returns></returns>
        public byte[] ToBinary()
        {
            List<byte> binaryId = new List<byte>();
            uint[] tmpArray = IdArray;
            // Fewer than two components, including an unparsable id, yields an empty byte array,
            // which is still encoded with a zero length.
            if (tmpArray.Length < 2)
            {
                return binaryId.ToArray();
            }
            // the first byte is constructed from the first two ids
            // remember to make no differences for the class and type bites
            binaryId.Add((byte)(tmpArray[0] * 40 + tmpArray[1]));
            // now we have to encode the following bytes to base 128 ids
            for (int i = 2; i < tmpArray.Length; ++i)
            {
                binaryId.AddRange(Converter.GetBytes(tmpArray[i]));
            }
            return binaryId.ToArray();
        }
    }
}
