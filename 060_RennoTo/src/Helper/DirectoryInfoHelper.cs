using System.Collections.Generic;
using System.IO;

namespace RennoTo.Helper
{
    /// <summary>
    /// フォルダのコピー
    /// </summary>
    public static class DirectoryInfoHelper
    {
        /// <summary>
        /// source 直下のフォルダのうち targetDirectoryNames にあるものを、中身ごと destDirPath の下へコピーする。
        /// 無いフォルダは飛ばす。
        /// </summary>
        public static void Copy(DirectoryInfo source, string destDirPath, bool overwrite, IEnumerable<string> targetDirectoryNames)
        {
            Directory.CreateDirectory(destDirPath);
            foreach (string name in targetDirectoryNames)
            {
                var dir = new DirectoryInfo(Path.Combine(source.FullName, name));
                if (dir.Exists)
                {
                    CopyAll(dir, Path.Combine(destDirPath, name), overwrite);
                }
            }
        }

        private static void CopyAll(DirectoryInfo source, string destDirPath, bool overwrite)
        {
            Directory.CreateDirectory(destDirPath);
            foreach (FileInfo file in source.GetFiles())
            {
                file.CopyTo(Path.Combine(destDirPath, file.Name), overwrite);
            }
            foreach (DirectoryInfo dir in source.GetDirectories())
            {
                CopyAll(dir, Path.Combine(destDirPath, dir.Name), overwrite);
            }
        }
    }
}
