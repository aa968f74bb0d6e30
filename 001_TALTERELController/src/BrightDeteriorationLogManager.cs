/*
 * Stores each projector's brightness-deterioration log bytes as BDL_<deviceId>.log in the
 * BrightDeteriorationLog data folder and limits how often that file is rewritten. Save first runs
 * CheckPrepare, which rejects a missing device, a non-projector, or a projector with no log
 * object. CheckPrepare also refuses when a saved file already exists and the projector's
 * LastSaveDateTime is within the configured interval. Save then overwrites the file under the
 * object Lock.Instance returns for the path and stamps LastSaveDateTime, which the next
 * CheckPrepare reads. Clear deletes the device's file, and every path comes from
 * createLogFilePath, which creates the folder on each call.
 */
using TALTEREL.ProjectorInformation;
using TALTEREL.DataAccesser;
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;

namespace TALTEREL.Controller
{
    /// <summary>
    /// 輝度劣化補正のログを管理するクラス
    /// </summary>
    class BrightDeteriorationLogManager
    {
        /// <summary>
        /// 定数
        /// </summary>
        public const int DEFAULT_BRIGHT_DETERIORATION_LOG_SAVE_INTERVAL_HOURS = 24;
        private const string DEFAULT_BRIGHT_DETERIORATION_LOG_FILE_FOLDER = @"BrightDeteriorationLog";
        private const string DEFAULT_BRIGHT_DETERIORATION_LOG_FILE_BASENAME = "BDL_";
        private const string DEFAULT_BRIGHT_DETERIORATION_LOG_FILE_EXTENSION = ".log";

        /// <summary>
        /// シングルトン実装
        /// </summary>
        static BrightDeteriorationLogManager _instance = new BrightDeteriorationLogManager();
        public static BrightDeteriorationLogManager Instance
        {
            get { return _instance; }
        }

        private BrightDeteriorationLogManager()
        {
        }

        /// <summary>
        /// 輝度劣化補正のログを保存する前の状態チェック
        /// </summary>
        public ErrorId CheckPrepare(DeviceInfoBase device)
        {
            //引数チェック
            if (device == null)
            {
                return ErrorId.NoneDevice2;
            }

            //プロジェクターかチェック
            var projector = device as ProjectorInfo;
            if (projector == null)
            {
                return ErrorId.NotProjectorForBrightDeteriorationLog;
            }

            //輝度劣化補正のログデータチェック
            var log = projector.BrightDeteriorationLog;
            if (log == null)
            {
                return ErrorId.BrightDeteriorationLogDataIsNull;
            }

            //既にログが保存されているかチェック
            bool hasSavedLog = false;
            // Only file existence matters here, so a device's first save passes whatever its
            // LastSaveDateTime holds.
            using (var accesser = new BinaryFileAccess<byte[]>(createLogFilePath(projector.Id), false, false))
            {
                hasSavedLog = accesser.Exists();
            }

            //ログが保存されていないなら以後の処理は行わない
            if (!hasSavedLog)
            {
                return ErrorId.NoError;
            }

            //指定の時間以上経過しているかチェック
            var limitTime = new TimeSpan(AppConfigManager.Instance.Config.BrightDeteriorationLogSaveIntervalHours, 0, 0);
            if (DateTime.Now - log.LastSaveDateTime <= limitTime)
            {
                return ErrorId.BrightDeteriorationLogExists;
            }

            return ErrorId.NoError;
        }

        /// <summary>
        /// 輝度劣化補正の結果エラーコードをログへ保存する。
        /// </summary>
        public ErrorId Save(DeviceInfoBase device)
        {
            var result = ErrorId.NoError;

            //引数チェック
            var projector = device as ProjectorInfo;
            if (projector == null)
            {
                return ErrorId.NotProjectorForBrightDeteriorationLog;
            }

            //保存状態のチェック
            result = CheckPrepare(device);
            if (result != ErrorId.NoError)
            {
                return result;
            }

            //ログを保存する。
            var logPath = createLogFilePath(projector.Id);
            // Taken before the try, so the finally's Remove matches it on every path out,
            // including the early return for empty data.
            var lockKey = Lock.Instance[logPath];
            var saveDone = false;
            try
            {
                var value = projector.BrightDeteriorationLog.Value as byte[];
                // Returning here still runs the finally, which logs the save-failure warning and
                // reassigns result. The method still returns BrightDeteriorationLogIsEmptyData,
                // because the return value was fixed before the finally ran.
                if (value == null || value.Length == 0)
                {
                    return ErrorId.BrightDeteriorationLogIsEmptyData;
                }
                lock (lockKey)
                {
                    // FileMode.Create truncates an existing file, so each save replaces the
                    // previous bytes rather than appending.
                    using (var file = new FileStream(logPath, FileMode.Create))
                    {
                        file.Write(value, 0, value.Length);
                    }
                }
                // Set only after the write completes. An exception from opening or writing skips
                // this and the LastSaveDateTime update, and the finally then reports
                // FailedToSaveBrightDeteriorationLog.
                saveDone = true;
                result = ErrorId.NoError;

                //最終時刻を更新する。
                projector.BrightDeteriorationLog.LastSaveDateTime = DateTime.Now;
            }
            catch (Exception ex)
            {
                // Only logged here; the finally turns the failure into the returned error code.
                Logger.Instance.WriteTrace(ex);
            }
            finally
            {
                Lock.Instance.Remove(logPath);
                if (!saveDone)
                {
                    Logger.Instance.WriteTrace(EventLogEntryType.Warning, ErrorId.FailedToSaveFile,
                        string.Format("Failed to save BrightDeteriorationLog ({0})", logPath));
                    result = ErrorId.FailedToSaveBrightDeteriorationLog;
                }
            }

            return result;
        }


        /// <summary>
        /// 輝度劣化の結果エラーコードのログを削除する。
        /// </summary>
        public ErrorId Clear(Guid deviceId)
        {
            var result = ErrorId.NoError;

            //ファイルを指定して、データを削除する。
            var logPath = createLogFilePath(deviceId);
            using (var accesser = new BinaryFileAccess<byte[]>(logPath, false, false))
            {
                // The outcome depends only on DeleteData. A failure logs a warning under the
                // FailedToSaveFile id and returns FailedToDeleteBrightDeteriorationLog.
                if (accesser.DeleteData())
                {
                    result = ErrorId.NoError;
                    return result;
                }

                Logger.Instance.WriteTrace(EventLogEntryType.Warning, ErrorId.FailedToSaveFile,
                    string.Format("Failed to delete BrightDeteriorationLog File ({0})", logPath));
                result = ErrorId.FailedToDeleteBrightDeteriorationLog;
            }

            return result;
        }

        private string setFolder()
        {
            var folderPath = Path.Combine(ApplicationInfo.DataFolderPath, DEFAULT_BRIGHT_DETERIORATION_LOG_FILE_FOLDER);
            // Called for every path built, so even CheckPrepare and Clear create the folder when
            // it is absent.
            Utility.CreateDirectory(folderPath);
            return folderPath;
        }

        private string createLogFilePath(Guid deviceId)
        {
            // For device id X this gives "BDL_" + X + ".log" inside the folder returned by
            // setFolder.
            var fileName = DEFAULT_BRIGHT_DETERIORATION_LOG_FILE_BASENAME + deviceId.ToString() + DEFAULT_BRIGHT_DETERIORATION_LOG_FILE_EXTENSION;
            return Path.Combine(setFolder(), fileName);
        }
    }
}
