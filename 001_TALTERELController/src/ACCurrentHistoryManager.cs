/*
 * Keeps a process-wide, per-device cache of AC current readings, split into today's readings and
 * older ones, and moves data between that cache and the file controller that stores it. Readings
 * come in through Add, which sorts them into fixed time-of-day buckets so that readings in the
 * same bucket merge into one entry. Today's list for a device is loaded from file on first access
 * and then kept in memory. Past readings are loaded on demand and cached only up to a configured
 * device count. One lock object guards both caches and most file controller calls, and the save
 * methods copy lists under it so that file writes run outside it.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using TALTEREL.ACCurrentLog;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.Controller
{
    /// <summary>
    /// AC電流履歴管理クラス
    /// </summary>
    public class ACCurrentHistoryManager
    {
        /// <summary>
        /// Default values that match configuration settings; the methods below read the configured
        /// values from AppConfigManager rather than these constants.
        /// </summary>
        public const bool DEFAULT_INITIAL_LOAD_HISTORY = true;
        public const int DEFAULT_ACCURRENT_HISTORY_MAX_SAVE_DAYS = 30;
        public const int DEFAULT_ACCURRENT_HISTORY_SAVE_INTERVAL_SECONDS = 300;

        /// <summary>
        /// Created eagerly when the type is first used, so every caller shares the same caches and
        /// lock.
        /// </summary>
        private static ACCurrentHistoryManager _instance = new ACCurrentHistoryManager();
        public static ACCurrentHistoryManager Instance
        {
            get { return _instance; }
        }

        private ACCurrentHistoryFileController _fileController = new ACCurrentHistoryFileController();
        /// <summary>
        /// Today's readings, one list per device; filled by Add and by getTodayHistory, and saved
        /// by the Save overloads.
        /// </summary>
        private List<ACCurrentHistoryList> _acCurrentHistoryList = new List<ACCurrentHistoryList>();
        /// <summary>
        /// Guards both caches; the lowercase helpers getTodayHistory and getPastHistory expect the
        /// caller to hold it already.
        /// </summary>
        private object _lockObj = new object();
        /// <summary>
        /// Readings from earlier days, one list per device, capped at the configured
        /// PastHistoryMaxCount entries by getPastHistory.
        /// </summary>
        private List<ACCurrentHistoryList> _pastHistoryList = new List<ACCurrentHistoryList>();
        public bool StopServiceFlag
        {
            get { return _fileController.StopServiceFlag; }
            set { _fileController.StopServiceFlag = value; }
        }

        /// <summary>
        /// Replaces today's cache with what the file controller loads, and turns a null result into
        /// an empty list so that later Find calls have a list to search.
        /// </summary>
        public ErrorId Load()
        {
            _acCurrentHistoryList = _fileController.Load();
            if (_acCurrentHistoryList == null)
            {
                _acCurrentHistoryList = new List<ACCurrentHistoryList>();
            }
            return ErrorId.Success;
        }
        /// <summary>
        /// Writes every device's cached list and returns the file controller's result.
        /// </summary>
        public ErrorId Save()
        {
            List<ACCurrentHistoryList> list = null;
            lock (_lockObj)
            {
                // Copies the outer and inner lists under the lock so the file write can run
                // without holding it.
                list = new List<ACCurrentHistoryList>();
                foreach (ACCurrentHistoryList his in _acCurrentHistoryList)
                {
                    list.Add(copyHistory(his));
                }
            }
            return _fileController.Save(list);
        }
        /// <summary>
        /// Writes only the given device's list for today, loading it from file first if it is not
        /// cached, and returns Success without writing when that list has no readings.
        /// </summary>
        public ErrorId Save(Guid deviceId, DateTime saveDateTime)
        {
            ACCurrentHistoryList list = null;
            lock (_lockObj)
            {
                list = copyHistory(getTodayHistory(deviceId));
            }
            if (!list.IsExistsHistory)
            {
                return ErrorId.Success ;
            }
            return _fileController.Save(list, saveDateTime);
        }
        /// <summary>
        /// Copies only the outer list under the lock; the per-device lists it holds are the same
        /// objects as in the cache.
        /// </summary>
        public int RecoveryZeroFile()
        {
            List<ACCurrentHistoryList> list = null;
            lock (_lockObj)
            {
                list = new List<ACCurrentHistoryList>(_acCurrentHistoryList);
            }

            return _fileController.RecoveryZeroFile(list);
        }
        /// <summary>
        /// Returns the cached list object itself, unlike GetTodayHistory, so the caller sees later
        /// additions made by Add.
        /// </summary>
        public ACCurrentHistoryList GetFirstHistory(Guid deviceId)
        {
            ACCurrentHistoryList todayHis = null;
            lock (_lockObj)
            {
                todayHis = getTodayHistory(deviceId);
            }
            return todayHis;
        }
        /// <summary>
        /// Returns a new list that holds today's readings for the device, so later additions to the
        /// cache do not show up in it.
        /// </summary>
        public ACCurrentHistoryList GetTodayHistory(Guid deviceId)
        {
            ACCurrentHistoryList resultHis = new ACCurrentHistoryList(deviceId);
            lock (_lockObj)
            {
                ACCurrentHistoryList todayHis = getTodayHistory(deviceId);
                resultHis.ACCurrentList.AddRange(todayHis.ACCurrentList);
            }
            return resultHis;
        }
        /// <summary>
        /// Builds one list with past readings first, followed by today's readings.
        /// </summary>
        public ACCurrentHistoryList GetHistory(Guid deviceId)
        {
            ACCurrentHistoryList resultHis = new ACCurrentHistoryList(deviceId);
            lock (_lockObj)
            {
                ACCurrentHistoryList todayHis = getTodayHistory(deviceId);
                resultHis.ACCurrentList.AddRange(todayHis.ACCurrentList);

                
                // The past range is anchored on the time of today's last reading, or on the
                // current time when there is none.
                DateTime now = DateTime.Now;
                if (todayHis.IsExistsHistory)
                {
                    now = todayHis.ACCurrentList[todayHis.ACCurrentList.Count - 1].SaveDateTime;
                }

                ACCurrentHistoryList pastHis = getPastHistory(deviceId, now);
                // Inserting at index 0 puts the past readings ahead of today's, which were added
                // first.
                resultHis.ACCurrentList.InsertRange(0, pastHis.ACCurrentList);

            }
            return resultHis;
        }
        public List<string> GetPastMaintenanceLog(Guid deviceId,bool periodSpecFlag=false)
        {
            List<string> result = null;
            lock (_lockObj)
            {
                // Loads under the lock, then passes the list by reference to ConvertUSLog outside
                // the lock, so that call can replace it.
                result = _fileController.LoadPastMaintenanceLog(deviceId, periodSpecFlag);
            }
            SystemManager.Instance.ConvertUSLog(ref result);
            return result;
        }
        /// <summary>
        /// 履歴をAdd
        /// </summary>
        public ErrorId Add(DeviceInfoBase deviceInfo, DateTime saveDateTime, ProjectorInternalData acCurrentData)
        {
            // A null device is checked first, then the connection status, and only then the
            // reading itself.
            ErrorId err = checkSave(deviceInfo);
            if (err != ErrorId.Success)
            {
                return err;
            }
            if (acCurrentData == null || !acCurrentData.IsValueValid)
            {
                return ErrorId.GetACCurrentHistory_InvalidValue;
            }

            // The configured interval decides which readings merge into one entry; see the bucket
            // rule in add.
            add(ref _acCurrentHistoryList, deviceInfo, saveDateTime, acCurrentData, AppConfigManager.Instance.Config.AcCurrentHistorySaveIntervalSeconds);
            return ErrorId.Success ;
        }

        /// <summary>
        /// 履歴削除
        /// </summary>
        public ErrorId Clear(Guid deviceId)
        {
            ErrorId result = ErrorId.Success;
            lock (_lockObj)
            {
                ACCurrentHistoryList list = _pastHistoryList.Find(item => { return item.DeviceId.Equals(deviceId); });
                if (list != null)
                {
                    _pastHistoryList.RemoveAll(item => { return item.DeviceId.Equals(deviceId); });
                }
                ACCurrentHistoryList todayList = _acCurrentHistoryList.Find(item => { return item.DeviceId.Equals(deviceId); });
                if (todayList != null)
                {
                    _acCurrentHistoryList.RemoveAll(item => { return item.DeviceId.Equals(deviceId); });
                }
            }
            lock (_lockObj)
            {
                result = _fileController.Delete(deviceId);
            }
            return result;
        }
        /// <summary>
        /// 履歴削除
        /// </summary>
        public ErrorId DeleteOldACCurrentHistory()
        {
            ErrorId result = ErrorId.Success;

            // Retention span in whole days from configuration, used for both memory and file
            // pruning.
            TimeSpan compareSpan = new TimeSpan(AppConfigManager.Instance.Config.AcCurrentHistoryMaxSaveDays, 0, 0, 0);
            lock (_lockObj)
            {
                for (int i = 0; i < _pastHistoryList.Count; i++)
                {
                    // Each cached past list removes its own entries that are older than the span.
                    _pastHistoryList[i].DeleteOldDate(compareSpan);
                }
                DateTime now = DateTime.Now;
                for (int i = 0; i < _acCurrentHistoryList.Count; i++)
                {
                    ACCurrentHistoryList deviceHistory = _acCurrentHistoryList[i];
                    if (deviceHistory != null && deviceHistory.IsExistsHistory)
                    {
                        //日が違ったら移動
                        if (deviceHistory.ACCurrentList[deviceHistory.ACCurrentList.Count - 1].SaveDateTime.Date != now.Date)
                        {
                            // Readings move to the past cache only if that device is already
                            // cached there; otherwise they are only cleared from memory.
                            ACCurrentHistoryList addPast = _pastHistoryList.Find(item => { return item.DeviceId.Equals(deviceHistory.DeviceId); });
                            if (addPast != null)
                            {
                                addPast.ACCurrentList.AddRange(deviceHistory.ACCurrentList);
                            }
                            deviceHistory.ACCurrentList.Clear();
                        }
                    }
                }
            }
            lock (_lockObj)
            {
                // File pruning uses the same span as the in-memory pruning above.
                result = _fileController.Delete(compareSpan);
            }
            lock (_lockObj)
            {
                // Runs after deletion, so only files that survive pruning are compressed.
                _fileController.CompressHistory(AppConfigManager.Instance.Config.SaveHistoryCompress);
            }
            return result;
        }

        private ErrorId checkSave(DeviceInfoBase deviceInfo)
        {
            if (deviceInfo == null)
            {
                return ErrorId.SaveACCurrentHistoryParameterError;
            }
            // Any status other than connected is rejected, so readings are not recorded for
            // unreachable devices.
            if (deviceInfo.Status.ConnectStatus != ProjectorConnectStatus.Conncted)
            {
                return ErrorId.GetACCurrentHistory_DisConnected;
            }
            return ErrorId.Success;
        }
        /// <summary>
        /// Takes the list by ref but only changes it in place. Any exception is logged and turned
        /// into AddACCurrentHistoryError.
        /// </summary>
        private ErrorId add(ref List<ACCurrentHistoryList> acCurrentList, DeviceInfoBase deviceInfo, DateTime saveDateTime, ProjectorInternalData acCurrentData, int saveIntervalSeconds)
        {
            ErrorId err = ErrorId.Success;
            ACCurrentHistory addData = new ACCurrentHistory(saveDateTime, acCurrentData);
            lock (_lockObj)
            {
                try
                {
                    ACCurrentHistoryList devHistory;
                    devHistory = acCurrentList.Find(item => { return item.DeviceId.Equals(deviceInfo.Id); });

                    // The first reading for an unknown device creates its list; a device with an
                    // empty list just gets the reading appended.
                    if (devHistory == null)
                    {
                        ACCurrentHistoryList hisList = new ACCurrentHistoryList(deviceInfo.Id, addData);
                        acCurrentList.Add(hisList);
                    }
                    else if (!devHistory.IsExistsHistory)
                    {
                        devHistory.Add(addData);
                    }
                    else
                    {
                        ACCurrentHistory lastHistory = devHistory.GetLastHistory();
                        // The first reading of a new day moves the cached readings of the
                        // previous day to the past cache when that device is cached there, and
                        // starts a fresh list.
                        if (lastHistory.SaveDateTime.Date < saveDateTime.Date)
                        {//前日の履歴をクリア=>翌日から新たに
                            ACCurrentHistoryList addPast = _pastHistoryList.Find(item => { return item.DeviceId.Equals(deviceInfo.Id); });
                            if (addPast != null)
                            {
                                addPast.ACCurrentList.AddRange(devHistory.ACCurrentList);
                            }
                            devHistory.ACCurrentList.Clear();
                            devHistory.Add(addData);
                            return ErrorId.Success;
                        }
                        // Only the time of day is compared here, because the date check above has
                        // already dealt with a later date.
                        TimeSpan before = lastHistory.SaveDateTime.TimeOfDay;
                        TimeSpan after = saveDateTime.TimeOfDay;
                        // Bucket index is seconds since midnight divided by the interval. With 300
                        // s, 10:02:00 gives 37320/300 = 124 and 10:04:59 gives 124, so the two
                        // merge, while 10:05:00 gives 125 and is appended.
                        int inserv = (int)Math.Floor(after.TotalSeconds / saveIntervalSeconds);
                        int interv = (int)Math.Floor(before.TotalSeconds / saveIntervalSeconds);
                        if (inserv <= interv)
                        {//保存間隔が保存間隔秒数未満だったら、直前データをマージ
                            lastHistory.Merge(addData);
                        }
                        else
                        {//保存間隔が保存間隔秒数以上だったら、直前データを残して、新しいデータを追加
                            devHistory.Add(addData);
                        }
                    }
                }
                catch (Exception ex)
                {
                    SystemManager.Instance.DebugLog("Add ACCurrentHistory Error:" + ex.ToString());
                    err = ErrorId.AddACCurrentHistoryError;
                }
            }

            return err;
        }
        #region 非公開処理
        /// <summary>
        /// Returns null for null input; otherwise a new list for the same device that holds the
        /// same reading objects.
        /// </summary>
        private ACCurrentHistoryList copyHistory(ACCurrentHistoryList his)
        {
            if (his == null)
            {
                return null;
            }
            ACCurrentHistoryList copy = new ACCurrentHistoryList(his.DeviceId);
            copy.ACCurrentList.AddRange(his.ACCurrentList);
            return copy;
        }
        /// <summary>
        /// Takes the cache first, then the file controller with the current time, then a new empty
        /// list. Whatever it finds is cached, so the next call for the device does not reload.
        /// </summary>
        public ACCurrentHistoryList getTodayHistory(Guid deviceId)
        {
            ACCurrentHistoryList result = _acCurrentHistoryList.Find(item => { return item.DeviceId.Equals(deviceId); });
            if (result == null)
            {
                result = _fileController.Load(deviceId, 1, DateTime.Now);
                if (result == null)
                {
                    result = new ACCurrentHistoryList(deviceId);
                }
                _acCurrentHistoryList.Add(result);
            }
            return result;
        }
        private ACCurrentHistoryList getPastHistory(Guid deviceId,DateTime now)
        {
            // The lock re-enters safely because Monitor locks in C# are reentrant for the thread
            // that holds them.
            ACCurrentHistoryList resultHis = _pastHistoryList.Find(item => { return item.DeviceId.Equals(deviceId); });
            if (resultHis == null)
            {
                lock (_lockObj)
                {
                    resultHis = _fileController.Load(deviceId, 2, now );
                    // Only lists with readings are cached, and only while the cache is below the
                    // configured limit; others are returned but reloaded on the next call.
                    if(resultHis.IsExistsHistory && _pastHistoryList.Count < AppConfigManager.Instance.Config.PastHistoryMaxCount)
                    {
                        _pastHistoryList.Add(resultHis);
                    }
                }
            }
            return resultHis;
        }
        #endregion
    }
}
