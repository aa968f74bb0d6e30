/*
 * Turns profile text, or a whole folder, into an encrypted byte array for storage, and turns such
 * arrays back into text or files. Writing packs the data into an in-memory zip archive and then
 * encrypts it with DES in its default CBC mode. Reading decrypts first and then opens the archive.
 * The static constructor mixes the key and IV once, before any public method runs, so every
 * encrypt and decrypt call in a process uses the same pair. Archives that name their entries with
 * either the PJ or the FP constants can be read back.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using Ionic.Zip;
using Ionic.Zlib;

namespace BRIRORENProjectorProfile
{
    public static class ProfileEncription
    {
        /// <summary>
        /// The PJ and FP names are alternative entry names: zip writes only the PJ ones, while
        /// unzip looks up PJ first and falls back to FP.
        /// </summary>
        public const string PJ_MODEL_INFO_FILE_NAME = "PJ_BRIRORENModelInfo8.txt";
        public const string FP_MODEL_INFO_FILE_NAME = "FP_BRIRORENModelInfo8.txt";
        public const string PJ_ERR_CODE_FILE_NAME = "PJ_PMTErrCode8.txt";
        public const string FP_ERR_CODE_FILE_NAME = "FP_PMTErrCode8.txt";
        public const string PJ_PROFILE_FILE_NAME = "PJMI";
        public const string PJ_PROFILE_SAVE_FOLDER_NAME = "unpack_";

        //DESキーイングデータ
        static readonly byte[] A1 = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        static readonly byte[] A2 = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        static readonly byte[] A3 = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        static readonly byte[] A4 = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        static readonly byte[] A5 = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        static readonly byte[] A6 = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        static readonly byte[] A7 = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        static readonly byte[] B1 = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        static readonly byte[] B2 = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        static readonly byte[] B3 = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        static readonly byte[] B4 = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        static readonly byte[] B5 = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        static readonly byte[] B6 = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        static readonly byte[] B7 = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        /// <summary>
        /// Changed in place by MakeA in the static constructor; encrypt and decrypt read the mixed
        /// value, not this initializer directly.
        /// </summary>
        static byte[] _desKey = { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08 };		//DES key
        static byte[] _desIV = { 0x11, 0x12, 0x13, 0x14, 0x15, 0x16, 0x17, 0x18 };      //DES Initialize Vector

        #region Public Method
        /// <summary>
        /// Runs once before the first use of the class; encrypt and decrypt depend on it having
        /// already mixed _desKey and _desIV.
        /// </summary>
        static ProfileEncription()
        {
            MakeA(ref _desKey);
            MakeB(ref _desIV);
        }

        // 他クラスから呼ばれるパブリックメソッド
        // ProfileSourceクラスからファイルに記録すべきbyte配列を作成し返却する
        public static byte[] CompressAndEncrypt(ProfileSource source)
        {
            // Compression comes before encryption, and DecryptAndUncompress undoes the two steps
            // in the opposite order.
            return encrypt(zip(source));
        }

        public static byte[] FolderCompressAndEncrypt(string selectedFolderPath)
        {
            return encrypt(zipFolder(selectedFolderPath));
        }

        // 他クラスから呼ばれるパブリックメソッド
        // ファイルに記録されているbyte配列からProfileSourceを作成し返却する
        public static ProfileSource DecryptAndUncompress(byte[] profile, out string[] profilelist)
        {
            // Returns null when either text is missing or empty in the archive; profilelist is
            // filled with the entry names in both cases.
            return unzip(decrypt(profile), out profilelist);
        }

        /// <summary>
        /// Entries overwrite existing files of the same name under saveFolderPath without asking.
        /// </summary>
        public static void FolderDecryptAndUncompress(byte[] profile, string saveFolderPath)
        {
            unzipFolder(decrypt(profile), saveFolderPath);
        }
        #endregion

        #region Compress and Encrypt

        // ProfileSourceクラスからプロジェクタ情報ファイル形式のbyte配列を作成し返却する
        // プロジェクタ情報ファイルはProfileSourceクラスのデータをzip圧縮したもの
        static byte[] zip(ProfileSource src)
        {
            byte[] miMemZipStreamByte;
            //圧縮
            using (MemoryStream memZipStr = new MemoryStream())
            {
                using (ZipFile zip = new ZipFile())
                {
                    zip.CompressionLevel = CompressionLevel.BestCompression;
                    // Both texts are stored as UTF-8, matching the UTF-8 reader in
                    // getZipEntryContent.
                    zip.AddEntry(PJ_MODEL_INFO_FILE_NAME, src.BRIRORENModelInfoText, System.Text.Encoding.UTF8);
                    zip.AddEntry(PJ_ERR_CODE_FILE_NAME, src.PMTErrCodeText, System.Text.Encoding.UTF8);
                    zip.Save(memZipStr);
                }
                // ToArray still returns the whole buffer after Close, so the archive bytes can be
                // read here.
                memZipStr.Close();
                miMemZipStreamByte = memZipStr.ToArray();
            }
            return miMemZipStreamByte;
        }

        static byte[] zipFolder(string selectedFolderPath)
        {
            byte[] miMemZipStreamByte;
            //圧縮
            using (MemoryStream memZipStr = new MemoryStream())
            {
                using (ZipFile zip = new ZipFile(Encoding.Default))
                {
                    zip.CompressionLevel = CompressionLevel.BestCompression;

                    // Adds the folder's contents recursively; unzipFolder later restores them
                    // under a chosen destination.
                    zip.AddDirectory(selectedFolderPath);

                    zip.Save(memZipStr);
                }
                memZipStr.Close();
                miMemZipStreamByte = memZipStr.ToArray();
            }
            return miMemZipStreamByte;
        }

        // ファイルに記録すべきbyte配列を作成し、返却する
        // DES暗号化方式でbyte配列をｴﾝｺｰﾄﾞする
        static byte[] encrypt(byte[] src)
        {
            int mnRecordLength = src.GetLength(0); //データレコード数を取得する
            byte[] miByteNew = new byte[mnRecordLength];

            //DES暗号化
            using (DESCryptoServiceProvider desp = new DESCryptoServiceProvider())
            using (MemoryStream cryptStream = new MemoryStream())
            {
                // Uses PKCS7 padding by default, so the output grows to the next multiple of 8
                // bytes: 13 input bytes give 16, and 16 give 24.
                using (CryptoStream encStream = new CryptoStream(cryptStream, desp.CreateEncryptor(_desKey, _desIV), CryptoStreamMode.Write))
                {
                    encStream.Write(src, 0, mnRecordLength);
                    // Closing flushes the final padded block; reading cryptStream before this
                    // point would miss it.
                    encStream.Close();
                }
                //暗号化されたデータを配列にコピー
                miByteNew = cryptStream.ToArray();//有効な全てのデータを新規配列にコピー
                return miByteNew;
            }
        }

        // ファイルから読みだしたbyte配列を復号化し返却する
        // DES復号化方式でbyte配列をﾃﾞｺｰﾄﾞする
        static byte[] decrypt(byte[] src)
        {
            int mnRecordLength = src.GetLength(0);//データレコード数を取得する
            byte[] miByteNew = new byte[mnRecordLength];

            //DES復号化
            using (DESCryptoServiceProvider desp = new DESCryptoServiceProvider())
            using (MemoryStream dMemoryStream = new MemoryStream())
            {
                // Decryption also writes through the stream; input whose length is not a multiple
                // of 8, or whose padding does not check out under this key, throws a
                // CryptographicException.
                using (CryptoStream cStream = new CryptoStream(dMemoryStream, desp.CreateDecryptor(_desKey, _desIV), CryptoStreamMode.Write))
                {
                    cStream.Write(src, 0, mnRecordLength);
                    cStream.Close();
                }
                //復号化されたデータを配列にコピー
                miByteNew = dMemoryStream.ToArray();//有効な全データを新規配列にコピー
                return miByteNew;
            }
        }

        static ProfileSource unzip(byte[] src, out string[] profilelist)
        {
            ProfileSource profile = new ProfileSource();
            // Holds up to four entry names in archive order; slots beyond the entries found stay
            // null.
            string[] profileArray = new string[4];

            //解凍
            using (MemoryStream memZipStr = new MemoryStream(src))
            {
                using (ZipFile zipfile = ZipFile.Read(memZipStr))//解凍ファイルの入力
                {
                    try
                    {
                        int index = 0;

                        foreach (var v in zipfile.EntryFileNames)
                        {
                            profileArray[index] = v;
                            index++;
                        }


                        // A missing PJ entry gives an empty string, which triggers the FP lookup;
                        // any exception in this block falls back to FP as well.
                        profile.BRIRORENModelInfoText = getZipEntryContent(zipfile[PJ_MODEL_INFO_FILE_NAME]);
                        if (profile.BRIRORENModelInfoText == string.Empty)
                        {
                            profile.BRIRORENModelInfoText = getZipEntryContent(zipfile[FP_MODEL_INFO_FILE_NAME]);
                        }
                    }
                    catch (Exception)
                    {
                        profile.BRIRORENModelInfoText = getZipEntryContent(zipfile[FP_MODEL_INFO_FILE_NAME]);
                    }
                    // The error-code text follows the same PJ-then-FP rule on its own, so the two
                    // texts may come from different name sets.
                    try
                    {
                        profile.PMTErrCodeText = getZipEntryContent(zipfile[PJ_ERR_CODE_FILE_NAME]);
                        if (profile.PMTErrCodeText == string.Empty)
                        {
                            profile.PMTErrCodeText = getZipEntryContent(zipfile[FP_ERR_CODE_FILE_NAME]);
                        }
                    }
                    catch (Exception)
                    {
                        profile.PMTErrCodeText = getZipEntryContent(zipfile[FP_ERR_CODE_FILE_NAME]);
                    }
                }
            }

            // The caller gets null unless both texts were found and non-empty, but the entry list
            // is returned either way so it can be inspected.
            if (string.IsNullOrEmpty(profile.BRIRORENModelInfoText) || string.IsNullOrEmpty(profile.PMTErrCodeText))
            {
                profilelist = profileArray;
                return null;
            }
            else
            {
                profilelist = profileArray;
                return profile;
            }
        }

        static void unzipFolder(byte[] src, string saveFolderPath)
        {
            using (MemoryStream memZipStr = new MemoryStream(src))
            {
                using (ZipFile zipfile = ZipFile.Read(memZipStr))//解凍ファイルの入力
                {
                    // A null or empty destination means the current directory; the full path is
                    // resolved so that entry paths can be compared with it.
                    string baseFullPath = Path.GetFullPath(string.IsNullOrEmpty(saveFolderPath) ? "." : saveFolderPath);
                    // The trailing separator makes the prefix test exact: with base C:\out, an
                    // entry resolving to C:\outside\a does not start with C:\out\ and is rejected.
                    string basePrefix = baseFullPath.EndsWith(Path.DirectorySeparatorChar.ToString())
                        ? baseFullPath
                        : baseFullPath + Path.DirectorySeparatorChar;
                    foreach (ZipEntry entry in zipfile)
                    {
                        // Combining and then normalizing resolves .. segments, so an entry named
                        // ../x resolves to the parent of the base and fails the prefix test.
                        string entryFullPath = Path.GetFullPath(Path.Combine(baseFullPath, entry.FileName));
                        // The second test lets through an entry that resolves to the base folder
                        // itself; both comparisons ignore case.
                        if (!entryFullPath.StartsWith(basePrefix, StringComparison.OrdinalIgnoreCase)
                            && !string.Equals(entryFullPath.TrimEnd(Path.DirectorySeparatorChar), baseFullPath.TrimEnd(Path.DirectorySeparatorChar), StringComparison.OrdinalIgnoreCase))
                        {
                            throw new InvalidDataException("Entry is outside the destination folder: " + entry.FileName);
                        }
                    }
                    // Extraction starts only after every entry has passed the check, so an archive
                    // that throws above writes no files.
                    zipfile.ExtractAll(saveFolderPath, ExtractExistingFileAction.OverwriteSilently);
                }
            }
            return;
        }


        /// <summary>
        /// Returns the entry's text decoded as UTF-8, or an empty string for a null entry, which is
        /// how the ZipFile indexer reports a missing name.
        /// </summary>
        static string getZipEntryContent(ZipEntry entry)
        {
            if (entry == null)
            {
                return string.Empty;
            }

            byte[] buf = null;
            using (MemoryStream miMemStr = new MemoryStream())
            {
                entry.Extract(miMemStr);
                miMemStr.Close();
                buf = miMemStr.ToArray();
            }

            string fileContents = null;
            using (MemoryStream memoryStream = new MemoryStream(buf))
            {
                using (StreamReader stReader = new StreamReader(memoryStream, System.Text.Encoding.UTF8))
                {
                    fileContents = stReader.ReadToEnd();
                }
            }

            buf = null;

            // 結果を返す
            return fileContents;
        }

        #endregion

        #region key & IV Methods
        /// <summary>
        /// Applies seven XOR masks, alternating A and B arrays starting with A1, while MakeB
        /// alternates the other way starting with B1. XOR is associative and commutative, so the
        /// call order does not change the result.
        /// </summary>
        static void MakeA(ref byte[] data)
        {
            GetXORData(ref data, A1);
            GetXORData(ref data, B2);
            GetXORData(ref data, A3);
            GetXORData(ref data, B4);
            GetXORData(ref data, A5);
            GetXORData(ref data, B6);
            GetXORData(ref data, A7);
        }

        static void MakeB(ref byte[] data)
        {
            GetXORData(ref data, B1);
            GetXORData(ref data, A2);
            GetXORData(ref data, B3);
            GetXORData(ref data, A4);
            GetXORData(ref data, B5);
            GetXORData(ref data, A6);
            GetXORData(ref data, B7);
        }

        /// <summary>
        /// Combines exactly the first eight bytes in place, so both arrays need at least eight
        /// elements, matching the DES key and IV size.
        /// </summary>
        static void GetXORData(ref byte[] data1, byte[] data2)
        {
            for (int i = 0; i < 8; i++)
            {
                data1[i] = (byte)(data1[i] ^ data2[i]);
            }
        }

        #endregion
    }

}
