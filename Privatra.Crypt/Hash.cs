using System.Text;

namespace Privatra.Crypt
{
    /// <summary>
    /// MD5 of the UTF-8 text, as upper-case hex.
    /// </summary>
    public static class MD5
    {
        public static string Encrypt(string text)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                return Hex.ToHex(md5.ComputeHash(Encoding.UTF8.GetBytes(text)));
            }
        }
    }

    /// <summary>
    /// SHA-256 of the UTF-8 text, as upper-case hex (callers lower it where they need).
    /// </summary>
    public static class SHA256
    {
        public static string Encrypt(string text)
        {
            using (var sha = System.Security.Cryptography.SHA256.Create())
            {
                return Hex.ToHex(sha.ComputeHash(Encoding.UTF8.GetBytes(text)));
            }
        }
    }

    internal static class Hex
    {
        internal static string ToHex(byte[] bytes)
        {
            var sb = new StringBuilder(bytes.Length * 2);
            foreach (byte b in bytes)
            {
                sb.Append(b.ToString("X2"));
            }
            return sb.ToString();
        }
    }
}
