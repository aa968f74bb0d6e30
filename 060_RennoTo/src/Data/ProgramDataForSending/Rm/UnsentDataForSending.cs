/*
 * Keeps a list of log file names still to be sent in UnsentFile.csv under a given directory,
 * stored as one comma-joined line. Save merges new names into it, Get reads them back, and Delete
 * removes the file.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace RennoTo.Data.ProgramDataForSending.Rm
{
    /// <summary>
    /// 送信用未送信データ
    /// </summary>
    public sealed class UnsentDataForSending
    {
        /// <summary>
        /// TargetDirectory
        /// </summary>
        private readonly string _unsentUploadLogFile;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="targetDirPath">ファイルパス</param>
        public UnsentDataForSending(string targetDirPath)
        {
            _unsentUploadLogFile = Path.Combine(targetDirPath, "UnsentFile.csv");
        }

        /// <summary>
        /// 未送信ログの保存
        /// </summary>
        /// <param name="filePaths">ファイルパス一覧</param>
        public void SaveUnsentDataLog(IEnumerable<string> filePaths)
        {
            var list = new List<string>();
            if (File.Exists(_unsentUploadLogFile))
            {
                // Existing names are split on commas without trimming. An empty file yields one
                // empty entry, which is then written back.
                list = File.ReadAllText(_unsentUploadLogFile).Split(',').ToList();
            }
            //対象ファイルを作成
            foreach (var filePath in filePaths)
            {
                list.Add(filePath);
            }
            // Example: stored "a.log,b.log" plus b.log and c.log becomes "a.log,b.log,c.log". With
            // no stored file and no new names, nothing is written.
            if (list.Count > 0)
            {
                //ファイルの作成
                list = list.Distinct().ToList();
                File.WriteAllText(_unsentUploadLogFile, string.Join(",", list));
            }
        }

        /// <summary>
        /// 未送信ログの取得
        /// </summary>
        /// <returns>未送信ログファイル名一覧</returns>
        public List<string> GetUnsentLogFileList()
        {
            if (File.Exists(_unsentUploadLogFile))
            {
                // Spaces are removed before splitting, so "a.log, b.log" yields a.log and b.log.
                return File.ReadAllText(_unsentUploadLogFile).Replace(" ", string.Empty).Split(',').ToList();
            }
            else
            {
                return new List<string>();
            }
        }

        /// <summary>
        /// 未送信ログの削除
        /// </summary>
        public void DeleteUnsentDataLog()
        {
            if (File.Exists(_unsentUploadLogFile))
            {
                File.Delete(_unsentUploadLogFile);
            }
        }
    }
}
