/*
 * Writes a text document to a file encrypted with DES and reads such a file back into a string,
 * and separately encrypts an existing file in place with a DES key derived from a password string.
 * The save and load methods share one static DES provider and take the key and IV from the caller,
 * so a file only decrypts with the same key and IV that saved it. Text is stored as UTF-16 bytes
 * in both directions. A private helper resizes a byte array by copying or XOR-folding its bytes.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace BRIROREN
{
    /// <summary>
    /// PCT暗号化クラス
    /// </summary>
    class ClsBRIRORENCrypt
    {
        #region フィールド

        /// <summary>
        /// DESクラス
        /// </summary>
        private static DESCryptoServiceProvider _DES =
            new DESCryptoServiceProvider();

        #endregion

        #region メソッド

        /// <summary>
        /// ファイルを暗号化して保存処理
        /// </summary>
        /// <param name="filePath">保存するパス</param>
        /// <param name="document">保存書類テキスト</param>
        /// <param name="desKey">DES暗号化キー</param>
        /// <param name="desIV">DES暗号化初期化ベクター</param>
        /// <returns>処理成否</returns>
        public static bool SaveEncryptBRIRORENFile(string filePath,string document,byte[] desKey,byte[] desIV)
        {
            // The result starts true and only the catch clears it, so any exception from creating
            // the file, a key or IV of the wrong size, or writing is reported as false instead of
            // being thrown.
            bool ret = true;
            try
            {
                // File.Create truncates an existing file or makes a new one; the inner
                // CryptoStream is disposed first, which writes the final padded block before the
                // file closes.
                using (FileStream fs = File.Create(filePath))
                {
                    fs.SetLength(0);

                    // 暗号化ストリームを作成
                    using (CryptoStream crStream = new CryptoStream(
                        fs, _DES.CreateEncryptor(desKey, desIV), CryptoStreamMode.Write))
                    {
                        // Encoding.Unicodeを使用することによって2byte文字等に対応
                        crStream.Write(
                            Encoding.Unicode.GetBytes(document),
                            0,
                            Encoding.Unicode.GetByteCount(document));
                    }
                }
            }
            catch (Exception)
            {
                ret = false;       
            }

            return ret;
        }


        /// <summary>
        /// ファイルを読込んで復号化処理
        /// </summary>
        /// <param name="filepath">読込むファイルパス</param>
        /// <param name="document">＜返却＞保存書類</param>
        /// <returns>処理成否</returns>
        public static bool LoadDecryptBRIRORENFile(string filepath,
            ref string document,byte[] desKey,byte[] desIV)
        {
            bool ret = true;
            try
            {
                using (FileStream fs = new FileStream(
                    filepath, FileMode.Open, FileAccess.Read))
                {
                    // An empty file returns false before decryption, leaving the caller's ref
                    // document unchanged.
                    if (fs.Length == 0)
                    {
                        return false;
                    }

                    // 復号化ストリームを作成
                    using (CryptoStream crStream = new CryptoStream(
                        fs, _DES.CreateDecryptor(desKey, desIV), CryptoStreamMode.Read))
                    {
                        // With padding removed, the plaintext is never longer than the ciphertext,
                        // so a buffer of the file length always fits; for example 20 UTF-16 bytes
                        // are saved as 24 bytes and 20 come back.
                        byte[] outbuffer = new byte[fs.Length];
                        // 復号化
                        int total = 0;
                        int readCount;
                        // Read may return fewer bytes than requested, so the loop keeps filling
                        // from offset total until Read returns 0, and only the first total bytes
                        // are decoded.
                        while ((readCount = crStream.Read(outbuffer, total, outbuffer.Length - total)) > 0)
                        {
                            total += readCount;
                        }

                        // Encoding.Unicodeを使用することによって2byte文字等に対応
                        document = Encoding.Unicode.GetString(outbuffer, 0, total);
                    }
                }
            }
            catch (Exception)
            {
                // A wrong key or IV usually surfaces as a padding error during the reads, which is
                // turned into false here.
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Reads the whole file into memory, then overwrites the same path with its encryption;
        /// nothing is caught here, so I/O and crypto exceptions reach the caller.
        /// </summary>
        public static void SaveEncryptMaintenanceFile(string fileName, string key)
        {
            byte[] data = new byte[0];

            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                data = new byte[stream.Length];
                stream.Read(data, 0, data.Length);
            }

            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            {
                // ECB encrypts each 8-byte block on its own, so equal plaintext blocks give equal
                // ciphertext blocks.
                des.Mode = CipherMode.ECB;
                PasswordDeriveBytes pwdb = new PasswordDeriveBytes(Encoding.UTF8.GetBytes(key), null);
                // The key comes from the UTF-8 bytes of the password string hashed with SHA1 and
                // no salt, so the same string always yields the same key.
                des.Key = pwdb.CryptDeriveKey("DES", "SHA1", 0, des.IV);

                // The read stream above is already closed, so recreating the same path here does
                // not clash with an open handle.
                using (FileStream fs = File.Create(fileName))
                {
                    ICryptoTransform encryptor = des.CreateEncryptor();

                    using (CryptoStream cstream = new CryptoStream(fs, encryptor, CryptoStreamMode.Write))
                    {
                        cstream.Write(data, 0, data.Length);
                    }
                }
            }
        }

        /// <summary>
        /// バイト配列のサイズを変更する。
        /// </summary>
        /// <param name="bytes">元の配列。</param>
        /// <param name="newSize">変更後の配列サイズ。</param>
        /// <returns>変更後のbyte配列。</returns>
        private static byte[] ResizeBytesArray(byte[] bytes, int newSize)
        {
            // When growing, bytes are copied and the tail stays zero; when shrinking, each source
            // byte is XORed into position i modulo newSize, so no input byte is dropped.
            byte[] newBytes = new byte[newSize];
            if (bytes.Length <= newSize)
            {
                // 新しい配列の方が大きい場合はそのまま代入
                for (int i = 0; i < bytes.Length; i++)
                {
                    newBytes[i] = bytes[i];
                }
            }
            else
            {
                // 新しい配列の方が小さい場合は畳込み
                int wrappedIndex = 0;
                for (int i = 0; i < bytes.Length; i++)
                {
                    // For 10 bytes folded to 8, bytes 0 to 7 land in slots 0 to 7, then the index
                    // wraps and bytes 8 and 9 are XORed into slots 0 and 1.
                    newBytes[wrappedIndex++] ^= bytes[i];

                    if (wrappedIndex >= newBytes.Length)
                    {
                        wrappedIndex = 0;
                    }
                }
            }

            return newBytes;
        }

        #endregion
    }

}
