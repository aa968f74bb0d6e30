using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace TALTEREL.Controller
{
    /// <summary>
    /// バックアップデータのダウンロード情報
    /// </summary>
    public class DownloadBackupDataInfo
    {
        /// <summary>ファイル作成タスク</summary>
        public Task<ErrorId> zipTask;

        /// <summary>ダウンロードするバックアップファイル名の一覧</summary>
        public List<string> BackupFileList { get; set; }

        /// <summary>ダウンロード対象全数</summary>
        public int TotalNum { get; set; }

        /// <summary>取得完了数</summary>
        public int DoneNum { get; set; }

        /// <summary>進捗(%)</summary>
        public int Progress
        {
            get
            {
                if (TotalNum == 0)
                {
                    return 0;
                }
                return (int)((float)DoneNum / (float)TotalNum * 100d);
            }
        }

        public DownloadBackupDataInfo()
        {
            BackupFileList = new List<string>();
        }
    }

    /// <summary>
    /// バックアップデータのダウンロード用ファイルを作成する処理
    /// (LSストレージのバックアップフォルダから、指定されたファイルをダウンロード用フォルダにコピーする)
    /// </summary>
    public class CreateBackupDataFileProcess
    {
        private readonly string _outputPath;
        private readonly bool _stopServiceFlag;

        /// <param name="outputPath">ダウンロード用フォルダ</param>
        /// <param name="stopServiceFlag">サービス停止中か</param>
        public CreateBackupDataFileProcess(string outputPath, bool stopServiceFlag)
        {
            _outputPath = outputPath;
            _stopServiceFlag = stopServiceFlag;
        }

        /// <summary>
        /// 指定されたバックアップファイルをダウンロード用フォルダにコピーする
        /// </summary>
        public ErrorId CreateBackupDataFile(DownloadBackupDataInfo info)
        {
            string lsStoragePath = DownloadDataManager.Instance.GetLsStoragePathFromText();
            if (string.IsNullOrEmpty(lsStoragePath))
            {
                return ErrorId.SW_DCS_CSV_DESTINATION_NOT_SET;
            }
            string backupPath = Path.Combine(lsStoragePath, DownloadDataManager.LSSTORAGE_BACKUP_FOLDER);

            foreach (string fileName in info.BackupFileList)
            {
                if (_stopServiceFlag)
                {
                    return ErrorId.SW_DCS_STOP_SERVICE;
                }

                string source = Path.Combine(backupPath, fileName);
                if (!File.Exists(source))
                {
                    return ErrorId.SW_DCS_NO_DATA;
                }
                File.Copy(source, Path.Combine(_outputPath, fileName), true);
                info.DoneNum++;
            }

            return ErrorId.SUCCESS;
        }
    }
}
