/*
 * Keeps per-device brightness history as Brightness_<deviceId>.xml files inside yyyyMMdd day
 * folders under the Brightness data folder. Days may also have encrypted-compressed .xzip copies
 * and a CSV maintenance log in a CSVLog subfolder. Save writes a device's list into the day folder
 * for a given date, and RecoveryZeroFile rewrites files for today or later that IsFilledZeroFile
 * flags. CompressHistory takes the newest day folder dated yesterday or earlier, builds CSV logs
 * when MaintenanceCSVLogMode is on and, if asked, replaces each XML with an .xzip. The Load
 * overloads and LoadPastMaintenanceLog read data back by scanning day folders and parsing their
 * names as dates, and the Delete overloads remove one device's files or whole expired folders.
 */
using TALTEREL.BrightnessLog;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Globalization;
using TALTEREL.DataAccesser;
using System.Linq;
using System.Text;
using Privatra.Crypt;

namespace TALTEREL.Controller
{
    /// <summary>
    /// プロジェクターの輝度推移ログを管理する。
    /// </summary>
    public class BrightnessHistoryFileController
    {
        private const string DEFAULT_LOG_FOLDER_NAME = @"Brightness";
        private const string DEFAULT_LOG_DATE_FOLDER_FORMAT = "yyyyMMdd";
        private const string DEFAULT_LOG_FILE_BASE_STRING = "Brightness_";
        private const string DEFAULT_LOG_FILE_EXTENTION = ".xml";
        private const string DEFAULT_ZIP_FILE_EXTENTION = ".zip"; //既存ファイル読込み用
        private const string DEFAULT_XZIP_FILE_EXTENTION = ".xzip";
        /// <summary>
        /// Passed to AddDays to step one day back. Comparing a folder date, which is midnight, with
        /// Now.AddDays(-1) puts yesterday and older on one side and today on the other.
        /// </summary>
        private const int SAVED_FILE_DAY = -1;

        //輝度推移のパワーが大きく、メンテナンスCSVファイルのログ生成時間が長くなるので、輝度推移のCSVログ生成では、メンテナンスCSVファイルは、別途フォルダへ出力する。
        private const string DEFAULT_CSVLOG_FOLDER_NAME = @"CSVLog";
        private const string DEFAULT_CSV_FILE_EXTENTION = ".csv";

        /// <summary>
        /// Written by setFolder, which nearly every public method calls first, so it always
        /// reflects the current ApplicationInfo.DataFolderPath.
        /// </summary>
        private string _logFolderPath;

        /// <summary>
        /// Read only by CompressHistory, which checks it before each day folder, each file and each
        /// compression attempt, and ends its work early once it is true.
        /// </summary>
        public bool StopServiceFlag { get; set; } = false;  //取得最適化サービス中に、サービスを停止あるいはサービスGETCALLLOGを実行するとアプリケーションが異常終了してしまう問題に対処する

        public BrightnessHistoryFileController()
        {
            setFolder();
        }

        /// <summary>
        /// デバイスの輝度ログを読み込む。
        /// </summary>
        public List<BrightnessHistoryList> Load()
        {
            var result = new List<BrightnessHistoryList>();

            setFolder();
            // Folders are visited in whatever order Directory.GetDirectories returns them; this
            // overload neither sorts nor filters by date.
            var dayFolders = Directory.GetDirectories(_logFolderPath);
            if (dayFolders == null || dayFolders.Length == 0)
            {
                return result;
            }

            for (int iFolder = 0; iFolder < dayFolders.Length; iFolder++)
            {
                var matchingString = DEFAULT_LOG_FILE_BASE_STRING + "*" + DEFAULT_LOG_FILE_EXTENTION;
                // Only files matching Brightness_*.xml in each day folder are read.
                var files = Directory.GetFiles(dayFolders[iFolder], matchingString);
                if (files == null || files.Length == 0)
                {
                    continue;
                }
                for (int iFile = 0; iFile < files.Length; iFile++)
                {
                    var deviceHistoryList = loadOneFile(files[iFile]);
                    if (deviceHistoryList == null)
                    {
                        continue;
                    }
                    // Files for one device from different days are merged: the first one found
                    // becomes the result entry, and later ones are passed to its Add.
                    var listOfDevice = result.Find(item => item.DeviceId.Equals(deviceHistoryList.DeviceId));
                    if (listOfDevice == null)
                    {
                        result.Add(deviceHistoryList);
                    }
                    else
                    {
                        listOfDevice.Add(deviceHistoryList);
                    }
                }
            }

            return result;
        }
        /// <summary>
        /// Builds one device's list from day folders whose name parses as yyyyMMdd and that
        /// SystemManager.IsLogDate accepts for proc and dtSeparationDate. Folders with other names
        /// are ignored, and an empty list is returned when nothing matches.
        /// </summary>
        public BrightnessHistoryList Load(Guid deviceId, int proc, DateTime dtSeparationDate)
        {
            var result = new BrightnessHistoryList(deviceId);

            setFolder();
            var dayFolders = Directory.GetDirectories(_logFolderPath);
            if (dayFolders == null || dayFolders.Length == 0)
            {
                return result;
            }

            for (int iFolder = 0; iFolder < dayFolders.Length; iFolder++)
            {
                DateTime dateFromFolderName;
                if (DateTime.TryParseExact(System.IO.Path.GetFileName(dayFolders[iFolder]), 
                                            DEFAULT_LOG_DATE_FOLDER_FORMAT, 
                                            DateTimeFormatInfo.InvariantInfo,
                                            DateTimeStyles.NoCurrentDateDefault, 
                                            out dateFromFolderName))
                {
                    if (SystemManager.Instance.IsLogDate(proc, dtSeparationDate, dateFromFolderName))
                    {
                        // The day folder arrives as a path from GetDirectories. When that path is
                        // rooted, Path.Combine in createLogFileName drops the base folder, so the
                        // result still points into this day folder.
                        var file = this.createLogFileName(dayFolders[iFolder], deviceId);
                        var zipFile = file + DEFAULT_ZIP_FILE_EXTENTION;
                        var xzipFile = file + DEFAULT_XZIP_FILE_EXTENTION;
                        // A day counts if the plain .xml or its .zip or .xzip form exists.
                        // loadOneFile still receives the plain .xml path.
                        if (File.Exists(file) || File.Exists(zipFile) || File.Exists(xzipFile))
                        {
                            var deviceHistoryList = loadOneFile(file);
                            if (deviceHistoryList == null)
                            {
                                // An unreadable day is skipped, having already been logged by
                                // loadOneFile, so the remaining days still load.
                                continue;
                            }
                            result.Add(deviceHistoryList);
                        }
                    }
                }
            }

            return result;
        }
        private BrightnessHistoryList loadOneFile(string file)
        {
            // Returns null when none of the three forms exist, or when XmlFileAccess reports
            // failure or yields null. Failures are logged with FailedToRead_Device.
            if (!File.Exists(file) && !File.Exists(file + DEFAULT_ZIP_FILE_EXTENTION) && !File.Exists(file + DEFAULT_XZIP_FILE_EXTENTION))
            {
                return null;
            }
            using (var accesser = new XmlFileAccess<BrightnessHistoryList>(file, false, true))
            {
                BrightnessHistoryList defaultDeviceHistoryList;
                if (accesser.GetData(out defaultDeviceHistoryList) == false
                    || defaultDeviceHistoryList == null)
                {
                    Logger.Instance.WriteErrorTrace(string.Format("Failed to read BrightnessHistory file. ({0})", file), ErrorId.FailedToRead_Device);
                    return null;
                }
                return defaultDeviceHistoryList;
            }
        }

        /// <summary>
        /// メンテナンスCSVログの過去データを読込む
        /// </summary>
        /// <returns></returns>
        public List<string> LoadPastMaintenanceLog(Guid deviceId, bool periodSpecFlag = false)
        {
            // Collects CSV lines for one device from every day folder in the date range. Each
            // day's lines come from its CSVLog .csv.xzip. When IsFilledZeroFile flags that file
            // and MaintenanceCSVLogMode is on, the lines are rebuilt from that day's history
            // instead.
            var result = new List<string>();

            setFolder();
            var dayFolders = Directory.GetDirectories(_logFolderPath);
            if (dayFolders == null || dayFolders.Length == 0)
            {
                return result;
            }

            DateTime minDate = DateTime.MinValue;
            // By default the range runs from the earliest date to one day before now. At 15:00,
            // maxDate is yesterday 15:00, so yesterday's folder (midnight) is included and today's
            // is not.
            DateTime maxDate = DateTime.Now.AddDays(SAVED_FILE_DAY);
            if (periodSpecFlag)
            {
                // With periodSpecFlag both ends come from GetPastDataPeriod instead, and maxDate
                // becomes yesterday at 00:00.
                var (dataMinDate, dataMaxDate) = GetPastDataPeriod(dayFolders);
                minDate = dataMinDate;
                maxDate = dataMaxDate;
            }

            for (int iFolder = 0; iFolder < dayFolders.Length; iFolder++)
            {
                DateTime dateFromFolderName;
                if (DateTime.TryParseExact(System.IO.Path.GetFileName(dayFolders[iFolder]), DEFAULT_LOG_DATE_FOLDER_FORMAT, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.NoCurrentDateDefault, out dateFromFolderName))
                {
                    // Folder dates are midnight and both bounds are inclusive, so a folder exactly
                    // equal to minDate or maxDate is processed.
                    if (!(minDate <= dateFromFolderName && dateFromFolderName <= maxDate)) //始まり含む、終わり含む
                    {
                        continue;
                    }

                    //xzip
                    var csvFile = Path.Combine(setFolder(), dayFolders[iFolder], DEFAULT_CSVLOG_FOLDER_NAME, DEFAULT_LOG_FILE_BASE_STRING + deviceId.ToString() + ".csv.xzip");
                    if (!Crypt.IsFilledZeroFile(csvFile))
                    {
                        string stOneDayLog = Compress.LoadEncryptCompressList(csvFile);
                        // An empty decrypted result adds nothing for that day.
                        if (stOneDayLog.Length > 0)
                        {
                            // RemoveEmptyEntries drops the empty piece after the final newline,
                            // since convertXMLToCSVLog ends every line with Environment.NewLine.
                            foreach (string line in stOneDayLog.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries))
                            {
                                result.Add(line);
                            }
                        }
                    }
                    else
                    {  //CSVファイル生成を追記する
                        if (AppConfigManager.Instance.Config.MaintenanceCSVLogMode)
                        {
                            var file = createLogFileName(dayFolders[iFolder], deviceId);
                            var zipFile = file + DEFAULT_ZIP_FILE_EXTENTION;
                            var xzipFile = file + DEFAULT_XZIP_FILE_EXTENTION;
                            // Deleted first because createOneMaintenanceLog returns at once, with
                            // no text, whenever the .csv.xzip already exists.
                            Utility.DeleteFile(csvFile);
                            if (File.Exists(file) || File.Exists(zipFile) || File.Exists(xzipFile))
                            {
                                string stOneDayLog = string.Empty;
                                // stOneDayLog is filled only when a CSV is actually built. A day
                                // with no history entries returns NoError with an empty string and
                                // adds no lines.
                                if (createOneMaintenanceLog(file, ref stOneDayLog) == ErrorId.NoError)
                                {
                                    foreach (string line in stOneDayLog.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries))
                                    {
                                        result.Add(line);
                                    }
                                }
                                else
                                {
                                    continue;
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// リストを保存する
        /// </summary>
        public ErrorId Save(List<BrightnessHistoryList> deviceHistoryList)
        {
            // A null or empty list saves nothing and reports success.
            if (deviceHistoryList == null
                || deviceHistoryList.Count <= 0)
            {
                return ErrorId.NoError;
            }

            ErrorId historyErrorId = ErrorId.NoError;
            // One timestamp is shared, so every device in this call lands in the same day folder
            // even if the loop runs past midnight.
            DateTime now = DateTime.Now;
            foreach (BrightnessHistoryList item in deviceHistoryList)
            {
                ErrorId result = Save(item, now);
                if (result != ErrorId.NoError)
                {
                    // A failure does not stop the remaining devices. The returned code is the last
                    // failure seen, or NoError.
                    historyErrorId = result;
                }
            }
            
            return historyErrorId;
        }

        /// <summary>
        /// デバイスの輝度ログを保存する。
        /// </summary>
        public ErrorId Save(BrightnessHistoryList deviceHistory, DateTime saveDateTime)
        {
            if (deviceHistory == null)
            {
                return ErrorId.NoError;
            }
            setFolder();

            var result = ErrorId.NoError;

            try
            {
                // Only the date part picks the folder, and the whole list is written into it,
                // whatever each entry's own SaveDateTime is.
                var saveDateTimeString = saveDateTime.Date.ToString(DEFAULT_LOG_DATE_FOLDER_FORMAT);
                result = saveOneDevice(saveDateTimeString, deviceHistory);
            }
            catch (Exception ex)
            {
                // Any exception from building the path or writing is logged and reported as
                // FailedToSaveFile.
                Logger.Instance.WriteTrace("Failed to save BrightnessHistory File.\n", ex);
                result = ErrorId.FailedToSaveFile;
            }

            return result;
        }

        /// <summary>
        /// Groups entries by their SaveDateTime day and writes one file per day, skipping days
        /// before today.
        /// </summary>
        private ErrorId saveOneDevice(BrightnessHistoryList deviceHistory)
        {
            var historyEachDay = new Dictionary<string, List<BrightnessHistory>>();
            foreach (var history in deviceHistory.BrightnessList)
            {
                var key = history.SaveDateTime.ToString(DEFAULT_LOG_DATE_FOLDER_FORMAT);
                if (historyEachDay.ContainsKey(key))
                {
                    //すでにキーが存在する時は、値だけ追加
                    historyEachDay[key].Add(history);
                }
                else
                {
                    //キーが存在しないときは、新しく作成
                    historyEachDay.Add(key, new List<BrightnessHistory>() { history });
                }
            }

            ErrorId errorId = ErrorId.NoError;
            DateTime nowTime = DateTime.Now;
            foreach (var key in historyEachDay.Keys)
            {
                DateTime dateForDay;
                // Keys parse to midnight. At 10:00 today, yesterday's key gives yesterday 00:00,
                // which is <= yesterday 10:00 and is skipped. Today's 00:00 is later, so it is
                // written. A key that fails to parse is written without the check.
                if (DateTime.TryParseExact(key, DEFAULT_LOG_DATE_FOLDER_FORMAT, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.NoCurrentDateDefault, out dateForDay))
                {
                    //同じフォルダの昨日以前は処理しない。
                    if (dateForDay <= nowTime.AddDays(SAVED_FILE_DAY))
                    {
                        continue;
                    }
                }

                var oneDayHistory = new BrightnessHistoryList(deviceHistory.DeviceId);
                oneDayHistory.BrightnessList = historyEachDay[key];
                var result = saveOneDevice(key, oneDayHistory);
                if (result != ErrorId.NoError)
                {
                    errorId = result;
                    // The error is remembered and the remaining days are still written.
                    continue;
                }
            }

            return errorId;
        }

        /// <summary>
        /// デバイスの輝度ログを保存する。
        /// </summary>
        private ErrorId saveOneDevice(string parentFolder, BrightnessHistoryList deviceHistory)
        {
            var result = ErrorId.NoError;

            // Here parentFolder is a bare yyyyMMdd name, so the file lands in that day folder
            // under the Brightness folder.
            var file = createLogFileName(parentFolder, deviceHistory.DeviceId);
            // Relies on _logFolderPath having been refreshed by the caller's setFolder, and
            // creates the day folder before writing.
            Utility.CreateDirectory(Path.Combine(_logFolderPath, parentFolder));    //日付のフォルダ
            using (var accesser = new XmlFileAccess<BrightnessHistoryList>(file, false, true))
            {
                // A false result from SetData becomes FailedToSaveBrightnessHistory_Device; no
                // exception is raised here.
                if (accesser.SetData(deviceHistory) == false)
                {
                    result = ErrorId.FailedToSaveBrightnessHistory_Device;
                }
            }
            return result;
        }


        /// <summary>
        /// 輝度ログを保存中に異常終了してしまい、ゼロバイトのファイルができてしまった場合に、再度、輝度ログを保存して復旧させる
        /// </summary>
        public int RecoveryZeroFile(List<BrightnessHistoryList> deviceHistoryList)
        {
            // Counts the day files rewritten across all devices. A null or empty list returns 0.
            int recCount = 0;

            if (deviceHistoryList == null || deviceHistoryList.Count <= 0)
            {
                return recCount;
            }

            foreach (BrightnessHistoryList item in deviceHistoryList)
            {
                if (item == null)
                {
                    // A null entry ends the whole run, returning the count so far, so later
                    // devices are not checked.
                    return recCount;
                }
                setFolder();

                try
                {
                    var historyEachDay = new Dictionary<string, List<BrightnessHistory>>();
                    foreach (var history in item.BrightnessList)
                    {
                        var key = history.SaveDateTime.ToString(DEFAULT_LOG_DATE_FOLDER_FORMAT);
                        if (historyEachDay.ContainsKey(key))
                        {
                            //すでにキーが存在する時は、値だけ追加
                            historyEachDay[key].Add(history);
                        }
                        else
                        {
                            //キーが存在しないときは、新しく作成
                            historyEachDay.Add(key, new List<BrightnessHistory>() { history });
                        }
                    }

                    // Same day filter as saveOneDevice: only days from today onward are
                    // candidates.
                    DateTime nowTime = DateTime.Now;
                    foreach (var key in historyEachDay.Keys)
                    {
                        DateTime dateForDay;
                        if (DateTime.TryParseExact(key, DEFAULT_LOG_DATE_FOLDER_FORMAT, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.NoCurrentDateDefault, out dateForDay))
                        {
                            //同じフォルダの昨日以前は処理しない。
                            if (dateForDay <= nowTime.AddDays(SAVED_FILE_DAY))
                            {
                                continue;
                            }
                        }


                        //Zeroバイトのファイルが存在する場合には、データを上書きして作り直す
                        string searchFile = createLogFileName(key, item.DeviceId);
                        // Only the plain .xml path is checked; days whose file IsFilledZeroFile
                        // does not flag are left untouched. The rewrite uses only that day's
                        // entries from the in-memory list.
                        if (Privatra.Crypt.Crypt.IsFilledZeroFile(searchFile))
                        {
                            var oneDayHistory = new BrightnessHistoryList(item.DeviceId);
                            oneDayHistory.BrightnessList = historyEachDay[key];
                            var result = saveOneDevice(key, oneDayHistory);
                            if (result == ErrorId.NoError)
                            {
                                ++recCount;    //リカバリ―できたファイル数をカウント
                                Logger.Instance.WriteInfoTrace("Recover " +  key.ToString() + " " + Path.GetFileName(searchFile));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception for one device is logged. The loop moves to the next device,
                    // and files already rewritten stay counted.
                    Logger.Instance.WriteTrace(ex);
                    continue;
                }
            }
            return recCount;
        }

        /// <summary>
        /// デバイスの輝度ログを削除する。
        /// </summary>
        public ErrorId Delete(Guid deviceId)
        {
            // Removes one device's history file and CSV log from every day folder, leaving the
            // folders themselves. Failures are only logged, so this always returns NoError.
            setFolder();
            var dayFolders = Directory.GetDirectories(_logFolderPath);
            if (dayFolders == null || dayFolders.Length == 0)
            {
                return ErrorId.NoError;
            }

            for (int iFolder = 0; iFolder < dayFolders.Length; iFolder++)
            {
                var file = createLogFileName(dayFolders[iFolder], deviceId);
                var xzipFile = file + DEFAULT_XZIP_FILE_EXTENTION;
                if (File.Exists(file) || File.Exists(xzipFile))
                {
                    // When both the .xml and .xzip exist, only the .xzip is deleted. The .zip form
                    // is not looked at here.
                    if (File.Exists(xzipFile))
                    {
                        file = xzipFile;
                    }
                    if (Utility.DeleteFile(file) == false)
                    {
                        Logger.Instance.WriteTrace(EventLogEntryType.Warning, ErrorId.FailedToSaveFile,
                            string.Format("Failed to delete BrightnessHistory File ({0})", file));
                    }
                }

                // The CSV log is handled separately from the history file, so it is deleted even
                // when no history file was found.
                var csvLogFile = createCSVLogFileName(dayFolders[iFolder], deviceId);
                if (File.Exists(csvLogFile))
                {
                    if (Utility.DeleteFile(csvLogFile) == false)
                    {
                        Logger.Instance.WriteTrace(EventLogEntryType.Warning, ErrorId.FailedToSaveFile,
                            string.Format("Failed to delete BrightnessHistory CSV Log File ({0})", csvLogFile));
                    }
                }
            }
            return ErrorId.NoError;
        }

        /// <summary>
        /// デバイスの輝度ログを保存期間に応じて行ごと削除する。
        /// </summary>
        public ErrorId Delete(TimeSpan retention)
        {
            // Deletes whole day folders, including their CSVLog subfolders, once
            // Utility.IsOverSpan reports the folder date beyond the retention span.
            var result = ErrorId.NoError;

            setFolder();
            var dayFolders = Directory.GetDirectories(_logFolderPath);
            if (dayFolders == null || dayFolders.Length == 0)
            {
                return ErrorId.NoError;
            }

            for (int iFolder = 0; iFolder < dayFolders.Length; iFolder++)
            {
                DateTime dateForDay;
                // Folders whose names are not yyyyMMdd are never deleted.
                if (!DateTime.TryParseExact(Path.GetFileNameWithoutExtension(dayFolders[iFolder]), DEFAULT_LOG_DATE_FOLDER_FORMAT, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.NoCurrentDateDefault, out dateForDay))
                {
                    continue;
                }
                if (!Utility.IsOverSpan(dateForDay, retention))
                {
                    continue;
                }
                var dayFolder = dayFolders[iFolder];
                if (Directory.Exists(dayFolder) && (Utility.DeleteFolder(dayFolder) == false))
                {
                    // A failed deletion is logged and sets the error code, but later folders are
                    // still processed.
                    result = ErrorId.DeleteErrorOfBrightnessHistory;
                    Logger.Instance.WriteTrace(EventLogEntryType.Warning, ErrorId.FailedToSaveFile,
                        string.Format("Failed to delete BrightnessHistory Folder ({0})", dayFolder));
                }
            }
            return result;
        }

        /// <summary>
        /// 輝度推移の指定期間分を暗号化して圧縮する
        /// </summary>
        public ErrorId CompressHistory(bool compressFlag)
        {
            // Handles one day folder per call: it builds CSV logs when the config asks and
            // encrypts and compresses the XML files when compressFlag is true. The result is
            // NoError unless a compression finally fails.
            var result = ErrorId.NoError;

            setFolder();
            SystemManager.Instance.DebugLog(">>> BrightnessHistory Compress Start");

            var dayFolders = Directory.GetDirectories(_logFolderPath);
            if (dayFolders == null || dayFolders.Length == 0)
            {
                return ErrorId.NoError;
            }

            // yyyyMMdd names under one parent sort chronologically, so walking the array from the
            // end visits the newest folder first.
            Array.Sort(dayFolders);
            var executeCount = 0;
            for (int iFolder = dayFolders.Length - 1; iFolder >= 0; --iFolder)
            {
                if (StopServiceFlag == true)
                {
                    SystemManager.Instance.DebugLog("=== BrightnessHistory Compress Stop");
                    break;
                }

                DateTime dateForDay;
                if (!DateTime.TryParseExact(Path.GetFileNameWithoutExtension(dayFolders[iFolder]), DEFAULT_LOG_DATE_FOLDER_FORMAT, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.NoCurrentDateDefault, out dateForDay))
                {
                    continue;
                }
                // Skips today's folder, and any later-dated one, which may still be written.
                // Yesterday's folder is the first candidate.
                if (dateForDay > DateTime.Now.AddDays(SAVED_FILE_DAY))
                {
                    continue;
                }
                // Only plain files matched by *.xml in the folder are processed.
                var xmlFiles = Directory.GetFiles(dayFolders[iFolder], "*.xml");
                foreach (var xmlFile in xmlFiles)
                {
                    if (StopServiceFlag == true)
                    {
                        SystemManager.Instance.DebugLog("=== BrightnessHistory Compress Stop");
                        // Breaks only the file loop; the outer loop then counts the folder and
                        // ends as well.
                        break;
                    }

                    //CSVファイルデータ生成
                    if (AppConfigManager.Instance.Config.MaintenanceCSVLogMode)
                    {
                        string stOneDayLog = string.Empty;
                        // The CSV result is ignored here. A CSV failure is logged inside
                        // createOneMaintenanceLog but does not change the returned code.
                        createOneMaintenanceLog(xmlFile, ref stOneDayLog);
                    }

                    //ENCRYPT & COMPRESS の設定では、従来のxmlファイルをそのままZIP圧縮化
                    if (compressFlag == true)
                    {
                        var compressFile = xmlFile + DEFAULT_XZIP_FILE_EXTENTION;
                        var compressResult = false;
                        // Up to three attempts. A stop request leaves compressResult false, so
                        // that file is reported as failed.
                        for (var iRetry = 0; iRetry < 3; ++iRetry)
                        {
                            if (StopServiceFlag == true)
                            {
                                break;
                            }
                            compressResult = Compress.CompressForEncryptFile(xmlFile, compressFile);
                            if (compressResult == true)
                            {
                                break;
                            }
                        }
                        if (compressResult == true)
                        {
                            // The XML is removed only after a successful compression; on failure
                            // it stays in the folder.
                            Utility.DeleteFile(xmlFile);
                        }
                        else
                        {
                            result = ErrorId.FailedToCompressBrightnessHistory;
                            Logger.Instance.WriteErrorTrace(string.Format("Failed to compress BrightnessHistory file. ({0})", xmlFile), result);
                        }
                    }
                }

                ++executeCount;
                // executeCount reaches 1 after the first eligible folder, so each call handles at
                // most one folder: the newest one dated yesterday or earlier, whether or not it
                // still holds XML files.
                if (executeCount >= 1)
                {
                    break;
                }
            }
            SystemManager.Instance.DebugLog("<<< BrightnessHistory Compress End");

            return result;
        }
        private string setFolder()
        {
            // Recomputed on every call and the folder is created if absent. The path builders
            // below call this too, so they always use the current data folder.
            _logFolderPath = Path.Combine(ApplicationInfo.DataFolderPath, DEFAULT_LOG_FOLDER_NAME);
            Utility.CreateDirectory(_logFolderPath);
            return _logFolderPath;
        }

        private string createLogFileName(string parentFolder, Guid deviceId)
        {
            // For device id X the name is Brightness_X.xml.
            var fileName = DEFAULT_LOG_FILE_BASE_STRING + deviceId.ToString() + DEFAULT_LOG_FILE_EXTENTION;
            var dayFilePath = Path.Combine(parentFolder, fileName);
            // parentFolder may be a bare day name, which gives Brightness\yyyyMMdd\file, or a
            // day-folder path from GetDirectories, which when rooted replaces the base entirely.
            return Path.Combine(setFolder(), dayFilePath);
        }

        private string createCSVLogFileName(string parentFolder, Guid deviceId)
        {
            // For device id X this is Brightness_X.csv.xzip inside the day folder's CSVLog
            // subfolder.
            var fileName = DEFAULT_LOG_FILE_BASE_STRING + deviceId.ToString() + DEFAULT_CSV_FILE_EXTENTION + DEFAULT_XZIP_FILE_EXTENTION;
            var csvFilePath = Path.Combine(parentFolder, DEFAULT_CSVLOG_FOLDER_NAME, fileName);
            return Path.Combine(setFolder(), csvFilePath);
        }

        /// <summary>
        /// Builds and stores one day's CSV log next to an XML history file, returning the CSV text
        /// through stOneDayLog. The text stays empty when the CSV already exists, when the history
        /// has no entries, or when no file is found.
        /// </summary>
        private ErrorId createOneMaintenanceLog(string xmlFile, ref string stOneDayLog)
        {
            ErrorId errorId = ErrorId.NoError;

            //CSVファイルパスを算出する
            string csvFileName = Path.GetFileNameWithoutExtension(xmlFile) + DEFAULT_CSV_FILE_EXTENTION;
            string xzipFileName = csvFileName + DEFAULT_XZIP_FILE_EXTENTION;
            var csvDir = Path.Combine(Path.GetDirectoryName(xmlFile), DEFAULT_CSVLOG_FOLDER_NAME);
            var csvFile = Path.Combine(csvDir, xzipFileName);

            //CSVファイルが存在している場合（既にCSVファイル作成済み）は、以下の処理をスキップする（冗長性確保のため）
            if (File.Exists(csvFile))
            {
                // An existing CSV is never rebuilt, and stOneDayLog keeps the caller's value,
                // normally empty.
                return errorId;
            }

            var history = loadOneFile(xmlFile);
            // loadOneFile reads the .zip or .xzip form when the plain XML is gone, so a CSV can
            // still be built after compression.
            if (history != null && history.IsExistsHistory)
            {
                stOneDayLog = convertXMLToCSVLog(history);
                if (stOneDayLog.Length > 0)
                {
                    //指定のUTF8フォーマットでデータをstringからbyteへ変換（CSVの場合の方法）
                    MemoryStream ms = new MemoryStream(Encoding.GetEncoding("utf-8").GetBytes(stOneDayLog));

                    Utility.CreateDirectory(csvDir);
                    // A failed save is logged with the XML path and reported as
                    // FailedToSaveBrightnessHistory_Device; the returned text is still filled.
                    if (!Compress.SaveCompressEncryptFile(ms, csvFileName, csvFile))
                    {
                        errorId = ErrorId.FailedToSaveBrightnessHistory_Device;
                        Logger.Instance.WriteErrorTrace(string.Format("Failed to UpdatePastLog BrightnessHistory file. ({0})", xmlFile), errorId);
                    }
                }
            }
            return errorId;
        }
        public string convertXMLToCSVLog(BrightnessHistoryList historyList)
        {
            string retStr = string.Empty;
            // Sorts the caller's list in place, so its order is changed after this call.
            historyList.BrightnessList.Sort();

            var dateFormat = SystemManager.Instance.getJPCSVFileDateFormat();
            foreach (var item in historyList.BrightnessList)
            {
                // Each line is date, SensorLY, SensorSX, SensorSY, with the date formatted by
                // getJPCSVFileDateFormat.
                var log = string.Format("{0},{1},{2},{3}",
                        item.SaveDateTime.ToString(dateFormat),
                        item.SensorLY,
                        item.SensorSX,
                        item.SensorSY);

                // Every line, including the last, ends with Environment.NewLine. An empty list
                // returns an empty string.
                retStr += log + Environment.NewLine;
            }

            return retStr;
        }

        /// <summary>
        /// 指定日数分これまでのデータを取得する
        /// 保存済みの一番最新ファイルの中に含まれるデータの更新日時[00:00:00] ～ 昨日
        /// ※ 更新日時=指定の輝度推移ファイルの更新日時を使用する
        /// </summary>
        /// <returns></returns>
        private (DateTime, DateTime) GetPastDataPeriod(string[] dayFolders)
        {
            // Computes the range for LoadPastMaintenanceLog's periodSpecFlag. maxDate is always
            // yesterday at 00:00, while minDate depends on the configured past period.
            DateTime minDate = DateTime.MinValue;
            DateTime maxDate;
            DateTime now = DateTime.Now.Date;
            maxDate = now.AddDays(SAVED_FILE_DAY);

            //保存済みファイルのフォルダを解析して日付のリストを作る
            var dayList = new List<DateTime>();
            try
            {
                DateTime dateFromFolderName;
                // Parsable folder dates are collected in reverse array order, so dayList[0] comes
                // from the last array element. The array is not sorted before this.
                for (int iFolder = dayFolders.Length - 1; iFolder >= 0; iFolder--)
                {
                    if (DateTime.TryParseExact(System.IO.Path.GetFileName(dayFolders[iFolder]), DEFAULT_LOG_DATE_FOLDER_FORMAT, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.NoCurrentDateDefault, out dateFromFolderName))
                    {
                        dayList.Add(dateFromFolderName);
                    }
                }

                //指定日数分さかのぼった年月日を最小値とする
                if (0 < dayList.Count)
                {
                    int retainPeriod = AppConfigManager.Instance.Config.MaintenanceInfoFileHistoryDataOutputPastPeriod;
                    // With a configured period of 30, 10 parsed folders give index 9, the last
                    // entry, and 45 folders give index 30. A negative setting makes the index
                    // negative, the lookup throws, and minDate stays DateTime.MinValue.
                    int oldestIndex = dayList.Count <= retainPeriod ? dayList.Count - 1 : retainPeriod;    //輝度推移履歴がpastperiod以下の場合は、dayList.Count - 1 ;30日以上履歴がある場合には、retainPeriod（例：30日）番目の次を最古のインデックスとする
                    now = dayList[oldestIndex];
                    minDate = now.Date;
                }
            }
            catch
            {
                //0件のまま
            }

            // If no folder name parses, minDate stays DateTime.MinValue, so every folder up to
            // yesterday is in range.
            return (minDate, maxDate);
        }
    }
}
