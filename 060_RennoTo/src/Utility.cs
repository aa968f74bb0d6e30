/*
 * Converts between strings or integers and fixed-length byte fields for the binary command format,
 * always using big-endian order for integers, and adds two small URL helpers for proxy lookup and
 * scheme detection. The command classes use StringToByte and int32ToByte to build responses, and
 * ByteToString and ByteToInt32 to read received commands.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using TALTEREL;

namespace RennoTo
{
    /// <summary>
    /// ユーティリティー
    /// </summary>
    public static class Utility
    {
        /// <summary>
        /// 文字列をバイト配列に変換します
        /// </summary>
        /// <param name="Length">バイト配列長</param>
        /// <param name="codename">変換コードネーム</param>
        /// <param name="strValue">値</param>
        /// <returns>変換したバイト配列</returns>
        public static byte[] StringToByte(int Length, string codename, string strValue)
        {
            // ■ メソッドの引数バリデーションチェック
            // String型変数はメソッドの引数若しくは、実行中のクラス内のプロパティ等から参照しており、
            // nullチェックはメソッド自体を呼び出していることにより不要（呼び出しもとが保証）
            byte[] byteValue = Enumerable.Repeat<byte>(0, Length).ToArray();

            // codename must be an encoding name that Encoding.GetEncoding accepts, otherwise this
            // line throws.
            var valuebyte = UnicodeEncoding.GetEncoding(codename).GetBytes(strValue);
            // The field is zero-filled and its length is fixed. A longer encoded string is cut at
            // Length bytes, which can split a multi-byte character, and a shorter one is padded
            // with zeros, for example "UPSC" in 4 bytes fills the field exactly.
            for (int i = 0; i < byteValue.Length && i < valuebyte.Length; ++i)
            {
                byteValue[i] = valuebyte[i];
            }
            return byteValue;
        }

        /// <summary>
        /// byte配列を文字列に変換します
        /// </summary>
        /// <param name="Length">変換するbyte列の長さ</param>
        /// <param name="index">変換開始位置</param>
        /// <param name="codename">変換コードネーム</param>
        /// <param name="byteValue">変換元byte配列</param>
        /// <returns>受け取った byte配列を文字列に変換() 前後のNULL文字除去</returns>
        public static string ByteToString(int Length, int index, string codename, byte[] byteValue)
        {
            byte[] value = new byte[Length];
            // index plus Length must lie within byteValue, otherwise Array.Copy throws an
            // ArgumentException.
            Array.Copy(byteValue, index, value, 0, Length);
            // Only NUL characters at either end are removed, so zero padding disappears while
            // spaces and inner NULs are kept.
            return UnicodeEncoding.GetEncoding(codename).GetString(value).Trim('\0');
        }

        /// <summary>
        /// byte配列をint値に変換します
        /// </summary>
        /// <param name="Length">byte配列の長さ</param>
        /// <param name="index">数値変換をする配列のindex</param>
        /// <param name="byteValue">変換元byte配列</param>
        /// <returns>変換後の数値</returns>
        /// <remarks> バイナリビッグエンディアン固定</remarks>
        public static int ByteToInt32(int Length, int index, byte[] byteValue)
        {
            byte[] value = new byte[Length];
            Array.Copy(byteValue, index, value, 0, Length);
            // The bytes are read as big-endian. On a little-endian host they are reversed first,
            // so 00 00 01 02 becomes 258.
            if (BitConverter.IsLittleEndian)
            {
                value = (from bytedata in value
                         select bytedata).Reverse().ToArray();
            }
            // BitConverter.ToInt32 needs at least four bytes, so a Length below 4 throws here.
            return BitConverter.ToInt32(value, 0);
        }

        /// <summary>
        /// int32値をバイト配列に変換します
        /// </summary>
        /// <param name="Length">byte配列の長さ</param>
        /// <param name="intValue">数値</param>
        /// <returns>変換後のアレイ</returns>
        /// <remarks> バイナリビッグエンディアン固定</remarks>
        public static byte[] int32ToByte(int Length, int intValue)
        {
            byte[] byteValue = Enumerable.Repeat<byte>(0, Length).ToArray<byte>();
            byte[] value = BitConverter.GetBytes(intValue);
            // Reversing on a little-endian host gives big-endian output, for example 258 becomes
            // 00 00 01 02.
            if (BitConverter.IsLittleEndian)
            {
                value = (from bytedata in value
                         select bytedata).Reverse().ToArray();
            }
            // A Length above 4 leaves trailing zeros after the value. A Length below 4 keeps only
            // the high-order bytes.
            for (int i = 0; i < byteValue.Length && i < value.Length; ++i)
            {
                byteValue[i] = value[i];
            }
            return byteValue;
        }

        /// <summary>
        /// 指定したURIに対して使用されるプロキシを取得する
        /// </summary>
        /// <param name="requestUriString">URI</param>
        /// <returns>プロキシのURI</returns>
        internal static Uri GetProxy(string requestUriString)
        {
            try
            {
                // An invalid URI string makes Create throw, and the catch then returns null.
                var request = (HttpWebRequest)WebRequest.Create(requestUriString.Trim());

                do
                {
                    var proxyURI = request.Proxy;

                    // When the proxy for the URI is the URI itself, no proxy applies and the
                    // method falls through to return null. The loop body runs only once, because
                    // it either breaks or returns.
                    if (proxyURI.GetProxy(request.RequestUri) == new Uri(requestUriString.Trim()))
                    {
                        // プロキシが存在しない場合
                        break;
                    }

                    // Otherwise the proxy address is returned as a new absolute Uri.
                    return new Uri(proxyURI.GetProxy(request.RequestUri).AbsoluteUri);
                }
                while (true);

                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }


        /// <summary>
        /// 文字列がhttpsであるかどうかを判定します
        /// </summary>
        /// <param name="url">URL文字列</param>
        /// <returns>true:Https  false:Https以外</returns>
        internal static bool IsHttps(string url)
        {
            return !url.StartsWith("http://", StringComparison.OrdinalIgnoreCase);
        }
    }
}
