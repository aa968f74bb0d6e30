using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace Privatra.Crypt
{
    /// <summary>
    /// Zip compression of folders and files. An encrypted compressed file (".xzip") is the zip,
    /// encrypted as Crypt encrypts data files; each entry holds plain data.
    /// </summary>
    public static class Compress
    {
        /// <summary>
        /// Zips every file under srcFolder (paths relative to it) into dstFile, encrypted when useCrypt.
        /// </summary>
        public static bool CompressFolder(string srcFolder, string dstFile, bool useCrypt)
        {
            try
            {
                string root = Path.GetFullPath(srcFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
                byte[] zip = createZip(archive =>
                {
                    foreach (string file in Directory.GetFiles(root, "*", SearchOption.AllDirectories))
                    {
                        string entryName = Path.GetFullPath(file).Substring(root.Length + 1).Replace('\\', '/');
                        addEntry(archive, entryName, File.ReadAllBytes(file));
                    }
                });
                File.WriteAllBytes(dstFile, useCrypt ? Crypt.EncryptByte(zip) : zip);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Unzips srcFile (decrypting it first when useCrypt) into dstFolder, overwriting files.
        /// </summary>
        public static bool DecompressFolder(string srcFile, string dstFolder, bool useCrypt)
        {
            try
            {
                return DecompressFolder(File.ReadAllBytes(srcFile), dstFolder, useCrypt);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Unzips the file's bytes (decrypting them first when useCrypt) into dstFolder.
        /// </summary>
        public static bool DecompressFolder(byte[] data, string dstFolder, bool useCrypt)
        {
            try
            {
                byte[] zip = useCrypt ? Crypt.DecryptByte(data) : data;
                Directory.CreateDirectory(dstFolder);
                using (var archive = new ZipArchive(new MemoryStream(zip), ZipArchiveMode.Read))
                {
                    foreach (ZipArchiveEntry entry in archive.Entries)
                    {
                        string path = Path.Combine(dstFolder, entry.FullName.Replace('/', Path.DirectorySeparatorChar).Replace('\\', Path.DirectorySeparatorChar));
                        if (entry.FullName.EndsWith("/") || entry.FullName.EndsWith("\\"))
                        {
                            Directory.CreateDirectory(path);
                            continue;
                        }
                        Directory.CreateDirectory(Path.GetDirectoryName(path));
                        entry.ExtractToFile(path, true);
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Compresses an encrypted data file into an encrypted compressed file (the entry keeps
        /// the source file name).
        /// </summary>
        public static bool CompressForEncryptFile(string srcFile, string dstFile)
        {
            try
            {
                byte[] plain = Crypt.DecryptByte(File.ReadAllBytes(srcFile));
                return saveCompressEncrypt(plain, Path.GetFileName(srcFile), dstFile);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the plain content of the first entry of an encrypted compressed file, or null.
        /// </summary>
        public static MemoryStream UncompressForEncryptFile(string srcFile)
        {
            try
            {
                using (var archive = openEncryptedZip(srcFile))
                {
                    foreach (ZipArchiveEntry entry in archive.Entries)
                    {
                        return new MemoryStream(readEntry(entry));
                    }
                }
            }
            catch (Exception)
            {
                // null tells the caller that nothing could be read
            }
            return null;
        }

        /// <summary>
        /// Writes the whole stream as the entry entryName of an encrypted compressed file.
        /// </summary>
        public static bool SaveCompressEncryptFile(Stream stream, string entryName, string dstFile)
        {
            try
            {
                byte[] plain;
                if (stream is MemoryStream memory)
                {
                    plain = memory.ToArray();
                }
                else
                {
                    using (var copy = new MemoryStream())
                    {
                        if (stream.CanSeek)
                        {
                            stream.Position = 0;
                        }
                        stream.CopyTo(copy);
                        plain = copy.ToArray();
                    }
                }
                return saveCompressEncrypt(plain, Path.GetFileName(entryName), dstFile);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the UTF-8 text of the entries of an encrypted compressed file, one after the
        /// other; an empty string when the file can't be read.
        /// </summary>
        public static string LoadEncryptCompressList(string srcFile)
        {
            try
            {
                var sb = new StringBuilder();
                using (var archive = openEncryptedZip(srcFile))
                {
                    foreach (ZipArchiveEntry entry in archive.Entries)
                    {
                        sb.Append(Encoding.UTF8.GetString(readEntry(entry)));
                    }
                }
                return sb.ToString();
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        private static bool saveCompressEncrypt(byte[] plain, string entryName, string dstFile)
        {
            byte[] zip = createZip(archive => addEntry(archive, entryName, plain));
            File.WriteAllBytes(dstFile, Crypt.EncryptByte(zip));
            return true;
        }

        private static ZipArchive openEncryptedZip(string srcFile)
        {
            byte[] zip = Crypt.DecryptByte(File.ReadAllBytes(srcFile));
            return new ZipArchive(new MemoryStream(zip), ZipArchiveMode.Read);
        }

        private static byte[] createZip(Action<ZipArchive> fill)
        {
            using (var ms = new MemoryStream())
            {
                using (var archive = new ZipArchive(ms, ZipArchiveMode.Create, true))
                {
                    fill(archive);
                }
                return ms.ToArray();
            }
        }

        private static void addEntry(ZipArchive archive, string entryName, byte[] data)
        {
            ZipArchiveEntry entry = archive.CreateEntry(entryName, CompressionLevel.Optimal);
            using (Stream s = entry.Open())
            {
                s.Write(data, 0, data.Length);
            }
        }

        private static byte[] readEntry(ZipArchiveEntry entry)
        {
            using (Stream s = entry.Open())
            using (var ms = new MemoryStream())
            {
                s.CopyTo(ms);
                return ms.ToArray();
            }
        }
    }
}
