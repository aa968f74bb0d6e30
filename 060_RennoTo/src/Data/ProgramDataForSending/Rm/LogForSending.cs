/*
 * Prepares the Log subfolder of the send directory so that it holds only the log files chosen for
 * this send. Create first removes every subfolder other than dataUploadLog and dataControlLog. It
 * then computes the wanted file names from the send log type and deletes every other file anywhere
 * under Log. For the previous-working-day type, the names come from the newest upload log before
 * today plus the unsent list in UnsentFile.csv, and the previous-day names are also exposed
 * through ResendFiles.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RennoTo.Data.ProgramDataForSending.Gateway;

namespace RennoTo.Data.ProgramDataForSending.Rm
{
    /// <summary>
    /// 送信用Logデータ
    /// </summary>
    internal sealed class LogForSending : IGatewayData
    {
        #region IGatewayData

        /// <summary>
        /// Gateway側のフォルダ名
        /// </summary>
        public string DirectoryName { get; } = "Log";

        /// <summary>
        /// 再送するファイルリスト
        /// </summary>
        public List<string> ResendFiles { get; private set; } = new List<string>();

        #endregion

        /// <summary>
        /// String値の配列 送信対象（Logのサブフォルダ)を指定します
        /// </summary>
        private readonly string[] _sendTargetDirectoryList = { "dataUploadLog", "dataControlLog" };

        /// <summary>
        /// LogのRootDirectory
        /// </summary>
        private readonly string _rootDirPath;

        /// <summary>
        /// LogのTargetDirectory
        /// </summary>
        private readonly string _targetDirPath;

        /// <summary>
        /// ログ送信指定
        /// </summary>
        private readonly SendLogType _sendLogType;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="targetDirPath">作成先フォルダパス</param>
        /// <param name="sendLogType">ログ送信指定</param>
        public LogForSending(string targetDirPath, SendLogType sendLogType)
        {
            // UnsentDataForSending is built on this parent path, so UnsentFile.csv is looked up
            // one level above the send directory.
            _rootDirPath = new DirectoryInfo(targetDirPath).Parent.FullName;
            _targetDirPath = Path.Combine(targetDirPath, DirectoryName);
            _sendLogType = sendLogType;
        }

        /// <summary>
        /// 送信用Logデータ作成
        /// </summary>
        public void Create()
        {
            // Folders are pruned first, so the later recursive file pass walks only the two kept
            // log folders.
            DeleteUnnecessaryDirectories();
            DeleteUnnecessaryFiles(GetTargetLogFileNames(_sendLogType));
        }


        /// <summary>
        /// 対象ログファイル名の一覧を取得
        /// </summary>
        /// <returns></returns>
        private List<string> GetTargetLogFileNames(SendLogType sendLogType)
        {
            switch (sendLogType)
            {
                //本日ログを取得
                case SendLogType.CurrentDay:
                    return new List<string>
                    {
                        //アップロードログ取得
                        $"UploadLog_{DateTime.Now:yyyyMMdd}.log",
                        //制御ログ取得
                        $"ControlLog_{DateTime.Now:yyyyMMdd}.log",
                    };
                //前回営業分ログ＋未送信ログを取得
                case SendLogType.PreviousWorkingDayPlusUnsentDay:
                    var resultFileNameList = new List<string>();
                    var previousWorkingDayLogFileName = GetPreviousWorkingDayLogFileNames();
                    if (previousWorkingDayLogFileName.Count > 0)
                    {
                        resultFileNameList.AddRange(previousWorkingDayLogFileName);
                    }
                    // Holds only the previous-day pair, not the unsent names, and is replaced on
                    // each call even when empty.
                    ResendFiles = previousWorkingDayLogFileName;
                    //未送信ログを取得
                    var unsentDataForSending = new UnsentDataForSending(_rootDirPath);
                    resultFileNameList.AddRange(unsentDataForSending.GetUnsentLogFileList());

                    // Distinct drops a name that is both the previous-day log and listed as
                    // unsent.
                    return resultFileNameList.Distinct().ToList();
                default:
                    // Any other type yields no names, so DeleteUnnecessaryFiles then removes every
                    // file under Log.
                    return new List<string>();
            }
        }

        /// <summary>
        /// 前回営業分ログファイル名をリストで取得
        /// </summary>
        /// <returns></returns>
        private List<string> GetPreviousWorkingDayLogFileNames()
        {
            //ログファイルの最新日付を基準として前回営業分にあたる日付を取得し、
            //その日付に該当するログファイルを取得する

            //dataUploadLogフォルダ内の基準日を取得する

            var directoryInfo = new DirectoryInfo(Path.Combine(_targetDirPath, "dataUploadLog"));
            if (!directoryInfo.Exists)
            {
                return new List<string>();
            }

            //Logフォルダ内のファイル一覧を取得
            var fileInfoList = from file in directoryInfo.GetFiles("*.log")
                               where file.Name != "UploadLog_" + DateTime.Now.ToString("yyyyMMdd") + ".log"
                               select file;

            // Names follow the UploadLog_yyyyMMdd.log pattern, so descending name order puts the
            // newest date first. Today's file was excluded above, so this picks the latest earlier
            // day that has a log, which may lie more than one day back.
            var previousWorkingDayLogFileInfo = fileInfoList.OrderByDescending(f => f.Name).Take(1).FirstOrDefault();
            if (previousWorkingDayLogFileInfo == null)
            {
                return new List<string>();
            }
            
            //ファイル名を取得
            var previousWorkingDayLogFileName = previousWorkingDayLogFileInfo.Name;

            // The control log name is derived by swapping the prefix. It is returned whether or
            // not such a file exists, and a missing one simply matches nothing.
            return new List<string>
            {
                previousWorkingDayLogFileName,
                previousWorkingDayLogFileName.Replace("UploadLog_", "ControlLog_"),
            };
        }

        /// <summary>
        /// 不要なディレクトリを削除
        /// </summary>
        private void DeleteUnnecessaryDirectories()
        {
            if (!Directory.Exists(_targetDirPath))
            {
                return;
            }

            //不要なフォルダを削除
            var directoryInfo = new DirectoryInfo(_targetDirPath);
            // Folder names must match exactly and case-sensitively; anything else under Log is
            // deleted with its contents.
            foreach (var d in directoryInfo.GetDirectories()
                .Where(d => !_sendTargetDirectoryList.Any(s => s == d.Name)).ToList())
            {
                d.Delete(true);
            }
        }

        /// <summary>
        /// 不要なファイルを削除
        /// </summary>
        private void DeleteUnnecessaryFiles(IEnumerable<string> targetFileName)
        {
            if (!Directory.Exists(_targetDirPath))
            {
                return;
            }
            //不要なファイルを削除
            var directoryInfo = new DirectoryInfo(_targetDirPath);
            // Matching is by bare file name across all subfolders, so a kept name is kept in both
            // log folders. ToList fixes the set before deletion.
            foreach (var f in directoryInfo.GetFiles("*.*", SearchOption.AllDirectories)
                .Where(f => !targetFileName.Any(s => s == f.Name)).ToList())
            {
                f.Delete();
            }
        }
    }
}
