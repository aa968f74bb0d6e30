/*
 * Keeps per-device AC voltage history as XML files in day folders named yyyyMMdd under a data
 * root, and turns older days into encrypted compressed .xzip files and per-device CSV logs. Save
 * writes each device's list into the folder of a given date, Load merges every day's file by
 * device, and its overload reads one device over a filtered set of days. CompressHistory writes
 * the CSV log for each XML file of the newest day that is at least a day old, then may
 * encrypt-compress the file and remove the XML. LoadPastMaintenanceLog reads those CSV logs back
 * and rebuilds ones found zero-filled. Path building goes through setFolder, which recomputes the
 * root on each call, and StopServiceFlag lets a caller cut compression short.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Diagnostics;

using TALTEREL.DataAccesser;
using TALTEREL.ProjectorInformation;
using TALTEREL.ACVoltageLog;
using Privatra.Crypt;

namespace TALTEREL.Controller
{
    /// <summary>
    /// ACVoltageHistoryファイルの管理クラス
    /// </summary>
    public class ACVoltageHistoryFileController
    {
        #region 定数
        /// <summary>
        /// Name of the subfolder under the application data folder that holds all the day folders.
        /// </summary>
        private const string DEFAULT_LOG_FOLDER_NAME = "ACVoltage";

        /// <summary>
        /// Day folders are named with this format and parsed back with it using the invariant
        /// culture; since the names are all digits, sorting them as strings also sorts them by
        /// date, which CompressHistory relies on.
        /// </summary>
        private const string DEFAULT_LOG_DATE_FOLDER_FORMAT = "yyyyMMdd";
        /// <summary>
        /// A device's file is ACVoltage_ followed by its device GUID and .xml; the compressed forms
        /// append .zip or .xzip to that full name, for example ACVoltage_&lt;guid&gt;.xml.xzip.
        /// </summary>
        private const string DEFAULT_LOG_FILE_BASE_STRING = "ACVoltage_";
        private const string DEFAULT_LOG_FILE_EXTENTION = ".xml";
        private const string DEFAULT_ZIP_FILE_EXTENTION = ".zip";
        private const string DEFAULT_XZIP_FILE_EXTENTION = ".xzip";

        // 当日分から1日前のデータのみ圧縮する。（当日分は必ずなにかに使われるため）
        private const int SAVED_FILE_DAY = -1;

        // OneDayの保存先
        private const string DEFAULT_CSVLOG_FOLDER_NAME = "CSVLog";
        // OneDay CSVログ拡張子
        private const string DEFAULT_CSV_FILE_EXTENTION = ".csv";
        #endregion

        #region フィールド
        /// <summary>
        /// Absolute root folder, rewritten by every setFolder call, so it follows the current
        /// ApplicationInfo.DataFolderPath rather than the value seen at construction.
        /// </summary>
        private string _logFolderPath;

        /// <summary>
        /// CompressHistory checks this before each day folder, before each file and inside its
        /// retry loop; setting it true makes the running pass stop at the next check.
        /// </summary>
        private bool _stopServiceFlag = false;
        public bool StopServiceFlag
        {
            get
            {
                return this._stopServiceFlag;
            }
            set
            {
                this._stopServiceFlag = value;
            }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// Resolves the root folder at once so _logFolderPath is set before any method uses it.
        /// </summary>
        public ACVoltageHistoryFileController()
        {
            this.setFolder();
        }
        #endregion

        #region パブリックメソッド
        /// <summary>
        /// ACVoltageHistoryの履歴を読み込む
        /// </summary>
        /// <returns></returns>
        public List<ACVoltageHistoryList> Load()
        {
            // Scans every day folder for files matching ACVoltage_*.xml and merges them by device.
            // The first file read for a device becomes that device's entry, and each later file
            // with the same DeviceId is passed to that entry's Add. The result has one entry per
            // device; an empty root or unreadable files give fewer or no entries, but never null.
            List<ACVoltageHistoryList> dataList = new List<ACVoltageHistoryList>();

            this.setFolder();

            string[] dayFolders = Directory.GetDirectories(this._logFolderPath);
            if (dayFolders == null || dayFolders.Length == 0)
            {
                return dataList;
            }

            for (int i=0; i<dayFolders.Length; i++)
            {
                // Only the plain XML form matches this pattern, so a day whose files exist only as
                // .zip or .xzip contributes nothing to this overload.
                string pattern = string.Format("{0}*{1}", DEFAULT_LOG_FILE_BASE_STRING, DEFAULT_LOG_FILE_EXTENTION);
                string[] files = Directory.GetFiles(dayFolders[i], pattern);
                if (files == null || files.Length == 0)
                {
                    continue;
                }

                for (int n = 0; n < files.Length; n++)
                {
                    // An unreadable file comes back as null and is skipped, so one bad file does
                    // not hide the other devices.
                    ACVoltageHistoryList loadDeviceHistory = this.loadOneFile(files[n]);
                    if (loadDeviceHistory == null)
                    {
                        continue;
                    }

                    // Find searches the entries merged so far, so later files for the same device
                    // are handed to the first entry in the order the folders and files were
                    // enumerated.
                    ACVoltageHistoryList dest = dataList.Find((item) => { return item.DeviceId.Equals(loadDeviceHistory.DeviceId); });
                    if (dest == null)
                    {
                        dataList.Add(loadDeviceHistory);
                    }
                    else
                    {
                        dest.Add(loadDeviceHistory);
                    }
                }
            }
            return dataList;
        }

        /// <summary>
        /// 指定したDeviceIdのACVoltageHistoryの履歴を読み込む
        /// </summary>
        /// <param name="deviceId">デバイスID</param>
        /// <returns></returns>
        public ACVoltageHistoryList Load(Guid deviceId, int proc, DateTime dtSeparationDate)
        {
            // Collects one device's history across day folders. A folder counts only if its name
            // parses as yyyyMMdd and SystemManager.IsLogDate accepts it for the given proc and
            // separation date. A file counts if it exists as XML, .zip or .xzip. Each day's data
            // is added to a list created for deviceId, so the caller gets an empty list, not null,
            // when nothing matches.
            ACVoltageHistoryList dataList = new ACVoltageHistoryList(deviceId);

            this.setFolder();

            string[] dayFolders = Directory.GetDirectories(this._logFolderPath);
            if (dayFolders == null || dayFolders.Length == 0)
            {
                return dataList;
            }

            for (int i = 0; i < dayFolders.Length; i++)
            {
                DateTime folderDay = DateTime.MinValue;
                // With NoCurrentDateDefault and a full date format the result is midnight of that
                // day; folders with other names are skipped instead of raising.
                if (!DateTime.TryParseExact(Path.GetFileName(dayFolders[i]), DEFAULT_LOG_DATE_FOLDER_FORMAT, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.NoCurrentDateDefault, out folderDay))
                {
                    continue;
                }

                // サマーライトセービングタイム切り替え処理対応。
                if (false == SystemManager.Instance.IsLogDate(proc, dtSeparationDate, folderDay))
                {
                    continue;
                }

                // dayFolders[i] is already an absolute path, and Path.Combine drops earlier
                // segments when a later one is rooted, so the result stays inside that day folder.
                string filePath = this.createLogFileName(dayFolders[i], deviceId);

                string fileZip = filePath + DEFAULT_ZIP_FILE_EXTENTION;
                string fileXZip = filePath + DEFAULT_XZIP_FILE_EXTENTION;

                // This repeats the existence test in loadOneFile but avoids opening an accessor
                // for days where this device has no file in any form.
                if (false == File.Exists(filePath) && false == File.Exists(fileZip) && false == File.Exists(fileXZip))
                {
                    continue;
                }

                // The plain XML path is passed even when only a compressed form exists;
                // loadOneFile gets the base name and hands it to XmlFileAccess.
                ACVoltageHistoryList data = this.loadOneFile(filePath);
                if (data == null)
                {
                    continue;
                }
                dataList.Add(data);
            }

            return dataList;
        }
        /// <summary>
        /// ACVoltageHistoryの履歴を読み込む
        /// </summary>
        /// <returns></returns>
        private ACVoltageHistoryList loadOneFile(string file)
        {
            // Returns null when none of the three forms exists or when reading fails, so callers
            // skip the day instead of handling exceptions. A failed read is logged with a
            // Monitoring-specific error id when the application runs in that mode, and with the
            // general read error id otherwise.
            if (!File.Exists(file) && !File.Exists(file + DEFAULT_ZIP_FILE_EXTENTION) && !File.Exists(file + DEFAULT_XZIP_FILE_EXTENTION))
            {
                return null;
            }

            // 圧縮ファイルが存在していれば解凍し、ACVoltageHistory形式で読み込む
            using (XmlFileAccess<ACVoltageHistoryList> fileAccesser = new XmlFileAccess<ACVoltageHistoryList>(file, false, true))
            {
                ACVoltageHistoryList data;
                // A successful read that yields a null payload is treated the same as a failed
                // read.
                if (false == fileAccesser.GetData(out data) || data == null)
                {
                    if (ApplicationMode.Monitoring == ApplicationInfo.Mode)
                    {
                        // Monitoringモードにてエラーとなります。
                        Logger.Instance.WriteErrorTrace(string.Format("Failed to read ACVoltageHistory file. ({0})", file), ErrorId.EN_MAIN_READ_ACVOLTAGE_LOG_READ_ERR2);
                    }
                    else
                    {
                        Logger.Instance.WriteErrorTrace(string.Format("Failed to read ACVoltageHistory file. ({0})", file), ErrorId.EN_MAIN_READ_ACVOLTAGE_LOG_READ_ERR);
                    }
                    return null;
                }

                return data;
            }
        }

        /// <summary>
        /// 指定したDeviceIdのACVoltageHistoryの過去分の点検ログデータを読み込む
        /// </summary>
        /// <param name="deviceId">デバイスID</param>
        /// <returns></returns>
        public List<string> LoadPastMaintenanceLog(Guid deviceId, bool periodSpecFlag = false)
        {
            // Returns the lines of one device's per-day CSV logs, one element per non-empty line.
            // Without periodSpecFlag every parsed day folder up to one day before now is read;
            // with it the window comes from GetPastDataPeriod. An empty root gives an empty list.
            List<string> logList = new List<string>();

            this.setFolder();

            string[] dayFolders = Directory.GetDirectories(this._logFolderPath);
            if (dayFolders == null || dayFolders.Length == 0)
            {
                return logList;
            }

            DateTime startDateTime = DateTime.MinValue;
            // Without a period the end is now minus one day, time of day included. At 10:00,
            // yesterday's folder parses to yesterday 00:00, which is not later than yesterday
            // 10:00, so yesterday is read and today is excluded.
            DateTime endDateTime = DateTime.Now.AddDays(-1);

            // 読み込み対象の日時を計算
            if (periodSpecFlag)
            {
                (DateTime startDateTimeTemp, DateTime endDateTimeTemp) = this.GetPastDataPeriod(dayFolders);
                startDateTime = startDateTimeTemp;
                endDateTime = endDateTimeTemp;
            }

            for (int i = 0; i < dayFolders.Length; i++)
            {
                DateTime folderDay = DateTime.MinValue;
                if (!DateTime.TryParseExact(Path.GetFileName(dayFolders[i]), DEFAULT_LOG_DATE_FOLDER_FORMAT, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.NoCurrentDateDefault, out folderDay))
                {
                    // フォルダ名が日付でない場合スキップ
                    continue;
                }

                // 対象外の日付はスキップ
                if ((startDateTime > folderDay) || ( folderDay > endDateTime ))
                {
                    continue;
                }

                // This is the same path createCSVLogFileName builds: because the day folder path
                // is rooted, the setFolder part of the Combine has no effect.
                string csvFile = Path.Combine(this.setFolder(), dayFolders[i], DEFAULT_CSVLOG_FOLDER_NAME, DEFAULT_LOG_FILE_BASE_STRING + deviceId.ToString() + DEFAULT_CSV_FILE_EXTENTION + DEFAULT_XZIP_FILE_EXTENTION);

                // 暗号化されたCSVファイルがあれば復号してリストに追加
                if (Crypt.IsFilledZeroFile(csvFile) == false)
                {
                    string logText = Compress.LoadEncryptCompressList(csvFile);
                    if (logText.Length > 0)
                    {
                        // CSVに出力したデータをListに出力
                        foreach (string csvLine in logText.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            logList.Add(csvLine);
                        }
                    }

                    // The continue makes this branch final for the day even when the decrypted
                    // text was empty.
                    continue;
                }
                else
                {
                    // CSVログバックアップの機能が有効の場合のみ実施
                    if (!AppConfigManager.Instance.Config.MaintenanceCSVLogMode)
                    {
                        continue;
                    }

                    // 暗号化ファイルがZeroファイルであれば再度生成
                    string fileXml = this.createLogFileName(dayFolders[i], deviceId);
                    string fileZip = fileXml + DEFAULT_ZIP_FILE_EXTENTION;
                    string fileXZip = fileXml + DEFAULT_XZIP_FILE_EXTENTION;

                    // ゼロファイルは削除
                    Utility.DeleteFile(csvFile);

                    // A replacement is built only if the day still holds the device's history as
                    // XML, .zip or .xzip; otherwise the day adds no lines and the zero-filled file
                    // stays deleted.
                    if (File.Exists(fileXml) || File.Exists(fileZip) || File.Exists(fileXZip))
                    {
                        string createLog = string.Empty;
                        // createLog receives the generated CSV text, so the rebuilt day is
                        // returned in the same call without decrypting the new file.
                        if (0 == this.createOneMaintenanceLog(fileXml, ref createLog))
                        {
                            // CSVに出力したデータをListに出力
                            foreach (string csvLine in createLog.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries))
                            {
                                logList.Add(csvLine);
                            }
                        }
                    }
                }
            }
            return logList;
        }

        /// <summary>
        /// ACVoltageHistoryの履歴を保存する
        /// </summary>
        /// <returns></returns>
        public ErrorId Save(List<ACVoltageHistoryList> deviceHistoryList)
        {
            // An empty or null list counts as success. Each device is saved on its own and a
            // failure does not stop the rest; the returned id is the last non-OK result, so
            // earlier failure ids are overwritten.
            if (deviceHistoryList == null || deviceHistoryList.Count <= 0)
            {
                return ErrorId.OK;
            }

            ErrorId err = ErrorId.OK;

            // One timestamp for the whole batch keeps every device in the same day folder even if
            // midnight passes during the loop.
            DateTime saveDateTime = DateTime.Now;
            foreach (ACVoltageHistoryList deviceHistory in deviceHistoryList)
            {
                ErrorId retError = this.Save(deviceHistory, saveDateTime);
                if (retError != ErrorId.OK)
                {
                    err = retError;
                }
            }

            return err;
        }

        /// <summary>
        /// ACVoltageHistoryの履歴を保存する
        /// </summary>
        /// <param name="deviceHistory">ACVoltageHistoryの履歴</param>
        /// <returns></returns>
        public ErrorId Save(ACVoltageHistoryList deviceHistory, DateTime saveDateTime)
        {
            // A null history counts as success and writes nothing.
            if (deviceHistory == null)
            {
                return ErrorId.OK;
            }

            this.setFolder();
            ErrorId retValue = ErrorId.OK;
            try
            {
                // The target folder comes from saveDateTime alone, not from each record's
                // SaveDateTime, so every record in deviceHistory lands in that single day's file.
                string parentFolder = saveDateTime.Date.ToString(DEFAULT_LOG_DATE_FOLDER_FORMAT);

                retValue = this.saveOneDevice(parentFolder, deviceHistory);                   
            }
            catch (Exception ex)
            {
                // Exceptions from creating the folder or writing the file are logged and reported
                // as the write error id instead of propagating.
                Logger.Instance.WriteTrace("Failed to save ACVoltageHistory File.\n", ex);
                retValue = ErrorId.EN_MAIN_SAVE_ACVOLTAGE_LOG_WRITE_ERR;
            }

            return retValue;
        }
        /// <summary>
        /// 指定したDeviceIdのACVoltageHistoryの履歴を保存する。
        /// </summary>
        /// <param name="deviceHistory">ACVoltageHistoryの履歴</param>
        /// <returns></returns>
        private ErrorId saveOneDevice(ACVoltageHistoryList deviceHistory)
        {

            // Splits the history by the yyyyMMdd of each record's SaveDateTime and writes each
            // group to its own day folder, but only for days after now minus one day. At 10:00,
            // yesterday's group parses to yesterday 00:00, which is not after yesterday 10:00, so
            // only today's or later groups are written and older groups are dropped. The last
            // non-OK save result is returned.
            Dictionary<string, List<ACVoltageHistory>> saveHistoryDict = new Dictionary<string, List<ACVoltageHistory>>();
            // 日時でデータを並び替えする
            foreach (ACVoltageHistory item in deviceHistory.ACVoltageList)
            {
                string targetDateFold = item.SaveDateTime.ToString(DEFAULT_LOG_DATE_FOLDER_FORMAT);

                if (saveHistoryDict.ContainsKey(targetDateFold))
                {
                    saveHistoryDict[targetDateFold].Add(item);
                }
                else
                {
                    saveHistoryDict.Add(targetDateFold, new List<ACVoltageHistory>() { item });
                }
            }

            // 保存を行う
            ErrorId retValue = ErrorId.OK;
            DateTime nowDate = DateTime.Now;
            foreach (string saveFolder in saveHistoryDict.Keys)
            {
                DateTime saveFolderDate;
                // パースに成功した場合
                if (DateTime.TryParseExact(saveFolder, DEFAULT_LOG_DATE_FOLDER_FORMAT, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.NoCurrentDateDefault, out saveFolderDate))
                {
                    // 現在から1日以内の日付の場合のみ保存処理を行う。
                    if (!(saveFolderDate <= nowDate.AddDays(-1)))
                    {
                        // A fresh list per day keeps the DeviceId while limiting the file to that
                        // day's records.
                        ACVoltageHistoryList saveHistory = new ACVoltageHistoryList(deviceHistory.DeviceId);
                        saveHistory.ACVoltageList = saveHistoryDict[saveFolder];
                        ErrorId checkRetErrId = saveOneDevice(saveFolder, saveHistory);
                        if (checkRetErrId != ErrorId.OK)
                        {
                            retValue = checkRetErrId;
                        }
                    }
                }
            }

            return retValue;
        }

        /// <summary>
        /// 指定したDeviceIdのACVoltageHistoryの履歴を保存する。
        /// </summary>
        /// <param name="parentFolder">親フォルダ名</param>
        /// <param name="deviceHistory">ACVoltageHistoryの履歴</param>
        /// <returns></returns>
        private ErrorId saveOneDevice(string parentFolder, ACVoltageHistoryList deviceHistory)
        {
            // parentFolder is a bare yyyyMMdd name here, so createLogFileName puts it under the
            // root, and the day folder is handed to Utility.CreateDirectory before writing. A
            // failed SetData returns the mode-specific file error id; otherwise the result is OK.
            ErrorId retVal = ErrorId.OK;
            string fileName = this.createLogFileName(parentFolder, deviceHistory.DeviceId);

            Utility.CreateDirectory(Path.Combine(this._logFolderPath, parentFolder));

            // 圧縮保存する場合、元を０KByteファイルとして保存しておくとZIP圧縮時にエラーが発生する場合があるため、編集用XMLはXMLフォーマットにて保存する
            using (XmlFileAccess<ACVoltageHistoryList> fileAccesser = new XmlFileAccess<ACVoltageHistoryList>(fileName, false, true))
            {
                if (fileAccesser.SetData(deviceHistory) == false)
                {
                    // Save時には正確なエラーを返却したほうが運用がわかりやすいと思われるので
                    // 他はハンドリングせずリターンする
                    if (ApplicationMode.Monitoring == ApplicationInfo.Mode)
                    {
                        // Monitoringモードにてエラーとなります。
                        return ErrorId.EN_MAIN_SAVE_ACVOLTAGE_LOG_FILE_ERR2;
                    }
                    return ErrorId.EN_MAIN_SAVE_ACVOLTAGE_LOG_FILE_ERR;
                }
            }
            return retVal;
        }

        /// <summary>
        /// 指定したACVoltageHistoryの履歴のうち、保存済みファイルがゼロ埋めされているものを再生成する
        /// </summary>
        /// <param name="deviceHistoryList">ACVoltageHistoryの履歴リスト</param>
        /// <returns>再生成したファイル数</returns>
        public int RecoveryZeroFile(List<ACVoltageHistoryList> deviceHistoryList)
        {
            // For each device, groups records by day the same way saveOneDevice does. For days
            // after now minus one day whose XML file Crypt.IsFilledZeroFile reports as
            // zero-filled, it rewrites that file from the in-memory records. A null entry ends the
            // scan and returns the count so far; an exception for one device is logged and the
            // next device is still processed. The result counts files rewritten successfully.
            int recoveryCount = 0;
            if (deviceHistoryList == null || deviceHistoryList.Count <= 0)
            {
                return recoveryCount;
            }

            foreach (ACVoltageHistoryList deviceHistory in deviceHistoryList)
            {
                if (deviceHistory == null )
                {
                    return recoveryCount;
                }

                this.setFolder();

                try
                {
                    Dictionary<string, List<ACVoltageHistory>> saveHistoryDict = new Dictionary<string, List<ACVoltageHistory>>();

                    // 日時でデータを並び替えする
                    foreach (ACVoltageHistory item in deviceHistory.ACVoltageList)
                    {
                        string targetDateFold = item.SaveDateTime.ToString(DEFAULT_LOG_DATE_FOLDER_FORMAT);

                        if (saveHistoryDict.ContainsKey(targetDateFold))
                        {
                            saveHistoryDict[targetDateFold].Add(item);
                        }
                        else
                        {
                            saveHistoryDict.Add(targetDateFold, new List<ACVoltageHistory>() { item });
                        }
                    }

                    // 保存を行う
                    DateTime nowDate = DateTime.Now;
                    foreach (string saveFolder in saveHistoryDict.Keys)
                    {
                        DateTime saveFolderDate;
                        // パースに成功した場合
                        if (DateTime.TryParseExact(saveFolder, DEFAULT_LOG_DATE_FOLDER_FORMAT, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.NoCurrentDateDefault, out saveFolderDate))
                        {
                            // 現在から1日以内の日付の場合のみ処理を継続
                            if (!(saveFolderDate <= nowDate.AddDays(-1)))
                            {
                                string fileName = this.createLogFileName(saveFolder, deviceHistory.DeviceId);

                                // Only the plain XML file is checked; days whose XML file is not
                                // reported as zero-filled are left alone.
                                if (Crypt.IsFilledZeroFile(fileName))
                                {
                                    ACVoltageHistoryList saveHistory = new ACVoltageHistoryList(deviceHistory.DeviceId);
                                    saveHistory.ACVoltageList = saveHistoryDict[saveFolder];

                                    // ゼロ件であればファイルを再生成する
                                    if (0 == this.saveOneDevice(saveFolder, saveHistory))
                                    {
                                        recoveryCount++;

                                        Logger.Instance.WriteInfoTrace("Recover " + saveFolder.ToString() + " " + Path.GetFileName(fileName));
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Instance.WriteTrace(ex);
                }
            }

            return recoveryCount;
        }

        /// <summary>
        /// 指定したDeviceIdのACVoltageHistoryの履歴を削除する
        /// </summary>
        /// <param name="deviceId">デバイスID</param>
        /// <returns></returns>
        public ErrorId Delete(Guid deviceId)
        {
            // Removes the device's files from every day folder and always returns OK; a failed
            // delete is only logged as a warning.
            this.setFolder();

            string[] dayFolders = Directory.GetDirectories(this._logFolderPath);
            if (dayFolders == null || dayFolders.Length == 0)
            {
                return ErrorId.OK;
            }

            for (int i = 0; i < dayFolders.Length; i++)
            {
                string fileName = this.createLogFileName(dayFolders[i], deviceId);
                string fileXZip = fileName + DEFAULT_XZIP_FILE_EXTENTION;
                // If both the XML file and its .xzip exist, only the .xzip is deleted in this
                // pass; the .zip form is not checked here.
                if (File.Exists(fileName) || File.Exists(fileXZip))
                {
                    if (File.Exists(fileXZip))
                    {
                        fileName = fileXZip;
                    }

                    // 削除に失敗してもOKで返す
                    if (false == Utility.DeleteFile(fileName))
                    {
                        Logger.Instance.WriteTrace(EventLogEntryType.Warning, ErrorId.EN_DELETE_ACVoltage_LOG_FILE_ERR, string.Format("Failed to delete ACVoltageHistory File ({0})", fileName));

                    }
                }
                // CSVも存在していれば削除
                fileName = this.createCSVLogFileName(dayFolders[i], deviceId);
                // The CSV log sits in the day folder's CSVLog subfolder as
                // ACVoltage_<guid>.csv.xzip and is removed whatever happened to the XML file.
                if (File.Exists(fileName))
                {
                    // 削除に失敗してもOKで返す
                    if (false == Utility.DeleteFile(fileName))
                    {
                        Logger.Instance.WriteTrace(EventLogEntryType.Warning, ErrorId.EN_DELETE_ACVoltage_LOG_FILE_ERR, string.Format("Failed to delete ACVoltageHistory CSV Log File ({0})", fileName));

                    }
                }
            }

            return ErrorId.OK;
        }
        /// <summary>
        /// 保存期間を過ぎたACVoltageHistoryの履歴を削除する
        /// </summary>
        /// <param name="retention">保存期間</param>
        /// <returns></returns>
        public ErrorId Delete(TimeSpan retention)
        {
            // Deletes whole day folders, for all devices at once, when Utility.IsOverSpan reports
            // their date as beyond retention. Folders with non-date names are kept. A failed
            // delete is logged and the loop continues; the result is the mode-specific delete
            // error id if any folder failed, and OK otherwise.
            ErrorId retValue = ErrorId.OK;
            this.setFolder();

            string[] dayFolders = Directory.GetDirectories(this._logFolderPath);
            if (dayFolders == null || dayFolders.Length == 0)
            {
                return ErrorId.OK;
            }

            for (int i = 0; i < dayFolders.Length; i++)
            {
                DateTime date;
                // Folder names contain no dot, so GetFileNameWithoutExtension gives the same
                // yyyyMMdd that GetFileName gives elsewhere.
                if (DateTime.TryParseExact(Path.GetFileNameWithoutExtension(dayFolders[i]), DEFAULT_LOG_DATE_FOLDER_FORMAT, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.NoCurrentDateDefault, out date) == false)
                {
                    continue;
                }

                if (Utility.IsOverSpan(date, retention) == false)
                {
                    continue;
                }

                string deleteFolder = dayFolders[i];
                if (Directory.Exists(deleteFolder))
                {
                    // 削除に失敗したらエラーを返す
                    if (false == Utility.DeleteFolder(deleteFolder))
                    {
                        if (ApplicationMode.Monitoring == ApplicationInfo.Mode)
                        {
                            retValue = ErrorId.EN_MAIN_DELETE_ACVOLTAGE_LOG_FILE_ERR2;
                        }
                        else
                        {
                            retValue = ErrorId.EN_MAIN_DELETE_ACVOLTAGE_LOG_FILE_ERR;
                        }

                        Logger.Instance.WriteTrace(EventLogEntryType.Warning, ErrorId.EN_DELETE_ACVoltage_LOG_FILE_ERR, string.Format("Failed to delete ACVoltageHistory Folder ({0})", deleteFolder));

                    }
                }
            }

            return retValue;
        }

        /// <summary>
        /// ACVoltageHistoryの履歴を圧縮する
        /// </summary>
        /// <returns></returns>
        public ErrorId CompressHistory(bool compressFlag)
        {
            // Handles at most one day folder per call: the newest one whose date is at least a day
            // old. For each XML file in it, the CSV log is written first when
            // MaintenanceCSVLogMode is on. When compressFlag is set, the file is then
            // encrypt-compressed into a sibling .xzip with up to three tries, and the XML is
            // deleted on success. A failure sets the compress error id but does not stop the other
            // files.
            ErrorId retValue = ErrorId.OK;
            this.setFolder();

            SystemManager.Instance.DebugLog(">>> ACVoltageHistory Compress Start");

            string[] dayFolders = Directory.GetDirectories(this._logFolderPath);
            if (dayFolders == null || dayFolders.Length == 0)
            {
                return ErrorId.OK;
            }

            // Date names sort chronologically as strings, so walking backwards visits the newest
            // day first.
            Array.Sort(dayFolders);
            int targetDataCount = 0;

            for (int i = dayFolders.Length - 1; i >= 0; i--)
            {
                if (this.StopServiceFlag == true)
                {
                    SystemManager.Instance.DebugLog("=== ACVoltageHistory Compress Stop");
                    break;
                }

                DateTime date;
                if (DateTime.TryParseExact(Path.GetFileNameWithoutExtension(dayFolders[i]), DEFAULT_LOG_DATE_FOLDER_FORMAT, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.NoCurrentDateDefault, out date) == false)
                {
                    continue;
                }

                // SAVED_FILE_DAY keeps today out. At 10:00, today's folder is today 00:00, which
                // is later than yesterday 10:00, so it is skipped; yesterday 00:00 qualifies.
                if (date <= DateTime.Now.AddDays(SAVED_FILE_DAY))
                {
                    // The *.xml pattern picks only uncompressed files, so files already turned
                    // into .xzip are not compressed again.
                    string[] xmlLogFiles = Directory.GetFiles(dayFolders[i], "*"+ DEFAULT_LOG_FILE_EXTENTION );
                    foreach (string xmlLogFile in xmlLogFiles)
                    {
                        if (this.StopServiceFlag == true)
                        {
                            SystemManager.Instance.DebugLog("=== ACVoltageHistory Compress Stop");
                            break;
                        }

                        // 圧縮処理前にOneDay日別ログを作成する
                        if (AppConfigManager.Instance.Config.MaintenanceCSVLogMode)
                        {
                            string stLog = string.Empty;
                            // The CSV log is made from the XML before compression removes it; its
                            // result does not affect retValue, and an existing .csv.xzip is kept
                            // as is.
                            this.createOneMaintenanceLog(xmlLogFile, ref stLog);
                        }

                        if (compressFlag)
                        {
                            string xzipFile = xmlLogFile + DEFAULT_XZIP_FILE_EXTENTION;

                            bool isEncryptCompress = false;

                            // The retry loop also ends early when StopServiceFlag is set, which
                            // leaves isEncryptCompress false and the XML in place.
                            for (int retryCount = 0; retryCount < 3 && false == this.StopServiceFlag; retryCount++)
                            {
                                isEncryptCompress = Compress.CompressForEncryptFile(xmlLogFile, xzipFile);
                                if (isEncryptCompress)
                                {
                                    break;
                                }
                            }

                            if (isEncryptCompress == false)
                            {
                                retValue = ErrorId.EN_COMPRESS_ACVoltage_LOG_FILE_ERR;

                                Logger.Instance.WriteErrorTrace(string.Format("Failed to compress ACVoltageHistory file. ({0})", xmlLogFile), retValue);
                            }
                            else
                            {
                                // 圧縮ファイルは削除する
                                Utility.DeleteFile(xmlLogFile);
                            }

                        }
                    }

                    // 1回の処理は前日分1日のみに限定する
                    targetDataCount++;
                    // The first folder that passed the date test ends the outer loop, whether or
                    // not it still held XML files.
                    if (1 <= targetDataCount)
                    {
                        break;
                    }
                }
            }

            SystemManager.Instance.DebugLog("<<< ACVoltageHistory Compress End");

            return retValue;
        }
        #endregion

        #region プライベートメソッド
        /// <summary>
        /// フォルダ設定処理
        /// </summary>
        /// <returns></returns>
        private string setFolder()
        {
            // Recomputes the root from ApplicationInfo.DataFolderPath and passes it to
            // Utility.CreateDirectory on every call, so later path building follows a changed data
            // folder.
            this._logFolderPath = Path.Combine(ApplicationInfo.DataFolderPath, DEFAULT_LOG_FOLDER_NAME);
            Utility.CreateDirectory(this._logFolderPath);
            return this._logFolderPath;
        }
        /// <summary>
        /// ファイル名の生成
        /// </summary>
        /// <param name="parentFolder">親フォルダ</param>
        /// <param name="deviceId">指定デバイスID</param>
        /// <returns>ファイル名を含めたパス</returns>
        private string createLogFileName(string parentFolder, Guid deviceId)
        {
            // Builds root\parentFolder\ACVoltage_<guid>.xml. parentFolder may be a bare yyyyMMdd
            // name, which ends up under the root, or an absolute day folder path, which
            // Path.Combine keeps as is because a rooted segment discards the segments before it.
            string fileName =  DEFAULT_LOG_FILE_BASE_STRING + deviceId.ToString() + DEFAULT_LOG_FILE_EXTENTION;
            string filePath = Path.Combine(parentFolder, fileName);
            return Path.Combine(this.setFolder(), filePath);
        }

        /// <summary>
        /// OneDay版CSVファイル名の生成
        /// </summary>
        /// <param name="parentFolder">親フォルダ</param>
        /// <param name="deviceId">指定デバイスID</param>
        /// <returns>ファイル名を含めたパス</returns>
        private string createCSVLogFileName(string parentFolder, Guid deviceId)
        {
            // Follows the same path rules as createLogFileName but adds the CSVLog subfolder and
            // the .csv.xzip suffix, giving root\yyyyMMdd\CSVLog\ACVoltage_<guid>.csv.xzip for a
            // bare folder name.
            string fileName = DEFAULT_LOG_FILE_BASE_STRING + deviceId.ToString() + DEFAULT_CSV_FILE_EXTENTION + DEFAULT_XZIP_FILE_EXTENTION;
            string filePath = Path.Combine(parentFolder, DEFAULT_CSVLOG_FOLDER_NAME, fileName);

            return Path.Combine(this.setFolder(), filePath);
        }

        /// <summary>
        /// 指定したファイル名を開き、中身を読み込みデバイスごとにまとめた点検情報が付与されているログファイル（CSV）を出力する
        /// </summary>
        /// <param name="xmlFile">入力XMLログファイル名</param>
        /// <param name="stOneDayLog">出力結果を返却する文字列（出力ファイルの中身）</param>
        /// <returns>エラー情報を返却する</returns>
        private ErrorId createOneMaintenanceLog(string xmlFile, ref string stOneDayLog)
        {
            // Derives the CSV names from the XML path: ACVoltage_<guid>.xml gives the name
            // argument ACVoltage_<guid>.csv and the file CSVLog\ACVoltage_<guid>.csv.xzip beside
            // the XML. If that file already exists it is kept and stOneDayLog is left untouched.
            // Otherwise the XML is read through loadOneFile, converted, and saved encrypted and
            // compressed.
            ErrorId ret = ErrorId.OK;

            // ログ出力名称取得
            string tmpCSVFileName = Path.GetFileNameWithoutExtension(xmlFile) + DEFAULT_CSV_FILE_EXTENTION;
            string tmpCSVFileNameXZip = tmpCSVFileName + DEFAULT_XZIP_FILE_EXTENTION;

            // フォルダ名生成
            string stComponentFolder = Path.GetDirectoryName(xmlFile);
            string stCSVLogFolder = Path.Combine(stComponentFolder, DEFAULT_CSVLOG_FOLDER_NAME );
            string stCSVLogFile = Path.Combine(stCSVLogFolder, tmpCSVFileNameXZip);

            // 圧縮暗号化されたログが存在する場合はなにもせずに返す
            if (File.Exists(stCSVLogFile))
            {
                return ret;
            }

            // ログファイルを読み込んで、CSVログフォルダに格納されるCSVファイルを生成する
            ACVoltageHistoryList writeData = loadOneFile(xmlFile);
            // A null read, or a history that IsExistsHistory rejects, writes nothing and returns
            // OK with stOneDayLog unchanged.
            if (writeData != null && writeData.IsExistsHistory)
            {
                // CSVログに出力する
                stOneDayLog = this.convertXMLToCSVLog(writeData);

                // CSVログ出力に成功した場合
                if (0 < stOneDayLog.Length)
                {
                    // UTF8形式に変換
                    MemoryStream stCSVString = new MemoryStream(Encoding.GetEncoding("utf-8").GetBytes(stOneDayLog));

                    // フォルダ生成
                    Utility.CreateDirectory(stCSVLogFolder);

                    // .csv.xzipファイル生成
                    if (false == Compress.SaveCompressEncryptFile(stCSVString, tmpCSVFileName, stCSVLogFile))
                    {
                        ret = ErrorId.EN_MAIN_SAVE_ACVOLTAGE_LOG_FILE_ERR2;
                        // On a failed save the error is logged and returned, while stOneDayLog
                        // still holds the generated text.
                        Logger.Instance.WriteErrorTrace(string.Format("Failed to UpdatePastLog ACVoltageHistory file. ({0})", xmlFile), ret);
                        return ret;
                    }
                }
            }

            return ret;
        }

        public string convertXMLToCSVLog(ACVoltageHistoryList historyList)
        {
            // Produces one line per record: the formatted time, ACVoltageData and a status word,
            // each line ending in Environment.NewLine. The Sort call reorders the caller's
            // ACVoltageList in place, using the element type's own comparison. A Warning record
            // with voltage 100 gives '<time>,100,Warning'; any status other than Error or Warning
            // leaves the last field empty, as '<time>,100,'.
            string csvString = string.Empty;

            // 日時ででデータ並べ
            historyList.ACVoltageList.Sort();

            // 日時フォーマットを取得
            string dtFormat = SystemManager.Instance.getJPCSVFileDateFormat();

            foreach (ACVoltageHistory item in historyList.ACVoltageList)
            {
                string lampErrorString = "";
                switch (item.ACVoltageStatus)
                {
                    case ProjectorInternalData.ErrorStatus.Error:
                        lampErrorString = "Error";
                        break;
                    case ProjectorInternalData.ErrorStatus.Warning:
                        lampErrorString = "Warning";
                        break;
                    default:
                        lampErrorString = "";
                        break;
                }
                string csvOneLine = string.Format("{0},{1},{2}", item.SaveDateTime.ToString(dtFormat), item.ACVoltageData, lampErrorString);
                csvString += csvOneLine + Environment.NewLine;
            }
            return csvString;
        }

        /// <summary>
        /// 履歴データ抽出期間を求める
        /// </summary>
        /// <param name="dayFolders">履歴データの日付フォルダ</param>
        /// <returns>抽出期間（開始日時、終了日時）</returns>
        private (DateTime, DateTime) GetPastDataPeriod(string[] dayFolders)
        {
            // 抽出期間初期値設定
            DateTime beginPeriod = DateTime.MinValue;

            // 前日を取得
            DateTime nowDate = DateTime.Now;
            // Returns a start taken from the day folders and an end of yesterday at midnight. The
            // parsed dates are collected in the reverse of the order GetDirectories returned. The
            // start is the entry at index MaintenanceInfoFileHistoryDataOutputPastPeriod, or the
            // last entry when there are no more folders than that. With 10 folders and a setting
            // of 7 the start is entry 7, the eighth; with 5 folders and 7 it is entry 4.
            nowDate = nowDate.Date;
            DateTime previousDate = nowDate.AddDays(-1);

            // 日付フォルダ一覧取得
            List<DateTime> dayFolderList = new List<DateTime>();
            // Any exception, such as a negative setting that yields index -1, is swallowed and
            // leaves the start at DateTime.MinValue, so only the end bound then filters.
            try
            {
                for (int i = dayFolders.Length - 1; i >= 0; i--)
                {
                    if (DateTime.TryParseExact(Path.GetFileName(dayFolders[i]), DEFAULT_LOG_DATE_FOLDER_FORMAT, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.NoCurrentDateDefault, out DateTime folderDay))
                    {
                        dayFolderList.Add(folderDay);
                    }
                }

                // 抽出開始日時取得
                if (dayFolderList.Count > 0)
                {
                    // 抽出対象期間（日数）を求める
                    int targetDay = AppConfigManager.Instance.Config.MaintenanceInfoFileHistoryDataOutputPastPeriod;
                    int targetIndex = (dayFolderList.Count <= targetDay) ? dayFolderList.Count - 1 : targetDay;

                    DateTime firstDay = dayFolderList[targetIndex];
                    beginPeriod = firstDay.Date;
                }
            }
            catch
            {
                ;
            }
            return (beginPeriod, previousDate);
        }

        #endregion
    }
}
