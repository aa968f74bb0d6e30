using System;
using System.IO;
using System.Security.Cryptography;

namespace Privatra.Crypt
{
    /// <summary>
    /// Encrypts and decrypts the product's data files. A file written by SaveEncryptFile is read
    /// back by GetDecryptStream (AES, CBC, PKCS7).
    /// </summary>
    public static class Crypt
    {
        // Placeholder key and IV: left zeroed, as the other copies of the project's keys are.
        private static readonly byte[] _dataA = new byte[32];
        private static readonly byte[] _dataB = new byte[16];

        /// <summary>
        /// Reads an encrypted file and returns its plain content, positioned at its start.
        /// A missing, damaged or wrongly keyed file throws.
        /// </summary>
        public static MemoryStream GetDecryptStream(string path)
        {
            return new MemoryStream(DecryptByte(File.ReadAllBytes(path)));
        }

        /// <summary>
        /// Encrypts the whole content of the stream (from its start, whatever its position) into
        /// the file. The file is replaced.
        /// </summary>
        public static void SaveEncryptFile(Stream stream, string path)
        {
            byte[] plain;
            if (stream is MemoryStream memory)
            {
                plain = memory.ToArray();
            }
            else
            {
                if (stream.CanSeek)
                {
                    stream.Position = 0;
                }
                using (var copy = new MemoryStream())
                {
                    stream.CopyTo(copy);
                    plain = copy.ToArray();
                }
            }
            File.WriteAllBytes(path, EncryptByte(plain));
        }

        /// <summary>
        /// Encrypts a plain file into dstPath; both paths may be the same file.
        /// </summary>
        public static void SaveEncryptFile(string srcPath, string dstPath)
        {
            byte[] plain = File.ReadAllBytes(srcPath);
            File.WriteAllBytes(dstPath, EncryptByte(plain));
        }

        /// <summary>
        /// True when the file is missing, empty or holds only zero bytes (a file the system left
        /// unwritten), so it can't be used.
        /// </summary>
        public static bool IsFilledZeroFile(string path)
        {
            try
            {
                if (!File.Exists(path))
                {
                    return true;
                }
                using (var fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    byte[] buffer = new byte[4096];
                    int read;
                    while ((read = fs.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        for (int i = 0; i < read; i++)
                        {
                            if (buffer[i] != 0)
                            {
                                return false;
                            }
                        }
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return true;
            }
        }

        /// <summary>
        /// True when the file can be decrypted.
        /// </summary>
        public static bool TryDecrypt(string path)
        {
            try
            {
                DecryptByte(File.ReadAllBytes(path));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        internal static byte[] EncryptByte(byte[] src)
        {
            using (var aes = Aes.Create())
            using (var encryptor = aes.CreateEncryptor(_dataA, _dataB))
            {
                return encryptor.TransformFinalBlock(src, 0, src.Length);
            }
        }

        internal static byte[] DecryptByte(byte[] src)
        {
            using (var aes = Aes.Create())
            using (var decryptor = aes.CreateDecryptor(_dataA, _dataB))
            {
                // A wrong key, a truncated or a zero-filled file throws CryptographicException here.
                return decryptor.TransformFinalBlock(src, 0, src.Length);
            }
        }
    }
}
