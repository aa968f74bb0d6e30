/*
 * Stores each device's fan history as XML files, one folder per day under the application data
 * folder, and builds encrypted CSV maintenance logs from those files. Every public method first
 * refreshes the root folder through setFolder and then walks the date folders; most of these walks
 * parse each folder name as yyyyMMdd and skip names that don't parse. Save writes a device's list
 * into a day's folder. CompressHistory later turns one past day's XML into an .xzip companion,
 * writing the CSV log first when MaintenanceCSVLogMode is on. Load and LoadPastMaintenanceLog read
 * data back across folders, and the Delete overloads remove files by device or by age.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Text;
using System.Diagnostics;

using Privatra.Crypt;
using TALTEREL.FanInfoLog;
using TALTEREL.DataAccesser;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.Controller
{
    /// <summary>
    /// Keeps no data between calls except the resolved root path and the stop flag; each operation
    /// reads and writes the file system directly, and most failures come back as ErrorId values or
    /// log entries.
    /// </summary>
    public class FanInfoHistoryFileController
    {
        #region Define

        /// <summary>
        /// ログフォルダ名

        /// </summary>
        private const string DEFAULT_LOG_FOLDER_NAME = "FanInfo";
        /// <summary>
        /// ログの日付変換Format

        /// </summary>
        private const string DEFAULT_LOG_DATE_FOLDER_FORMAT = "yyyyMMdd";
        /// <summary>
        /// ログファイル(デバイス毎)のベース名

        /// </summary>
        private const string DEFAULT_LOG_FILE_BASE_STRING = "FanInformation_";
        /// <summary>
        /// ログファイル(デバイス毎)の拡張子

        /// </summary>
        private const string DEFAULT_LOG_FILE_EXTENTION = ".xml";
        /// <summary>
        /// 圧縮ファイルの拡張子

        /// </summary>
        private const string DEFAULT_ZIP_FILE_EXTENTION = ".zip";
        /// <summary>
        /// Suffix added to a full .xml or .csv file name, giving names such as
        /// FanInformation_{guid}.xml.xzip for files written through Compress.
        /// </summary>
        private const string DEFAULT_XZIP_FILE_EXTENTION = ".xzip";
        /// <summary>
        /// 圧縮＆保存対象の日付(昨日以前を対象に今日から何日目を対象とするか)

        /// </summary>
        private const int SAVED_FILE_DAY = -1;

        /// <summary>
        /// Subfolder inside each date folder that holds the per-device CSV maintenance logs, stored
        /// as FanInformation_{guid}.csv.xzip.
        /// </summary>
        private const string DEFAULT_CSVLOG_FOLDER_NAME = "CSVLog";
        private const string DEFAULT_CSV_FILE_EXTENTION = ".csv";

        #endregion Define


        #region Field

        /// <summary>
        /// Reassigned only by setFolder, so it reflects ApplicationInfo.DataFolderPath as of the
        /// latest setFolder call.
        /// </summary>
        private string _logFolderPath;
        private bool _stopServiceFlag;

        #endregion Field


        #region プロパティ

        /// <summary>
        /// Only CompressHistory reads this; it checks the flag before each day folder, each file
        /// and each compression attempt, so setting it to true stops the run at the next check.
        /// </summary>
        public bool StopServiceFlag
        {
            get { return this._stopServiceFlag; }
            set { this._stopServiceFlag = value; }
        }

        #endregion プロパティ


        #region コンストラクタ, デストラクタ

        /// <summary>
        ///  Constructor

        /// </summary>
        public FanInfoHistoryFileController()
        {
            // Resolves and creates the log root at construction, although each public method
            // resolves it again.
            this.setFolder();
        }

        #endregion コンストラクタ, デストラクタ


        #region Load

        /// <summary>
        /// 全デバイスの履歴情報を読み込む

        /// </summary>
        /// <returns>読み込んだ履歴情報一覧</returns>
        public List<FanInfoHistoryList> Load()
        {
            // Builds one entry per device ID; histories for the same device from different date
            // folders are merged, through FanInfoHistoryList.Add, into the first entry found.
            List<FanInfoHistoryList> deviceList = new List<FanInfoHistoryList>();

            this.setFolder();

            // Every subfolder is scanned here, without checking that its name is a yyyyMMdd date.
            string[] days = Directory.GetDirectories(this._logFolderPath);
            if (days == null || days.Length == 0)
            {
                return deviceList;
            }

            for (int i = 0; i < days.Length; i++)
            {
                // The pattern matches the plain .xml files, so a day whose history exists only as
                // .xml.xzip is not read by this overload.
                string pattern = DEFAULT_LOG_FILE_BASE_STRING + "*" + DEFAULT_LOG_FILE_EXTENTION;
                string[] files = Directory.GetFiles(days[i], pattern);
                if (files != null && files.Length != 0)
                {
                    for (int k = 0; k < files.Length; k++)
                    {
                        FanInfoHistoryList deviceHistory = this.loadOneFile(files[k]);
                        if (deviceHistory != null)
                        {
                            // Linear search by DeviceId; the first list loaded for a device
                            // becomes the one that all later days are added into.
                            FanInfoHistoryList data = deviceList.Find(item => item.DeviceId.Equals(deviceHistory.DeviceId));
                            if (data == null)
                            {
                                deviceList.Add(deviceHistory);
                            }
                            else
                            {
                                data.Add(deviceHistory);
                            }
                        }
                    }
                }
            }

            return deviceList;
        }

        /// <summary>
        /// 指定するデバイスの履歴情報を読み込む

        /// </summary>
        /// <param name="deviceId">デバイスID</param>
        /// <param name="proc">日付取得方法（１：メンテナンス情報出力=>過去n日保管、２：自動獲得=>起動月含む3月保存）</param>
        /// <param name="dtSeparationDate">ログ/IOT日付切り分け用基準年月日</param>
        /// <returns>読込んだ履歴情報</returns>
        public FanInfoHistoryList Load(Guid deviceId,int proc,DateTime dtSeparationDate)
        {
            // The returned list is never null: with no folders or no matching files it is an empty
            // history that carries deviceId.
            FanInfoHistoryList deviceHistory = new FanInfoHistoryList(deviceId);

            this.setFolder();

            //日付フォルダリストを取得
            string[] days = Directory.GetDirectories(this._logFolderPath);
            if (days == null || days.Length == 0)
            {
                return deviceHistory;
            }

            for (int i = 0; i < days.Length; i++)
            {
                DateTime day;
                // Skips folders whose names are not dates and days that SystemManager.IsLogDate
                // rejects for the given proc and separation date; IsLogDate holds the retention
                // rule.
                if (!DateTime.TryParseExact(Path.GetFileName(days[i]), DEFAULT_LOG_DATE_FOLDER_FORMAT, DateTimeFormatInfo.InvariantInfo, System.Globalization.DateTimeStyles.NoCurrentDateDefault, out day) ||
                 !SystemManager.Instance.IsLogDate(proc, dtSeparationDate, day))
                {//保存期限外
                    continue;
                }

                //デバイス履歴情報ファイル名を作成.
                string file = this.createLogFileName(days[i], deviceId);

                //圧縮ファイルを作成.
                string zipFile = file + DEFAULT_ZIP_FILE_EXTENTION;
                string xzipFile = file + DEFAULT_XZIP_FILE_EXTENTION;

                // A day counts if the plain XML or either of its compressed companions exists.
                if (false == File.Exists(file) && false == File.Exists(zipFile) && false == File.Exists(xzipFile))
                {//該当デバイスの履歴情報がない.
                    continue;
                }

                //指定デバイスの履歴情報を読み込む.
                FanInfoHistoryList targetDeviceHistory = this.loadOneFile(file);
                // loadOneFile was given the plain .xml path even when only the .zip or .xzip
                // exists; a failed read is logged there and that day is left out.
                if (targetDeviceHistory != null)
                {
                    deviceHistory.Add(targetDeviceHistory);
                }
            }

            return deviceHistory;
        }

        private FanInfoHistoryList loadOneFile(String file)
        {
            // Returns null rather than an empty list when no form of the file exists, so a missing
            // day can be told apart from an empty one.
            if (!File.Exists(file) && !File.Exists(file + DEFAULT_ZIP_FILE_EXTENTION) && !File.Exists(file + DEFAULT_XZIP_FILE_EXTENTION))
            {
                return null;
            }

            using (XmlFileAccess<FanInfoHistoryList> accesser = new XmlFileAccess<FanInfoHistoryList>(file, false, true))
            {
                FanInfoHistoryList deviceHistory;
                // A false return and a null result are handled the same way: both are logged with
                // ErrorIdFanInfoHistoryGetFailed and yield null.
                if (false == accesser.GetData(out deviceHistory) || deviceHistory == null)
                {
                    Logger.Instance.WriteErrorTrace(String.Format("Failed to read FanInfoHistory file. ({0})", file), ErrorId.ErrorIdFanInfoHistoryGetFailed);
                    return null;
                }

                return deviceHistory;
            }

        }

        /// <summary>
        /// 保持メンテ情報を生成、及び作成済みのは読込む
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="periodSpecFlag">True ：過去指定期間指定、 False：すべて</param>
        /// <returns>表示に必要な行情報リスト</returns>
        public List<string> LoadPastMaintenanceLog(Guid deviceId,bool periodSpecFlag=false)
        {
            // Collects CSV lines, one per history record, for every date folder in the chosen
            // range, in the order the folder array holds them.
            List<string> stCsvLog = new List<string>();
            this.setFolder();
            //日付フォルダリストを取得
            string[] days = Directory.GetDirectories(this._logFolderPath);
            if (days == null || days.Length == 0)
            {
                return stCsvLog;
            }
            //過去データに出力する期間の指定
            DateTime dtPastSt = DateTime.MinValue;
            // By default the range covers every date up to this moment yesterday, so today's
            // folder is excluded and yesterday's folder, parsed as midnight, is included.
            DateTime dtPastEd = DateTime.Now.AddDays(SAVED_FILE_DAY);
            //直近のログから出力する場合の期間
            if (periodSpecFlag)
            {
                //期間指定有の場合
                (DateTime dtposFrom, DateTime dtposTo) = GetPastDataPeriod(days);
                // With periodSpecFlag set, the lower bound comes from the configured past period
                // and the upper bound is yesterday at midnight; yesterday's folder still passes
                // because folder dates parse to midnight.
                dtPastSt = dtposFrom;
                dtPastEd = dtposTo;
            }

            for (int i = 0; i < days.Length; i++)
            {
                DateTime day;
                //ファイル（日付）に該当有、かつ、取得する位置に対象があるかの確認
                if (!DateTime.TryParseExact(Path.GetFileName(days[i]), DEFAULT_LOG_DATE_FOLDER_FORMAT, DateTimeFormatInfo.InvariantInfo, System.Globalization.DateTimeStyles.NoCurrentDateDefault, out day) ||
                    (dtPastSt > day || dtPastEd < day))
                { continue; }
                //該当フォルダの運転ログがあればデータを読込む
                string textFile = Path.Combine(setFolder(), days[i], DEFAULT_CSVLOG_FOLDER_NAME, DEFAULT_LOG_FILE_BASE_STRING + deviceId.ToString() + DEFAULT_CSV_FILE_EXTENTION + DEFAULT_XZIP_FILE_EXTENTION);
                // When Crypt.IsFilledZeroFile does not flag the CSV log, the whole file is
                // decrypted, decompressed and split into lines; empty entries, including the one
                // after each row's trailing newline, are dropped.
                if (!Crypt.IsFilledZeroFile(textFile))
                {
                    string readText = Compress.LoadEncryptCompressList(textFile);
                    if (readText.Length > 0)
                    {
                        foreach (string line in readText.Split(new string[] { Environment.NewLine }, System.StringSplitOptions.RemoveEmptyEntries)) { stCsvLog.Add(line); }
                    }
                }
                else if (AppConfigManager.Instance.Config.MaintenanceCSVLogMode)
                {
                    //UpdatePastLogが機能した場合でも、過去データが存在しない場合は該当メンテログが存在しないので、該当ログを探して作成する
                    string xmlFile = createLogFileName(days[i], deviceId);
                    string zipFile = xmlFile + DEFAULT_ZIP_FILE_EXTENTION;
                    string xzipFile = xmlFile + DEFAULT_XZIP_FILE_EXTENTION;
                    //Zero バイトファイルを削除
                    Utility.DeleteFile(textFile);/* ログがあったがうまく読み込めなかった場合に削除する */
                    // The flagged CSV file was deleted just above, which matters because
                    // createOneMaintenanceLog returns at once without text while the .csv.xzip
                    // exists; removing it forces a rebuild from whichever form of the day's XML is
                    // present, and the rebuild writes a new .csv.xzip for later calls.
                    if (File.Exists(xmlFile) || File.Exists(zipFile) || File.Exists(xzipFile))
                    {
                        // Receives the day's CSV text only when the device is still known to
                        // ProjectorManager and has history; otherwise it stays empty and no lines
                        // are added.
                        string xmlData = string.Empty;
                        //履歴ファイルから１日分のCSV文字列を取得。
                        if (createOneMaintenanceLog(xmlFile, ref xmlData) == ErrorId.ErrorIdNone)
                        {
                            //文字列の分解と表示の追加
                            foreach (string line in xmlData.Split(new string[] { Environment.NewLine }, System.StringSplitOptions.RemoveEmptyEntries)) { stCsvLog.Add(line); }
                        }
                    }
                }
            }
            return stCsvLog;
        }

        #endregion Load


        #region Save

        /// <summary>
        /// 全デバイスの履歴情報を保存する

        /// </summary>
        /// <param name="deviceHistoryList">履歴情報</param>
        /// <returns>エラーコード</returns>
        public ErrorId Save(List<FanInfoHistoryList> deviceHistoryList)
        {
            // A null or empty list is treated as success.
            if (deviceHistoryList == null || deviceHistoryList.Count <= 0)
            {
                return ErrorId.ErrorIdNone;
            }

            ErrorId rtn = ErrorId.ErrorIdNone;
            // One timestamp is taken for the whole batch, so every device goes into the same date
            // folder even if the loop runs past midnight.
            DateTime now = DateTime.Now;

            foreach (var deviceHistory in deviceHistoryList)
            {
                ErrorId ret = Save(deviceHistory, now);
                if (ret != ErrorId.ErrorIdNone)
                {
                    // A later failure overwrites an earlier one, so the result is the error of the
                    // last device that failed, or ErrorIdNone.
                    rtn = ret;
                }
            }

            return rtn;
        }

        /// <summary>
        /// 指定したデバイスと日付の履歴情報を保存する

        /// </summary>
        /// <param name="deviceHistory">デバイスの履歴情報</param>
        /// <param name="saveDateTime">保存日時</param>
        /// <returns>エラーコード</returns>
        public ErrorId Save(FanInfoHistoryList deviceHistory, DateTime saveDateTime)
        {
            // A null history is accepted as success without writing anything.
            if (deviceHistory == null)
            {
                return ErrorId.ErrorIdNone;
            }

            this.setFolder();

            ErrorId rtn = ErrorId.ErrorIdNone;

            try
            {
                // The whole list goes into the folder for saveDateTime's date, whatever
                // SaveDateTime its individual entries carry; the file becomes
                // {root}/yyyyMMdd/FanInformation_{guid}.xml for that day.
                string targetFolder = saveDateTime.Date.ToString(DEFAULT_LOG_DATE_FOLDER_FORMAT);

                rtn = this.saveOneDevice(targetFolder, deviceHistory);
            }
            catch (Exception ex)
            {
                // Exceptions from building the path or writing the file are logged and mapped to
                // ErrorIdFileAccessFailed instead of being passed on.
                Logger.Instance.WriteTrace("Failed to save FanInfoHistory File.\n", ex);
                rtn = ErrorId.ErrorIdFileAccessFailed;
            }

            return rtn;
        }

        /// <summary>
        /// 特定のデバイスの履歴情報を保存する

        /// </summary>
        /// <remarks>
        /// 履歴情報の日付別に保存する

        /// </remarks>
        /// <param name="deviceHistory">デバイスの履歴情報</param>
        /// <returns>エラーコード</returns>
        private ErrorId saveOneDevice(FanInfoHistoryList deviceHistory)
        {

            // Groups the device's entries by the yyyyMMdd form of each entry's own SaveDateTime,
            // so one input list can produce several files.
            Dictionary<string, List<FanInfoHistory>> histories = new Dictionary<string, List<FanInfoHistory>>();
            foreach (FanInfoHistory history in deviceHistory.FanInfoList)
            {
                string dateFolder = history.SaveDateTime.ToString(DEFAULT_LOG_DATE_FOLDER_FORMAT);
                if (histories.ContainsKey(dateFolder))
                {
                    histories[dateFolder].Add(history);
                }
                else
                {
                    histories.Add(dateFolder, new List<FanInfoHistory>() { history });
                }
            }
            ErrorId rtn = ErrorId.ErrorIdNone;
            DateTime now = DateTime.Now;
            foreach (var folder in histories.Keys)
            {
                DateTime day;
                // Only groups dated after this moment yesterday are written. A group for yesterday
                // parses to yesterday midnight, which is not later than Now minus one day, so it
                // is skipped; today's group passes. Files for past days on disk are left as they
                // are.
                if (!DateTime.TryParseExact(folder, DEFAULT_LOG_DATE_FOLDER_FORMAT, DateTimeFormatInfo.InvariantInfo, System.Globalization.DateTimeStyles.NoCurrentDateDefault, out day) ||
                    day <= now.AddDays(SAVED_FILE_DAY))
                {
                    continue;
                }

                // Each file holds only that day's entries, wrapped in a new list with the same
                // device ID.
                FanInfoHistoryList hst = new FanInfoHistoryList(deviceHistory.DeviceId);
                hst.FanInfoList = histories[folder];
                ErrorId ret = this.saveOneDevice(folder, hst);
                if (ret != ErrorId.ErrorIdNone)
                {
                    // As in Save, the error of the last failing day is returned.
                    rtn = ret;
                }
            }

            return rtn;
        }

        /// <summary>
        /// Writes one device's list under the log root in parentFolder, creating the date folder
        /// first so the writer has a directory to put the file in.
        /// </summary>
        private ErrorId saveOneDevice(string parentFolder, FanInfoHistoryList deviceHistory)
        {
            ErrorId rtn = ErrorId.ErrorIdNone;

            string file = this.createLogFileName(parentFolder, deviceHistory.DeviceId);
            Utility.CreateDirectory(Path.Combine(this._logFolderPath, parentFolder));

            using (XmlFileAccess<FanInfoHistoryList> accesser = new XmlFileAccess<FanInfoHistoryList>(file, false, true))
            {
                // A false from SetData becomes ErrorIdFanInfoHistorySaveFailed; exceptions are not
                // caught here and go to the caller, which for Save is its try block.
                if (false == accesser.SetData(deviceHistory))
                {
                    rtn = ErrorId.ErrorIdFanInfoHistorySaveFailed;
                }
            }

            return rtn;
        }

        /// <summary>
        /// Rewrites a device's per-day XML file from the in-memory history when
        /// Crypt.IsFilledZeroFile flags that file, and returns how many files were rewritten. It
        /// uses the same day grouping and the same today-or-later filter as the single-argument
        /// saveOneDevice.
        /// </summary>
        public int RecoveryZeroFile(List<FanInfoHistoryList> deviceHistoryList)
        {
            int count = 0;
            if (deviceHistoryList == null || deviceHistoryList.Count <= 0)
            {
                return count;
            }

            foreach (var deviceHistory in deviceHistoryList)
            {
                // A null entry ends the whole scan and returns the count so far, so devices after
                // it are not checked.
                if (deviceHistory == null) { return count; }
                this.setFolder();
                try
                {
                    Dictionary<string, List<FanInfoHistory>> histories = new Dictionary<string, List<FanInfoHistory>>();
                    foreach (FanInfoHistory history in deviceHistory.FanInfoList)
                    {
                        string dateFolder = history.SaveDateTime.ToString(DEFAULT_LOG_DATE_FOLDER_FORMAT);
                        if (histories.ContainsKey(dateFolder))
                        {
                            histories[dateFolder].Add(history);
                        }
                        else
                        {
                            histories.Add(dateFolder, new List<FanInfoHistory>() { history });
                        }
                    }
                    DateTime now = DateTime.Now;
                    foreach (var folder in histories.Keys)
                    {
                        DateTime day;
                        if (!DateTime.TryParseExact(folder, DEFAULT_LOG_DATE_FOLDER_FORMAT, DateTimeFormatInfo.InvariantInfo, System.Globalization.DateTimeStyles.NoCurrentDateDefault, out day) ||
                            day <= now.AddDays(SAVED_FILE_DAY))
                        {
                            continue;
                        }
                        //ログファイルが0バイトなのを確認
                        string file = this.createLogFileName(folder, deviceHistory.DeviceId);
                        //最新のログを探し上書対象とする
                        if (Privatra.Crypt.Crypt.IsFilledZeroFile(file))
                        {
                            // Only flagged files are rewritten, from the history passed in for
                            // that day; files the check does not flag are left untouched.
                            FanInfoHistoryList hst = new FanInfoHistoryList(deviceHistory.DeviceId);
                            hst.FanInfoList = histories[folder];
                            if (saveOneDevice(folder, hst) == ErrorId.ErrorIdNone)
                            {
                                // A file is counted only when the rewrite returns ErrorIdNone;
                                // failed rewrites are neither counted nor logged here.
                                count++;
                                Logger.Instance.WriteInfoTrace("Recover " + folder.ToString() + " " + Path.GetFileName(file));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception for one device is logged and the loop goes on to the next
                    // device.
                    Logger.Instance.WriteTrace(ex);
                }
            }
            return count;
        }
        #endregion Save


        #region Delete

        /// <summary>
        /// 削除予約デバイスの履歴情報をすべて削除する

        /// </summary>
        /// <remarks>
        /// 全履歴情報を走査して、対象を削除する

        /// </remarks>
        /// <param name="deviceId">削除対象のデバイスID</param>
        /// <returns>エラー</returns>
        public ErrorId Delete(Guid deviceId)
        {
            this.setFolder();

            // Each subfolder is treated as a date folder without parsing its name.
            string[] files = Directory.GetDirectories(this._logFolderPath);
            if (files == null || files.Length == 0)
            {
                return ErrorId.ErrorIdNone;
            }

            for (int i = 0; i < files.Length; i++)
            {
                string file = this.createLogFileName(files[i], deviceId);
                string zipFile = file + DEFAULT_XZIP_FILE_EXTENTION;
                // Only the plain .xml and its .xzip form are checked; when both exist, the .xzip
                // path replaces the plain one, so only the .xzip is deleted in this pass.
                if (true == File.Exists(file) || true == File.Exists(zipFile))
                {//該当デバイスの履歴情報がある.

                    if (true == File.Exists(zipFile))
                    {
                        file = zipFile;
                    }

                    // A failed delete is logged as a warning and does not change the result.
                    if (Utility.DeleteFile(file) == false)
                    {
                        Logger.Instance.WriteTrace(EventLogEntryType.Warning, ErrorId.ErrorIdFileAccessFailed, String.Format("Failed to delete FanInfoHistory File ({0})", file));
                    }
                }

                //CSVファイルも削除対象
                string csvFile = this.createCSVLogFileName(files[i], deviceId);
                // The device's CSV maintenance log under CSVLog is removed as well.
                if (true == File.Exists(csvFile))
                {
                    if (Utility.DeleteFile(csvFile) == false)
                    {
                        Logger.Instance.WriteTrace(EventLogEntryType.Warning, ErrorId.ErrorIdFileAccessFailed, String.Format("Failed to delete FanInfoHistory CSV Log File ({0})", csvFile));
                    }
                }
            }

            // ErrorIdNone is returned on every path; problems show up only in the log.
            return ErrorId.ErrorIdNone;
        }

        /// <summary>
        /// 指定した期間を超えた履歴情報を全て削除する

        /// </summary>
        /// <param name="retention">指定期間</param>
        /// <returns>削除できなかった場合はエラー</returns>
        public ErrorId Delete(TimeSpan retention)
        {
            ErrorId ret = ErrorId.ErrorIdNone;

            this.setFolder();

            string[] days = Directory.GetDirectories(this._logFolderPath);
            if (days == null || days.Length == 0)
            {
                return ErrorId.ErrorIdNone;
            }

            for (int i = 0; i < days.Length; i++)
            {
                DateTime day;
                // Folders whose names don't parse as yyyyMMdd are kept.
                if (!DateTime.TryParseExact(Path.GetFileNameWithoutExtension(days[i]), DEFAULT_LOG_DATE_FOLDER_FORMAT, DateTimeFormatInfo.InvariantInfo, System.Globalization.DateTimeStyles.NoCurrentDateDefault, out day))
                {
                    continue;
                }

                // Utility.IsOverSpan alone decides whether a day is past the retention span.
                if (Utility.IsOverSpan(day, retention))
                {//保持期間を超えたので削除する.

                    // Deletes the whole date folder, including every device's XML, the compressed
                    // files and the CSVLog subfolder.
                    string deleteFolder = days[i];
                    if (Directory.Exists(deleteFolder))
                    {
                        if (Utility.DeleteFolder(deleteFolder) == false)
                        {
                            // The error is remembered but the loop continues, so other expired
                            // folders are still removed.
                            ret = ErrorId.ErrorIdFanInfoHistoryFileDeleteFailed;

                            Logger.Instance.WriteTrace(EventLogEntryType.Warning, ErrorId.ErrorIdFileAccessFailed, String.Format("Failed to delete FanInfoHistory Folder ({0})", deleteFolder));
                        }
                    }
                }
            }

            return ret;
        }

        #endregion Delete


        #region Compress

        /// <summary>
        /// 履歴情報を圧縮する

        /// </summary>
        /// <remarks>
        /// 当日から1日前の履歴情報を圧縮する

        /// </remarks>
        /// <param name="compressFlag">True: 圧縮する/False: 圧縮しない</param>
        /// <returns>エラーコード</returns>
        public ErrorId CompressHistory(bool compressFlag)
        {
            // Handles at most one date folder per call: the newest folder dated at or before this
            // moment yesterday.
            ErrorId rtn = ErrorId.ErrorIdNone;

            this.setFolder();

            string[] days = Directory.GetDirectories(this._logFolderPath);

            if (days == null || days.Length == 0)
            {
                return ErrorId.ErrorIdNone;
            }

            SystemManager.Instance.DebugLog(">>> FanInfoHistory Compress Start");

            // Sorting the full paths orders sibling folders by their yyyyMMdd names, so walking
            // from the end visits the newest dates first.
            Array.Sort(days);

            int nDayCount = 0;

            for (int i = (days.Length - 1); i >= 0; i--)
            {
                // Stop check before each folder; stopping keeps whatever error has been recorded
                // so far.
                if (this.StopServiceFlag)
                {
                    SystemManager.Instance.DebugLog("=== FanInfoHistory Compress Stop");
                    break;
                }
                DateTime day;
                if (!DateTime.TryParseExact(Path.GetFileNameWithoutExtension(days[i]), DEFAULT_LOG_DATE_FOLDER_FORMAT, DateTimeFormatInfo.InvariantInfo, System.Globalization.DateTimeStyles.NoCurrentDateDefault, out day))
                {
                    continue;
                }

                // Today's folder parses to today at midnight, which is later than Now minus one
                // day, so it is passed over; yesterday's folder parses to yesterday at midnight
                // and is taken.
                if (day <= DateTime.Now.AddDays(SAVED_FILE_DAY))
                {//圧縮対象の日付なので圧縮する.

                    // Matches plain XML files only, so a folder that is already compressed gives
                    // an empty array.
                    string[] files = Directory.GetFiles(days[i], "*" + DEFAULT_LOG_FILE_EXTENTION);

                    foreach (string file in files)
                    {
                        if (this.StopServiceFlag)
                        {
                            SystemManager.Instance.DebugLog("=== FanInfoHistory Compress Stop");
                            break;
                        }
                        // In this mode the day's CSV log is built from the plain XML before that
                        // XML is compressed and deleted; createOneMaintenanceLog does nothing if
                        // the CSV already exists, and its result and text are thrown away here.
                        if (AppConfigManager.Instance.Config.MaintenanceCSVLogMode)
                        {
                            //履歴ファイル圧縮前に運転ログを先に追記する

                            string Dmy = string.Empty;
                            createOneMaintenanceLog(file, ref Dmy);
                        }

                        if (compressFlag)
                        {
                            //圧縮されたファイルの拡張子を変更する.
                            string zipFile = file + DEFAULT_XZIP_FILE_EXTENTION;
                            bool bRet = false;
                            // Up to three compression attempts, cut short by the stop flag; the
                            // plain file is deleted only after a successful attempt, so a failure
                            // leaves the .xml for a later run.
                            for (int k = 0; k < 3; k++)
                            {
                                if (this.StopServiceFlag)
                                {
                                    break;
                                }
                                bRet = Compress.CompressForEncryptFile(file, zipFile);
                                if (true == bRet)
                                {
                                    break;
                                }
                            }
                            if (bRet)
                            {
                                Utility.DeleteFile(file);
                            }
                            else
                            {
                                rtn = ErrorId.ErrorIdFanInfoHistoryFileCompressFailed;

                                Logger.Instance.WriteErrorTrace(String.Format("Failed to compress FanInfoHistory file. ({0})", file), rtn);
                            }
                        }
                    }

                    // The first eligible folder ends the walk even if it had no plain XML left, so
                    // this call never visits older folders.
                    nDayCount++;
                    if (nDayCount >= 1)
                    {/* 1日実施する */
                        break;
                    }
                }
            }

            SystemManager.Instance.DebugLog("<<< FanInfoHistory Compress End");

            return rtn;
        }

        #endregion Compress


        #region 内部メソッド

        /// <summary>
        /// 履歴情報ファイルの格納先フォルダを設定する

        /// </summary>
        /// <returns>設定した格納先フォルダ</returns>
        private string setFolder()
        {
            // Recomputed from ApplicationInfo.DataFolderPath on every call and created if it is
            // missing; the path helpers below call it too, so every path they build uses the
            // current data folder.
            this._logFolderPath = Path.Combine(ApplicationInfo.DataFolderPath, DEFAULT_LOG_FOLDER_NAME);
            Utility.CreateDirectory(this._logFolderPath);
            return this._logFolderPath;
        }

        /// <summary>
        /// 履歴情報のファイル名を設定する

        /// </summary>
        /// <param name="parentFolder">ファイルの格納先フォルダ</param>
        /// <param name="deviceId">対象デバイスのID</param>
        /// <returns>設定したファイルのパス</returns>
        private string createLogFileName(string parentFolder, Guid deviceId)
        {
            // Builds root/parentFolder/FanInformation_{guid}.xml. parentFolder can be a bare
            // yyyyMMdd name, as Save passes, or a full folder path from Directory.GetDirectories,
            // as the readers pass; Path.Combine keeps a rooted parentFolder and drops the root in
            // front of it.
            string fileName = DEFAULT_LOG_FILE_BASE_STRING + deviceId.ToString() + DEFAULT_LOG_FILE_EXTENTION;
            string filePath = Path.Combine(parentFolder, fileName);
            return Path.Combine(this.setFolder(), filePath);
        }
        /// <summary>
        /// 履歴情報(CSV)のファイル名を設定する

        /// </summary>
        /// <param name="parentFolder">ファイルの格納先フォルダ</param>
        /// <param name="deviceId">対象デバイスのID</param>
        /// <returns>設定したファイルのパス</returns>
        private string createCSVLogFileName(string parentFolder, Guid deviceId)
        {
            // Builds root/parentFolder/CSVLog/FanInformation_{guid}.csv.xzip, the same path that
            // createOneMaintenanceLog writes and LoadPastMaintenanceLog reads.
            string fileName = DEFAULT_LOG_FILE_BASE_STRING + deviceId.ToString() + DEFAULT_CSV_FILE_EXTENTION + DEFAULT_XZIP_FILE_EXTENTION;
            string filePath = Path.Combine(parentFolder, DEFAULT_CSVLOG_FOLDER_NAME, fileName);
            return Path.Combine(this.setFolder(), filePath);
        }

        /// <summary>
        /// １日のメンテログ（書式済16進CSV出力）を生成
        /// </summary>
        /// <param name="xmlFile">機器履歴情報ファイル名</param>
        /// <returns>エラー</returns>
        private ErrorId createOneMaintenanceLog(string xmlFile, ref string stOneDayLog)
        {
            //CSVファイル名を作成
            string fileCsvName = Path.GetFileNameWithoutExtension(xmlFile) + DEFAULT_CSV_FILE_EXTENTION;
            // For .../yyyyMMdd/FanInformation_{guid}.xml this gives
            // .../yyyyMMdd/CSVLog/FanInformation_{guid}.csv.xzip, with the bare
            // FanInformation_{guid}.csv name kept to pass to the compressor.
            string fileMaintenanceCSVLog = fileCsvName + DEFAULT_XZIP_FILE_EXTENTION;
            string createCSVLogFile = Path.Combine(Path.GetDirectoryName(xmlFile), DEFAULT_CSVLOG_FOLDER_NAME);
            string zipCsvFile = Path.Combine(createCSVLogFile, fileMaintenanceCSVLog);
            ErrorId ret = ErrorId.ErrorIdNone;
            // An existing CSV log ends the method with ErrorIdNone and leaves stOneDayLog
            // untouched, so a caller that needs the text must remove the file first, as
            // LoadPastMaintenanceLog does.
            if (File.Exists(zipCsvFile))
            {
                return ret;
            }
            // A missing or unreadable XML, or one with no history, also ends with ErrorIdNone and
            // no text.
            FanInfoHistoryList hstList = this.loadOneFile(xmlFile);
            if (hstList != null)
            {
                if (hstList.IsExistsHistory)
                {
                    Guid oGuid;
                    // The device GUID is read back from the file name after the FanInformation_
                    // prefix; a name that doesn't parse gives ErrorIdFanInfoHistoryGetFailed.
                    if (Guid.TryParse(Path.GetFileNameWithoutExtension(xmlFile).Substring(DEFAULT_LOG_FILE_BASE_STRING.Length), out oGuid))
                    {
                        DeviceInfoBase deviceInfo = ProjectorManager.Instance.GetNode(oGuid) as DeviceInfoBase;
                        // A device unknown to ProjectorManager gives ErrorIdNone and no CSV,
                        // because the columns depend on that device's fan parts list.
                        if (deviceInfo == null) { return ret; }
                        List<FanPartsData> partsList = deviceInfo.FanPartsList;
                        //一日のメンテログを取得、XMLファイル化したメンテログのCSV文字列を変換する
                        stOneDayLog = convertXMLToCSVLog(hstList, partsList);
                        // Non-empty text is encoded as UTF-8, then compressed and encrypted into
                        // the .csv.xzip, and the CSVLog folder is created first.
                        if (stOneDayLog.Length > 0)
                        {
                            //MemoryStreamにString→byteで包む。
                            MemoryStream DataMS = new MemoryStream(Encoding.GetEncoding("utf-8").GetBytes(stOneDayLog));
                            //保存先フォルダを生成
                            Utility.CreateDirectory(createCSVLogFile);
                            //先にファイルを作る（メンテログ有無の確認に使用しているので）
                            if (!Compress.SaveCompressEncryptFile(DataMS, fileCsvName, zipCsvFile))
                            {
                                // On failure the text is still in stOneDayLog, but
                                // LoadPastMaintenanceLog uses it only when the result is
                                // ErrorIdNone.
                                ret = ErrorId.ErrorIdFanInfoHistorySaveFailed;

                                Logger.Instance.WriteErrorTrace(String.Format("Failed to UpdatePastLog FanInfoHistory file. ({0})", xmlFile), ret);
                            }
                        }
                    }
                    else
                    {
                        ret = ErrorId.ErrorIdFanInfoHistoryGetFailed;
                    }

                }
            }
            return ret;
        }

        /// <summary>
        /// XMLファイル化したメンテログのデータを表示の文字列に変更処理
        /// </summary>
        /// <param name="historyList"></param>
        /// <param name="partsList"></param>
        /// <returns></returns>
        public string convertXMLToCSVLog(FanInfoHistoryList historyList, List<FanPartsData> partsList)
        {
            // Produces one line per history entry: the timestamp in SystemManager's CSV date
            // format, followed by three columns per part in partsList order.
            string stCSVSting = string.Empty;
            //ファイル内の出力順を時系列並びにする
            historyList.FanInfoList.Sort();

            //日付の型を作る
            string strFileDateFormat = SystemManager.Instance.getJPCSVFileDateFormat();

            // FanInfoList was sorted in place just above using its elements' default ordering, so
            // the caller's list is reordered too.
            foreach (FanInfoHistory hisData in historyList.FanInfoList)
            {
                //パーツ毎の項目を足す。見つからなかった場合はスペース挿入
                string stParts = "";
                // Columns follow the device's current parts list, not the parts recorded in the
                // entry, so every row has the same number of columns, and a recorded part the
                // device no longer lists is not written.
                foreach (FanPartsData partsData in partsList)
                {
                    FanPartsData result = hisData.FanPartsList.Find(x => x.PartsId == partsData.PartsId);
                    if (result != null)
                    {
                        //値を加工し、データを足して行く
                        string stVoltage = ConvertDoubleToString(result.Voltage);
                        string svRPM = ConvertDoubleToString(result.Rpm);
                        // Column order is voltage, then Rpm divided by RotationEfficiency and
                        // truncated to int, then Rpm. For example, Rpm 1200 with efficiency 0.8
                        // gives 1500, while an efficiency of zero or below gives 0 with no
                        // division.
                        string stRound = (0<result.RotationEfficiency ? (int)(result.Rpm/result.RotationEfficiency) : 0).ToString();
                        stParts += "," + stVoltage + "," + stRound + "," + svRPM;
                    }
                    else
                    {
                        //該当ファンなし
                        stParts += ", , , ";
                    }
                }
                // Every row ends with Environment.NewLine, including the last one; readers drop
                // the resulting empty entry by splitting with RemoveEmptyEntries.
                stCSVSting += hisData.SaveDateTime.ToString(strFileDateFormat) + stParts + Environment.NewLine;
            }
            return stCSVSting;
        }
        private string ConvertDoubleToString(double data)
        {
            // Formats the number with the ja-JP culture, then rewrites a text holding exactly one
            // comma with a dot in its place; for example, 12,5 becomes 12.5, while a text with two
            // commas is left unchanged.
            string ret = string.Empty;
            //小数点以下の表示を設定し、文字列化する。
            ret = data.ToString(new CultureInfo("ja-JP"));
            //小数点の区切りを'.'にする。
            if (ret.IndexOf(",") >= 0)
            {
                string[] sVal = ret.Split(',');
                if (sVal.Length == 2)
                {
                    ret = string.Format("{0}.{1}", sVal[0], sVal[1]);
                }
            }
            return ret;
        }
        /// <summary>
        /// 過去ファンログの作成期間を取得（⇒  new DateTime 期間下限, new DateTime 期間上限）
        /// </summary>
        /// <param name="dayFolders"></param>
        /// <returns></returns>
        private (DateTime, DateTime) GetPastDataPeriod(string[] dayFolders)
        {
            // By default there is no lower bound and the upper bound is yesterday at midnight;
            // these defaults are returned unchanged when no folder name parses or any exception
            // occurs.
            DateTime posDateStart = DateTime.MinValue;
            DateTime posDateEnd = (DateTime.Now).Date.AddDays(SAVED_FILE_DAY);
            List<DateTime> dateList = new List<DateTime>();
            try
            {
                //日付がはっきりしているフォルダの日付を格納
                for (int i = (dayFolders.Length - 1); i >= 0; i--)
                {
                    DateTime day;
                    // Dates are collected from the last array element backwards, so dateList holds
                    // them in reverse of dayFolders' order; when the folders come in ascending
                    // name order, dateList[0] is the newest date.
                    if (DateTime.TryParseExact(Path.GetFileName(dayFolders[i]), DEFAULT_LOG_DATE_FOLDER_FORMAT, DateTimeFormatInfo.InvariantInfo, System.Globalization.DateTimeStyles.NoCurrentDateDefault, out day))
                    {
                        dateList.Add(day);
                    }
                }
                if (dateList.Count > 0)
                {
                    int reqPeriodDay = AppConfigManager.Instance.Config.MaintenanceInfoFileHistoryDataOutputPastPeriod;
                    // reqPeriodDay is an index counted from the start of dateList and clamped to
                    // its last element. With 10 dates and a period of 3 the fourth date is chosen;
                    // with 2 dates and a period of 3 the second is chosen. A negative period
                    // throws on indexing and falls into the catch, which keeps the defaults.
                    int selPeriodDayIndex = dateList.Count <= reqPeriodDay ? (dateList.Count - 1) : reqPeriodDay;
                    DateTime posDate = dateList[selPeriodDayIndex];
                    posDateStart = posDate.Date;
                }
            }
            catch
            {
                //取得エラーの場合は従来通り動作させる
                //No Process
            }
            return (posDateStart, posDateEnd);
        }

        #endregion 内部メソッド

    }
}
