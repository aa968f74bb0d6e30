/*
 * Extends IPAddress with ordering and a stricter dotted-quad parser for IPv4 text. Comparison
 * packs the four address bytes into an unsigned 32-bit number, and the static Compare places null
 * before any address. TryParse with a ref string checks for four dot-separated decimal parts,
 * rebuilds the text from the parsed numbers and writes the normalized form back; the other parse
 * helpers delegate to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace TALTEREL
{
	public class IPAddressEx : IPAddress, IComparable
	{
        // Constructor Wrappers

        public IPAddressEx(byte[] address) : base(address) { }
        public IPAddressEx(long newAddress) : base(newAddress) { }
        public IPAddressEx(byte[] address,long scopeid) : base(address, scopeid) { }
        /// <summary>
        /// Copies the bytes of another address, so any IPAddress can be wrapped for comparison.
        /// </summary>
        public IPAddressEx(IPAddress address) : base(address != null ? address.GetAddressBytes() : null) { }

        int IComparable.CompareTo(object obj)
        {
            return CompareTo(obj as IPAddressEx);
        }

        public int CompareTo(IPAddressEx target)
        {
            byte[] address = GetAddressBytes();
            byte[] bytes = target.GetAddressBytes();
            UInt32 selfValue = (UInt32)address[0] << (8 * 3) | (UInt32)address[1] << (8 * 2) | (UInt32)address[2] << (8 * 1) | (UInt32)address[3] << (8 * 0);
            UInt32 targetValue = (UInt32)bytes[0] << (8 * 3) | (UInt32)bytes[1] << (8 * 2) | (UInt32)bytes[2] << (8 * 1) | (UInt32)bytes[3] << (8 * 0);

            return selfValue.CompareTo(targetValue);
        }

        public static int Compare(IPAddressEx a, IPAddressEx b)
        {
            // Null sorts before any address, and two nulls compare equal.
            if ((null != a) && (null != b))
            {
                return a.CompareTo(b);
            }
            else if ((null != a) && (null == b))
            {
                return 1;
            }
            else if ((null == a) && (null != b))
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Hides IPAddress.Parse so callers get an IPAddressEx; the parsing rules and exceptions
        /// are those of IPAddress.Parse.
        /// </summary>
        public static new IPAddressEx Parse(string ipString)
        {
            return new IPAddressEx(IPAddress.Parse(ipString));
        }

        public static bool TryParse(string ipString, out IPAddressEx address)
        {
            // Works on a local copy, so the normalized text is discarded and only the parsed
            // address reaches the caller.
            string tmp = ipString != null ? string.Copy(ipString) : null;
            return TryParse(ref tmp, out address);
        }
      
        public static bool TryParse(ref string ipString, out IPAddressEx address)
        {
            address = null;

            try
            {
                IPAddress work;
                List<string> addrArray = new List<string>();

                //Nullとか空文字列
                if (!string.IsNullOrEmpty(ipString))
                {
                    // The split stops at four parts, so "1.2.3.4.5" leaves "4.5" in the last part,
                    // which int.Parse rejects with an exception caught below.
                    string[] array = ipString.Split(new char[] { '.' }, 4);
                    

                    // 4区画になってないとき
                    if (array.Length < 4)
                    {
                        // Fewer than four parts, as in "1.2.3", fail.
                        return false;
                    }

                    // 0-255 以外をはじく
                    foreach (string value in array)
                    {
                        // Non-numeric parts throw and end in the catch. int.Parse accepts
                        // surrounding whitespace and leading zeros, so " 010" is read as 10.
                        int num = int.Parse(value);
                        if (0 > num || 255 < num)
                        {
                            return false;
                        }
                        else
                        {
                            addrArray.Add(num.ToString());
                        }
                    }
                    // IPv4 表現を作成
                    work = IPAddress.Parse(string.Join(".", addrArray.ToArray()));
                    // The caller's string is replaced with the normalized form only on success; on
                    // failure it is left as passed.
                    ipString = work.ToString();
                    address = new IPAddressEx(work);
                    return true;

                }
            }
            catch { }

            return false;
        }

        /// <summary>
        /// IPアドレスが正しいかチェックし、足りていない場合、補完したものを返します
        /// </summary>
        /// <param name="ipString"></param>
        /// <returns>
        /// true : 補完済みのIPアドレス false : ""
        /// </returns>
        public static bool CheckIpAddressString(ref string ipString)
        {
            IPAddressEx address;

            // On success ipString holds the normalized address; on failure it is left unchanged,
            // not emptied.
            return TryParse(ref ipString, out address);
        }
    }
}
