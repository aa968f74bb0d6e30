using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Privatra.Crypt;
using TALTEREL.BrightnessLog;
using TALTEREL.DataAccesser;

namespace TALTEREL.Controller
{
    /// <summary>
    /// Class for managing the edit of brightness sensor light drive history file
    /// </summary>
    public class BrightnessSensorLightDriveHistoryFileController
    {
        #region Definition
        /// <summary>log file folder name</summary>
        private const string DEFAULT_LOG_FOLDER_NAME = "BrightSensorLightDrive";

        /// <summary>log file folder date format</summary>
        private const string DEFAULT_LOG_DATE_FOLDER_FORMAT = "yyyyMMdd";
        /// <summary>Brightness sensor log file base name</summary>
        private const string DEFAULT_LOG_FILE_BASE_STRING = "BrightSensorLightDrive_";
        /// <summary>log file extention</summary>
        private const string DEFAULT_LOG_FILE_EXTENTION = ".xml";
        /// <summary>zip file extention</summary>
        private const string DEFAULT_ZIP_FILE_EXTENTION = ".zip";
        /// <summary>zip file extention</summary>
        private const string DEFAULT_XZIP_FILE_EXTENTION = ".xzip";
        /// <summary>Save file day</summary>
        private const int SAVED_FILE_DAY = -1;

        /// <summary>CSV file folder name</summary>
        private const string DEFAULT_CSVLOG_FOLDER_NAME = "CSVLog";
        /// <summary>CSV file extention</summary>
        private const string DEFAULT_CSV_FILE_EXTENTION = ".csv";

        #endregion
        #region Mamber
        /// <summary>Data folder name</summary>
        private string _logFolderPath;

        private bool _stopServiceFlag;
        /// <summary>Stop service flag</summary>
        public bool StopServiceFlag
        {
            get { return _stopServiceFlag; }
            set { _stopServiceFlag = value; }
        }
        #endregion

        /// <summary>
        /// Init
        /// </summary>
        public BrightnessSensorLightDriveHistoryFileController()
        {
            setFolder();
        }

        /// <summary>
        /// Load Brightness Sensor LightDrive History File
        /// </summary>
        /// <returns>Brightness Sensor LightDrive History List </returns>
        public List<BrightnessSensorLightDriveHistoryList> Load()
        {
            List<BrightnessSensorLightDriveHistoryList> result = new List<BrightnessSensorLightDriveHistoryList>();

            setFolder();

            string[] directory = Directory.GetDirectories(_logFolderPath);
            if (directory == null || directory.Length == 0)
            {
                return result;
            }
            for (int f = 0; f < directory.Length; f++)
            {
                string searchPattern = "BrightSensorLightDrive_*.xml";  // Brightness sensor log filter string
                string[] files = Directory.GetFiles(directory[f], searchPattern);
                if (files != null && files.Length > 0)
                {   // File list obtained from acquisition folder
                    for (int n = 0; n < files.Length; n++)
                    {
                        BrightnessSensorLightDriveHistoryList historyList = loadOneFile(files[n]);
                        if (historyList != null)
                        {
                            // Search and get device ID from special List<BrightnessSensorLightDriveHistoryList>
                            BrightnessSensorLightDriveHistoryList result_one = result.Find( delegate(BrightnessSensorLightDriveHistoryList item)
                            {
                                return item.DeviceId.Equals(historyList.DeviceId);
                            });
                            if (result_one == null)
                            {   // New Add
                                result.Add(historyList);
                            }
                            else
                            {   // Since it already exists, add it to the list
                                result_one.Add(historyList);
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Load Brightness Sensor LightDrive History File for appoint device
        /// </summary>
        /// <returns>Brightness Sensor LightDrive History List </returns>
        public BrightnessSensorLightDriveHistoryList Load(Guid deviceId, int proc, DateTime dtSeparationDate, Int32 iCount = 0)
        {
            BrightnessSensorLightDriveHistoryList result = new BrightnessSensorLightDriveHistoryList(deviceId);

            setFolder();

            string[] directory = Directory.GetDirectories(_logFolderPath);
            if (directory == null || directory.Length == 0)
            {
                return result;
            }
            int loadedCount = 0;
            for (int f = 0; f < directory.Length; f++)
            {
                bool flg = false;
                DateTime tmpFolderDate;
                // 日付フォルダ
                if (DateTime.TryParseExact(Path.GetFileName(directory[f]), DEFAULT_LOG_DATE_FOLDER_FORMAT,
                    DateTimeFormatInfo.InvariantInfo, DateTimeStyles.NoCurrentDateDefault, out tmpFolderDate))
                {
                    // Folders whose names are not in yyyyMMdd format never reach IsLogDate and are
                    // skipped. Which dates count is decided by SystemManager from proc and
                    // dtSeparationDate.
                    flg = SystemManager.Instance.IsLogDate(proc, dtSeparationDate, tmpFolderDate);
                }
                // 日付フォルダだったら
                if (flg)
                {
                    string logFile = createLogFileName(directory[f], deviceId);
                    string zipFileName = logFile + DEFAULT_ZIP_FILE_EXTENTION;
                    string xzipFileName = logFile + DEFAULT_XZIP_FILE_EXTENTION;
                    bool xmlFlg = File.Exists(logFile);
                    bool zipFlg = File.Exists(zipFileName);
                    bool xzipFlg = File.Exists(xzipFileName);
                    // ファイルが無いとここへ来るので無いことを考慮
                    if ((xmlFlg || zipFlg || xzipFlg))
                    {                        
                        // The plain .xml path is passed even when only the .zip or .xzip form
                        // exists, because loadOneFile and XmlFileAccess resolve the compressed
                        // variants from that base name.
                        BrightnessSensorLightDriveHistoryList historyList = loadOneFile(logFile);
                        if (historyList == null)
                        {
                            continue;
                        }
                        result.Add(historyList);
                        ++loadedCount;
                        // iCount is compared against the number of files loaded, so skipped or
                        // non-matching folders do not count toward the limit.
                        if (iCount != 0 && loadedCount >= iCount)
                        {   // Number of times to read
                            break;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Load Brightness Sensor LightDrive History File: One file
        /// </summary>
        /// <returns>Brightness Sensor LightDrive History List</returns>
        private BrightnessSensorLightDriveHistoryList loadOneFile(string file)
        {
            // A history can be on disk in any of three forms: plain .xml, .xml.zip or .xml.xzip.
            // Only when none of them exists is null returned without touching the accesser.
            if (!File.Exists(file) && !File.Exists(file + DEFAULT_ZIP_FILE_EXTENTION) && !File.Exists(file + DEFAULT_XZIP_FILE_EXTENTION))
            {
                return null;
            }

            using (XmlFileAccess<BrightnessSensorLightDriveHistoryList> accesser = new XmlFileAccess<BrightnessSensorLightDriveHistoryList>(file, false, true))
            {
                BrightnessSensorLightDriveHistoryList historyList;
                // A false return and a null result are treated the same way. Both are logged and
                // give null, so callers can skip this file and keep going.
                if (!accesser.GetData(out historyList) || historyList == null)
                {
                    Logger.Instance.WriteErrorTrace(string.Format("Failed to read BrightnessSensorLightDriveHistory file. ({0})", file), ErrorId.DataAccess_Read_BrightnessSensorLightDriveHistoryFile_Failed);
                    return null;
                }
                return historyList;
            }
        }

        /// <summary>
        /// Getting the Past Maintenance Log
        /// </summary>
        public List<string> LoadPastMaintenanceLog(Guid deviceId, bool periodSpecFlag = false)
        {
            List<string> result = new List<string>();

            setFolder();
            string[] dayFolders = Directory.GetDirectories(_logFolderPath);
            if (dayFolders == null || dayFolders.Length == 0)
            {
                return result;
            }

            // The end bound keeps the current time of day. A folder for yesterday parses to
            // midnight, which is before now minus one day, so yesterday is included and today is
            // excluded.
            DateTime outpuEndDate = DateTime.Now.AddDays(-1);   // Up to yesterday,should be Output
            DateTime outpuStartDate = DateTime.MinValue;        // Period of output target

            // Specify the output data at start and end date
            if (periodSpecFlag)
            {
                (DateTime strStartDate, DateTime endDate) = GetPastDataPeriod(dayFolders);
                outpuStartDate = strStartDate;
                outpuEndDate   = endDate;
            }

            // Get a past log from a folder list
            for (int i = 0; i < dayFolders.Length; ++i)
            {
                // ログ発生日付取得
                DateTime logDay;
                // A folder is skipped when its name does not parse as a date, or when that date
                // lies outside the period from start to end. With no period given, the start is
                // DateTime.MinValue, so every day up to yesterday is included.
                if (!DateTime.TryParseExact(Path.GetFileName(dayFolders[i]), DEFAULT_LOG_DATE_FOLDER_FORMAT, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.NoCurrentDateDefault, out logDay) || logDay < outpuStartDate || outpuEndDate < logDay)
                {   // フォルダの日付が昨日より大きいもしくは、取得期間から外れている場合は、除外
                    continue;
                }
                // Compressed CSV file name
                var csvZipFileName = Path.Combine(setFolder(), dayFolders[i], DEFAULT_CSVLOG_FOLDER_NAME,
                    DEFAULT_LOG_FILE_BASE_STRING + deviceId.ToString() + DEFAULT_CSV_FILE_EXTENTION + DEFAULT_XZIP_FILE_EXTENTION);

                // An existing CSV archive is used directly. If it is missing or zero-filled, the
                // CSV is rebuilt from the day's history file, but only when MaintenanceCSVLogMode
                // is on.
                if (!Crypt.IsFilledZeroFile(csvZipFileName))
                {   // CSV ZIPファイル
                    var tmpResult = Compress.LoadEncryptCompressList(csvZipFileName);
                    if (tmpResult.Length > 0)
                    {   // ファイルからログを取得
                        foreach (var str in tmpResult.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            result.Add(str);
                        }
                    }
                }
                else if (AppConfigManager.Instance.Config.MaintenanceCSVLogMode == true)
                {   // 過去情報ログ ログファイルからの取り出し
                    string logFile = createLogFileName(dayFolders[i], deviceId);
                    string zipFileName = logFile + DEFAULT_ZIP_FILE_EXTENTION;
                    string xzipFileName = logFile + DEFAULT_XZIP_FILE_EXTENTION;
                    // The zero-filled CSV archive is removed first. Otherwise
                    // createOneMaintenanceLog would find the file already present and return
                    // without writing anything.
                    Utility.DeleteFile(csvZipFileName);
                    if (File.Exists(logFile) || File.Exists(zipFileName) || File.Exists(xzipFileName))
                    {
                        // ログ内容の作成
                        string stOneDayLog = string.Empty;
                        if (createOneMaintenanceLog(logFile, ref stOneDayLog) == ErrorId.None)
                        {
                            foreach (var str in stOneDayLog.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries))
                            {
                                result.Add(str);
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// In BrightnessSensorLightDriveHistoryList, create this setting device's CSV for all Log Files
        /// </summary>
        public string convertXMLToCSVLog(BrightnessSensorLightDriveHistoryList historyList)
        {
            var oneDayLogSb = new StringBuilder();

            historyList.BrightnessSensorLightDriveList.Sort();

            // Read CSV date format
            var csvLogFormat = SystemManager.Instance.getJPCSVFileDateFormat();

            foreach (BrightnessSensorLightDriveHistory history in historyList.BrightnessSensorLightDriveList)
            {
                var data = SystemManager.Instance.GetBrightnessSensorLightDriveHistoryData(historyList, history);
                oneDayLogSb.AppendLine(history.SaveDateTime.ToString(csvLogFormat) + "," + data);
            }
            return oneDayLogSb.ToString();
        }

        /// <summary>
        /// Get the output period of past data
        /// </summary>
        private (DateTime start, DateTime end) GetPastDataPeriod(string[] dayFolders)
        {
            DateTime startDate = DateTime.MinValue;     // Period from which data will be fetched

            // The target period / Yesterday to the day before yesterday calculated from present time
            DateTime day = DateTime.Now.Date;
            DateTime endDate = day.AddDays(-1);  // Yesterday data
            // Check collection date before the output period
            List<DateTime> pastData = new List<DateTime>();
            try
            {
                // The folders are walked from last to first, so when GetDirectories returns them
                // in ascending name order, pastData[0] is the newest date.
                for (int i = dayFolders.Length - 1; i >= 0; --i)
                {
                    // Generate date acquisition
                    DateTime logDay;
                    if (DateTime.TryParseExact(Path.GetFileName(dayFolders[i]), DEFAULT_LOG_DATE_FOLDER_FORMAT, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.NoCurrentDateDefault, out logDay))
                    {
                        pastData.Add(logDay);
                    }
                }
                // Date to export
                if (pastData.Count > 0)
                {
                    int output_cnt = AppConfigManager.Instance.Config.MaintenanceInfoFileHistoryDataOutputPastPeriod;
                    // The index is clamped to the last element. For example, with 5 dated folders
                    // and a period of 7, the index is 4 and the oldest folder is used; with a
                    // period of 2, the index is 2, which is the third-newest folder. The start
                    // date therefore reaches back output_cnt folders past the newest one, not
                    // output_cnt calendar days.
                    int key = pastData.Count <= output_cnt ? (pastData.Count - 1) : output_cnt;
                    day = pastData[key];
                    // File output start date
                    startDate = day.Date;
                }
            }
            catch { }

            // Output period
            return (startDate, endDate);
        }
        #region Save

        /// <summary>
        /// Save Brightness Sensor LightDrive History File
        /// </summary> 
        /// <param name="deviceHistoryList">device history list</param>
        /// <returns>error id.</returns>
        public ErrorId Save(List<BrightnessSensorLightDriveHistoryList> deviceHistoryList)
        {
            if (deviceHistoryList == null || deviceHistoryList.Count <= 0)
            {
                return ErrorId.None;
            }
            ErrorId result = ErrorId.None;

            // One timestamp is shared by all devices so that a single call writes every device
            // into the same date folder, even if the save runs past midnight.
            DateTime saveDateTime = DateTime.Now;
            // 保存
            foreach (BrightnessSensorLightDriveHistoryList test in deviceHistoryList)
            {                
                ErrorId ret = Save(test, saveDateTime);
                if (ret != ErrorId.None)
                {
                    result = ret;
                }
            }
            return result;
        }

        /// <summary>
        /// Save Brightness Sensor LightDrive History File
        /// </summary> 
        /// <param name="deviceHistory">Device History</param>
        /// <param name="saveDateTime">key datetime</param>
        /// <returns>error id.</returns>
        public ErrorId Save(BrightnessSensorLightDriveHistoryList deviceHistory, DateTime saveDateTime)
        {
            if (deviceHistory == null)
            {
                return ErrorId.None;
            }
            setFolder();

            ErrorId result = ErrorId.None;

            try
            {
                // date folder
                string folderName = saveDateTime.Date.ToString(DEFAULT_LOG_DATE_FOLDER_FORMAT);
                result = saveOneDevice(folderName, deviceHistory);
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace("Failed to save BrightnessSensorLightDriveHistory File.\n", ex);
                result = ErrorId.Common_File_Write_Failed;
            }
            return result;
        }

        /// <summary>
        /// Save Brightness Sensor LightDrive History File: One File
        /// </summary>
        /// <param name="deviceHistory">device history</param>
        /// <returns>error id.</returns>
        private ErrorId saveOneDevice(BrightnessSensorLightDriveHistoryList deviceHistory)
        {
            Dictionary<string, List<BrightnessSensorLightDriveHistory>> saveDictionary = new Dictionary<string, List<BrightnessSensorLightDriveHistory>>();

            foreach (BrightnessSensorLightDriveHistory history in deviceHistory.BrightnessSensorLightDriveList)
            {
                // Organize data by date folder
                string dayFolder = history.SaveDateTime.ToString(DEFAULT_LOG_DATE_FOLDER_FORMAT);
                if (saveDictionary.ContainsKey(dayFolder))
                {   // List with daily date folders
                    saveDictionary[dayFolder].Add(history);
                }
                else
                {   // Create new a date folder list, save it in that date folder list
                    saveDictionary.Add(dayFolder, new List<BrightnessSensorLightDriveHistory>() { history });
                }
            }

            ErrorId result = ErrorId.None;

            // Save Brightness Sensor Logs by day
            DateTime criterionDay = DateTime.Now;
            foreach (string dayFolder in saveDictionary.Keys)
            {
                // SAVED_FILE_DAY days or more of Brightness Sensor log will not be saved
                DateTime logDay;
                // SAVED_FILE_DAY is -1. A day is skipped when its midnight is on or before this
                // moment minus one day. For example, at 10:00 on the 5th the cutoff is 10:00 on
                // the 4th, so the 4th and earlier are not written and only today or later is
                // saved.
                if (!DateTime.TryParseExact(dayFolder, DEFAULT_LOG_DATE_FOLDER_FORMAT, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.NoCurrentDateDefault, out logDay) || logDay <= criterionDay.AddDays(SAVED_FILE_DAY))
                {
                    continue;
                }

                BrightnessSensorLightDriveHistoryList writeList = new BrightnessSensorLightDriveHistoryList(deviceHistory.DeviceId);
                // Brightness Sensor Logs of the day
                writeList.BrightnessSensorLightDriveList = saveDictionary[dayFolder];
                // Light color各情報
                writeList.LightColorNameList = deviceHistory.LightColorNameList;
                writeList.ColorSegmentWheelStateList = deviceHistory.ColorSegmentWheelStateList;
                writeList.ColorSegmentNameList = deviceHistory.ColorSegmentNameList;

                ErrorId tempRet = saveOneDevice(dayFolder, writeList);
                if (tempRet != ErrorId.None)
                {   // Save an error is returned if it fails to save any date folder.
                    result = tempRet;
                }
            }
            return result;
        }

        /// <summary>
        /// Save Brightness Sensor LightDrive History File: One File
        /// </summary>
        /// <param name="parentFolder">parent folder</param>
        /// <param name="deviceHistory">device history</param>
        /// <returns>error id.</returns>
        private ErrorId saveOneDevice(string parentFolder, BrightnessSensorLightDriveHistoryList deviceHistory)
        {
            ErrorId result = ErrorId.None;

            // create log file name
            string logFileName = createLogFileName(parentFolder, deviceHistory.DeviceId);
            // Only the date folder is created here. The file itself is written by XmlFileAccess.
            Utility.CreateDirectory(Path.Combine(_logFolderPath, parentFolder));

            using (XmlFileAccess<BrightnessSensorLightDriveHistoryList> accesser = new XmlFileAccess<BrightnessSensorLightDriveHistoryList>(logFileName, false, true))
            {
                if (!accesser.SetData(deviceHistory))
                {
                    result = ErrorId.DataAccess_Save_BrightnessSensorLightDriveHistoryFile_Failed;
                }
            }
            return result;
        }

        /// <summary>
        /// Zero file recovery because the addition time of the immediately after update is saved as a zero file
        /// </summary>
        /// <param name="deviceHistoryList">device history list</param>
        /// <returns>number of recovered files</returns>
        public int RecoveryZeroFile(List<BrightnessSensorLightDriveHistoryList> deviceHistoryList)
        {
            int result = 0;
            if (deviceHistoryList == null || deviceHistoryList.Count <= 0)
            {
                return result;
            }

            foreach (BrightnessSensorLightDriveHistoryList test in deviceHistoryList)
            {
                // A null entry ends the whole recovery and returns the count so far, so devices
                // after it in the list are not processed.
                if (test == null)
                {
                    return result;
                }
                setFolder();

                try
                {
                    Dictionary<string, List<BrightnessSensorLightDriveHistory>> saveDictionary = new Dictionary<string, List<BrightnessSensorLightDriveHistory>>();

                    foreach (BrightnessSensorLightDriveHistory history in test.BrightnessSensorLightDriveList)
                    {
                        // Organize data by date folder
                        string dayFolder = history.SaveDateTime.ToString(DEFAULT_LOG_DATE_FOLDER_FORMAT);
                        if (saveDictionary.ContainsKey(dayFolder))
                        {   // If a date folder already exists, save the list after the date folder
                            saveDictionary[dayFolder].Add(history);
                        }
                        else
                        {   // Create a new date folder and save the list in that date folder list
                            saveDictionary.Add(dayFolder, new List<BrightnessSensorLightDriveHistory>() { history });
                        }
                    }

                    // Save Logs by day
                    DateTime criterionDay = DateTime.Now;
                    foreach (string dayFolder in saveDictionary.Keys)
                    {
                        // Brightness Sensor log series from past SAVED_FILE_DAY days will not be saved
                        DateTime logDay;
                        // Same cutoff rule as in saveOneDevice: only today and later are
                        // rewritten, since older days may already have been compressed.
                        if (!DateTime.TryParseExact(dayFolder, DEFAULT_LOG_DATE_FOLDER_FORMAT, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.NoCurrentDateDefault, out logDay) || logDay <= criterionDay.AddDays(SAVED_FILE_DAY))
                        {
                            continue;
                        }

                        string logFileName = createLogFileName(dayFolder, test.DeviceId);

                        // zero file check
                        if (Crypt.IsFilledZeroFile(logFileName))
                        {
                            BrightnessSensorLightDriveHistoryList writeList = new BrightnessSensorLightDriveHistoryList(test.DeviceId);
                            // Brightness Sensor log of the day
                            writeList.BrightnessSensorLightDriveList = saveDictionary[dayFolder];
                            // Light Color各情報
                            writeList.LightColorNameList = test.LightColorNameList;
                            writeList.ColorSegmentWheelStateList = test.ColorSegmentWheelStateList;
                            writeList.ColorSegmentNameList = test.ColorSegmentNameList;

                            if (saveOneDevice(dayFolder, writeList) == ErrorId.None)
                            {
                                ++result;
                                Logger.Instance.WriteInfoTrace("Recover " + dayFolder.ToString() + " " + Path.GetFileName(logFileName));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Instance.WriteTrace(ex);
                }
            }
            return result;
        }
        #endregion


        #region Delete

        /// <summary>
        /// Delete Brightness Sensor LightDrive History File: specified device file
        /// </summary>
        /// <param name="deviceId">device id</param>
        /// <returns>error id.</returns>
        public ErrorId Delete(Guid deviceId)
        {
            setFolder();

            string[] directory = Directory.GetDirectories(_logFolderPath);
            if (directory == null || directory.Length == 0)
            {
                return ErrorId.None;
            }

            for (int i = 0; i < directory.Length; i++)
            {
                // createLogFileName combines the full directory path from GetDirectories;
                // Path.Combine keeps that absolute path as it is.
                string logFile = createLogFileName(directory[i], deviceId);
                string xzipFile = logFile + DEFAULT_XZIP_FILE_EXTENTION;
                if (File.Exists(logFile) || File.Exists(xzipFile))
                {
                    // When both forms exist, only the .xzip file is deleted and the plain .xml
                    // stays. The .zip form is never removed here.
                    if(File.Exists(xzipFile)) 
                    {
                        logFile = xzipFile;
                    }
                    if (!Utility.DeleteFile(logFile))
                    {
                        Logger.Instance.WriteTrace(EventLogEntryType.Warning, ErrorId.Common_File_Write_Failed, string.Format("Failed to delete BrightnessSensorLightDriveHistory File ({0})", logFile));
                    }
                }
                // CSV-file
                string csvFile = createCSVLogFileName(directory[i], deviceId);
                if (File.Exists(csvFile) && !Utility.DeleteFile(csvFile))
                {
                    Logger.Instance.WriteTrace(EventLogEntryType.Warning, ErrorId.Common_File_Write_Failed, string.Format("Failed to delete BrightnessSensorLightDriveHistory CSV Log File ({0})", csvFile));
                }
            }
            return ErrorId.None;
        }

        /// <summary>
        /// Delete Brightness Sensor LightDrive History File: Passage history file deleted by the specified date and time
        /// </summary>
        /// <returns>error id.</returns>
        public ErrorId Delete(TimeSpan retention)
        {
            ErrorId result = ErrorId.None;

            setFolder();

            string[] dirs = Directory.GetDirectories(_logFolderPath);
            if (dirs == null || dirs.Length == 0)
            {
                return ErrorId.None;
            }
            for (int i = 0; i < dirs.Length; i++)
            {
                DateTime date;
                // Folder names are dates without a dot, so GetFileNameWithoutExtension gives back
                // the whole name. Only folders older than the retention span are deleted.
                if (!DateTime.TryParseExact(Path.GetFileNameWithoutExtension(dirs[i]), DEFAULT_LOG_DATE_FOLDER_FORMAT, 
                    DateTimeFormatInfo.InvariantInfo, DateTimeStyles.NoCurrentDateDefault, out date) || !Utility.IsOverSpan(date, retention))
                {
                    continue;
                }

                // Delete for daily folders
                string dayFolder = dirs[i];
                if (Directory.Exists(dayFolder) && !Utility.DeleteFolder(dayFolder))
                {
                    // A failed folder delete is recorded and the loop continues, so one locked
                    // folder does not block cleanup of the others.
                    result = ErrorId.DataAccess_Delete_BrightnessSensorLightDriveHistoryFolder_Failed;
                    Logger.Instance.WriteTrace(EventLogEntryType.Warning, ErrorId.Common_File_Write_Failed, string.Format("Failed to delete BrightnessSensorLightDriveHistory Folder ({0})", dayFolder));
                }
            }
            return result;
        }
        #endregion

        #region Compress
        /// <summary>
        /// Compress the past log
        /// </summary>
        /// <returns>error id</returns>
        public ErrorId CompressHistory(bool compressFlag)
        {
            ErrorId result = ErrorId.None;

            setFolder();

            SystemManager.Instance.DebugLog(">>> BrightnessSensorLightDriveHistory Compress Start");

            string[] dayFolders = Directory.GetDirectories(_logFolderPath);
            if (dayFolders == null || dayFolders.Length == 0)
            {
                return ErrorId.None;
            }
            // The sort makes the reverse loop below start from the newest date name, since
            // yyyyMMdd names sort in date order.
            Array.Sort(dayFolders);

            int workCnt = 0;
            // 最大1件実施
            for (int i = (dayFolders.Length - 1); i >= 0; --i)
            {
                if (StopServiceFlag)
                {
                    SystemManager.Instance.DebugLog("=== BrightnessSensorLightDriveHistory Compress Stop");
                    break;
                }
                DateTime day;
                if (!DateTime.TryParseExact(Path.GetFileNameWithoutExtension(dayFolders[i]), DEFAULT_LOG_DATE_FOLDER_FORMAT,                                    
                                    DateTimeFormatInfo.InvariantInfo, DateTimeStyles.NoCurrentDateDefault, out day))
                {
                    continue;
                }
                // 本日-1日より古いファイル
                if (day > DateTime.Now.AddDays(-1))
                {
                    continue;
                }
                // ログ圧縮
                string[] files = Directory.GetFiles(dayFolders[i], "*.xml");
                foreach (var file in files)
                {
                    if (StopServiceFlag)
                    {
                        SystemManager.Instance.DebugLog("=== BrightnessSensorLightDriveHistory Compress Stop");
                        break;
                    }
                    if (AppConfigManager.Instance.Config.MaintenanceCSVLogMode == true)
                    {   // Past information log: Output of CSV file
                        // Log content creation
                        string stOneDayLog = string.Empty;
                        // The CSV is written from the plain XML before that XML is compressed and
                        // deleted below. The returned error is ignored here.
                        createOneMaintenanceLog(file, ref stOneDayLog);
                    }
                    if (compressFlag)
                    {   // 情報Zip化
                        // 圧縮済みファイルはそのまま上書き
                        string zipFileName = file + DEFAULT_XZIP_FILE_EXTENTION;
                        bool ret = false;
                        // Compression is tried up to three times. If a stop is requested, the
                        // remaining tries are abandoned and ret stays false, so the file is
                        // reported as failed.
                        for (int t = 0; t < 3; t++)
                        {
                            if (StopServiceFlag)
                            {
                                break;
                            }
                            // ファイル圧縮
                            ret = Compress.CompressForEncryptFile(file, zipFileName);
                            if (ret == true)
                                break;
                        }
                        if (ret == true)
                        {
                            // The source .xml is deleted only after an encrypted archive was
                            // written, so a failed compress keeps the readable file.
                            Utility.DeleteFile(file);
                        }
                        else
                        {
                            result = ErrorId.DataAccess_Compress_BrightnessSensorLightDriveHistoryFile_Failed;
                            Logger.Instance.WriteErrorTrace(string.Format("Failed to compress BrightnessSensorLightDriveHistory file. ({0})", file), result);
                        }
                    }
                }

                // Count
                ++workCnt;
                // workCnt is incremented only after a qualifying folder has been processed. Dated
                // folders that are too new or have unparseable names do not count, so each call
                // handles at most the newest eligible folder.
                if (workCnt >= 1)
                {
                    break;
                }
            }

            SystemManager.Instance.DebugLog("<<< BrightnessSensorLightDriveHistory Compress End");

            return result;
        }
        #endregion

        #region Utilities
        /// <summary>
        /// folder create.
        /// </summary>
        /// <return>log folder path</return>
        private string setFolder()
        {
            // This runs on every call and recomputes the path and ensures the directory exists, so
            // it is picked up if the data folder is changed or deleted while running.
            _logFolderPath = Path.Combine(ApplicationInfo.DataFolderPath, DEFAULT_LOG_FOLDER_NAME);
            Utility.CreateDirectory(_logFolderPath);
            return _logFolderPath;
        }

        /// <summary>
        /// Create log file name
        /// </summary>
        /// <param name="parentFolder">parent folder</param>
        /// <param name="deviceId">device id</param>
        /// <returns>log file name</returns>
        private string createLogFileName(string parentFolder, Guid deviceId)
        {
            string fileName = DEFAULT_LOG_FILE_BASE_STRING + deviceId.ToString() + DEFAULT_LOG_FILE_EXTENTION;
            string name = Path.Combine(parentFolder, fileName);
            // If parentFolder is already absolute, Path.Combine returns it unchanged, so both a
            // bare date name and a full folder path give a correct result.
            return Path.Combine(setFolder(), name);
        }

        /// <summary>
        /// Create CSV file name
        /// </summary>
        private string createCSVLogFileName(string parentFolder, Guid deviceId)
        {
            string fileName = DEFAULT_LOG_FILE_BASE_STRING + deviceId.ToString() + DEFAULT_CSV_FILE_EXTENTION + DEFAULT_XZIP_FILE_EXTENTION;
            string name = Path.Combine(parentFolder, DEFAULT_CSVLOG_FOLDER_NAME, fileName);
            return Path.Combine(setFolder(), name);
        }

        /// <summary>
        /// Past information log: Log Content Creation
        /// </summary>
        private ErrorId createOneMaintenanceLog(string xmlFile, ref string stOneDayLog)
        {
            ErrorId result = ErrorId.None;
            // File to be output
            string csvFileName = Path.GetFileNameWithoutExtension(xmlFile) + DEFAULT_CSV_FILE_EXTENTION;
            string csvZipFileName = csvFileName + DEFAULT_XZIP_FILE_EXTENTION;
            string csvFilePath = Path.Combine(Path.GetDirectoryName(xmlFile), DEFAULT_CSVLOG_FOLDER_NAME);
            string csvZipFilePath = Path.Combine(csvFilePath, csvZipFileName);
            // Files already exist
            if (File.Exists(csvZipFilePath)) return result;     // Already exists

            // Past information: Read log file
            BrightnessSensorLightDriveHistoryList oneDevice = loadOneFile(xmlFile);
            if (oneDevice != null && oneDevice.IsExistsHistory == true)
            {   // Log exists
                // Get the target device ID from the part of the file name after DEFAULT_LOG_FILE_BASE_STRING
                Guid testId;
                // The Guid is taken from the file name and only checked here. If it does not
                // parse, a read failure is reported, even though the XML loaded without error.
                if (Guid.TryParse(Path.GetFileNameWithoutExtension(xmlFile).Substring(DEFAULT_LOG_FILE_BASE_STRING.Length), out testId))
                {   // device id get
                    // Log Contents (XML → CSV)
                    stOneDayLog = convertXMLToCSVLog(oneDevice);
                    // Log output
                    if (stOneDayLog.Length > 0)
                    {   // Export to CSV file
                        // The CSV text is encoded as UTF-8 before it is compressed and encrypted
                        // under the entry name csvFileName.
                        MemoryStream stream = new MemoryStream(System.Text.Encoding.GetEncoding("utf-8").GetBytes(stOneDayLog));
                        Utility.CreateDirectory(csvFilePath);
                        if (Compress.SaveCompressEncryptFile(stream, csvFileName, csvZipFilePath) == false)
                        {
                            result = ErrorId.DataAccess_Save_BrightnessSensorLightDriveHistoryFile_Failed;
                            Logger.Instance.WriteErrorTrace(string.Format("Failed to UpdatePastLog BrightnessSensorLightDriveHistory file. ({0})", xmlFile), result);
                        }
                    }
                }
                else
                {
                    result = ErrorId.DataAccess_Read_BrightnessSensorLightDriveHistoryFile_Failed;
                }
            }
            return result;
        }
        #endregion
    }
}
