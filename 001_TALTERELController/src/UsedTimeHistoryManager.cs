using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using TALTEREL.ProjectorInformation;
using TALTEREL.DataAccesser;

namespace TALTEREL.Controller
{
    /// <summary>
    /// Keeps running hours per part and device, each device in its own encrypted file with a backup
    /// copy.
    /// </summary>
    public class UsedTimeHistoryManager : MultiFileConfigManagerBase<UsedTimeHistoryList>
    {
        #region Const

        private const string DEFAULT_LOG_FOLDER_NAME = "PartsInfo";
        private const string DEFAULT_LOG_FILE_BASE_STRING = "PartsInfo_"; // Prefix
        private const string DEFAULT_LOG_FILE_EXTENTION = ".xml"; // File extension for log files.

        #endregion

        #region Override Property

        /// <summary>
        /// Name of the folder the data is saved in
        /// </summary>
        protected override string _DataFolderName
        {
            get
            {
                return DEFAULT_LOG_FOLDER_NAME;
            }
        }
        
        /// <summary>
        /// Backup existence flag
        /// </summary>
        protected override bool _UseBackup
        {
            get { return true; }
        }

        /// <summary>
        /// Encryption flag
        /// </summary>
        protected override bool _UseCrypt
        {
            get { return true; }
        }

        /// <summary>
        /// File name filter pattern
        /// </summary>
        protected override string _SearchPattern
        {
            get { return DEFAULT_LOG_FILE_BASE_STRING + "*" + DEFAULT_LOG_FILE_EXTENTION; }
        }

        /// <summary>
        /// Read error code
        /// </summary>
        protected override ErrorId _LoadErrorId
        {
            get { return ErrorId.UsedTimeHistoryManagerLoadHistoryError; }
        }

        /// <summary>
        /// Save error code
        /// </summary>
        protected override ErrorId _SaveErrorId
        {
            get { return ErrorId.UsedTimeHistoryManagerSaveHistoryError;}
        }

        /// <summary>
        /// Creates a file name for the received data
        /// </summary>
        /// <param name="data">Data to create file name</param>
        /// <returns>file name</returns>
        protected override string _CreateFileName(UsedTimeHistoryList data)
        {
            return createLogFileName(data.ProjectorId);
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        private UsedTimeHistoryManager()
            :base()
        {   
        }

        #endregion

        #region Singleton

        /// <summary>
        /// Singleton instance
        /// </summary>
        private static UsedTimeHistoryManager _instance = new UsedTimeHistoryManager();

        /// <summary>
        /// Singleton instance
        /// </summary>
        public static UsedTimeHistoryManager Instance
        {
            get { return _instance; }
        }

        #endregion

        /// <summary>
        /// Get data
        /// </summary>
        /// <param name="projectorId">Device Id</param>
        /// <returns>data. Null if there is no data for device Id</returns>
        public UsedTimeHistoryList GetHistory(Guid projectorId)
        {
            return getHistory(projectorId, true);
        }

        /// <summary>
        /// Get data for log creation
        /// </summary>
        /// <param name="projectorId">Device Id</param>
        /// <returns>data. Null if there is no data for device Id</returns>
        public UsedTimeHistoryList GetHistoryForLog(Guid projectorId)
        {
            UsedTimeHistoryList resultData = null;
            lock (_lockObj)
            {
                UsedTimeHistoryList data = getHistory(projectorId, true);

                if (data != null)
                {
                    // A new list with copied item references is returned, so callers can enumerate
                    // it while other threads change the cached list.
                    resultData = new UsedTimeHistoryList(projectorId);
                    resultData.IsSaved = data.IsSaved;

                    foreach (KeyValueData<string, UsedTimeHistory> item in data.History)
                    {
                        resultData.History.Add(item);
                    }
                }
            }

            return resultData;
        }

        /// <summary>
        /// Save data to file
        /// </summary>
        public ErrorId Save(Guid deviceId)
        {
            UsedTimeHistoryList usedTimeHistory = getHistory(deviceId, false);

            if (usedTimeHistory == null)
            {
                return ErrorId.Success;
            }

            // Makes sure the data folder exists and sets the folder path before GetFilePath builds
            // the file path.
            SetFolder();

            try
            {
                // Unchanged data is not written again; IsSaved is cleared by Add and Reset.
                if (usedTimeHistory.IsSaved)
                {
                    return ErrorId.Success;
                }

                using (XmlFileAccess<UsedTimeHistoryList> fileAccess = new XmlFileAccess<UsedTimeHistoryList>(GetFilePath(usedTimeHistory), _UseBackup, _UseCrypt))
                {
                    if (fileAccess.SetData(usedTimeHistory) == false)
                    {
                        return _SaveErrorId;
                    }

                    // The flag is set only after SetData succeeds, so a failed write is tried
                    // again on the next save.
                    usedTimeHistory.IsSaved = true;
                }

                return ErrorId.Success;
            }
            catch (Exception e)
            {
                Logger.Instance.WriteTrace(e);
                return _SaveErrorId;
            }
        }

        /// <summary>
        /// Add history data
        /// </summary>
        /// <param name="projectorId">Device Id</param>
        /// <param name="data">UpperLimit Parts Data</param>
        /// <param name="isSave">Whether to save immediately</param>
        /// <param name="isDailyStart">Daily startup flag</param>
        /// <returns>error code</returns>
        public ErrorId Add(Guid projectorId, PreWarningPartsData data, bool isSave, bool isDailyStart = false)
        {
            if(data == null)
            {
                throw new ArgumentNullException();
            }
            
            // Reads the file, or its backup, when the device is not cached yet, so new readings
            // add to hours already on disk.
            UsedTimeHistoryList usedTimeHistoryList = GetHistory(projectorId);

            if(usedTimeHistoryList == null)
            {
                usedTimeHistoryList = new UsedTimeHistoryList(projectorId);

                lock (_lockObj)
                {
                    // Adding outside getHistory's lock lets two callers each create an entry for
                    // the same device.
                    _DataList.Add(usedTimeHistoryList);
                }

            }
            usedTimeHistoryList.Add(data.PartsDefId, data.TotalUseHour, isDailyStart);
            usedTimeHistoryList.IsSaved = false;

            if (isSave)
            {
                // In Standard mode an immediate save is skipped; the data stays unsaved until Save
                // is called.
                if (ApplicationMode.Standard == ApplicationInfo.Mode)
                {
                    return ErrorId.Success;
                }
                else
                { 
                    return Save(projectorId);
                }
            }

            return ErrorId.Success;
        }

        /// <summary>
        /// Add multiple history data
        /// </summary>
        /// <param name="projectorId">Device Id</param>
        /// <param name="dataList">UpperLimit Parts Data List</param>
        /// <param name="isSave">Whether to save immediately</param>
        /// <returns>error code</returns>
        public ErrorId AddRange(Guid projectorId, List<PreWarningPartsData> dataList, bool isSave)
        {
            if (dataList == null)
            {
                throw new ArgumentNullException();
            }

            // A failure on one part is ignored so the other parts are still added; a null item
            // throws and is caught here as well.
            foreach (PreWarningPartsData item in dataList)
            {
                try
                {
                    Add(projectorId, item, false);
                }
                catch { 
                }
            }

            if(isSave)
            {
                return Save(projectorId);
            }

            return ErrorId.Success;
        }

        /// <summary>
        /// Reset history data
        /// </summary>
        /// <param name="projectorId">Device Id</param>
        /// <param name="partsId">Parts Def Id</param>
        /// <param name="resetTime">Reset time</param>
        /// <param name="isSave">Whether to save immediately</param>
        /// <returns></returns>
        public ErrorId Reset(Guid projectorId, string partsId, double resetTime, bool isSave)
        {
            UsedTimeHistoryList usedTimeHistoryList = GetHistory(projectorId);

            if (usedTimeHistoryList == null)
            {
                usedTimeHistoryList = new UsedTimeHistoryList(projectorId);

                lock (_lockObj)
                {
                    _DataList.Add(usedTimeHistoryList);
                }
            }

            // A reset on a part not seen yet creates its entry, so the reset hour is kept for
            // later readings.
            if (!usedTimeHistoryList.History.ContainsKey(partsId))
            {
                usedTimeHistoryList.History.Add(partsId, new UsedTimeHistory());
            }

            usedTimeHistoryList.History[partsId].LastResetHour = resetTime;
            usedTimeHistoryList.IsSaved = false;

            if (isSave)
            {
                return Save(projectorId);
            }

            return ErrorId.Success;
        }

        /// <summary>
        /// Clear history data
        /// </summary>
        /// <param name="projectorId">Device Id</param>
        /// <returns>error code</returns>
        public ErrorId Clear(Guid projectorId)
        {
            UsedTimeHistoryList usedTimeHistoryList = GetHistory(projectorId);

            // A device with no cached data and no file is treated as already cleared, and no file
            // delete is attempted.
            if(usedTimeHistoryList == null)
            { 
                return ErrorId.Success;                
            }

            lock (_lockObj)
            {
                _DataList.RemoveAll(item => item.ProjectorId.Equals(projectorId));
            }

            return deleteFile(projectorId);
        }

        /// <summary>
        /// Delete data file
        /// </summary>
        /// <param name="projectorId">Device Id</param>
        /// <returns>error code</returns>
        private ErrorId deleteFile(Guid projectorId)
        {
            string[] deleteTargetFileNameList = createDeleteTargetFileName(projectorId);

            foreach (string fileName in deleteTargetFileNameList)
            {
                if (DeleteFile(fileName) == false)
                {
                    Logger.Instance.WriteTrace(EventLogEntryType.Warning, ErrorId.FileDeleteError, string.Format("Failed to delete UsedTimeHistory File ({0})", fileName));
                }
            }

            // Delete failures are only logged; the result is always Success.
            return ErrorId.Success;
        }

        /// <summary>
        /// Create log file name
        /// </summary>
        /// <param name="projectorId">Device Id</param>
        /// <returns>Log file name</returns>
        private string createLogFileName(Guid projectorId)
        {
            return DEFAULT_LOG_FILE_BASE_STRING + projectorId.ToString() + DEFAULT_LOG_FILE_EXTENTION;
        }

        /// <summary>
        /// Generate folder and delete filter filenames
        /// </summary>
        /// <param name="projectorId">Device Id</param>
        /// <returns>File name</returns>
        private string[] createDeleteTargetFileName(Guid projectorId)
        {
            // The trailing wildcard also matches the backup file, so both copies are deleted.
            string fileNamePattern = DEFAULT_LOG_FILE_BASE_STRING + projectorId.ToString() + "*";
            return Directory.GetFiles(SetFolder(), fileNamePattern);
        }

        /// <summary>
        /// Get data
        /// </summary>
        /// <param name="projectorId">Device Id</param>
        /// <param name="readFile">File read flag</param>
        /// <returns></returns>
        private UsedTimeHistoryList getHistory(Guid projectorId, bool readFile)
        {
            lock (_lockObj)
            {
                UsedTimeHistoryList resultData = _DataList.Find(item => item.ProjectorId.Equals(projectorId));

                // Without readFile, a cache miss returns null and no file is read.
                if (resultData != null || !readFile)
                {
                    return resultData;
                }

                if (readFile)
                {
                    string filePath = Path.Combine(_FolderPath, createLogFileName(projectorId));

                    // If the main file fails to load, the backup is tried; when it loads, it
                    // replaces the main file so the next read finds good data.
                    if (LoadOneFile(filePath) != ErrorId.Success)
                    {
                        string backUpFilePath = filePath + ".bak";
                        if (LoadOneFile(backUpFilePath) == ErrorId.Success)
                        {
                            File.Copy(backUpFilePath, filePath, true);
                        }
                    }

                    // recursive call
                    return getHistory(projectorId, false);
                }

                return resultData;
            }
        }
    }
}
