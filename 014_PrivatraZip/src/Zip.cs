/*
 * Packs folders or a single in-memory buffer into zip archives and unpacks archives to disk or
 * into memory streams, using Ionic.Zip for folder work and System.IO.Compression for the
 * stream-to-stream pair. Both extract-to-disk methods first pass the archive through
 * EnsureEntriesInsideFolder, so nothing is written unless every entry resolves inside the target
 * folder. The two stream-decompression methods join the bytes of all entries into one stream in
 * archive order.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace Privatra.Zip
{
    public static class Zip
    {
        /// <summary>
        /// 压缩文件夹
        /// </summary>
        public static void SaveCompressFolder(string saveFolderPath, string folderPath)
        {
            using (var zip = new Ionic.Zip.ZipFile(Encoding.UTF8))
            {
                zip.CompressionLevel = Ionic.Zlib.CompressionLevel.BestCompression;
                zip.AddDirectory(folderPath);
                zip.Save(saveFolderPath);
            }
        }

        /// <summary>
        /// 压缩文件夹
        /// </summary>
        public static MemoryStream GetCompressFolderStream(string folderPath)
        {
            var stream = new MemoryStream();
            using (var zip = new Ionic.Zip.ZipFile(Encoding.UTF8))
            {
                zip.CompressionLevel = Ionic.Zlib.CompressionLevel.BestCompression;
                zip.AddDirectory(folderPath);
                zip.Save(stream);
            }
            return stream;
        }

        /// <summary>
        /// 压缩文件流
        /// </summary>
        public static MemoryStream GetCompressStream(MemoryStream srcStream, string srcFile)
        {
            var resultStream = new MemoryStream();
            // leaveOpen is true so disposing the archive, which writes the zip's central
            // directory, leaves resultStream open for the caller.
            using (var archive = new ZipArchive(resultStream, ZipArchiveMode.Create, true))
            {
                var writeStream = archive.CreateEntry(srcFile);
                using (var s = writeStream.Open())
                {
                    // ToArray copies the whole buffer regardless of srcStream's current position.
                    s.Write(srcStream.ToArray(), 0, (int)srcStream.Length);
                }
            }
            return resultStream;
        }

        /// <summary>
        /// 解压文件夹
        /// </summary>
        public static void DecompressFolder(string saveFolderPath, string folderPath)
        {
            using (var zip = Ionic.Zip.ZipFile.Read(folderPath))
            {
                // The check runs over every entry before ExtractAll, so a rejected entry throws
                // before any file is written.
                EnsureEntriesInsideFolder(zip, saveFolderPath);
                zip.ExtractAll(saveFolderPath, Ionic.Zip.ExtractExistingFileAction.OverwriteSilently);
            }
        }

        private static void EnsureEntriesInsideFolder(Ionic.Zip.ZipFile zip, string saveFolderPath)
        {
            // An empty or null target means the current directory.
            var basePath = Path.GetFullPath(string.IsNullOrEmpty(saveFolderPath) ? "." : saveFolderPath);
            // Appending one separator keeps "/out" from matching "/outside": basePrefix becomes
            // "/out/".
            var basePrefix = basePath.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            foreach (var entry in zip)
            {
                // Leading slashes are stripped so a rooted entry name is combined under basePath
                // rather than replacing it.
                var name = (entry.FileName ?? string.Empty).TrimStart('/', '\\');
                var target = Path.GetFullPath(Path.Combine(basePath, name));
                var targetPrefix = target.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                // Example: base "/out", entry "../x" resolves to "/x/", which lacks the prefix
                // "/out/" and throws; entry "a/b.txt" gives "/out/a/b.txt/" and passes. The
                // comparison ignores case.
                if (!targetPrefix.StartsWith(basePrefix, StringComparison.OrdinalIgnoreCase))
                {
                    throw new IOException("Entry '" + entry.FileName + "' is outside the target folder.");
                }
            }
        }

        public static void SaveDecompressFolder(string saveFolderPath, Stream stream)
        {
            using (var zip = Ionic.Zip.ZipFile.Read(stream))
            {
                EnsureEntriesInsideFolder(zip, saveFolderPath);
                zip.ExtractAll(saveFolderPath, Ionic.Zip.ExtractExistingFileAction.OverwriteSilently);
            }
        }

        /// <summary>
        /// 解压文件流
        /// </summary>
        public static MemoryStream GetDecompressStreem(MemoryStream srcStream)
        {
            var resultStream = new MemoryStream();
            // leaveOpen is false, so srcStream is closed when the archive is disposed.
            using (var archive = new ZipArchive(srcStream, ZipArchiveMode.Read, false))
            {
                // Entries are written back to back with no separator, so multiple files become one
                // undivided byte run.
                foreach (var entity in archive.Entries)
                {
                    using (var stream = entity.Open())
                    {
                        var buff = new byte[1024];
                        var len = 0;
                        while ((len = stream.Read(buff, 0, buff.Length)) > 0)
                        {
                            resultStream.Write(buff, 0, len);
                        }
                    }
                }
            }
            // Rewinding lets the caller read the result from its first byte.
            resultStream.Seek(0, SeekOrigin.Begin);
            return resultStream;
        }

        /// <summary>
        /// 解压文件夹
        /// </summary>
        public static MemoryStream GetDecompressFolderStream(string folderPath)
        {
            var resultStream = new MemoryStream();
            using (var zip = Ionic.Zip.ZipFile.Read(folderPath))
            {
                foreach (var item in zip)
                {
                    // Each entry is extracted into the same stream in turn, concatenating their
                    // contents.
                    item.Extract(resultStream);
                }
            }
            return resultStream;
        }
    }
}
