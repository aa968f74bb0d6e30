/*
 * Encrypts or decrypts a whole file into another file with AES using a 128-bit block, CBC mode and
 * PKCS7 padding, and the caller's key and IV. Both methods read the input in 1024-byte chunks and
 * push each chunk through a CryptoStream that writes to the output file. They share no state, so
 * decryption only works when the same key and IV are supplied again. Each returns 0 on success and
 * -1 if any exception occurs.
 */
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.IO;

namespace BRIROREN.Proc
{
    /// <summary>暗号化クラスです</summary>
    public static class Cryptor
    {
        /// <summary>ファイルを暗号化します</summary>
        /// <param name="filepath">ファイルパス</param>
        /// <param name="outfilepath">出力ファイルパス</param>
        /// <param name="aesKey">AES Key</param>
        /// <param name="aesIV">AES IV</param>
        /// <returns>処理結果</returns>
        public static int Encrypt(string filepath, string outfilepath, byte[] aesKey, byte[] aesIV)
        {
            // ret stays 0 unless an exception reaches the catch, which sets -1; callers get no
            // other code and no exception detail.
            int ret = 0;
            FileStream fs = null;

            try
            {
                /// AESマネージオブジェクト作成
                AesCryptoServiceProvider aes = new AesCryptoServiceProvider();
                // The 128-bit block size makes the IV 16 bytes; assigning Key afterwards sets the
                // key size from the array's length.
                aes.BlockSize = 128;
                aes.KeySize = 128;
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;

                // An IV or key of a length AES rejects throws here, and the catch turns that into
                // -1.
                aes.IV = aesIV;
                aes.Key = aesKey;

                /// 暗号化
                ICryptoTransform enc = aes.CreateEncryptor();
                // FileMode.Create makes a new output file or truncates an existing one.
                fs = new FileStream(outfilepath, FileMode.Create, FileAccess.Write);
                CryptoStream cs = new CryptoStream(fs, enc, CryptoStreamMode.Write);
                FileStream infs = new FileStream(filepath, FileMode.Open, FileAccess.Read);

                byte[] bytes = new byte[1024];
                int readLen;
                while ((readLen = infs.Read(bytes, 0, bytes.Length)) > 0)
                {
                    cs.Write(bytes, 0, readLen);
                }

                infs.Close();
                // Closing the CryptoStream writes the final padded block and also closes fs. A
                // 1000-byte input becomes 63 blocks, 1008 bytes. A 1024-byte input gains a whole
                // padding block and becomes 1040 bytes.
                cs.Close();
                enc.Dispose();

                if (fs != null)
                {
                    fs.Close();
                }

                aes.Clear();
            }
            catch
            {
                if (fs != null)
                {
                    fs.Close();
                }

                ret = -1;
            }
            return ret;
        }/// end of Encrypt

        /// <summary>ファイルを複合化します</summary>
        /// <param name="filepath">ファイルパス</param>
        /// <param name="outfilepath">出力ファイルパス</param>
        /// <param name="aesKey">AES Key</param>
        /// <param name="aesIV">AES IV</param>
        /// <returns>処理結果</returns>
        public static int Decrypt(string filepath, string outfilepath, byte[] aesKey, byte[] aesIV)
        {
            int ret = 0;
            FileStream fs = null;

            try
            {
                /// AESマネージオブジェクト作成
                AesCryptoServiceProvider aes = new AesCryptoServiceProvider();
                aes.BlockSize = 128;
                aes.KeySize = 128;
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                
                aes.IV = aesIV;
                aes.Key = aesKey;

                /// 復号化
                FileStream fsForDec = new FileStream(filepath, FileMode.Open, FileAccess.Read);
                ICryptoTransform dec = aes.CreateDecryptor();
                fs = new FileStream(outfilepath, FileMode.Create, FileAccess.Write);
                CryptoStream cs = new CryptoStream(fs, dec, CryptoStreamMode.Write);
                byte[] decbytes = new byte[1024];
                int readLen;
                while ((readLen = fsForDec.Read(decbytes, 0, decbytes.Length)) > 0)
                {
                    cs.Write(decbytes, 0, readLen);
                }

                fsForDec.Close();
                // Closing here processes the last block and strips the PKCS7 padding; a wrong key
                // or IV, or a truncated input, usually makes this throw, which yields -1.
                cs.Close();
                dec.Dispose();

                if (fs != null)
                {
                    fs.Close();
                }

                aes.Clear();
            }
            catch
            {
                if (fs != null)
                {
                    fs.Close();
                }

                ret = -1;
            }
            return ret;
        }/// end of Decrypt
    }/// end of class Cryptor
}
