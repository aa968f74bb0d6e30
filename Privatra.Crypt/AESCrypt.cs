using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Privatra.Crypt
{
    /// <summary>
    /// Encrypts and decrypts files with a password (AES, CBC, PKCS7). The key is the SHA-256 of
    /// the password, the IV its MD5. The methods return 0 on success and a negative value on failure.
    /// </summary>
    public static class AESCrypt
    {
        // Placeholder password of the mailed backup logs, in the form of the project's other ones.
        private const string MAIL_AES_PASS = "<MAIL_AES_PASSWORD>";

        public static int Encrypt(string srcPath, string dstPath, string password)
        {
            return transform(srcPath, dstPath, password, true);
        }

        public static int Decrypt(string srcPath, string dstPath, string password)
        {
            return transform(srcPath, dstPath, password, false);
        }

        /// <summary>
        /// Decrypts the cloud connection file; callers pass an empty password.
        /// </summary>
        public static int DecryptCloudConnectInfo(string srcPath, string dstPath, string password)
        {
            return transform(srcPath, dstPath, password, false);
        }

        /// <summary>
        /// Encrypts a log file before it is mailed.
        /// </summary>
        public static int EncryptMail(string srcPath, string dstPath)
        {
            return transform(srcPath, dstPath, MAIL_AES_PASS, true);
        }

        private static int transform(string srcPath, string dstPath, string password, bool encrypt)
        {
            try
            {
                byte[] src = File.ReadAllBytes(srcPath);
                byte[] pass = Encoding.UTF8.GetBytes(password ?? string.Empty);
                byte[] key;
                byte[] iv;
                using (var sha = System.Security.Cryptography.SHA256.Create())
                {
                    key = sha.ComputeHash(pass);
                }
                using (var md5 = System.Security.Cryptography.MD5.Create())
                {
                    iv = md5.ComputeHash(pass);
                }

                byte[] dst;
                using (var aes = Aes.Create())
                using (var transform = encrypt ? aes.CreateEncryptor(key, iv) : aes.CreateDecryptor(key, iv))
                {
                    dst = transform.TransformFinalBlock(src, 0, src.Length);
                }
                File.WriteAllBytes(dstPath, dst);
                return 0;
            }
            catch (Exception)
            {
                return -1;
            }
        }
    }
}
