using System;
using System.Collections.Generic;

namespace TALTEREL.Controller
{
    /// <summary>
    /// Holds three per-device caches under one lock: today's history (coarse interval), the live
    /// monitor window (fine interval) and past days loaded on demand.
    /// </summary>
    public class TemperatureHistoryManager
    {
        public const bool DEFAULT_INITIAL_LOAD_HISTORY = true;
        public const int DEFAULT_TEMPERATURE_HISTORY_MAX_SAVE_DAYS = 30;
        public const int DEFAULT_TEMPERATURE_HISTORY_SAVE_INTERVAL_SECONDS = 30* 60;
        public const int DEFAULT_TEMPERATURE_MONITOR_SAVE_INTERVAL_SECONDS = 60;
        /// <summary>
        /// With a 60 second interval this is 3960 seconds, i.e. 66 one-minute slots kept in the
        /// monitor window.
        /// </summary>
        public const int DEFAULT_TEMPERATURE_MONITOR_SAVE_SPAN_SECONDS = DEFAULT_TEMPERATURE_MONITOR_SAVE_INTERVAL_SECONDS * 66; // Include extra values at the beginning and end.

        private TemperatureHistoryFileController _fileController = new TemperatureHistoryFileController();
        private List<TemperatureLog.TemperatureHistoryList> _temperatureHistoryList = new List<TemperatureLog.TemperatureHistoryList>();
        private List<TemperatureLog.TemperatureHistoryList> _temperatureMonitorList = new List<TemperatureLog.TemperatureHistoryList>();
        private object _lockObj = new object();
        private List<TemperatureLog.TemperatureHistoryList> _pastHistoryList = new List<TemperatureLog.TemperatureHistoryList>();

        /// <summary>
        /// Singleton instance
        /// </summary>
        private static TemperatureHistoryManager _instance = new TemperatureHistoryManager();

        /// <summary>
        /// Constructor
        /// </summary>
        public TemperatureHistoryManager()
        {
        }

        /// <summary>
        /// TemperatureHistoryManager instance.
        /// </summary>
        public static TemperatureHistoryManager Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Service Shutdown Flag
        /// </summary>
        public bool StopServiceFlag
        {
            get { return _fileController.StopServiceFlag; }
            set { _fileController.StopServiceFlag = value; }
        }

        /// <summary>
        /// Loads a file and stores it in the list.
        /// </summary>
        /// <returns></returns>
        public ErrorId Load()
        {
            // A null result from the file controller is replaced by an empty list so later Find
            // calls never see null.
            _temperatureHistoryList = _fileController.Load();

            if (_temperatureHistoryList == null)
            {
                _temperatureHistoryList = new List<TemperatureLog.TemperatureHistoryList>();
            }

            if (_temperatureMonitorList == null)
            {
                _temperatureMonitorList = new List<TemperatureLog.TemperatureHistoryList>();
            }

            return ErrorId.Success;
        }

        /// <summary>
        /// Save to a file.
        /// </summary>
        /// <returns></returns>
        public ErrorId Save()
        {
            List<TemperatureLog.TemperatureHistoryList> saveData = null;

            lock (_lockObj)
            {
                // The list is copied under the lock so the file write runs outside it without
                // racing Add or Clear; the inner device entries are still shared.
                saveData = new List<TemperatureLog.TemperatureHistoryList>(_temperatureHistoryList);
            }

            return _fileController.Save(saveData);
        }

        /// <summary>
        /// Saves the data of the corresponding device in a file.
        /// </summary>
        /// <param name="deviceId">Target Device ID</param>
        /// <param name="saveDateTime">Date the file was saved</param>
        /// <returns></returns>
        public ErrorId Save(Guid deviceId, DateTime saveDateTime)
        {
            TemperatureLog.TemperatureHistoryList todayHistory = null;

            lock (_lockObj)
            {
                todayHistory = new TemperatureLog.TemperatureHistoryList(deviceId);
                todayHistory.TemperatureList.AddRange(getTodayHistory(deviceId).TemperatureList);
            }

            // A device with no readings for today writes nothing and still reports success.
            if (!(todayHistory.IsExistsHistory))
            {
                return ErrorId.Success;
            }

            return _fileController.Save(todayHistory, saveDateTime);
        }

        /// <summary>
        /// Reprocesses the history file from cache.
        /// This method will also recover the history if the file has been cleared for some reason (0KB or less than 0KB).
        /// </summary>
        /// <returns></returns>
        public int RecoveryZeroFile()
        {
            List<TemperatureLog.TemperatureHistoryList> saveData = null;

            lock (_lockObj)
            {
                saveData = new List<TemperatureLog.TemperatureHistoryList>(_temperatureHistoryList);
            }

            return _fileController.RecoveryZeroFile(saveData);
        }

        /// <summary>
        /// Get the first history.
        /// </summary>
        /// <param name="deviceId">Device ID</param>
        /// <returns></returns>
        public TemperatureLog.TemperatureHistoryList GetFirstHistory(Guid deviceId)
        {
            TemperatureLog.TemperatureHistoryList todayHistory = null;

            lock (_lockObj)
            {
                todayHistory = getTodayHistory(deviceId);
            }

            return todayHistory;
        }

        /// <summary>
        /// Get Today's History.
        /// </summary>
        /// <param name="deviceId">Target Device ID</param>
        /// <returns>Today's History</returns>
        public TemperatureLog.TemperatureHistoryList GetTodayHistory(Guid deviceId)
        {
            TemperatureLog.TemperatureHistoryList resultHistoryList = new TemperatureLog.TemperatureHistoryList(deviceId);

            lock (_lockObj)
            {
                TemperatureLog.TemperatureHistoryList todayHistory = getTodayHistory(deviceId);

                resultHistoryList.TemperatureList.AddRange(todayHistory.TemperatureList);
            }

            return resultHistoryList;
        }

        /// <summary>
        /// Get Past + Today's History.
        /// </summary>
        /// <param name="deviceId">Target Device ID</param>
        /// <returns>Past + Today's History</returns>
        public TemperatureLog.TemperatureHistoryList GetHistory(Guid deviceId)
        {
            TemperatureLog.TemperatureHistoryList resultHistoryList = new TemperatureLog.TemperatureHistoryList(deviceId);
            lock (_lockObj)
            {
                TemperatureLog.TemperatureHistoryList todayHistory = getTodayHistory(deviceId);
                resultHistoryList.TemperatureList.AddRange(todayHistory.TemperatureList);

                // If there is a history for today, the past history of the day will be set to the latest.
                // If no history exists, the history will be acquired using the current time.
                DateTime targetDateTime = DateTime.Now;

                if (todayHistory.IsExistsHistory)
                {
                    // The past-history lookup is anchored on the last stored reading, so a history
                    // that is still from before midnight loads the days relative to that date.
                    targetDateTime = todayHistory.TemperatureList[todayHistory.TemperatureList.Count - 1].SaveDateTime;
                }

                TemperatureLog.TemperatureHistoryList pastHistory = getPastHistory(deviceId, targetDateTime);
                // Past readings go in front so the result stays oldest first, with today's
                // readings at the end.
                resultHistoryList.TemperatureList.InsertRange(0, pastHistory.TemperatureList);
            }
            return resultHistoryList;
        }

        /// <summary>
        /// Returns past maintenance log.
        /// </summary>
        /// <param name="deviceId">device ID</param>
        /// <param name="periodSpecFlag">
        /// true: Acquires the history during the maintenance period of this main unit.
        /// false: All history
        /// </param>
        /// <returns>past maintenance log</returns>
        public List<string> GetPastMaintenanceLog(Guid deviceId, bool periodSpecFlag = false)
        {
            List<string> resultLog = null;

            lock (_lockObj)
            {
                resultLog = _fileController.LoadPastMaintenanceLog(deviceId, periodSpecFlag);
            }

            // The log list is converted after the lock is released, so the conversion does not
            // hold up other callers.
            SystemManager.Instance.ConvertUSLog(ref resultLog);

            return resultLog;
        }

        /// <summary>
        /// Acquire monitoring data.
        /// </summary>
        /// <param name="deviceId">Device Id</param>
        /// <returns>Monitoring data</returns>
        public TemperatureLog.TemperatureHistoryList GetMonitorData(Guid deviceId)
        {
            TemperatureLog.TemperatureHistoryList resultHistoryList = new TemperatureLog.TemperatureHistoryList(deviceId);
            
            lock (_lockObj)
            {
                TemperatureLog.TemperatureHistoryList monitorData = getMonitorData(deviceId);
                resultHistoryList.TemperatureList.AddRange(monitorData.TemperatureList);
            }

            return resultHistoryList;
        }

        /// <summary>
        /// Adds temperature data for configuration equipment.
        /// </summary>
        /// <param name="deviceInfo">Installation equipment information</param>
        /// <param name="saveDateTime">save date and time</param>
        /// <param name="temperaturePartsList">Temperature parts information</param>
        /// <param name="airFilterCloggingData">Air filter clogging information</param>
        /// <returns></returns>
        public ErrorId Add(
            ProjectorInformation.DeviceInfoBase deviceInfo, DateTime saveDateTime,
            List<ProjectorInformation.TemperaturePartsData> temperaturePartsList,
            ProjectorInformation.AirFilterClogging airFilterCloggingData
            )
        {
            // Save validity check
            ErrorId errorId = checkSave(deviceInfo);

            if (errorId != ErrorId.Success)
            {
                return errorId;
            }

            // Get only valid temperature parts list.
            List<ProjectorInformation.TemperaturePartsData> targetTemperaturePartsDataList = getTargetTemperaturePartsDataList(temperaturePartsList);

            // All parts being invalid counts as no data; nothing is added to either list.
            if (targetTemperaturePartsDataList == null || targetTemperaturePartsDataList.Count <= 0)
            {
                return ErrorId.NoValidTemperatureInformation;
            }

            // Add to history save list.
            add(ref _temperatureHistoryList,
                deviceInfo, saveDateTime, targetTemperaturePartsDataList, AppConfigManager.Instance.Config.TemperatureHistorySaveIntervalSeconds, airFilterCloggingData, true
                );

            // Add to monitor save list.
            add(ref _temperatureMonitorList,
                deviceInfo, saveDateTime, targetTemperaturePartsDataList, AppConfigManager.Instance.Config.TemperatureMonitorSaveIntervalSeconds, airFilterCloggingData, false
                );

            // Delete monitoring data that is out of range.
            deleteMonitorData();

            return ErrorId.Success;
        }

        /// <summary>
        /// Clear temperature history.
        /// </summary>
        /// <param name="deviceId">Target device ID</param>
        /// <returns></returns>
        public ErrorId Clear(Guid deviceId)
        {
            ErrorId errorId = ErrorId.Success;

            lock (_lockObj) 
            {
                // Clear cache.
                TemperatureLog.TemperatureHistoryList oldHistoryList = _pastHistoryList.Find(item => item.DeviceId.Equals(deviceId));
                
                if (oldHistoryList != null)
                {
                    // Find is only a presence check; RemoveAll drops every entry for the device,
                    // including any duplicates.
                    _pastHistoryList.RemoveAll(item => item.DeviceId.Equals(deviceId));
                }

                TemperatureLog.TemperatureHistoryList targetHistoryList = _temperatureHistoryList.Find(item => item.DeviceId.Equals(deviceId));

                if (targetHistoryList != null)
                {
                    _temperatureHistoryList.RemoveAll(item => item.DeviceId.Equals(deviceId));
                }

                TemperatureLog.TemperatureHistoryList monitorHistoryList = _temperatureMonitorList.Find(item => item.DeviceId.Equals(deviceId));
                
                if (monitorHistoryList != null)
                {
                    _temperatureMonitorList.RemoveAll(item => item.DeviceId.Equals(deviceId));
                }
            }

            // Delete files.
            lock (_lockObj)
            {
                errorId = _fileController.Delete(deviceId);
            }

            return errorId;
        }

        /// <summary>
        /// Deletes old temperature history.
        /// </summary>
        /// <returns></returns>
        public ErrorId DeleteOldTemperatureHistory()
        {
            ErrorId errorId = ErrorId.Success;
            // The day count becomes whole days, e.g. 30 gives a 30-day limit.
            TimeSpan deleteLimit = new TimeSpan(AppConfigManager.Instance.Config.TemperatureHistoryMaxSaveDays, 0, 0, 0);

            lock (_lockObj)
            {
                // Delete cache.
                for (int i = 0; i < _pastHistoryList.Count; i++)
                {
                    _pastHistoryList[i].DeleteOldDate(deleteLimit);
                }

                DateTime now = DateTime.Now;

                for (int i = 0; i < _temperatureHistoryList.Count; i++)
                {
                    TemperatureLog.TemperatureHistoryList deviceHistory = _temperatureHistoryList[i];

                    if (deviceHistory == null)
                    {
                        continue;
                    }

                    if(deviceHistory.IsExistsHistory == false)
                    {
                        continue;
                    }

                    // A device whose last reading is not from today has its readings moved to the
                    // past cache, if one is loaded for it, and cleared from today's list.
                    if (deviceHistory.TemperatureList[deviceHistory.TemperatureList.Count - 1].SaveDateTime.Date != now.Date)
                    {
                        TemperatureLog.TemperatureHistoryList oldHistory = _pastHistoryList.Find(item => item.DeviceId.Equals(deviceHistory.DeviceId));

                        if (oldHistory != null)
                        { 
                            oldHistory.TemperatureList.AddRange(deviceHistory.TemperatureList);
                        }

                        // The clear happens even when no past cache entry exists; those readings
                        // then remain only in the saved files.
                        deviceHistory.TemperatureList.Clear();
                    }
                }
            }

            // Delete file.
            lock (_lockObj)
            {
                errorId = _fileController.Delete(deleteLimit);
            }

            // Compress history folder.
            lock (_lockObj)
            {
                _fileController.CompressHistory(AppConfigManager.Instance.Config.SaveHistoryCompress);
            }

            return errorId;
        }

        /// <summary>
        /// Checks the save propriety.
        /// </summary>
        /// <param name="deviceInfo">Device information</param>
        /// <returns></returns>
        private ErrorId checkSave(ProjectorInformation.DeviceInfoBase deviceInfo)
        {
            if (deviceInfo == null)
            {
                return ErrorId.NullParameter;
            }

            // Connection status check
            if (deviceInfo.Status.ConnectStatus != ProjectorInformation.ProjectorConnectStatus.Connect)
            {
                return ErrorId.ProjectorNotConected;
            }

            return ErrorId.Success;
        }

        /// <summary>
        /// Add temperature history list.
        /// </summary>
        /// <param name="temperatureList">List to add</param>
        /// <param name="deviceInfo">Installation equipment information</param>
        /// <param name="saveDateTime">save data time</param>
        /// <param name="temperaturePartsList">Temperature parts information</param>
        /// <param name="saveIntervalSeconds">Save interval</param>
        /// <param name="airFilterCloggingData">Air filter clogging information</param>
        /// <param name="crossDayCheck">Clears the history when the day changes</param>
        /// <returns></returns>
        private ErrorId add(
            ref List<TemperatureLog.TemperatureHistoryList> temperatureList,
            ProjectorInformation.DeviceInfoBase deviceInfo, DateTime saveDateTime,
            List<ProjectorInformation.TemperaturePartsData> temperaturePartsList, int saveIntervalSeconds,
            ProjectorInformation.AirFilterClogging airFilterCloggingData, bool crossDayCheck
            )
        {
            ErrorId errorId = ErrorId.Success;

            // Create new history
            TemperatureLog.TemperatureHistory newHistory = new TemperatureLog.TemperatureHistory(saveDateTime, temperaturePartsList, airFilterCloggingData);

            lock (_lockObj)
            {
                try
                {
                    // Get device history.
                    TemperatureLog.TemperatureHistoryList deviceHistory = temperatureList.Find(item => item.DeviceId.Equals(deviceInfo.Id));

                    // Add to history.
                    if (deviceHistory == null)
                    {
                        // The first reading for a device creates its entry together with that
                        // reading.
                        TemperatureLog.TemperatureHistoryList newDeviceHistory = new TemperatureLog.TemperatureHistoryList(deviceInfo.Id, newHistory);
                        temperatureList.Add(newDeviceHistory);
                    }
                    else if (deviceHistory.IsExistsHistory == false)
                    {
                        deviceHistory.Add(newHistory);
                    }
                    else
                    {
                        TemperatureLog.TemperatureHistory lastHistory = deviceHistory.GetLastHistory();

                        // Check for history change of the day.
                        if (lastHistory.SaveDateTime.Date < saveDateTime.Date)
                        {
                            // Clear when cross-day check is performed.
                            if (crossDayCheck) 
                            {
                                TemperatureLog.TemperatureHistoryList oldHistory = _pastHistoryList.Find(item => item.DeviceId.Equals(deviceInfo.Id));
                                if (oldHistory != null)
                                {
                                    oldHistory.TemperatureList.AddRange(deviceHistory.TemperatureList);
                                }
                                deviceHistory.TemperatureList.Clear();
                            }

                            // Add history.
                            deviceHistory.Add(newHistory);
                            // A day change always starts a new slot, so no merge with the previous
                            // day's last reading happens.
                            return ErrorId.Success;
                        }

                        // Confirm the number of saved seconds.
                        TimeSpan lastHistoryTimeSpan = lastHistory.SaveDateTime.TimeOfDay;
                        TimeSpan newHistoryTimeSpan = saveDateTime.TimeOfDay;

                        // Time of day is divided into slots of the interval; e.g. with 1800
                        // seconds, 10:10 is slot 20 and 10:40 is slot 21.
                        int newSavedSeconds = (int)Math.Floor(newHistoryTimeSpan.TotalSeconds / saveIntervalSeconds);
                        int lastSavedSeconds = (int)Math.Floor(lastHistoryTimeSpan.TotalSeconds / saveIntervalSeconds);

                        // Combines if the number of saved seconds is the same.
                        if (newSavedSeconds <= lastSavedSeconds)
                        {
                            // The largest value of dust collection parts.
                            lastHistory.Merge(newHistory);
                        }
                        else
                        {
                            deviceHistory.Add(newHistory);
                        }
                    }
                }
                catch (Exception e)
                {
                    // Any failure is logged and reported as an error code; the caller is not given
                    // the exception.
                    SystemManager.Instance.DebugLog("AddTemperatureHistory Error:" + e.ToString());
                    errorId = ErrorId.UpperProjectorControlDataHistoryAddError;
                }
            }
            return errorId;
        }

        /// <summary>
        /// Acquire only valid information from temperature parts data.
        /// </summary>
        /// <param name="temperaturePartsList">Temperature parts list</param>
        /// <returns>Temperature part list (valid content only)</returns>
        private List<ProjectorInformation.TemperaturePartsData> getTargetTemperaturePartsDataList(List<ProjectorInformation.TemperaturePartsData> temperaturePartsList)
        {
            if (temperaturePartsList == null || temperaturePartsList.Count <= 0)
            {
                return null;
            }

            // An empty result is possible when no part has a valid value; the caller treats it as
            // no data.
            return temperaturePartsList.FindAll(item => item.IsValueValid);
        }

        /// <summary>
        /// Acquires today's device history.
        /// </summary>
        /// <param name="deviceId">Device ID</param>
        /// <returns>device history</returns>
        public TemperatureLog.TemperatureHistoryList getTodayHistory(Guid deviceId)
        {
            TemperatureLog.TemperatureHistoryList deviceHistory = _temperatureHistoryList.Find(item => item.DeviceId.Equals(deviceId));

            if (deviceHistory == null)
            {
                // Read the file.
                deviceHistory = _fileController.Load(deviceId, 1, DateTime.Now);
                if (deviceHistory == null)
                {
                    deviceHistory = new TemperatureLog.TemperatureHistoryList(deviceId);
                }

                // Add to cache.
                _temperatureHistoryList.Add(deviceHistory);
            }

            return deviceHistory;
        }

        /// <summary>
        /// Get and save the past device history.
        /// </summary>
        /// <param name="deviceId">Target device ID</param>
        /// <param name="now">specified date</param>
        /// <returns></returns>
        private TemperatureLog.TemperatureHistoryList getPastHistory(Guid deviceId, DateTime now)
        {
            // retrieved from the cache.
            TemperatureLog.TemperatureHistoryList deviceHistory = _pastHistoryList.Find(item => item.DeviceId.Equals(deviceId));
            
            if (deviceHistory == null)
            {
                // Read the file.
                lock (_lockObj)
                {
                    // Past days are read for two days ending at the given date.
                    deviceHistory = _fileController.Load(deviceId, 2, now);

                    // Add to cache. (Check max number)
                    if (deviceHistory.IsExistsHistory && _pastHistoryList.Count < AppConfigManager.Instance.Config.PastHistoryMaxCount)
                    {
                        _pastHistoryList.Add(deviceHistory);
                    }
                }
            }

            return deviceHistory;
        }

        /// <summary>
        /// Take out monitoring data.
        /// </summary>
        /// <param name="deviceId">Device Id</param>
        /// <returns>Monitoring data</returns>
        private TemperatureLog.TemperatureHistoryList getMonitorData(Guid deviceId)
        {
            TemperatureLog.TemperatureHistoryList deviceHistory = _temperatureMonitorList.Find(item => item.DeviceId.Equals(deviceId));

            // Create if there is no monitoring data.
            if(deviceHistory != null)
            {
                return deviceHistory;
            }

            TemperatureLog.TemperatureHistoryList newDeviceHistory = new TemperatureLog.TemperatureHistoryList(deviceId);
            _temperatureMonitorList.Add(newDeviceHistory);

            // The second call finds the entry just added and returns it.
            return getMonitorData(deviceId);
        }

        /// <summary>
        /// Delete monitoring data that is out of range.
        /// </summary>
        private void deleteMonitorData()
        {
            DateTime now = SystemManager.Instance.GetServiceDateTime();
            
            // Remove seconds.
            DateTime deleteDateTime = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, 0);

            // time to be deleted
            deleteDateTime = deleteDateTime.Subtract(new TimeSpan(0, 0, AppConfigManager.Instance.Config.TemperatureMonitorSaveSpanSeconds));

            lock (_lockObj)
            {
                _temperatureMonitorList.ForEach(item => item.DeleteOldDateTime(deleteDateTime));
            }

        }
    }
}
