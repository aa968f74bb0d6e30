/*
 * Prepares a Config subfolder for gateway sending by pruning it. Create deletes every file in that
 * folder whose name is not one of two fixed configuration file names, and leaves subfolders alone.
 * No files are written, and ResendFiles always reports nothing to resend.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RennoTo.Data.ProgramDataForSending.Gateway;

namespace RennoTo.Data.ProgramDataForSending.Rm
{
    /// <summary>
    /// 設定ファイルの送信用クラス
    /// </summary>
    /// <seealso cref="RennoTo.Data.ProgramDataForSending.Gateway.IGatewayData" />
    internal sealed class ConfigForSending : IGatewayData
    {
        /// <summary>
        /// 対象ディレクトリのパス
        /// </summary>
        private readonly string _targetDirPath;

        /// <summary>
        /// ディレクトリ名
        /// </summary>
        public string DirectoryName { get; } = @"Config";

        /// <summary>
        /// 対象ファイルの配列
        /// </summary>
        private readonly string[]
            _sendTargetFileList =
            {
                @"PJAWRmConfig.xml",
                @"RennoToConfig.xml",
            };

        /// <summary>再送対象リスト </summary>
        public List<string> ResendFiles
        {
            get
            {
                // Each access returns a new empty list, so anything added to it is lost.
                return new List<string>();
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ConfigForSending(string targetDirPath)
        {
            // Example: a base path of "out" gives "out" joined with "Config" using the platform's
            // separator.
            this._targetDirPath = Path.Combine(targetDirPath, this.DirectoryName);
        }

        /// <summary>
        /// ファイルの作成
        /// </summary>
        public void Create()
        {
            this.DeleteUnnecessaryFiles();
        }

        /// <summary>
        /// 不要なファイルを削除する
        /// </summary>
        private void DeleteUnnecessaryFiles()
        {
            if (Directory.Exists(this._targetDirPath) == false)
            {
                return;
            }

            // Names are compared with ==, which is exact and case-sensitive, so a lower-case
            // "pjawrmconfig.xml" would be deleted. ToList takes a snapshot of the files before any
            // deletion. A failed Delete throws out of Create.
            new DirectoryInfo(this._targetDirPath).GetFiles()
                .Where(f => this._sendTargetFileList.Any(s => s == f.Name) == false)
                .ToList()
                .ForEach(t => t.Delete());
        }
    }
}
