/*
 * Keeps a per-device history of menu settings as XML files under a "MenuSettings" folder in the
 * application data folder, with one subfolder per day named yyyyMMdd and one file per device and
 * day. The save methods write a device's entries into a day folder. The load methods walk the day
 * folders and merge each device's files into one list. CompressHistory turns older XML files into
 * encrypted archives and, when configured, CSV copies in a "CSVLog" subfolder, which
 * LoadPastMaintenanceLog later reads back as text lines. Every public method first calls setFolder
 * to re-resolve and create the root folder, and StopServiceFlag lets another caller interrupt
 * compression.
 */
using System;
using TALTEREL.DataAccesser;
using TALTEREL.MenuSettingsLog;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Linq;
using Privatra.Crypt;

namespace TALTEREL.Controller
{
    /// <summary>
    /// Menu設定の記録ファイルの管理を行うクラス
    /// </summary>
    public class MenuSettingsHistoryFileController
    {
        #region 定数
        /// <summary>
        /// 記録ログを格納するフォルダ名 
        /// </summary>
        private const string DEFAULT_LOG_FOLDER_NAME = "MenuSettings";
        /// <summary>
        /// 記録ログファイルを格納するフォルダのフォーマット
        /// </summary>
        private const string DEFAULT_LOG_DATE_FOLDER_FORMAT = "yyyyMMdd";
        /// <summary>
        /// 記録ログファイルの名前の前.
        /// </summary>
        private const string DEFAULT_LOG_FILE_BASE_STRING = "MenuSettings_";
        /// <summary>
        /// ファイルへの記録形式
        /// </summary>
        private const string DEFAULT_LOG_FILE_EXTENTION = ".xml";
        /// <summary> 圧縮ファイルの拡張子 </summary>
        private const string DEFAULT_ZIP_FILE_EXTENTION = ".zip";
        /// <summary> 圧縮ファイルの拡張子 </summary>
        private const string DEFAULT_XZIP_FILE_EXTENTION = ".xzip";
        /// <summary>
        /// 保存日
        /// </summary>
        private const int SAVED_FILE_DAY = -1;
        /// <summary> CSVログフォルダ名 </summary>
        private const string DEFAULT_CSVLOG_FOLDER_NAME = "CSVLog";
        /// <summary> CSVファイルの拡張子 </summary>
        private const string DEFAULT_CSV_FILE_EXTENTION = ".csv";
        #endregion

        #region メンバ変数
        /// <summary>
        /// 記録ログファイルのフォルダパス
        /// </summary>
        private string _logFolderPath;
        #endregion

        #region プロパティ
        /// <summary>
        /// ファイル格納処理の中止フラグ プロパティ
        /// </summary>
        private bool _stopServiceFlag;
        /// <summary>
        /// Only CompressHistory reads this flag, checking it in its folder loop, its file loop and
        /// its retry loop; nothing in this class sets it back to false.
        /// </summary>
        public bool StopServiceFlag
        {
            get { return _stopServiceFlag; }
            set { _stopServiceFlag = value; }
        }
        #endregion

        /// <summary>
        /// Resolves and creates the root folder so _logFolderPath is set before any method runs;
        /// each public method resolves it again anyway.
        /// </summary>
        public MenuSettingsHistoryFileController()
        {
            setFolder();
        }

        /// <summary>
        /// 記録ログを読みこみます
        /// </summary>
        /// <returns></returns>
        public List<MenuSettingsHistoryList> Load()
        {
            // The result holds one entry per device id, each merged from every day file found for
            // that device.
            List<MenuSettingsHistoryList> loadHistoryList = new List<MenuSettingsHistoryList>();

            // 日付フォルダをウォッチされたくないので毎回取得
            setFolder();
            // 日付フォルダを取得
            string[] folders = Directory.GetDirectories(_logFolderPath);
            // setFolder has just created the root, so a fresh install gives an empty folder list
            // and an empty result rather than an exception.
            if (folders == null || folders.Length == 0) return loadHistoryList;

            // Unlike the other Load overload, this one does not check folder names against the
            // date format, so every direct subfolder of the root is scanned.
            for (int index = 0; index < folders.Length; index++)
            {
                // デバイス単位のファイルを取得
                string filter = DEFAULT_LOG_FILE_BASE_STRING + "*" + DEFAULT_LOG_FILE_EXTENTION;
                // The pattern expands to "MenuSettings_*.xml", the uncompressed name, and
                // loadOneFile receives those paths.
                string[] logFileList = Directory.GetFiles(folders[index], filter);
                if (logFileList == null || logFileList.Length == 0) continue;

                for (int logFileIndex = 0; logFileIndex < logFileList.Length; logFileIndex++)
                {
                    // 記録ログファイルの読み込み
                    MenuSettingsHistoryList deviceHistory = loadOneFile(logFileList[logFileIndex]);
                    // A file that cannot be read has already been logged by loadOneFile and is
                    // skipped without stopping the scan.
                    if (deviceHistory == null) continue;

                    // 既存なら追加
                    MenuSettingsHistoryList Findhis = loadHistoryList.Find(item => item.DeviceId.Equals(deviceHistory.DeviceId));
                    if (Findhis == null)
                    {
                        // なければ新規
                        loadHistoryList.Add(deviceHistory);
                    }
                    else
                    {
                        Findhis.Add(deviceHistory);
                    }
                }
            }

            return loadHistoryList;
        }

        /// <summary>
        /// 記録ログを読みこみます
        /// </summary>
        /// <param name="deviceId">デバイスID</param>
        /// <param name="proc">システム処理</param>
        /// <param name="dtSeparationDate">処理の基準になる保存日</param>
        /// <returns></returns>
        public MenuSettingsHistoryList Load(Guid deviceId, int proc, DateTime dtSeparationDate)
        {
            // The result is never null; when no file matches, it is an empty history carrying the
            // requested device id.
            MenuSettingsHistoryList deviceHistory = new MenuSettingsHistoryList(deviceId);

            // 日付フォルダをウォッチされたくないので毎回取得
            setFolder();
            // 日付フォルダを取得
            string[] folders = Directory.GetDirectories(_logFolderPath);
            if (folders == null || folders.Length == 0) return deviceHistory;

            for (int index = 0; index < folders.Length; index++)
            {
                // 日付形式のフォルダのみチェックの対象
                DateTime dtTemp;
                // Only folder names that parse exactly as yyyyMMdd count, so a folder named
                // anything else is ignored.
                if (DateTime.TryParseExact(Path.GetFileName(folders[index]),
                    DEFAULT_LOG_DATE_FOLDER_FORMAT, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.NoCurrentDateDefault, out dtTemp))
                {
                    // 処理日に応じたログ日付の指定があれば
                    if (!SystemManager.Instance.IsLogDate(proc, dtSeparationDate, dtTemp)) continue;

                    // 記録ログの格納フォルダを取得
                    string logFile = createLogFileName(folders[index], deviceId);
                    // The read is attempted when the plain, .zip or .xzip form exists, but
                    // loadOneFile is always handed the plain .xml path.
                    string zipLogFile = logFile + DEFAULT_ZIP_FILE_EXTENTION;
                    string xzipLogFile = logFile + DEFAULT_XZIP_FILE_EXTENTION;
                    // 記録ログファイルがないなら読み込まない
                    if (!File.Exists(logFile) && !File.Exists(zipLogFile) && !File.Exists(xzipLogFile)) continue;

                    // 記録ログファイルの読み込み
                    MenuSettingsHistoryList oneDayDeviceHistory = loadOneFile(logFile);
                    if (oneDayDeviceHistory == null) continue;

                    // Appends this day's entries to the accumulating history for the device.
                    deviceHistory.Add(oneDayDeviceHistory);
                }
            }

            return deviceHistory;
        }

        /// <summary>
        /// 記録ログを読みこみます
        /// </summary>
        private MenuSettingsHistoryList loadOneFile(string file)
        {
            // ファイルが存在しない場合はnullを返す
            if (!File.Exists(file) && !File.Exists(file + DEFAULT_ZIP_FILE_EXTENTION) && !File.Exists(file + DEFAULT_XZIP_FILE_EXTENTION))
            {
                // Null means none of the three forms exists; every caller treats null as "skip
                // this file".
                return null;
            }

            // 記録ログファイルの読み込み
            using (XmlFileAccess<MenuSettingsHistoryList> accessor = new XmlFileAccess<MenuSettingsHistoryList>(file, false, true))
            {
                // A failed read or a null result is logged and turned into null, so callers never
                // see partial data.
                if (accessor.GetData(out MenuSettingsHistoryList oneDayDeviceHistory) == false || oneDayDeviceHistory == null)
                {
                    // The message is the same in both branches; only the error id differs by
                    // application mode.
                    if (ApplicationInfo.Mode == ApplicationMode.Mode1)
                    {
                        Logger.Instance.WriteErrorTrace(string.Format("Failed to read MenuSettingsHistory file. ({0})", file), ErrorId.ID004041);
                    }
                    else
                    {
                        Logger.Instance.WriteErrorTrace(string.Format("Failed to read MenuSettingsHistory file. ({0})", file), ErrorId.ID004054);
                    }
                    return null;
                }

                // The using block disposes the accessor when this return leaves it.
                return oneDayDeviceHistory;
            }
        }
        /// <summary>
        /// 過去のメンテナンス情報(Menu設定：CSV形式)を取得
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="periodSpecFlag"></param>
        public List<string> LoadPastMaintenanceLog(Guid deviceId, bool periodSpecFlag = false)
        {
            // Returns CSV text lines, one per history entry, gathered from each day folder inside
            // the date window.
            List<string> csvFormatLogList = new List<string>();

            // 日付フォルダをウォッチされたくないので毎回取得
            setFolder();
            // 日付フォルダを取得
            string[] folders = Directory.GetDirectories(_logFolderPath);
            if (folders == null || folders.Length == 0) return csvFormatLogList;
            // Default window runs from the earliest possible date to the current time minus one
            // day (SAVED_FILE_DAY is -1). At 15:00, yesterday's folder, parsed as midnight, falls
            // inside and today's does not.
            DateTime fromData = DateTime.MinValue;
            DateTime toDate = DateTime.Now.AddDays(SAVED_FILE_DAY);
            // With periodSpecFlag the window comes from GetPastDataPeriod, which limits how far
            // back it reaches and ends at yesterday's midnight.
            if ( periodSpecFlag )
            {
                (fromData, toDate) = GetPastDataPeriod(folders);
            }
            // 日付が含まれているフォルダ名のみ取得
            for (int index = 0; index < folders.Length; index++)
            {
                // 日付形式のフォルダのみチェックの対象
                DateTime targetDate;
                if (!DateTime.TryParseExact(Path.GetFileName(folders[index]), DEFAULT_LOG_DATE_FOLDER_FORMAT, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.NoCurrentDateDefault, out targetDate))continue;
                // Both bounds are inclusive: a folder exactly on fromData or toDate is kept.
                if (fromData > targetDate || targetDate > toDate) continue;

                // 記録ログファイル(CSVログ)がないなら読み込まない
                string csvLogFile = Path.Combine(setFolder(), folders[index], DEFAULT_CSVLOG_FOLDER_NAME, DEFAULT_LOG_FILE_BASE_STRING + deviceId.ToString() + DEFAULT_CSV_FILE_EXTENTION + DEFAULT_XZIP_FILE_EXTENTION);
                // When Crypt.IsFilledZeroFile reports false, the existing CSV archive is read
                // directly; otherwise, and only when MaintenanceCSVLogMode is on, it is deleted
                // and rebuilt from the day's XML log.
                if (!Crypt.IsFilledZeroFile(csvLogFile))
                {
                    // CSVファイルの読み込み CSVログファイルを復号・解凍し、リストに格納
                    string oldCsvLogText = Compress.LoadEncryptCompressList(csvLogFile);
                    if (oldCsvLogText.Length > 0)
                    {
                        // 改行ごとで区切ってリストに格納
                        foreach (var item in oldCsvLogText.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            csvFormatLogList.Add(item);
                        }
                    }
                }
                else if (AppConfigManager.Instance.Config.MaintenanceCSVLogMode)
                {
                    // CSVログを更新対象の旧ログ
                    string logFile = createLogFileName(folders[index], deviceId);
                    string zipLogFile = logFile + DEFAULT_ZIP_FILE_EXTENTION;
                    string xzipLogFile = logFile + DEFAULT_XZIP_FILE_EXTENTION;

                    // Deleting first is required because createOneMaintenanceLog returns at once,
                    // without producing text, when the .csv.xzip already exists.
                    Utility.DeleteFile(csvLogFile);
                    // 記録ログファイルがないなら読み込まない
                    if (!File.Exists(logFile) && !File.Exists(zipLogFile) && !File.Exists(xzipLogFile)) continue;

                    //記録ログ情報をCSV形式に変換し、記録ログ(.CSV.XZIP)ファイルを作成
                    //変換できない場合は、Loggerエラーを残し処理をスルーする
                    string stDummy = string.Empty;
                    if (createOneMaintenanceLog(logFile, ref stDummy) == ErrorId.ID000000)
                    {
                        // CSV作成が正常の場合、格納したリストを追加する
                        foreach (var MenuSettingsData in stDummy.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            csvFormatLogList.Add(MenuSettingsData);
                        }
                    }
                }
            }

            return csvFormatLogList;
        }

        /// <summary>
        /// 過去ログのデータ取得期間
        /// </summary>
        /// <param name="dayFolders">年月日別のフォルダ一覧</param>
        /// <returns>期間</returns>
        private (DateTime fromDate, DateTime toDate) GetPastDataPeriod(string[] dayFolders)
        {
            // 開始日(年月日別のフォルダ最小日付)
            DateTime fromDate = DateTime.MinValue;

            // 終了日(前日)
            var tmpDateTime = DateTime.Now;
            tmpDateTime = tmpDateTime.Date;
            DateTime toDate = tmpDateTime.AddDays(SAVED_FILE_DAY);

            // 開始日の判定用に年月日別のフォルダ日付を一覧管理
            List<DateTime> dayFolderDatas = new List<DateTime>();

            try
            {
                // 年月日別のフォルダを日付に変換
                for (int index = dayFolders.Length - 1; index >= 0; index--)
                {
                    DateTime ParseDate;

                    if (DateTime.TryParseExact(
                        Path.GetFileName(dayFolders[index]),
                        DEFAULT_LOG_DATE_FOLDER_FORMAT,
                        DateTimeFormatInfo.InvariantInfo,
                        DateTimeStyles.NoCurrentDateDefault,
                        out ParseDate))
                    {
                        dayFolderDatas.Add(ParseDate);
                    }
                }

                // 日付がなければ開始日は取得不可
                if (dayFolderDatas.Count > 0)
                {
                    // 過去ログの描画期間を制限
                    int maxOutputPast = AppConfigManager.Instance.Config.MaintenanceInfoFileHistoryDataOutputPastPeriod;
                    // Picks the oldest allowed date. With 10 dated folders and a limit of 3, index
                    // 3 is the fourth-newest date; with a limit of 30, index 9 is the oldest
                    // folder. A limit of 0 gives index 0, the newest date.
                    int minMaxIndex = dayFolderDatas.Count <= maxOutputPast ? dayFolderDatas.Count - 1 : maxOutputPast;

                    // 開始日時 = 年月日の過去ログ最小表示可能日付
                    tmpDateTime = dayFolderDatas[minMaxIndex];
                    fromDate = tmpDateTime.Date;
                }
            }
            catch { }

            return (fromDate, toDate);
        }

        /// <summary>
        /// 記録ログを保存します
        /// </summary>
        /// <param name="deviceHistoryList">記録ログ</param>
        /// <returns>成否</returns>
        public ErrorId Save(List<MenuSettingsHistoryList> deviceHistoryList)
        {
            // A null or empty list counts as success and writes nothing.
            if (deviceHistoryList == null || deviceHistoryList.Count <= 0) return ErrorId.ID000000;

            ErrorId id = ErrorId.ID000000;

            // One timestamp is shared, so every device lands in the same day folder even if the
            // loop runs across midnight.
            DateTime saveDateTime = DateTime.Now;
            foreach (var deviceHistory in deviceHistoryList)
            {
                ErrorId tmp = Save(deviceHistory, saveDateTime);
                // Every device is attempted; the returned id is the last failure seen, or ID000000
                // if all succeeded.
                if (tmp != ErrorId.ID000000)
                {
                    id = tmp;
                }
            }

            return id;
        }

        /// <summary>
        /// 記録ログを保存します
        /// </summary>
        /// <param name="deviceHistory">記録ログ</param>
        /// <returns>成否</returns>
        public ErrorId Save(MenuSettingsHistoryList deviceHistory, DateTime saveDateTime)
        {
            if (deviceHistory == null) return ErrorId.ID000000;

            // 日付フォルダをウォッチされたくないので毎回取得
            setFolder();

            ErrorId id = ErrorId.ID000000;

            try
            {
                // The folder comes from saveDateTime, not from the entries' own SaveDateTime
                // values, so the whole list is written to that one day's file for the device.
                string parentFolder = saveDateTime.Date.ToString(DEFAULT_LOG_DATE_FOLDER_FORMAT);
                id = saveOneDevice(parentFolder, deviceHistory);
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace("Failed to save MenuSettingsHistory File.\n", ex);
                // Any exception from building or writing the file is logged and reported as
                // ID000901 instead of propagating.
                id = ErrorId.ID000901;
            }

            return id;
        }

        /// <summary>
        /// 不正な日付のログがあった場合はファイル書き込み
        /// </summary>
        /// <param name="deviceHistory">記録ログ</param>
        /// <returns>成否</returns>
        private ErrorId saveOneDevice(MenuSettingsHistoryList deviceHistory)
        {
            // Groups entries by the yyyyMMdd form of each entry's SaveDateTime, so each day group
            // can be written to its own day folder.
            Dictionary<string, List<MenuSettingsHistory>> dictDateTimeFolder = new Dictionary<string, List<MenuSettingsHistory>>();

            // 日付ごとに対象を確認する
            foreach (MenuSettingsHistory history in deviceHistory.MenuSettingsList)
            {
                string datetimeFolder = history.SaveDateTime.ToString(DEFAULT_LOG_DATE_FOLDER_FORMAT);

                // 日付でBreakPointし、不正な日付の記録ログを別の箱に収める(FanInfoと仕様を合わせる)
                if (dictDateTimeFolder.ContainsKey(datetimeFolder))
                {
                    dictDateTimeFolder[datetimeFolder].Add(history);
                }
                else
                {
                    dictDateTimeFolder.Add(datetimeFolder, new List<MenuSettingsHistory>() { history });
                }
            }

            ErrorId id = ErrorId.ID000000;
            DateTime today = DateTime.Now;

            // エラー日付がある場合分割して記録する
            foreach (string key in dictDateTimeFolder.Keys)
            {
                DateTime parseDateTime;
                // Keys were produced with the same format, so this parse fails only for a key that
                // does not read back as yyyyMMdd, which is skipped.
                if (!DateTime.TryParseExact(key, DEFAULT_LOG_DATE_FOLDER_FORMAT,
                    DateTimeFormatInfo.InvariantInfo, DateTimeStyles.NoCurrentDateDefault, out parseDateTime))
                {
                    continue;
                }

                // 当日以降の日付形式のみ
                if (parseDateTime <= today.AddDays(SAVED_FILE_DAY)) continue;

                MenuSettingsHistoryList history = new MenuSettingsHistoryList(deviceHistory.DeviceId);
                // The new list reuses the grouped entry objects; they are not copied.
                history.MenuSettingsList = dictDateTimeFolder[key];

                var tmp = saveOneDevice(key, history);
                if (tmp != ErrorId.ID000000)
                {
                    id = tmp;
                }
            }
            return id;
        }

        /// <summary>
        /// 記録ログを保存します
        /// </summary>
        /// <param name="parentFolder">記録ログフォルダ</param>
        /// <param name="deviceHistory">記録ログ</param>
        /// <returns>成否</returns>
        private ErrorId saveOneDevice(string parentFolder, MenuSettingsHistoryList deviceHistory)
        {
            ErrorId id = ErrorId.ID000000;

            // 記録ログファイルの格納フォルダを取得
            string logFile = createLogFileName(parentFolder, deviceHistory.DeviceId);
            // Creates the day folder first so the write does not fail on a missing directory.
            Utility.CreateDirectory(Path.Combine(_logFolderPath, parentFolder));

            // 記録ログファイルの書きこみ
            using (XmlFileAccess<MenuSettingsHistoryList> accessor = new XmlFileAccess<MenuSettingsHistoryList>(logFile, false, true))
            {
                // A false result becomes a mode-dependent error id; exceptions are not caught here
                // and reach the caller's handler.
                if (accessor.SetData(deviceHistory) == false)
                {
                    if (ApplicationInfo.Mode == ApplicationMode.Mode1)
                    {
                        id = ErrorId.ID004040;
                    }
                    else
                    {
                        id = ErrorId.ID004053;
                    }
                }
            }

            return id;
        }

        /// <summary>
        /// ゼロ埋めファイルを復元します
        /// </summary>
        /// <param name="deviceHistoryList">記録ログ</param>
        /// <returns>成否</returns>
        public int RecoveryZeroFile(List<MenuSettingsHistoryList> deviceHistoryList)
        {
            // Counts day files rewritten successfully from the in-memory history.
            int counter = 0;

            if (deviceHistoryList == null || deviceHistoryList.Count <= 0) return counter;

            foreach (var deviceHistory in deviceHistoryList)
            {
                // A null entry ends the whole run and returns the count so far; devices after it
                // are not processed.
                if (deviceHistory == null) return counter;

                // 日付フォルダをウォッチされたくないので毎回取得
                setFolder();

                try
                {

                    Dictionary<string, List<MenuSettingsHistory>> dictDateTimeFolder = new Dictionary<string, List<MenuSettingsHistory>>();

                    // 日付ごとに対象を確認する
                    foreach (MenuSettingsHistory history in deviceHistory.MenuSettingsList)
                    {
                        string datetimeFolder = history.SaveDateTime.ToString(DEFAULT_LOG_DATE_FOLDER_FORMAT);

                        // 日付でBreakPointし、不正な日付の記録ログを別の箱に収める(FanInfoと仕様を合わせる)
                        if (dictDateTimeFolder.ContainsKey(datetimeFolder))
                        {
                            dictDateTimeFolder[datetimeFolder].Add(history);
                        }
                        else
                        {
                            dictDateTimeFolder.Add(datetimeFolder, new List<MenuSettingsHistory>() { history });
                        }
                    }

                    DateTime today = DateTime.Now;

                    foreach (string key in dictDateTimeFolder.Keys)
                    {
                        DateTime parseDateTime;
                        if (!DateTime.TryParseExact(key, DEFAULT_LOG_DATE_FOLDER_FORMAT,
                            DateTimeFormatInfo.InvariantInfo, DateTimeStyles.NoCurrentDateDefault, out parseDateTime))
                        {
                            continue;
                        }

                        // 当日以降の日付形式のみ
                        if (parseDateTime <= today.AddDays(SAVED_FILE_DAY)) continue;

                        // ファイル全体がゼロの場合に限り復旧を試みる
                        string deviceLogFile = createLogFileName(key, deviceHistory.DeviceId);
                        // Only the plain .xml day file is checked, and it is rewritten only when
                        // Crypt.IsFilledZeroFile reports it.
                        if (!Crypt.IsFilledZeroFile(deviceLogFile)) continue;

                        MenuSettingsHistoryList history = new MenuSettingsHistoryList(deviceHistory.DeviceId);
                        history.MenuSettingsList = dictDateTimeFolder[key];
                        // Each successful rewrite adds one to the count and is logged with its day
                        // key and file name.
                        if (saveOneDevice(key, history) == ErrorId.ID000000)
                        {
                            counter++;
                            Logger.Instance.WriteInfoTrace("Recover " + key.ToString() + " " + Path.GetFileName(deviceLogFile));
                        }
                    }

                }
                catch (Exception ex)
                {
                    // A failure for one device is logged and the loop moves on to the next device.
                    Logger.Instance.WriteTrace(ex);
                }
            }

            return counter;
        }


        /// <summary>
        /// 記録ログを削除します
        /// </summary>
        /// <param name="deviceId">デバイスID</param>
        /// <returns>成否</returns>
        public ErrorId Delete(Guid deviceId)
        {
            // 日付フォルダをウォッチされたくないので毎回取得
            setFolder();

            // 日付フォルダを取得
            string[] folders = Directory.GetDirectories(_logFolderPath);
            // No day folders means nothing to delete, which counts as success.
            if (folders == null || folders.Length == 0) return ErrorId.ID000000;

            // 対象フォルダのみ削除
            for (int index = 0; index < folders.Length; index++)
            {
                // 記録ログの格納フォルダを取得
                string logFile = createLogFileName(folders[index], deviceId);
                string xzipLogFile = logFile + DEFAULT_XZIP_FILE_EXTENTION;

                // 記録ログファイルが存在したら削除
                if (File.Exists(logFile) || File.Exists(xzipLogFile))
                {
                    // When both forms exist, only the .xzip file is deleted in this pass and the
                    // plain .xml file stays.
                    if (File.Exists(xzipLogFile))
                    {
                        logFile = xzipLogFile;
                    }

                    if (!Utility.DeleteFile(logFile))
                    {
                        Logger.Instance.WriteTrace(EventLogEntryType.Warning, ErrorId.ID000901,
                            string.Format("Failed to delete MenuSettingsHistory File ({0})", logFile));
                    }
                }

                // CSVログファイルも削除
                // CSVも複数ファイルを持っていないため、処理を統一
                string csvFile = createCSVLogFileName(folders[index], deviceId);
                // The CSV archive lives in the day folder's CSVLog subfolder and is removed
                // independently of the XML log.
                if (File.Exists(csvFile))
                {
                    if (!Utility.DeleteFile(csvFile))
                    {
                        Logger.Instance.WriteTrace(EventLogEntryType.Warning, ErrorId.ID000901,
                            string.Format("Failed to delete BrightnessSensorLightDriveHistory CSV Log File ({0})", csvFile));
                    }
                }
            }

            // Always reports success; individual delete failures are only logged as warnings.
            return ErrorId.ID000000;
        }

        /// <summary>
        /// 記録ログを削除します
        /// </summary>
        /// <param name="retention">保存時間</param>
        /// <returns>成否</returns>
        public ErrorId Delete(TimeSpan retention)
        {
            ErrorId id = ErrorId.ID000000;

            // 日付フォルダをウォッチされたくないので毎回取得
            setFolder();

            // 日付フォルダを取得
            string[] folders = Directory.GetDirectories(_logFolderPath);

            // 記録ログフォルダが存在しなかったら
            if (folders == null || folders.Length == 0) return ErrorId.ID000000;

            // 記録ログを削除
            for (int index = 0; index < folders.Length; index++)
            {
                // 日付形式のフォルダのみチェックの対象
                DateTime temp;
                // Day folder names contain no dot, so GetFileNameWithoutExtension returns the
                // whole name.
                if (!DateTime.TryParseExact(Path.GetFileNameWithoutExtension(folders[index]),
                    DEFAULT_LOG_DATE_FOLDER_FORMAT, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.NoCurrentDateDefault,
                    out temp))
                {
                    continue;
                }

                // 保存時間をオーバーしている
                if (Utility.IsOverSpan(temp, retention) == false) continue;

                // オーバーしていたら削除
                string folder = folders[index];
                // Re-checks existence in case the folder was removed after the listing was taken.
                if (Directory.Exists(folder))
                {
                    if (!Utility.DeleteFolder(folder))
                    {
                        // Deletion continues after a failure; the returned id is the
                        // mode-dependent id of the last failure.
                        if (ApplicationInfo.Mode == ApplicationMode.Mode1)
                        {
                            id = ErrorId.ID004042;
                        }
                        else
                        {
                            id = ErrorId.ID004055;
                        }

                        Logger.Instance.WriteTrace(EventLogEntryType.Warning, ErrorId.ID000901,
                            string.Format("Failed to delete MenuSettingsHistory Folder ({0})", folder));
                    }
                }
            }

            return id;
        }
        /// <summary>
        /// 記録ログを圧縮します
        /// </summary>
        /// <param name="compressFlag">対象圧縮フラグ</param>
        /// <returns>成否</returns>
        public ErrorId CompressHistory(bool compressFlag)
        {
            ErrorId id = ErrorId.ID000000;

            // 日付フォルダをウォッチされたくないので毎回取得
            setFolder();

            // 日付フォルダを取得
            SystemManager.Instance.DebugLog(">>> MenuSettingsHistory Compress Start");
            // Writes the start marker to the debug log before listing folders; the matching end
            // marker is written only when the method reaches its end.
            string[] folders = Directory.GetDirectories(_logFolderPath);
            if (folders == null || folders.Length == 0) return ErrorId.ID000000;

            // フォルダ作成日取り違え対策でソートをおこなう
            Array.Sort(folders);

            int nCount = 0; // 処理件数
            for (int index = folders.Length - 1; index >= 0; index--)
            {
                // 中止要求があった場合はループを抜ける
                if (StopServiceFlag)
                {
                    SystemManager.Instance.DebugLog("=== MenuSettingsHistory Compress Stop");
                    break;
                }

                // 日付形式のフォルダのみチェックの対象
                DateTime temp;
                if (!DateTime.TryParseExact(Path.GetFileNameWithoutExtension(folders[index]),
                    DEFAULT_LOG_DATE_FOLDER_FORMAT, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.NoCurrentDateDefault,
                    out temp))
                {
                    continue;
                }

                // 過去1日経っていない場合は圧縮を行わない
                if (temp > DateTime.Now.AddDays(SAVED_FILE_DAY)) continue;

                // 圧縮していない記録ログファイル取得
                string[] files = Directory.GetFiles(folders[index], "*.xml");
                foreach (string file in files)
                {
                    // 中止要求があった場合はループを抜ける
                    if (StopServiceFlag)
                    {
                        SystemManager.Instance.DebugLog("=== MenuSettingsHistory Compress Stop");
                        break;
                    }

                    //記録ログ情報をCSV形式に変換し、記録ログ(.CSV.XZIP)ファイルを作成	
                    if (AppConfigManager.Instance.Config.MaintenanceCSVLogMode)
                    {
                        // CSVログを更新対象の旧ログ
                        string oldText = string.Empty;
                        // The CSV copy is made whether or not compressFlag is set; its result is
                        // not checked, and it is skipped when the .csv.xzip already exists.
                        createOneMaintenanceLog(file, ref oldText);
                    }

                    if (compressFlag)
                    {
                        // 記録ログファイルを圧縮
                        string xzipLogFile = file + DEFAULT_XZIP_FILE_EXTENTION;

                        // リトライ件数
                        var IsSucceed = false;
                        // Up to three attempts; the stop flag ends the retries early and leaves
                        // IsSucceed false.
                        for (int i = 0; i < 3; i++)
                        {
                            // 中止要求があった場合はループを抜ける
                            if (StopServiceFlag)
                            {
                                break;
                            }
                            IsSucceed = Compress.CompressForEncryptFile(file, xzipLogFile);
                            if (IsSucceed == true) break;
                        }

                        if (IsSucceed)
                        {
                            // 圧縮成功したら同じ名前のファイルを削除
                            Utility.DeleteFile(file);
                        }
                        else
                        {
                            id = ErrorId.ID004043;
                            Logger.Instance.WriteErrorTrace(string.Format("Failed to compress MenuSettingsHistory file. ({0})", file), id);
                            // ID004043 is used in both application modes; the loop moves on to the
                            // next file.
                            continue;
                        }
                    }
                }

                // 圧縮対象データがない場合も処理をカウントしてしまうが、
                // 圧縮をしない場合のみ発生するため、実害がないため処理カウントを修正しない
                nCount++;
                // The counter reaches 1 after the first eligible folder, so each call handles at
                // most one folder: the newest dated folder at or before yesterday. A stop request
                // inside the file loop also ends here.
                if (nCount >= 1) break;
            }

            SystemManager.Instance.DebugLog("<<< MenuSettingsHistory Compress End");
            return id;
        }

        /// <summary>
        /// ログフォルダを設定する
        /// </summary>
        /// <returns>フォルダパス</returns>
        private string setFolder()
        {
            // 記録ログの格納フォルダ
            _logFolderPath = Path.Combine(ApplicationInfo.DataFolderPath, DEFAULT_LOG_FOLDER_NAME);
            // Re-creates the root folder on every call, so later Directory calls find it even if
            // it was removed meanwhile.
            Utility.CreateDirectory(_logFolderPath);

            return _logFolderPath;
        }

        /// <summary>
        /// 記録ログファイル名を作成する
        /// </summary>
        /// <param name="deviceId">デバイスID</param>
        /// <returns>記録ログファイル名</returns>
        private string createLogFileName(string parentFolder, Guid deviceId)
        {
            // Builds <root>\<parentFolder>\MenuSettings_<guid>.xml with the Guid in its default
            // hyphenated form. When parentFolder is an absolute day-folder path, Path.Combine
            // keeps that path and ignores the root.
            string file = DEFAULT_LOG_FILE_BASE_STRING + deviceId.ToString() + DEFAULT_LOG_FILE_EXTENTION;
            string deviceLogFolder = Path.Combine(parentFolder, file);
            return Path.Combine(setFolder(), deviceLogFolder);
        }
        /// <summary>
        /// CSVで記録ログファイルを作成する
        /// </summary>
        /// <param name="deviceId">デバイスID</param>
        /// <returns>記録ログファイル名</returns>
        private string createCSVLogFileName(string parentFolder, Guid deviceId)
        {
            // Builds <root>\<parentFolder>\CSVLog\MenuSettings_<guid>.csv.xzip, the same path
            // LoadPastMaintenanceLog builds inline.
            string file = DEFAULT_LOG_FILE_BASE_STRING + deviceId.ToString() + DEFAULT_CSV_FILE_EXTENTION + DEFAULT_XZIP_FILE_EXTENTION;
            string deviceLogFolder = Path.Combine(parentFolder, DEFAULT_CSVLOG_FOLDER_NAME, file);
            return Path.Combine(setFolder(), deviceLogFolder);
        }
        /// <summary>
        /// 指定機器の記録ログ情報をファイルに出力
        /// </summary>
        private ErrorId createOneMaintenanceLog(string xmlFile, ref string stOneDayLog)
        {
            ErrorId ret = ErrorId.ID000000;

            // Names are derived from the XML path: <day>\MenuSettings_<id>.xml maps to
            // <day>\CSVLog\MenuSettings_<id>.csv.xzip, and the bare .csv name is passed to the
            // save call.
            string csvFile = Path.GetFileNameWithoutExtension(xmlFile) + DEFAULT_CSV_FILE_EXTENTION;
            string zipCsvFile = csvFile + DEFAULT_XZIP_FILE_EXTENTION;
            string csvFolder = Path.Combine(Path.GetDirectoryName(xmlFile), DEFAULT_CSVLOG_FOLDER_NAME);
            string xzipCsvFile = Path.Combine(csvFolder, zipCsvFile);
            // When the archive already exists, this returns success without setting stOneDayLog,
            // which is why callers that need the text delete it first.
            if (File.Exists(xzipCsvFile)) return ret; // 指定機器のCSV記録ログファイルがあれば処理しない

            // 記録ログファイルを読み込み
            var OneMonthHistoryList = loadOneFile(xmlFile);

            //記録ログ情報があれば、CSV変換、ファイル出力処理を行う
            if (OneMonthHistoryList != null && OneMonthHistoryList.IsExistsHistory)
            {
                //XML記録ログファイルをCSV変換
                stOneDayLog = convertXMLToCSVLog(OneMonthHistoryList);

                // An empty conversion writes no archive.
                if (stOneDayLog.Length > 0)
                {
                    // 記録ログをストリームに変換
                    var stream = new MemoryStream(Encoding.GetEncoding("utf-8").GetBytes(stOneDayLog));

                    // 既存のCSVフォルダがない場合はフォルダ作成する
                    Utility.CreateDirectory(csvFolder);

                    //CSV_ログファイル(.CSV.XZIP)に暗号化し出力する
                    if (!Compress.SaveCompressEncryptFile(stream, csvFile, xzipCsvFile))
                    {
                        // ID004040 is used here regardless of application mode, and stOneDayLog
                        // keeps the converted text even though the file was not written.
                        ret = ErrorId.ID004040;
                        Logger.Instance.WriteErrorTrace(string.Format("Failed to UpdatePastLog FanInfoHistory file. ({0})", xmlFile), ret);
                    }
                }
            }

            return ret;
        }
        /// <summary>
        /// MenuSettingsログ XMLファイルをCSV形式に変換
        /// </summary>
        /// <param name="historyList"></param>
        public string convertXMLToCSVLog(MenuSettingsHistoryList historyList)
        {
            //XMLファイルCSV情報変換用文字列
            var csvLogData = string.Empty;

            //時間順に並び替え
            historyList.MenuSettingsList.Sort();

            //CSV保存形式を取得
            string sTDateTimeFormat = SystemManager.Instance.getJPCSVFileDateFormat();

            foreach (var oneData in historyList.MenuSettingsList)
            {
                // Each row has 11 fields: the save time, then ten settings values. A null or empty
                // value becomes "---", and values are written as they are, without quoting.
                string oneCSVDataLine = "";

                //保存日時
                oneCSVDataLine += oneData.SaveDateTime.ToString(sTDateTimeFormat) + ",";

                // 信号入⼒
                oneCSVDataLine += string.IsNullOrEmpty(oneData.InputSelect) ? "---" + "," : oneData.InputSelect + ",";

                // 動作モード
                oneCSVDataLine += string.IsNullOrEmpty(oneData.OperatingMode) ? "---" + "," : oneData.OperatingMode + ",";

                // 光出⼒
                oneCSVDataLine += string.IsNullOrEmpty(oneData.LightOutput) ? "---" + "," : oneData.LightOutput + ",";

                // 明るさ調整
                oneCSVDataLine += string.IsNullOrEmpty(oneData.BrightnessControl) ? "---" + "," : oneData.BrightnessControl + ",";

                // 最大光出⼒
                oneCSVDataLine += string.IsNullOrEmpty(oneData.MaxLightOutput) ? "---" + "," : oneData.MaxLightOutput + ",";

                // ダイナミックコントラスト
                oneCSVDataLine += string.IsNullOrEmpty(oneData.DynamicContrast) ? "---" + "," : oneData.DynamicContrast + ",";

                // ピクチャモード
                oneCSVDataLine += string.IsNullOrEmpty(oneData.PictureMode) ? "---" + "," : oneData.PictureMode + ",";
                oneCSVDataLine += string.IsNullOrEmpty(oneData.TotalUsedTime) ? "---" + "," : oneData.TotalUsedTime + ",";

                oneCSVDataLine += string.IsNullOrEmpty(oneData.LightDevice1MRuntime) ? "---" + "," : oneData.LightDevice1MRuntime + ",";
                // The last field has no trailing comma, so a row holds exactly ten commas.
                oneCSVDataLine += string.IsNullOrEmpty(oneData.LightDevice2MRuntime) ? "---" + "," : oneData.LightDevice2MRuntime;

                //( CSVファイルの一行分蓄積 )
                csvLogData += oneCSVDataLine + Environment.NewLine;
            }

            // An empty history yields an empty string, and createOneMaintenanceLog then writes no
            // file.
            return csvLogData;
        }
    }
}
