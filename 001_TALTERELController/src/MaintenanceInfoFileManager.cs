using System;
using System.Collections.Generic;
using System.IO;
using TALTEREL.ProjectorInformation;
using System.Threading.Tasks;

namespace TALTEREL.Controller
{
    /// <summary>
    /// 保守情報ファイルマネージャクラス。
    /// </summary>
    internal sealed class MaintenanceInfoFileManager
    {
        /// <summary>
        /// EWSで使用するTempフォルダ名。
        /// </summary>
        public const string EWS_TEMP_FOLDER = "allhist";

        /// <summary>
        /// インスタンス。
        /// </summary>
        public static MaintenanceInfoFileManager Instance { get; } = new MaintenanceInfoFileManager();

        // --------------------------保守情報ファイル保存---------------------------

        private readonly string _destFolderPath;
        private CreateMaintenanceInfoFileProcess _saveMaintenanceInfo;
        private readonly static object _lockObject = new object();

        // --------------------------保守情報ファイルダウンロード---------------------------
        private CreateMaintenanceInfoFileProcess _downloadMaintenanceInfo;
        private readonly static object _lockProcess = new object();

        private bool _stopServiceFlag;
        public bool StopServiceFlag
        {
            get
            {
                return _stopServiceFlag;
            }

            set
            {
                _stopServiceFlag = value;
                if (_saveMaintenanceInfo != null)
                {
                    _saveMaintenanceInfo.StopServiceFlag = value;
                }

                if (_downloadMaintenanceInfo != null)
                {
                    _downloadMaintenanceInfo.StopServiceFlag = value;
                }
            }
        }

        DownloadMaintenanceInfo _DownloadInfo;
        /// <summary>
        /// コンストラクタ。
        /// </summary>
        private MaintenanceInfoFileManager()
        {
            _destFolderPath = Path.Combine(ApplicationInfo.DataFolderPath, @"ForSwa700Logsend\MaintenanceInformation");
            Utility.CreateDirectory(_destFolderPath);
        }

        #region ファイル保存

        /// <summary>
        /// 保守情報ファイルをSWA700Logsend連携用のデータフォルダへ転送する。
        /// </summary>
        public void TransferToForSwa700()
        {
            try
            {
                SystemManager.Instance.DebugLog(">>> CreateMaintenanceInfo Start");
                if (StopServiceFlag)
                {
                    return;
                }

                var outputPath = Path.Combine(ApplicationInfo.DataFolderPath, @"Temporary\MaintenanceInfoFile");
                lock (_lockProcess)
                {
                    if (_saveMaintenanceInfo != null)
                    {
                        SystemManager.Instance.DebugLog("<<< SaveMaintenanceInfoFile Already Running");
                        return;
                    }

                    _saveMaintenanceInfo =
                        new CreateMaintenanceInfoFileProcess(AppConfigManager.Instance.Config.MaintenanceCSVLogMode,
                            outputPath, StopServiceFlag, true);
                }
                var downloadInfo = new DownloadMaintenanceInfo();
                downloadInfo.ConfirmClientAliveTime = DateTime.MaxValue;
                var error = _saveMaintenanceInfo.CreateMaintenanceInfoFile(downloadInfo);
                lock (_lockProcess)
                {
                    _saveMaintenanceInfo = null;
                }

                if (error != ErrorId.Success)
                {
                    Logger.Instance.WriteErrorTrace("CreateMaintenanceFile save error", error);
                    Utility.CleanupFolder(outputPath);
                    return;
                }

                if (StopServiceFlag)
                {
                    SystemManager.Instance.DebugLog("=== CreateMaintenanceInfo Stop");
                    return;
                }

                var fullpath = Path.Combine(outputPath, downloadInfo.ZipFileName);
                Transfer(fullpath);

                if (StopServiceFlag)
                {
                    return;
                }

                DeleteExpiredDirectory();
                SystemManager.Instance.DebugLog("<<< CreateMaintenanceInfo End");

                Utility.ForceCollect(false);
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace(ex);
            }
        }

        /// <summary>
        /// 対象の保守情報ファイルを転送する。
        /// </summary>
        /// <param name="filePath">対象のファイルパス。</param>
        private void Transfer(string filePath)
        {
            try
            {
                lock (_lockObject)
                {
                    if (File.Exists(filePath) == false)
                    {
                        return;
                    }

                    var datePath = Path.Combine(_destFolderPath, DateTime.Now.ToString("yyyyMMdd"));
                    var dateTempPath = datePath + "tmp";

                    if (!CreateTempDirectory(datePath, dateTempPath))
                    {
                        Logger.Instance.WriteErrorTrace("Create error:" + dateTempPath, ErrorId.FileAccessError);
                        return;
                    }

                    // 移動先に同名ファイルが存在した場合は、移動しない。
                    if (!MoveFile(filePath, dateTempPath))
                    {
                        Utility.DeleteFolder(dateTempPath);
                        Logger.Instance.WriteErrorTrace("Move error:" + filePath, ErrorId.FileAccessError);
                        return;
                    }

                    if (!RenameTempToDateDir(datePath, dateTempPath))
                    {
                        Logger.Instance.WriteErrorTrace("Rename error:" + dateTempPath, ErrorId.FileAccessError);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace(ex);
            }
        }

        /// <summary>
        /// 一時ディレクトリを日付付きのディレクトリに変更する。
        /// フォルダ名称の変更に失敗した場合は指定回数リトライする。
        /// </summary>
        /// <param name="datePath">対象のディレクトリパス。</param>
        /// <param name="dateTempPath">対象の一時ディレクトリパス。</param>
        /// <returns>成功の場合はtrue、それ以外の場合はfalse。</returns>
        private bool RenameTempToDateDir(string datePath, string dateTempPath)
        {
            var retryCount = 0;
            do
            {
                if (Utility.RenameFolder(dateTempPath, datePath))
                {
                    return true;
                }

                retryCount += 1;
                System.Threading.Thread.Sleep(10);
            } while (retryCount < 10);

            return false;
        }

        /// <summary>
        /// ファイルを移動する。
        /// </summary>
        /// <param name="filePath">対象のファイルパス。</param>
        /// <param name="dstDateTempPath">対象の移動先一時ディレクトリパス。</param>
        /// <returns>成功の場合はtrue、それ以外の場合はfalse。</returns>
        private bool MoveFile(string filePath, string dstDateTempPath)
        {
            if (File.Exists(filePath) == false)
            {
                return false;
            }

            var fileInfo = new FileInfo(filePath);
            var dstPath = Path.Combine(dstDateTempPath, fileInfo.Name);
            var dynObject = Lock.Instance[filePath];
            try
            {
                lock (dynObject)
                {
                    return Utility.MoveFile(filePath, dstPath);
                }
            }
            finally
            {
                Lock.Instance.Remove(filePath);
            }
        }

        /// <summary>
        /// 一時ディレクトリを作成する。
        /// </summary>
        /// <param name="targetDirName">対象の日付付きディレクトリパス。</param>
        /// <param name="renamedDirName">対象の一時ディレクトリパス。</param>
        /// <returns>成功の場合はtrue、それ以外の場合はfalse。</returns>
        private bool CreateTempDirectory(string targetDirName, string renamedDirName)
        {
            if (Directory.Exists(targetDirName) == false)
            {
                return Utility.CreateDirectory(renamedDirName);
            }

            return Utility.MoveFolder(targetDirName, renamedDirName) && Utility.CleanupFolder(renamedDirName);
        }

        /// <summary>
        /// 古いフォルダを削除する。
        /// </summary>
        private void DeleteExpiredDirectory()
        {
            var dirs = Directory.GetDirectories(_destFolderPath);
            var retentionCount = AppConfigManager.Instance.Config.MaintenanceInfoRetentionCount;
            if (dirs.Length <= retentionCount)
            {
                return;
            }

            Array.Sort(dirs);

            // リストにある要素分繰り返す
            for (var index = 0; index < dirs.Length - retentionCount; index++)
            {
                Utility.DeleteFolder(dirs[index]);
            }
        }

        #endregion

        /// <summary>
        /// 保守情報ファイル作成(map)を行う。
        /// </summary>
        /// <param name="id">セッションID。</param>
        /// <param name="fileName">ダウンロードファイル名(zip)。</param>
        /// <returns>エラーID。</returns>
        public ErrorId CreateMaintenanceInfoFileData(out Guid id, out string fileName)
        {
            SystemManager.Instance.DebugLog("CreateMaintenanceInfoFileData Start");

            id = new Guid();
            fileName = string.Empty;
            
            var outputPath = Path.Combine(ApplicationInfo.WebTempFolderPath, EWS_TEMP_FOLDER);
            if (Directory.Exists(outputPath) == false)
            {
                Directory.CreateDirectory(outputPath);
            }

            lock (_lockProcess)
            {
                if (_downloadMaintenanceInfo != null)
                {
                    SystemManager.Instance.DebugLog("*** DownloadMaintenanceInfoFile Already Running ***");
                    return ErrorId.DownloadMaintenanceInfoError;
                }

                _downloadMaintenanceInfo =
                    new CreateMaintenanceInfoFileProcess(AppConfigManager.Instance.Config.MaintenanceCSVLogMode,
                        outputPath, StopServiceFlag, false);
            }

            _DownloadInfo = new DownloadMaintenanceInfo();
            var deviceRegistrationList = ProjectorManager.Instance.RegisteredProjectors;
            _DownloadInfo.TotalNum = deviceRegistrationList.Count;

            _DownloadInfo.zipTask = Task.Run(() =>
            {
                var error = _downloadMaintenanceInfo.CreateMaintenanceInfoFile(_DownloadInfo);
                lock (_lockProcess)
                {
                    _downloadMaintenanceInfo = null;
                }

                if (error != ErrorId.Success)
                {
                    Logger.Instance.WriteErrorTrace("CreateMaintenanceFile download error", error);
                    Utility.CleanupFolder(outputPath);
                }
                SystemManager.Instance.DebugLog("*** CreateMaintenanceFile End:" + error.ToString());
                return error;
            });

            return ErrorId.Success;
        }

        /// <summary>
        /// 保守情報ファイル作成状況を取得する。
        /// </summary>
        /// <param name="id">セッションID。</param>
        /// <param name="progress">進捗。</param>
        /// <param name="zipFileName">ダウンロードファイル名(zip)。</param>
        /// <returns>エラーID。</returns>
        public ErrorId GetCreateMaintenanceInfoFileProgress(Guid id, out int progress, out string zipFileName)
        {
            ErrorId resultErrorId = ErrorId.Success;
            progress = 0;
            zipFileName = string.Empty;

            _DownloadInfo.ConfirmClientAliveTime = DateTime.Now;
            switch (_DownloadInfo.zipTask.Status)
            {
                case TaskStatus.RanToCompletion:
                    progress = 100;
                    if (_DownloadInfo.zipTask.Result == ErrorId.Success)
                    {
                        zipFileName = _DownloadInfo.ZipFileName;
                    }
                    else
                    {
                        resultErrorId = _DownloadInfo.zipTask.Result;
                    }
                    break;
                case TaskStatus.Faulted: 
                    // タスク生成に失敗した。
                    progress = 100;
                    resultErrorId = ErrorId.CreateMaintenanceInfoError;
                    break;
                default:// 0～99:作成中
                    progress = _DownloadInfo.Progress >= 100 ? 99 : _DownloadInfo.Progress;
                    break;
            }

            return resultErrorId;
        }

        /// <summary>
        /// 保守情報ファイルDL後処理を行う。マップ呼出毎にファイルを出力するので、後処理は不要
        /// </summary>
        /// <param name="id">セッションID。</param>
        /// <param name="isCompleted">DL処理完了/中断フラグ。</param>
        /// <returns>エラーID。</returns>
        public ErrorId PostProcessMaintenanceInfoFileDownload(Guid id, bool isCompleted)
        {
            SystemManager.Instance.DebugLog("CreateMaintenanceInfoFileData End");
            return ErrorId.Success;
        }
    }

    /// <summary>
    /// 保守情報DLクラス。
    /// </summary>
    public class DownloadMaintenanceInfo
    {
        /// <summary>
        /// ジップ作成タスク。
        /// </summary>
        public Task<ErrorId> zipTask;
        /// <summary>
        /// ダウンロードするファイル名。
        /// </summary>
        public string ZipFileName { get; set; }
        /// <summary>
        /// ダウンロード対象全数。
        /// </summary>
        public Int32 TotalNum { get; set; }
        /// <summary>
        /// 取得完了数。
        /// </summary>
        public Int32 DoneNum { get; set; }
        /// <summary>
        /// 進捗。
        /// </summary>
        public Int32 Progress
        {
            get
            {
                if (TotalNum == 0)
                {
                    return 0;
                }
                else
                {
                    return (Int32)((float)DoneNum / (float)TotalNum * 100d);
                }
            }
        }
        /// <summary>
        /// クライアント生存確認時刻。
        /// </summary>
        public DateTime ConfirmClientAliveTime { get; set; }

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public DownloadMaintenanceInfo()
        {
            ZipFileName = string.Empty;
            TotalNum = 0;
            DoneNum = 0;
            ConfirmClientAliveTime = DateTime.Now;
        }
    }
}
