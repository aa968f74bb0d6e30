/*
 * Stores per-device temperature history as XML files under a Temperature folder in the application
 * data folder. There is one subfolder per day, named yyyyMMdd, and each holds an encrypted,
 * compressed CSV copy of each device's file in a CSVLog subfolder for the monthly inspection
 * report. Saving writes one file per device per day folder, and the loaders walk the day folders,
 * filter them by folder date and merge what they read per device. CompressHistory builds the CSV
 * copies for the most recent finished day and then turns its XML files into .xzip files.
 * LoadPastMaintenanceLog reads those copies and rebuilds any zero-filled one from the XML.
 * setFolder recomputes the root from ApplicationInfo.DataFolderPath and creates it at the start of
 * most operations and inside the path builders, so the root is not fixed once at construction.
 */
namespace TALTEREL.Controller
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Text;
    using TALTEREL.DataAccesser;
    using TALTEREL.ProjectorInformation;
    using TALTEREL.TemperatureLog;
    using Privatra.Crypt;

    /// <summary>温度情報のファイルを制御するクラスです。</summary>
    /// <remarks>
    /// データフォルダの直下に[Temperatureフォルダ]を作成、その下の階層に[日付文字列(yyyyMMdd形式)]フォルダを作成し、
    /// [Temperatureフォルダ]の下に機器ID単位でファイルを作成し保存する。<br/>
    /// [Temperatureフォルダ]の下にCSVLogフォルダを作成し、その下に月間点検報告書作成で使用するCSV形式のログを保存する。<br/><br/>
    ///	データフォルダ<br/>
    ///  Temperature\YYYYMMDD\Temperature_PrjoectorId.xml<br/><br/>
    /// </remarks>
    public class TemperatureHistoryFileController
    {
        #region == 定数 ==

        /// <summary>温度情報保存フォルダ名間</summary>
        private const string DEFAULT_LOG_FOLDER_NAME = "Temperature";

        /// <summary>温度情報の機器IDの間の文字列</summary>
        private const string DEFAULT_LOG_FILE_BASE_STRING = "Temperature_";

        /// <summary>日付段位の保存フォルダ形式</summary>
        private const string DEFAULT_LOG_DATE_FOLDER_FORMAT = "yyyyMMdd";

        /// <summary>温度情報のファイル名の拡張子</summary>
        private const string DEFAULT_LOG_FILE_EXTENTION = ".xml";

        /// <summary>温度情報のファイル名の圧縮ファイル名の拡張子</summary>
        private const string DEFAULT_ZIP_FILE_EXTENTION = ".zip";

        /// <summary>温度情報のファイル名の暗号化圧縮ファイル名の拡張子</summary>
        private const string DEFAULT_XZIP_FILE_EXTENTION = ".xzip";

        /// <summary>過去温度情報の圧縮、履歴削除開始日</summary>
        private const int SAVED_FILE_DAY = -1;

        /// <summary>月間点検報告書ログフォルダ名称</summary>
        private const string DEFAULT_CSVLOG_FOLDER_NAME = "CSVLog";

        /// <summary>月間点検報告書CSV形式ログのファイル名の拡張子</summary>
        private const string DEFAULT_CSV_FILE_EXTENTION = ".csv";

        #endregion

        #region == フィールド ==

        /// <summary>
        /// Full path of the Temperature root folder. setFolder rewrites it on every call, and the
        /// directory scans and saveOneDevice read it afterwards.
        /// </summary>
        private string _logFolderPath;

		#region == プロパティ ==
		
		///<summary>StopServiceFlagプロパティ</summary>
		public bool StopServiceFlag
		{
			// Polled by CompressHistory before each day folder, each file and each compression
			// retry; setting it true makes the running compression stop at its next check.
			set{ _stopServiceFlag = value;}
			get{ return _stopServiceFlag;}
		}

		///<summary>StopServiceFlagフィールド</summary>
		private bool _stopServiceFlag;
		
		#endregion

        #endregion

        #region == 関数 ==

        #region == コンストラクタ ==

		/// <summary>初期化</summary>
        public TemperatureHistoryFileController()
        {
            // 各フォルダ設定
            this.setFolder();
        }

        #endregion

        #region 読込

        /// <summary>機器温度情報を読込む</summary>
        /// <returns>全機器温度情報</returns>
        public List<TemperatureHistoryList> Load()
        {
            var deviceHistoryList = new List<TemperatureHistoryList>();
            this.setFolder();

            // Every subfolder is scanned here, including ones whose names are not dates, unlike
            // the dated overload below; an empty root returns the empty list rather than null.
            var dayKeyList = Directory.GetDirectories(this._logFolderPath);

            if (dayKeyList == null || dayKeyList.Length == 0)
            {
                return deviceHistoryList;
            }

            for (var i = 0; i < dayKeyList.Length; i++)
            {
                // Pattern built from the prefix and the .xml ending, so each match is one device's
                // day file; GetFiles searches only this folder's top level, so the CSVLog contents
                // are not picked up.
                string filter = DEFAULT_LOG_FILE_BASE_STRING + "*" + DEFAULT_LOG_FILE_EXTENTION;

                var fileList = Directory.GetFiles(dayKeyList[i], filter);

                if (fileList == null || fileList.Length == 0)
                {
                    continue;
                }

                for (var j = 0; j < fileList.Length; j++)
                {
                    // loadOneFile returns null when no form of the file exists or reading fails;
                    // such files are skipped, and read failures have already been logged there.
                    TemperatureHistoryList getDeviceHistory = this.loadOneFile(fileList[j]);

                    if (getDeviceHistory == null)
                    {
                        continue;
                    }

                    // Linear search by DeviceId. The first file read for a device becomes its
                    // entry, and later day files for that device are passed to that entry's Add,
                    // so the result has one entry per distinct device ID read.
                    var findList = deviceHistoryList.Find(
                        item => item.DeviceId.Equals(getDeviceHistory.DeviceId));

                    if (findList == null)
                    {
                        deviceHistoryList.Add(getDeviceHistory);
                    }
                    else
                    {
                        findList.Add(getDeviceHistory);
                    }
                }
            }

            return deviceHistoryList;
        }

        /// <summary>機器温度情報を読込む</summary>
        /// <param name="deviceId">機器ID</param>
        /// <param name="proc">処理</param>
        /// <param name="dtSeparationDate">分離日</param>
        /// <returns>対象日の機器温度情報</returns>
        public TemperatureHistoryList Load(Guid deviceId, int proc, DateTime dtSeparationDate)
        {
            // Starts as an empty list bound to deviceId, so the caller gets a non-null result even
            // when no day folder matches.
            var deviceHistoryList = new TemperatureHistoryList(deviceId);

            this.setFolder();

            var dayKeyList = Directory.GetDirectories(this._logFolderPath);

            if (dayKeyList == null || dayKeyList.Length == 0)
            {
                return deviceHistoryList;
            }

            for (var i = 0; i < dayKeyList.Length; i++)
            {
                DateTime chkDateTime;

                // Only folders whose names parse exactly as yyyyMMdd take part. The parsed value
                // is that day at midnight, and it is passed with proc and dtSeparationDate to
                // SystemManager.IsLogDate, which decides whether the day is wanted.
                if (!DateTime.TryParseExact(
                        Path.GetFileName(dayKeyList[i]),
                        DEFAULT_LOG_DATE_FOLDER_FORMAT,
                        DateTimeFormatInfo.InvariantInfo,
                        DateTimeStyles.NoCurrentDateDefault,
                        out chkDateTime))
                {
                    //日付文字列では無い場合
                    continue;
                }

                //リミットを取得してリスト化する
                if (!SystemManager.Instance.IsLogDate(proc, dtSeparationDate, chkDateTime))
                {
                    //表示対象としてしようと思っている日付では無い場合
                    continue;
                }

                // dayKeyList holds full paths, and Path.Combine returns a rooted second argument
                // unchanged, so createLogFileName yields the device file inside this day folder.
                string xmlFileName = createLogFileName(dayKeyList[i], deviceId);
                string zipFileName = xmlFileName + DEFAULT_ZIP_FILE_EXTENTION;
                string encryptZipFileName = xmlFileName + DEFAULT_XZIP_FILE_EXTENTION;

                // The day is kept if the plain XML or either compressed variant exists. Only the
                // XML name is passed on, and loadOneFile repeats the same three-way check.
                if (!File.Exists(xmlFileName)
                    && !File.Exists(zipFileName)
                    && !File.Exists(encryptZipFileName))
                {
                    continue;
                }

                TemperatureHistoryList getDeviceHistory = this.loadOneFile(xmlFileName);

                if (getDeviceHistory == null)
                {
                    continue;
                }

                // Each day's records are appended to the single device list in the order the
                // folders were enumerated.
                deviceHistoryList.Add(getDeviceHistory);
            }

            return deviceHistoryList;
        }

        /// <summary>機器温度情報を1ファイルから読込む</summary>
        /// <param name="file">ファイル名</param>
        /// <returns>指定の1ファイルの情報</returns>
        private TemperatureHistoryList loadOneFile(string file)
        {
            // Returns null without logging when no variant is present, so a missing day file is
            // not reported as a read error.
            if (!File.Exists(file)
                && !File.Exists(file + DEFAULT_ZIP_FILE_EXTENTION)
                && !File.Exists(file + DEFAULT_XZIP_FILE_EXTENTION))
            {
                return null;
            }

            // 機器温度情報を読み込む
            using (var fileAccess = new XmlFileAccess<TemperatureHistoryList>(file, false, true))
            {
                TemperatureHistoryList deviceHistory;
                var result = fileAccess.GetData(out deviceHistory);

                // A false result and a null payload both count as failure. The error ID logged
                // depends on whether the application runs in Slave mode, and null is returned so
                // callers skip the file.
                if (!result || deviceHistory == null)
                {
                    if (ApplicationMode.Slave == ApplicationInfo.Mode)
                    {
                        Logger.Instance.WriteErrorTrace(string.Format(
                            "Failed to read TemperatureHistory file. ({0})",
                            file),
                            ErrorId.FAIL_READ_TEMPERATURE_HISTORY_FILE_SLAVE);
                    }
                    else
                    {
                        Logger.Instance.WriteErrorTrace(string.Format(
                            "Failed to read TemperatureHistory file. ({0})",
                            file),
                            ErrorId.FAIL_READ_TEMPERATURE_HISTORY_FILE);
                    }

                    return null;
                }

                return deviceHistory;
            }
        }

        /// <summary>月間点検報告書用の過去ログを読込む</summary>
        /// <param name="deviceId">機器ID</param>
        /// <param name="periodSpecFlag">出力期間を指定するかどうか</param>
        /// <returns>CSV形式ログの行リスト</returns>
        public List<string> LoadPastMaintenanceLog(Guid deviceId, bool periodSpecFlag = false)
        {
            var logList = new List<string>();

            this.setFolder();

            var dayKeyList = Directory.GetDirectories(this._logFolderPath);

            if (dayKeyList == null || dayKeyList.Length == 0)
            {
                return logList;
            }

            // Default window has no lower bound and an upper bound of this moment minus one day.
            // Folder dates are midnight values, so at 10:00 yesterday's folder (00:00) is kept
            // because it is before yesterday 10:00, and today's 00:00 is after that bound and
            // dropped.
            DateTime startDate = DateTime.MinValue;
            DateTime endDate = DateTime.Now.AddDays(SAVED_FILE_DAY);

            if (periodSpecFlag)
            {
                // GetPastDataPeriod moves the start to a configured number of day folders back and
                // sets the end to yesterday at midnight, which still includes yesterday's folder
                // because the comparison below is inclusive.
                var period = this.GetPastDataPeriod(dayKeyList);
                startDate = period.StartDateMin;
                endDate = period.EndDateMax;
            }

            for (var i = 0; i < dayKeyList.Length; i++)
            {
                DateTime chkDateTime;

                if (!DateTime.TryParseExact(
                        Path.GetFileName(dayKeyList[i]),
                        DEFAULT_LOG_DATE_FOLDER_FORMAT,
                        DateTimeFormatInfo.InvariantInfo,
                        DateTimeStyles.NoCurrentDateDefault,
                        out chkDateTime))
                {
                    // 日付文字列では無い場合
                    continue;
                }

                // Both bounds are inclusive, so a folder dated exactly startDate or endDate is
                // read.
                if (chkDateTime < startDate || endDate < chkDateTime)
                {
                    // 出力期間外の場合
                    continue;
                }

                // Path of the day's encrypted, compressed CSV copy in that day's CSVLog subfolder.
                string csvLogFile = this.createCSVLogFileName(dayKeyList[i], deviceId);

                // A CSV copy that Crypt.IsFilledZeroFile does not report as zero-filled is
                // decrypted and split into lines. RemoveEmptyEntries drops blank lines, including
                // the empty piece after the final newline.
                if (!Crypt.IsFilledZeroFile(csvLogFile))
                {
                    string csvLog = Compress.LoadEncryptCompressList(csvLogFile);

                    if (csvLog.Length > 0)
                    {
                        logList.AddRange(csvLog.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
                    }
                }
                else if (AppConfigManager.Instance.Config.MaintenanceCSVLogMode)
                {
                    // CSVログが壊れている場合はxmlファイルから作り直す
                    string xmlFileName = this.createLogFileName(dayKeyList[i], deviceId);
                    string zipFileName = xmlFileName + DEFAULT_ZIP_FILE_EXTENTION;
                    string encryptZipFileName = xmlFileName + DEFAULT_XZIP_FILE_EXTENTION;

                    // The damaged copy must be deleted before createOneMaintenanceLog runs,
                    // because that method returns at once, without building anything, when the
                    // .csv.xzip file already exists.
                    Utility.DeleteFile(csvLogFile);

                    // Rebuilding needs the day file in one of its three forms; if none exists, the
                    // day contributes no lines.
                    if (File.Exists(xmlFileName)
                        || File.Exists(zipFileName)
                        || File.Exists(encryptZipFileName))
                    {
                        string oneDayLog = string.Empty;

                        // On success the rebuilt text comes back through oneDayLog, and when it is
                        // non-empty it is also written as a new CSV copy. When the device is
                        // unknown or the file holds no history, NoError comes back with the string
                        // still empty, so nothing is added.
                        if (this.createOneMaintenanceLog(xmlFileName, ref oneDayLog) == ErrorId.NoError)
                        {
                            logList.AddRange(oneDayLog.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
                        }
                    }
                }
            }

            return logList;
        }

        #endregion

        #region 保存

        /// <summary>点検履歴を保存する</summary>
        /// <param name="deviceHistoryList">点検履歴</param>
        /// <returns>操作失敗情報</returns>
        public ErrorId Save(List<TemperatureHistoryList> deviceHistoryList)
        {
            if (deviceHistoryList == null || deviceHistoryList.Count <= 0)
            {
                return ErrorId.NoError;
            }

            ErrorId result = ErrorId.NoError;

            // One timestamp for the whole batch, so every device's list lands in the same day
            // folder even if the loop runs past midnight.
            DateTime nowDate = DateTime.Now;

            foreach (TemperatureHistoryList deviceHistory in deviceHistoryList)
            {
                // Each device is saved even after an earlier failure; result ends up holding the
                // last error seen, or NoError.
                ErrorId history = this.Save(deviceHistory, nowDate);

                if (history != ErrorId.NoError)
                {
                    result = history;
                }
            }

            return result;
        }

        /// <summary>点検情報を保存する</summary>
        /// <param name="deviceHistory">点検情報</param>
        /// <param name="saveDateTime">保存日</param>
        /// <returns>操作失敗情報</returns>
        public ErrorId Save(TemperatureHistoryList deviceHistory, DateTime saveDateTime)
        {
            if (deviceHistory == null)
            {
                return ErrorId.NoError;
            }

            this.setFolder();

            ErrorId result = ErrorId.NoError;

            try
            {
                // 保存年月日で履歴フォルダ作成
                // 保存日付単位フォルダを作成する
                string key = saveDateTime.Date.ToString(DEFAULT_LOG_DATE_FOLDER_FORMAT);
                // The whole list goes into one file under saveDateTime's day folder, whatever the
                // SaveDateTime of its individual records. Any exception from building the path or
                // writing is logged and mapped to FAIL_SAVE_TEMPERATURE_HISTORY_FILE.
                result = this.saveOneDevice(key, deviceHistory);
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace("Failed to save TemperatureHistory File.\n", ex);
                result = ErrorId.FAIL_SAVE_TEMPERATURE_HISTORY_FILE;
            }

            return result;
        }

        /// <summary>機器点検情報を保存する</summary>
        /// <param name="deviceHistory">点検情報</param>
        /// <returns>操作失敗情報</returns>
        private ErrorId saveOneDevice(TemperatureHistoryList deviceHistory)
        {
            // Groups records by the yyyyMMdd string of their SaveDateTime, keeping their original
            // order within each day.
            var dayHistory = new Dictionary<string, List<TemperatureHistory>>();

            foreach (TemperatureHistory history in deviceHistory.TemperatureList)
            {
                // 履歴保存年月日で単位を作成
                string dayKey = history.SaveDateTime.ToString(DEFAULT_LOG_DATE_FOLDER_FORMAT);

                if (dayHistory.ContainsKey(dayKey))
                {
                    dayHistory[dayKey].Add(history);
                }
                else
                {
                    dayHistory.Add(dayKey, new List<TemperatureHistory> { history });
                }
            }

            ErrorId result = ErrorId.NoError;
            DateTime saveFile = DateTime.Now;

            foreach (string key in dayHistory.Keys)
            {
                DateTime chkDateTime;
                // The key is parsed back to that day at midnight and compared with now minus one
                // day. At 10:00, yesterday's 00:00 is not after yesterday 10:00 and is skipped,
                // while today's and any later days are written.
                if (!DateTime.TryParseExact(
                        key,
                        DEFAULT_LOG_DATE_FOLDER_FORMAT,
                        DateTimeFormatInfo.InvariantInfo,
                        DateTimeStyles.NoCurrentDateDefault,
                        out chkDateTime))
                {
                    continue;
                }
                // 前日以前の履歴は対象外
                if (chkDateTime <= saveFile.AddDays(SAVED_FILE_DAY))
                {
                    continue;
                }
                // Each written day gets a fresh list carrying only that day's records, so each day
                // file is built from its own day alone.
                var dayDeviceHistory = new TemperatureHistoryList(deviceHistory.DeviceId);
                dayDeviceHistory.TemperatureList = dayHistory[key];

                // 履歴保存
                ErrorId tempResult = this.saveOneDevice(key, dayDeviceHistory);

                // Exceptions from the write are not caught in this overload and reach the caller;
                // the loop keeps the last error code and goes on with the other days.
                if (tempResult != ErrorId.NoError)
                {
                    result = tempResult;
                }
            }

            return result;
        }

        /// <summary>機器点検情報を保存する(保存日単位)</summary>
        /// <param name="parentFolder">保存日</param>
        /// <param name="deviceHistory">機器点検情報</param>
        /// <returns>操作失敗情報</returns>
        private ErrorId saveOneDevice(string parentFolder, TemperatureHistoryList deviceHistory)
        {
            ErrorId result = ErrorId.NoError;
            // parentFolder is a bare yyyyMMdd key here, so createLogFileName places
            // Temperature_<id>.xml inside the key folder under the root.
            string xmlFile = this.createLogFileName(parentFolder, deviceHistory.DeviceId);
            // The day folder has to exist before XmlFileAccess writes into it.
            Utility.CreateDirectory(Path.Combine(this._logFolderPath, parentFolder));

            using (var fileAccess = new XmlFileAccess<TemperatureHistoryList>(xmlFile, false, true))
            {
                var writeResult = fileAccess.SetData(deviceHistory);

                // A failed write returns a mode-dependent error code instead of throwing, and
                // nothing is logged here, so reporting is left to the caller.
                if (!writeResult)
                {
                    if (ApplicationMode.Slave == ApplicationInfo.Mode)
                    {
                        result = ErrorId.FAIL_WRITE_TEMPERATURE_HISTORY_FILE_SLAVE;
                    }
                    else
                    {
                        result = ErrorId.FAIL_WRITE_TEMPERATURE_HISTORY_FILE;
                    }
                }
            }

            return result;
        }

        #endregion

        #region 不正Zip修正動作

        /// <summary>ゼロ埋めファイルを修正動作を実行する</summary>
        /// <param name="deviceHistoryList">機器点検情報</param>
        /// <returns>修正したファイル数</returns>
        public int RecoveryZeroFile(List<TemperatureHistoryList> deviceHistoryList)
        {
            int rtCnt = 0;
            if (deviceHistoryList == null || deviceHistoryList.Count <= 0)
            {
                return rtCnt;
            }

            foreach (TemperatureHistoryList deviceHistory in deviceHistoryList)
            {
                // A null entry ends the whole scan and returns the count so far; devices after it
                // are not examined.
                if (deviceHistory == null)
                {
                    return rtCnt;
                }

                this.setFolder();

                // Errors for one device are logged, and the loop moves on to the next device.
                try
                {
                    // 保存年月日で履歴フォルダ作成
                    // 保存日付単位フォルダを作成する
                    var dayHistory = new Dictionary<string, List<TemperatureHistory>>();

                    // Same day grouping and yesterday cut-off as saveOneDevice, so only today's
                    // and later day files are candidates for repair.
                    foreach (TemperatureHistory history in deviceHistory.TemperatureList)
                    {
                        // 履歴保存年月日で単位を作成
                        string dayKey = history.SaveDateTime.ToString(DEFAULT_LOG_DATE_FOLDER_FORMAT);

                        if (dayHistory.ContainsKey(dayKey))
                        {
                            dayHistory[dayKey].Add(history);
                        }
                        else
                        {
                            dayHistory.Add(dayKey, new List<TemperatureHistory> { history });
                        }
                    }
                    DateTime saveFile = DateTime.Now;

                    foreach (string key in dayHistory.Keys)
                    {
                        DateTime chkDateTime;
                        if (!DateTime.TryParseExact(
                                key,
                                DEFAULT_LOG_DATE_FOLDER_FORMAT,
                                DateTimeFormatInfo.InvariantInfo,
                                DateTimeStyles.NoCurrentDateDefault,
                                out chkDateTime))
                        {
                            continue;
                        }
                        // 前日以前の履歴は対象外
                        if (chkDateTime <= saveFile.AddDays(SAVED_FILE_DAY))
                        {
                            continue;
                        }
                        // Only the plain .xml path is checked for zero fill; the compressed
                        // variants are not examined here.
                        string xmlFile = this.createLogFileName(key, deviceHistory.DeviceId);

                        // ゼロ埋め
                        if (Crypt.IsFilledZeroFile(xmlFile))
                        {
                            // The zero-filled file is rewritten from the in-memory records for
                            // that day; only successful rewrites are counted and logged.
                            var dayDeviceHistory = new TemperatureHistoryList(deviceHistory.DeviceId);
                            dayDeviceHistory.TemperatureList = dayHistory[key];

                            // 履歴保存
                            ErrorId tempResult = this.saveOneDevice(key, dayDeviceHistory);
                            if (tempResult == ErrorId.NoError)
                            {
                                rtCnt++;
                                Logger.Instance.WriteInfoTrace("Recover " + key.ToString() + " " + Path.GetFileName(xmlFile));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Instance.WriteTrace(ex);
                }
            }

            return rtCnt;
        }

        #endregion

        #region 削除

        /// <summary>点検情報を削除する</summary>
        /// <param name="deviceId">機器ID</param>
        /// <returns>操作失敗情報</returns>
        public ErrorId Delete(Guid deviceId)
        {
            this.setFolder();

            // Every subfolder is visited, dated or not, and createLogFileName resolves to the
            // device file inside each one.
            var dayKeyList = Directory.GetDirectories(this._logFolderPath);

            if (dayKeyList == null || dayKeyList.Length == 0)
            {
                return ErrorId.NoError;
            }

            for (var i = 0; i < dayKeyList.Length; i++)
            {
                string xmlFile = this.createLogFileName(dayKeyList[i], deviceId);
                string encryptZipFileName = xmlFile + DEFAULT_XZIP_FILE_EXTENTION;

                if (File.Exists(xmlFile)
                    || File.Exists(encryptZipFileName))
                {
                    // When the .xzip copy exists it is deleted instead of the .xml, so if both are
                    // present only the .xzip is removed; a .zip copy is not considered.
                    if (File.Exists(encryptZipFileName))
                    {
                        xmlFile = encryptZipFileName;
                    }
                    // Delete failures are only logged as warnings and do not change the return
                    // value, which is NoError whenever the method completes.
                    if (!Utility.DeleteFile(xmlFile))
                    {
                        Logger.Instance.WriteTrace(
                            EventLogEntryType.Warning,
                            ErrorId.FAIL_DELETE_TEMPERATURE_HISTORY_FILE,
                            string.Format("Failed to delete TemperatureHistory File ({0})", xmlFile));
                    }
                }

                // CSVログファイルを削除
                string csvLogFile = this.createCSVLogFileName(dayKeyList[i], deviceId);
                // The CSV copy in the day's CSVLog folder is removed whether or not an XML file
                // was found in that day.
                if (File.Exists(csvLogFile))
                {
                    if (!Utility.DeleteFile(csvLogFile))
                    {
                        Logger.Instance.WriteTrace(
                            EventLogEntryType.Warning,
                            ErrorId.FAIL_DELETE_TEMPERATURE_HISTORY_FILE,
                            string.Format("Failed to delete TemperatureHistory CSV Log File ({0})", csvLogFile));
                    }
                }
            }

            return ErrorId.NoError;
        }

        /// <summary>機器温度情報を削除する</summary>
        /// <param name="retention">保存期間</param>
        /// <returns>操作失敗情報</returns>
        public ErrorId Delete(TimeSpan retention)
        {
            ErrorId result = ErrorId.NoError;

            this.setFolder();

            var dayKeyList = Directory.GetDirectories(this._logFolderPath);

            if (dayKeyList == null || dayKeyList.Length == 0)
            {
                return ErrorId.NoError;
            }

            for (var i = 0; i < dayKeyList.Length; i++)
            {
                DateTime chkDateTime;

                // yyyyMMdd folder names contain no dot, so the name without extension equals the
                // folder name; other names fail the parse and are skipped.
                if (!DateTime.TryParseExact(
                        Path.GetFileNameWithoutExtension(dayKeyList[i]),
                        DEFAULT_LOG_DATE_FOLDER_FORMAT,
                        DateTimeFormatInfo.InvariantInfo,
                        DateTimeStyles.NoCurrentDateDefault,
                        out chkDateTime))
                {
                    // 日付文字列では無い場合
                    continue;
                }

                // Utility.IsOverSpan decides from the folder's date and the retention span whether
                // the day has expired; days it rejects are kept.
                if (!Utility.IsOverSpan(chkDateTime, retention))
                {
                    // 削除対象にあっていない場合
                    continue;
                }

                string deleteFolder = dayKeyList[i];

                if (Directory.Exists(deleteFolder))
                {
                    // The whole day folder is removed, including every device's file and its
                    // CSVLog subfolder.
                    if (!Utility.DeleteFolder(deleteFolder))
                    {
                        // A failed deletion sets a mode-dependent folder error code that is
                        // returned, while the warning is logged under the file-deletion ID; the
                        // remaining folders are still processed.
                        if (ApplicationMode.Slave == ApplicationInfo.Mode)
                        {
                            result = ErrorId.FAIL_DELETE_TEMPERATURE_HISTORY_FOLDER_SLAVE;
                        }
                        else
                        {
                            result = ErrorId.FAIL_DELETE_TEMPERATURE_HISTORY_FOLDER;
                        }

                        Logger.Instance.WriteTrace(
                            EventLogEntryType.Warning,
                            ErrorId.FAIL_DELETE_TEMPERATURE_HISTORY_FILE,
                            string.Format("Failed to delete TemperatureHistory Folder ({0})", deleteFolder));
                    }
                }
            }

            return result;
        }

        #endregion

        #region 圧縮

        /// <summary>全温度情報ファイルを圧縮する</summary>
        /// <param name="compressFlag">圧縮フラグ</param>
        /// <returns>操作失敗情報</returns>
        public ErrorId CompressHistory(bool compressFlag)
        {
            ErrorId result = ErrorId.NoError;

            this.setFolder();

            SystemManager.Instance.DebugLog(">>> TemperatureHistory Compress Start");
            // An empty root returns before the end marker is logged.
            var dayKeyList = Directory.GetDirectories(this._logFolderPath);

            if (dayKeyList == null || dayKeyList.Length == 0)
            {
                return ErrorId.NoError;
            }

            // All paths share one parent, and yyyyMMdd names sort lexically in date order, so
            // walking the sorted array backwards visits the newest folder first.
            Array.Sort(dayKeyList);

            int saveCount = 0;

            // Non-date folders and the current day are skipped without counting, so the first
            // dated folder at or before yesterday is the one processed; saveCount then ends the
            // loop after that single folder.
            for (int i = dayKeyList.Length - 1; i >= 0; i--)
            {
                if (this.StopServiceFlag)
                {
                    SystemManager.Instance.DebugLog("=== TemperatureHistory Compress Stop");
                    break;
                }

                DateTime chkDateTime;
                if (!DateTime.TryParseExact(
                        Path.GetFileNameWithoutExtension(dayKeyList[i]),
                        DEFAULT_LOG_DATE_FOLDER_FORMAT,
                        DateTimeFormatInfo.InvariantInfo,
                        DateTimeStyles.NoCurrentDateDefault,
                        out chkDateTime))
                {
                    // 日付文字列では無い場合
                    continue;
                }

                // Same cut-off as elsewhere: at 10:00, today's midnight is after yesterday 10:00
                // and is skipped, while yesterday's midnight is not.
                if (chkDateTime > DateTime.Now.AddDays(SAVED_FILE_DAY))
                {
                    // 当日のフォルダは圧縮対象にしない
                    continue;
                }

                // Only top-level files whose names end in .xml are taken; the CSVLog subfolder is
                // not searched.
                string[] logFileList = Directory.GetFiles(dayKeyList[i], "*" + DEFAULT_LOG_FILE_EXTENTION);

                foreach (string file in logFileList)
                {
                    // A stop request breaks only this file loop; the outer loop then still counts
                    // the folder and ends.
                    if (this.StopServiceFlag)
                    {
                        SystemManager.Instance.DebugLog("=== TemperatureHistory Compress Stop");
                        break;
                    }

                    // xmlファイルから月間点検報告書用ログを作る
                    if (AppConfigManager.Instance.Config.MaintenanceCSVLogMode)
                    {
                        // The CSV copy is built from the XML before compression deletes it. The
                        // returned text is not used, and the method skips days whose copy already
                        // exists.
                        string stTmp = string.Empty;
                        createOneMaintenanceLog(file, ref stTmp);
                    }

                    // 点検情報
                    if (compressFlag)
                    {
                        // Compressed output is written beside the source as name.xml.xzip, the
                        // form the loaders and Delete look for.
                        string compressFile = file + DEFAULT_XZIP_FILE_EXTENTION;
                        bool compressResult = false;

                        // Up to three attempts. A stop request during the retries leaves
                        // compressResult false, so the file is logged as a failure and kept.
                        for (int tryCount = 0; tryCount < 3; tryCount++)
                        {
                            if (this.StopServiceFlag)
                            {
                                break;
                            }
                            compressResult = Compress.CompressForEncryptFile(file, compressFile);
                            if (compressResult)
                            {
                                break;
                            }
                        }

                        if (compressResult)
                        {
                            // The source XML is removed only after a successful compression, so a
                            // file that failed keeps its readable form.
                            Utility.DeleteFile(file);
                        }
                        else
                        {
                            // result keeps the last failure while the remaining files are still
                            // processed.
                            result = ErrorId.FAIL_COMPRESS_TEMPERATURE_HISTORY_FILE;
                            Logger.Instance.WriteErrorTrace(string.Format(
                                "Failed to compress TemperatureHistory file. ({0})",
                                file),
                                result);
                        }
                    }
                }

                saveCount++;

                if (saveCount >= 1)
                {
                    // 直近の1日分のみ処理する
                    break;
                }
            }

            SystemManager.Instance.DebugLog("<<< TemperatureHistory Compress End");

            return result;
        }

        #endregion

        /// <summary>各フォルダを設定</summary>
        /// <returns>パス</returns>
        private string setFolder()
        {
            // Rebuilt and created on every call; returning the path lets the name builders use it
            // inline.
            this._logFolderPath = Path.Combine(ApplicationInfo.DataFolderPath, DEFAULT_LOG_FOLDER_NAME);
            Utility.CreateDirectory(this._logFolderPath);

            return this._logFolderPath;
        }

        /// <summary>ログファイル名を作成する</summary>
        /// <param name="parentFolder">親フォルダ名</param>
        /// <param name="deviceId">機器ID</param>
        /// <returns>ファイル名のフルパス</returns>
        private string createLogFileName(string parentFolder, Guid deviceId)
        {
            string fileName = DEFAULT_LOG_FILE_BASE_STRING + deviceId.ToString() + DEFAULT_LOG_FILE_EXTENTION;
            string fileFullPath = Path.Combine(parentFolder, fileName);

            // Path.Combine returns its second argument unchanged when that argument is rooted. A
            // full day-folder path from GetDirectories therefore passes through, while a bare
            // yyyyMMdd key is placed under the root, so the scanning and saving methods can share
            // this builder.
            return Path.Combine(this.setFolder(), fileFullPath);
        }

        /// <summary>月間点検報告書用CSVLogファイル名を作成する</summary>
        /// <param name="parentFolder">親フォルダ名</param>
        /// <param name="deviceId">機器ID</param>
        /// <returns>ファイル名のフルパス</returns>
        private string createCSVLogFileName(string parentFolder, Guid deviceId)
        {
            // The prefix, device ID and .csv.xzip give the same name that createOneMaintenanceLog
            // derives from the XML name, so the readers and the writer agree on where the CSV copy
            // lives.
            string fileName = DEFAULT_LOG_FILE_BASE_STRING + deviceId.ToString() + ".csv.xzip";
            string fileFullPath = Path.Combine(parentFolder, DEFAULT_CSVLOG_FOLDER_NAME, fileName);

            return Path.Combine(this.setFolder(), fileFullPath);
        }

        /// <summary>xmlから月間点検報告書用ログを作成する</summary>
        /// <param name="xmlFile">XML Path</param>
        /// <param name="stOneDayLog">XMLの中身stringを返却する</param>
        /// <returns>操作失敗情報</returns>
        private ErrorId createOneMaintenanceLog(string xmlFile, ref string stOneDayLog)
        {
            ErrorId result = ErrorId.NoError;
            // From Temperature_<id>.xml this derives Temperature_<id>.csv as the stored entry name
            // and Temperature_<id>.csv.xzip in a CSVLog folder beside the XML.
            string logFile = Path.GetFileNameWithoutExtension(xmlFile) + DEFAULT_CSV_FILE_EXTENTION;
            string logZipFile = logFile + DEFAULT_XZIP_FILE_EXTENTION;
            string logZipFilePath = Path.Combine(Path.GetDirectoryName(xmlFile), DEFAULT_CSVLOG_FOLDER_NAME);
            string logZipFileFullPath = Path.Combine(logZipFilePath, logZipFile);

            // An existing copy short-circuits with NoError and leaves stOneDayLog as the caller
            // passed it.
            if (File.Exists(logZipFileFullPath))
            {
                // 既に圧縮されていたら圧縮無視
                return result;
            }

            // xmlファイルから月間点検報告書用ログを作る
            TemperatureHistoryList historyList = this.loadOneFile(xmlFile);

            // A missing file, a failed read or an empty history also returns NoError with no
            // output.
            if (historyList != null && historyList.IsExistsHistory)
            {
                Guid deviceId;
                // The device ID is the XML name, without extension, after the twelve-character
                // prefix; if that text is not a Guid, the read-failure code is returned.
                if (Guid.TryParse(Path.GetFileNameWithoutExtension(xmlFile).Substring(DEFAULT_LOG_FILE_BASE_STRING.Length), out deviceId))
                {
                    // The device must still be found as a DeviceInfoBase node; otherwise no CSV is
                    // made and NoError is returned.
                    DeviceInfoBase deviceInfo = ProjectorManager.Instance.GetNode(deviceId) as DeviceInfoBase;
                    if (deviceInfo == null)
                    {
                        return result;
                    }
                    // This device's parts list fixes the CSV columns for every row.
                    List<TemperaturePartsData> partsList = deviceInfo.TemperaturePartsList;

                    stOneDayLog = this.convertXMLToCSVLog(historyList, partsList);

                    if (stOneDayLog.Length > 0)
                    {
                        // The text is stored as UTF-8 bytes and handed to the encrypting
                        // compressor with logFile as the stored name.
                        MemoryStream memoryStream = new MemoryStream(Encoding.GetEncoding("utf-8").GetBytes(stOneDayLog));

                        Utility.CreateDirectory(logZipFilePath);

                        // A save failure is logged and returned, but the built text still goes
                        // back to the caller through stOneDayLog.
                        if (!Compress.SaveCompressEncryptFile(memoryStream, logFile, logZipFileFullPath))
                        {
                            // 圧縮するの失敗
                            result = ErrorId.FAIL_WRITE_TEMPERATURE_HISTORY_FILE_SLAVE;
                            Logger.Instance.WriteErrorTrace(string.Format(
                                "Failed to UpdatePastLog TemperatureHistory file. ({0})",
                                xmlFile),
                                result);
                        }
                    }
                }
                else
                {
                    // デバイスID抜き出し失敗
                    result = ErrorId.FAIL_READ_TEMPERATURE_HISTORY_FILE_SLAVE;
                }
            }

            return result;
        }

        /// <summary>履歴データとパーツリストから月間点検報告書出力用CSVログを作成する</summary>
        /// <param name="historyList">履歴リスト</param>
        /// <param name="partsList">パーツリスト</param>
        /// <returns>string型ログ</returns>
        public string convertXMLToCSVLog(TemperatureHistoryList historyList, List<TemperaturePartsData> partsList)
        {
            string stData = string.Empty;

            // 年月日でソートしておく。
            historyList.TemperatureList.Sort();

            // 日付のフォーマットを取得（アメリカと日本でフォーマットが異なるため）
            string chkDateFormat = SystemManager.Instance.getJPCSVFileDateFormat();

            // 最新履歴にエアフィルタ目詰まり情報があれば出力フィールド数が増える
            bool outputDefinitionFormat = false;
            // The record returned by GetLastHistory decides the layout for every row: when it has
            // air-filter clog data, all rows get six extra trailing fields, with blanks in rows
            // that lack the data.
            TemperatureHistory lastTmpHistory = historyList.GetLastHistory();
            if (lastTmpHistory.AirFilterClogData != null)
            {
                outputDefinitionFormat = true;
            }

            foreach (TemperatureHistory history in historyList.TemperatureList)
            {
                // 1時間間隔で保存されている温度情報と、パーツ種類情報をリストから検索して、
                // 1時間間隔の温度情報にパーツ種類情報が無いのが存在した時は
                // 気温の表記を" "に、存在した時は気温を記述する。
                // 気温の単位が変わっても列配置が変わらない様に、一種類の
                // 単位当たりのパーツの数は機器が対象としている数分、表記する。
                string stDegC = "";
                string stDegF = "";

                // Each part in partsList adds two fields to the Celsius block and two to the
                // Fahrenheit block, current then warning. With two parts at 45 and 80 °C and the
                // second part missing in a row, stDegC becomes ",45,80, , ", the same field count
                // as a full row.
                foreach (TemperaturePartsData partsData in partsList)
                {
                    TemperaturePartsData findData = history.TemperaturePartsList.Find(
                            (x) => { return x.PartsId == partsData.PartsId; });

                    if (findData != null)
                    {
                        // 該当パーツの情報が存在したら、温度データを記載
                        stDegC = stDegC + "," + findData.CurrentTemperature.DegC.ToString() + "," + findData.WarningTemperature.DegC.ToString();
                        stDegF = stDegF + "," + findData.CurrentTemperature.DegF.ToString() + "," + findData.WarningTemperature.DegF.ToString();
                    }
                    else
                    {
                        // 該当パーツの情報が存在しない時は空白を記載
                        stDegC += ", , ";
                        stDegF += ", , ";
                    }
                }
                
                // Basic row is the date in the format from getJPCSVFileDateFormat, then all
                // Celsius fields, then all Fahrenheit fields; with two parts that is 1 + 4 + 4 = 9
                // fields.
                if (!outputDefinitionFormat)
                {   // 値を通常通り出力する
                    stData = stData + history.SaveDateTime.ToString(chkDateFormat)
                        + stDegC
                        + stDegF
                        + Environment.NewLine;
                }
                else
                {
                    // エアフィルタ目詰まり情報を出力する
                    string stClogData = "";
                    // Each of the six clog values follows a comma and is written only when above
                    // its invalid marker (-1000 for the two temperature differences, -1 for the
                    // other four), so an invalid value leaves an empty field in its column.
                    if (history.AirFilterClogData != null)
                    {
                        stClogData += ",";
                        // 無効値の場合はブランクの扱いで出力する
                        if (history.AirFilterClogData.TemperatueDifference > -1000d)
                        {
                            stClogData += history.AirFilterClogData.TemperatueDifference.ToString();
                        }
                        stClogData += ",";
                        if (history.AirFilterClogData.TemperatueDifferenceWarning > -1000d)
                        {
                            stClogData += history.AirFilterClogData.TemperatueDifferenceWarning.ToString();
                        }
                        stClogData += ",";
                        if (history.AirFilterClogData.Validity > -1)
                        {
                            stClogData += history.AirFilterClogData.Validity.ToString();
                        }
                        stClogData += ",";
                        if (history.AirFilterClogData.FanMode > -1)
                        {
                            stClogData += history.AirFilterClogData.FanMode.ToString();
                        }
                        stClogData += ",";
                        if (history.AirFilterClogData.Altitude > -1)
                        {
                            stClogData += history.AirFilterClogData.Altitude.ToString();
                        }
                        stClogData += ",";
                        if (history.AirFilterClogData.ClogCount > -1)
                        {
                            stClogData += history.AirFilterClogData.ClogCount.ToString();
                        }
                    }
                    else
                    {
                        // A row without clog data gets six blank fields, the same count the branch
                        // above produces.
                        stClogData = ", , , , , ,";
                    }

                    // Extended row appends the clog fields after the Fahrenheit block, so with two
                    // parts a row has 9 + 6 = 15 fields.
                    stData = stData + history.SaveDateTime.ToString(chkDateFormat)
                        + stDegC
                        + stDegF
                        + stClogData
                        + Environment.NewLine;
                }
            }
            // Every row ends with Environment.NewLine, the separator LoadPastMaintenanceLog splits
            // on.
            return stData;
        }

        /// <summary>温度保存フォルダから過去データの出力期間を求める</summary>
        /// <param name="dayFolders">温度保存Dirリスト</param>
        /// <returns>出力期間の開始日と終了日</returns>
        private (DateTime StartDateMin, DateTime EndDateMax) GetPastDataPeriod(string[] dayFolders)
        {
            var resDtStart = DateTime.MinValue;
            // The end is yesterday at midnight, and the start stays DateTime.MinValue unless a
            // dated folder is found.
            var dtEnd = DateTime.Now.Date.AddDays(SAVED_FILE_DAY);
            var resDayFolderDt = new List<DateTime>();

            try
            { 
                // 日付フォルダの日付を抜き出す
                for ( var i = dayFolders.Length - 1; i >= 0; i-- )
                {
                    DateTime chkDt;
                    // Folders are read from the last array element back, so resDayFolderDt holds
                    // the parsed dates in the reverse of the order passed in; names that are not
                    // dates are dropped.
                    if (DateTime.TryParseExact(
                            Path.GetFileName(dayFolders[i]),
                            DEFAULT_LOG_DATE_FOLDER_FORMAT,
                            DateTimeFormatInfo.InvariantInfo,
                            DateTimeStyles.NoCurrentDateDefault,
                            out chkDt))
                    {
                        // 日付の文字列は取れる
                        resDayFolderDt.Add(chkDt);
                    }
                }

                if ( resDayFolderDt.Count > 0 )
                {
                    // 月間点検報告書画面で指定するスタートカレンダー用初期最小日を設定する
                    var diff = AppConfigManager.Instance.Config.MaintenanceInfoFileHistoryDataOutputPastPeriod;
                    // diff is the configured number of folders to step back. With ten dated
                    // folders and diff 3, index is 3, the fourth entry; with diff 10 or more,
                    // index is 9, the last entry. If the input was in ascending name order, these
                    // are the fourth-newest and the oldest day.
                    int index = resDayFolderDt.Count <= diff ? resDayFolderDt.Count - 1 : diff;
                    // .Date strips any time part, so the start bound is a midnight value that
                    // matches the folder dates compared against it.
                    resDtStart = resDayFolderDt[index].Date;
                }
            }
            catch
            { }

            // Any exception in the lookup is swallowed, which leaves the defaults in place.
            return (resDtStart, dtEnd);
        }

        #endregion
    }
}
