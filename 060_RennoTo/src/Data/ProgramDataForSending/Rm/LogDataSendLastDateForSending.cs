/*
 * Prepares the LogDataSendLastDate subfolder of the send directory by deleting every file in it
 * that is not a .csv file, leaving csv files and any subfolders as they are. It never asks for a
 * resend, and it does nothing when the folder is missing.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RennoTo.Data.ProgramDataForSending.Gateway;

namespace RennoTo.Data.ProgramDataForSending.Rm
{
    /// <summary>
    /// 送信用LogDataSendLastDateデータ
    /// </summary>
    internal sealed class LogDataSendLastDateForSending : IGatewayData
    {
        #region IGatewayData

        /// <summary>
        /// Gateway側のフォルダ名
        /// </summary>
        public string DirectoryName { get; } = "LogDataSendLastDate";

        /// <summary>
        /// 再送するファイルリスト
        /// </summary>
        public List<string> ResendFiles => new List<string>();

        #endregion

        /// <summary>
        /// LogのTargetDirectory
        /// </summary>
        private readonly string _targetDirPath;

        /// <summary>
        /// 送信対象となる拡張子
        /// </summary>
        private static readonly string _sendTargetExtension = ".csv";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="targetDirPath">作成先フォルダパス</param>
        public LogDataSendLastDateForSending(string targetDirPath)
        {
            _targetDirPath = System.IO.Path.Combine(targetDirPath, DirectoryName);
        }

        /// <summary>
        /// 送信用LogDataSendLastDateデータ作成
        /// </summary>
        public void Create()
        {
            DeleteUnnecessaryFiles();
        }

        /// <summary>
        /// 不要なファイルを削除
        /// </summary>
        private void DeleteUnnecessaryFiles()
        {
            if (!Directory.Exists(_targetDirPath))
            {
                return;
            }
            //不要なファイルを削除
            var directoryInfo = new DirectoryInfo(_targetDirPath);
            // The extension is lowered before the comparison, so ".CSV" files are kept too. Only
            // files directly in the folder are checked, and ToList fixes the set before deletion
            // starts.
            foreach (var f in directoryInfo.GetFiles().Where(f => f.Extension.ToLower() != _sendTargetExtension).ToList())
            {
                f.Delete();
            }
        }
    }
}
