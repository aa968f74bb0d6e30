/*
 * Keeps per-device brightness history for projectors in memory and persists it through a
 * BrightnessHistoryFileController, behind one shared instance. Add checks the device and the data,
 * then add either merges a reading into the latest entry of the same save interval, appends a new
 * entry, or starts a new day. _brightnessHistoryList holds each device's current-day entries and
 * _pastHistoryList caches earlier days; getTodayHistory and getPastHistory fill these from files
 * on first request. Most reads, saves and cleanup take _lockObj around the shared lists, and Save
 * and RecoveryZeroFile copy the list under the lock before handing it to the file controller.
 * DeleteOldBrightnessHistory moves stale day data into the past cache, then trims and compresses
 * the files.
 */
using TALTEREL.BrightnessLog;
using TALTEREL.ProjectorInformation;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TALTEREL.Controller
{
    public class BrightnessHistoryManager
    {
        /// <summary>
        /// Every file load, save, delete and compression in this class goes through this
        /// controller.
        /// </summary>
        private BrightnessHistoryFileController _fileController = new BrightnessHistoryFileController();
        /// <summary>
        /// Current-day history per device; lookups use Find on DeviceId, so only the first list for
        /// a device is used. Entries from an earlier day are moved out by add and
        /// DeleteOldBrightnessHistory.
        /// </summary>
        private List<BrightnessHistoryList> _brightnessHistoryList = new List<BrightnessHistoryList>();
        /// <summary>
        /// Guards both lists and the file controller calls. C# locks are reentrant, so
        /// getPastHistory taking it again while GetHistory already holds it does not block.
        /// </summary>
        private object _lockObj = new object();
        /// <summary>
        /// Cache of earlier-day history per device, filled by getPastHistory up to
        /// PastHistoryMaxCount devices. For a device not cached here, add and
        /// DeleteOldBrightnessHistory drop the moved-out entries from memory instead of keeping
        /// them.
        /// </summary>
        private List<BrightnessHistoryList> _pastHistoryList = new List<BrightnessHistoryList>();

        #region 定数

        /// <summary> 輝度ヒストリー(当日ヒストリー)保存時にヒストリー全体を Load & Save 数の初期値 </summary>
        public const bool DEFAULT_INITIAL_LOAD_HISTORY = true;

        /// <summary> 輝度ヒストリー保存日数 の初期値 </summary>
        public const int DEFAULT_BRIGHTNESS_HISTORY_MAX_SAVE_DAYS = 30;

        /// <summary> 輝度ヒストリー保存時間間隔(秒数) の初期値 </summary>
        public const int DEFAULT_BRIGHTNESS_HISTORY_SAVE_INTERVAL_SECONDS = 5 * 60;

        #endregion

        #region プロパティ

        /// <summary>
        /// Returns the instance created by the static field initializer at the end of the class.
        /// </summary>
        public static BrightnessHistoryManager Instance
        {
            get
            {
                return _instance;
            }
        }
        
        /// <summary>
        /// Forwarded straight to the file controller; this class never reads it itself.
        /// </summary>
        public bool StopServiceFlag
        {
            get { return _fileController.StopServiceFlag; }
            set { _fileController.StopServiceFlag = value; }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// ロード
        /// </summary>
        /// <returns></returns>
        public ErrorId Load()
        {
            // Replaces the whole current-day list without taking _lockObj. A null result from the
            // file controller becomes an empty list, so later Find calls never see null.
            _brightnessHistoryList = _fileController.Load();
            if (_brightnessHistoryList == null)
            {
                _brightnessHistoryList = new List<BrightnessHistoryList>();
            }

            // The outcome of the load is not reported; this returns ErrorId.None in every case.
            return ErrorId.None;
        }

        /// <summary>
        /// セーブ
        /// </summary>
        /// <returns></returns>
        public ErrorId Save()
        {
            List<BrightnessHistoryList> historyList = null;
            lock (_lockObj)
            {
                // Copies only the outer list under the lock so the file write runs outside it; the
                // BrightnessHistoryList objects are still shared with the live list.
                historyList = new List<BrightnessHistoryList>(_brightnessHistoryList);
            }
            return _fileController.Save(historyList);
        }
        /// <summary>
        /// 保存周期ごと
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="saveDateTime"></param>
        /// <returns></returns>
        public ErrorId Save(Guid deviceId, DateTime saveDateTime)
        {
            BrightnessHistoryList history = null;
            lock (_lockObj)
            {
                // May load this device's day from file and cache it, so even the first periodic
                // save for a device sees entries persisted earlier.
                history = getTodayHistory(deviceId);

                // A device with no entries writes nothing and reports success.
                if (!history.IsExistsHistory)
                {
                    return ErrorId.None;
                }

                // The write stays inside the lock, so add cannot change this device's entries
                // while they are being saved.
                return _fileController.Save(history, saveDateTime);
            }
        }

        /// <summary>
        /// ゼロ化したファイルを回復する
        /// </summary>
        /// <returns></returns>
        public int RecoveryZeroFile()
        {
            List<BrightnessHistoryList> historyList = null;
            lock (_lockObj)
            {
                // Same snapshot approach as Save: the list is copied under the lock and recovery
                // runs outside it.
                historyList = new List<BrightnessHistoryList>(_brightnessHistoryList);
            }
            return _fileController.RecoveryZeroFile( historyList );
        }

        #endregion

        #region パブリックメソッド

        /// <summary>
        /// 今日のヒストリーリストを取得する
        /// </summary>
        /// <param name="deviceId"></param>
        /// <returns>ヒストリーがない場合はIsExistsHistory=false</returns>
        public BrightnessHistoryList GetFirstHistory(Guid deviceId)
        {
            BrightnessHistoryList history = null;
            lock (_lockObj)
            {
                // Returns the live cached object, not a copy, so the caller sees later additions
                // and any change it makes reaches the cache.
                history = getTodayHistory(deviceId);
            }
            return history;
        }

        /// <summary>
        /// 今日のヒストリーを取得する
        /// </summary>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        public BrightnessHistoryList GetTodayHistory(Guid deviceId)
        {
            // Unlike GetFirstHistory, the caller gets a new list holding the same entry objects,
            // so adding or removing entries does not touch the cache.
            BrightnessHistoryList historyList = new BrightnessHistoryList( deviceId);
            lock (_lockObj)
            {
                BrightnessHistoryList todayHistory =  getTodayHistory(deviceId);
                historyList.BrightnessList.AddRange( todayHistory.BrightnessList );
            }
            return historyList;
        }

        /// <summary>
        /// ヒストリーを取得する(過去ヒストリー + 今日のヒストリー)
        /// </summary>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        public BrightnessHistoryList GetHistory(Guid deviceId)
        {
            BrightnessHistoryList historyList = new BrightnessHistoryList(deviceId);

            lock (_lockObj)
            {
                BrightnessHistoryList todayHistory = getTodayHistory(deviceId);
                historyList.BrightnessList.AddRange(todayHistory.BrightnessList);

                // Reference date for the past lookup: the time of the newest current-day entry, or
                // now when the device has none.
                DateTime today = DateTime.Now;
                if (todayHistory.IsExistsHistory)
                {
                    today = todayHistory.BrightnessList[todayHistory.BrightnessList.Count - 1].SaveDateTime;
                }

                BrightnessHistoryList pastHistory = getPastHistory(deviceId, today);
                // Past entries go in front of today's, so the result lists earlier days first.
                historyList.BrightnessList.InsertRange(0, pastHistory.BrightnessList);
            }

            return historyList;
        }

        /// <summary>
        /// 過去のメンテナンスログを取得する
        /// </summary>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        public List<string> GetPastMaintenanceLog(Guid deviceId, bool periodSpecFlag = false)
        {
            List<string> logList = null;

            lock (_lockObj)
            {
                // Read from the file controller on every call; periodSpecFlag is passed through
                // unchanged.
                logList = _fileController.LoadPastMaintenanceLog(deviceId, periodSpecFlag);

                BrightnessHistoryList todayHistory = getTodayHistory(deviceId);
                // While DateAllHistory is still DateTime.MinValue, this branch runs; setting it to
                // now means the maximum brightness log is updated only once per cached current-day
                // object.
                if (todayHistory.DateAllHistory == DateTime.MinValue)
                {
                    todayHistory.DateAllHistory = DateTime.Now;

                    // 最大輝度メンテナンスログを更新
                    if (logList.Count > 0)
                    {
                        SystemManager.Instance.SetMaximumBrightnessLog(deviceId, logList);
                    }
                }
            }

            // US対応
            SystemManager.Instance.ConvertUSLog(ref logList);

            return logList;
        }

        /// <summary>
        /// ヒストリー追加
        /// </summary>
        /// <param name="deviceInfo"></param>
        /// <param name="saveDateTime"></param>
        /// <param name="brightnessData"></param>
        /// <returns></returns>
        public ErrorId Add(DeviceInfoBase deviceInfo, DateTime saveDateTime, List<ProjectorInternalData> brightnessData)
        {
            // セーブ可能なデバイスならセーブ準備
            ErrorId err = checkSave(deviceInfo);
            // A null or disconnected device is rejected before the brightness data is examined.
            if (err != ErrorId.None)
            {
                return err;
            }

            // 輝度データ
            if ((brightnessData == null) || 
                ( brightnessData.Count <= 0) ||
                !brightnessData.Exists( ( item) => item.Id == ModelInformation.InternalDataId.PresetMemory156 && item.IsValueValid))
            {
                // The data must contain a valid PresetMemory156 item; null, empty lists, and lists
                // without one are refused with InvalidBrightnessValue.
                return ErrorId.InvalidBrightnessValue;
            }

            // セーブ
            add(ref _brightnessHistoryList, deviceInfo, saveDateTime, brightnessData, AppConfigManager.Instance.Config.BrightnessHistorySaveIntervalSeconds);

            // add logs its own failures as Failed, but that result is not passed on; once the
            // checks pass this returns ErrorId.None.
            return ErrorId.None;
        }

        /// <summary>
        /// ヒストリー削除
        /// </summary>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        public ErrorId Clear(Guid deviceId)
        {
            ErrorId err = ErrorId.None;

            lock (_lockObj)
            {
                // The device is removed from both in-memory lists, so the next read for it goes
                // back to the files that the following Delete clears.
                BrightnessHistoryList pastHistory = _pastHistoryList.Find( item => item.DeviceId.Equals(deviceId));
                if (pastHistory != null)
                {
                    _pastHistoryList.RemoveAll(item => item.DeviceId.Equals(deviceId));
                }

                BrightnessHistoryList todayHistory = _brightnessHistoryList.Find(item => item.DeviceId.Equals(deviceId));
                if (todayHistory != null)
                {
                    _brightnessHistoryList.RemoveAll(item => item.DeviceId.Equals(deviceId));
                }
            }

            // The file delete takes the lock again separately, so another thread may run between
            // the memory clear and the file delete.
            lock (_lockObj)
            {
                // ファイル
                err = _fileController.Delete(deviceId);
            }

            return err;
        }

        /// <summary>
        /// 古い日付のデータを削除する
        /// </summary>
        /// <returns></returns>
        public ErrorId DeleteOldBrightnessHistory()
        {
            ErrorId err = ErrorId.None;
            // Example: a BrightnessHistoryMaxSaveDays of 30 gives a 30-day span, used both for the
            // cached past entries and for the files.
            TimeSpan deleteTimeSpan = new TimeSpan( AppConfigManager.Instance.Config.BrightnessHistoryMaxSaveDays, 0, 0, 0);

            lock (_lockObj)
            {
                // 過去リストを更新
                for (int i = 0; i < _pastHistoryList.Count; i++)
                {
                    // Each cached past list trims its own entries older than the span.
                    _pastHistoryList[i].DeleteOldDate(deleteTimeSpan);
                }

                // 当日ヒストリーを更新
                DateTime now = DateTime.Now;
                for (int i = 0; i < _brightnessHistoryList.Count; i++)
                {
                    BrightnessHistoryList deviceHistory = _brightnessHistoryList[i];
                    if (deviceHistory != null)
                    {
                        if (deviceHistory.IsExistsHistory)
                        {
                            // 当日以外のデータが残っている場合は過去に移動する
                            if (deviceHistory.BrightnessList[deviceHistory.BrightnessList.Count - 1].SaveDateTime.Date != now.Date)
                            {
                                // Only a device already in the past cache keeps these entries in
                                // memory; otherwise the clear below drops them from memory and
                                // they remain only in the files.
                                BrightnessHistoryList pastHistory = _pastHistoryList.Find(item => item.DeviceId.Equals(deviceHistory.DeviceId));
                                if (pastHistory != null)
                                {
                                    pastHistory.BrightnessList.AddRange(deviceHistory.BrightnessList);
                                }

                                deviceHistory.BrightnessList.Clear();
                            }
                        }
                    }
                }
            }

            // Files are trimmed with the same span as the cache, in a separate lock acquisition.
            lock (_lockObj)
            {
                // ファイルから古い日付のヒストリーを削除する
                err = _fileController.Delete(deleteTimeSpan);
            }

            // ヒストリーを圧縮する
            lock (_lockObj)
            {
                // Compression runs after deletion, in its own lock, and is controlled by the
                // SaveHistoryCompress setting.
                _fileController.CompressHistory(AppConfigManager.Instance.Config.SaveHistoryCompress);
            }
            return err;
        }

        #endregion

        #region プライベートメソッド

        /// <summary>
        /// save前確認
        /// </summary>
        /// <param name="deviceInfo"></param>
        /// <returns></returns>
        private ErrorId checkSave(DeviceInfoBase deviceInfo)
        {
            // A null device returns InvalidArgument and any status other than Connected returns
            // PJ_DisConnect.
            if (deviceInfo == null)
            {
                return ErrorId.InvalidArgument;
            }

            if (deviceInfo.Status.ConnectStatus != ProjectorConnectStatus.Connected)
            {
                return ErrorId.PJ_DisConnect;
            }

            return ErrorId.None;
        }

        /// <summary>
        /// 輝度ヒストリー追加
        /// </summary>
        /// <param name="brightnessList"></param>
        /// <param name="deviceInfo"></param>
        /// <param name="saveDateTime"></param>
        /// <param name="brightnessData"></param>
        /// <returns></returns>
        private ErrorId add(ref List<BrightnessHistoryList> brightnessList, DeviceInfoBase deviceInfo, DateTime saveDateTime, List<ProjectorInternalData> brightnessData, int saveIntervalSeconds)
        {
            ErrorId err = ErrorId.None;
            // The entry is built before the lock is taken; below, it is either stored as a new
            // entry or merged into the last one.
            BrightnessHistory current = new BrightnessHistory(saveDateTime, brightnessData);

            lock (_lockObj)
            {
                try
                {
                    // 輝度ヒストリー状態に対して
                    BrightnessHistoryList deviceHistory = brightnessList.Find(item => item.DeviceId.Equals(deviceInfo.Id));
                    // For a device not yet in the list, a new list holding only this entry is
                    // created, without reading the files.
                    if (deviceHistory == null)
                    {
                        // デバイスに対するログがまだなければ新規追加
                        BrightnessHistoryList history = new BrightnessHistoryList(deviceInfo.Id, current);
                        brightnessList.Add(history);
                    }
                    else
                    {
                        // ヒストリーが存在しない場合は新規追加
                        if (!deviceHistory.IsExistsHistory)
                        {
                            // The device has a list but no entries, so the reading starts it.
                            deviceHistory.Add(current);
                        }
                        else
                        {
                            // 既存ヒストリーに対して
                            BrightnessHistory last = deviceHistory.GetLastHistory();
                            // A reading from a later calendar day replaces the whole in-memory
                            // list, so this list only ever holds one day's entries. Readings from
                            // earlier days go to the past cache when that device is cached there.
                            // Before the clear, the new entry takes its maximum brightness from
                            // the last entry of the previous day.
                            if (last.SaveDateTime.Date < saveDateTime.Date)
                            {
                                // 日付が変わった場合は前回データから最大輝度を更新する
                                int yMax = deviceInfo.MaximumBrightness.GetValueOrDefault();
                                current.UpdateYMax(last);

                                BrightnessHistoryList pastHistory = _pastHistoryList.Find(item => item.DeviceId.Equals(deviceInfo.Id));
                                if (pastHistory != null)
                                {
                                    pastHistory.BrightnessList.AddRange(deviceHistory.BrightnessList);
                                }

                                // 古い日付エリアを全て消す
                                deviceHistory.BrightnessList.Clear();

                                // 新規日付を追加する
                                deviceHistory.Add(current);
                            }
                            else
                            {
                                // 最終ヒストリーの時間と最新データの時間を
                                // saveIntervalSeconds 単位の区間で比較する
                                TimeSpan lastTimeSpan = last.SaveDateTime.TimeOfDay;
                                TimeSpan saveTimeSpan = saveDateTime.TimeOfDay;

                                // Despite the names, lastTimeSpanInterval is the new reading's
                                // bucket and currentTimeSpanInterval is the last entry's; each is
                                // seconds since midnight divided by the interval and floored.
                                // Example with 300: last at 10:02:00 gives 36120/300 = 120; a
                                // reading at 10:04:59 gives 120 and merges, one at 10:05:00 gives
                                // 121 and is appended.
                                int lastTimeSpanInterval = (int)Math.Floor(saveTimeSpan.TotalSeconds / saveIntervalSeconds);
                                int currentTimeSpanInterval = (int)Math.Floor(lastTimeSpan.TotalSeconds / saveIntervalSeconds);
                                // A bucket at or below the last one merges, so a same-day reading
                                // that arrives out of order is folded into the last entry. This
                                // branch also receives readings dated before the last entry, and
                                // only their time of day is compared.
                                if ((lastTimeSpanInterval) <= currentTimeSpanInterval)
                                {
                                    // マージ
                                    last.Merge(current);
                                }
                                else
                                {
                                    // 新規追加   
                                    int yMax = deviceInfo.MaximumBrightness.GetValueOrDefault();
                                    // A new interval starts an entry that takes its maximum
                                    // brightness from the previous entry, as on a day change.
                                    current.UpdateYMax(last);
                                    deviceHistory.Add(current);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception while updating the lists is logged through SystemManager and
                    // becomes ErrorId.Failed; changes made before the exception are not undone.
                    SystemManager.Instance.DebugLog("AddBrightnessHistory Error:" + ex.ToString());
                    err = ErrorId.Failed;
                }
            }

            return err;
        }

        /// <summary>
        /// 今日の履歴リストを取得する
        /// </summary>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        private BrightnessHistoryList getTodayHistory(Guid deviceId)
        {
            // 既存ヒストリーの中から検索
            BrightnessHistoryList findHisotry = _brightnessHistoryList.Find(item => item.DeviceId.Equals(deviceId));

            // Callers hold _lockObj, because this may add to _brightnessHistoryList.
            if (findHisotry == null)
            {
                // ヒストリーが無ければファイルから読み込み
                findHisotry = _fileController.Load(deviceId, 1, DateTime.Now);
                // The 1 and DateTime.Now are passed through to the file controller; a null result
                // becomes an empty list for the device.
                if (findHisotry == null)
                {
                    findHisotry = new BrightnessHistoryList(deviceId);
                }
                // Even an empty list is cached, so later calls for this device do not read the
                // file again until Clear removes it.
                _brightnessHistoryList.Add(findHisotry);
            }

            return findHisotry;
        }

        /// <summary>
        /// 過去ヒストリーの取得
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="now"></param>
        /// <returns></returns>
        private BrightnessHistoryList getPastHistory(Guid deviceId, DateTime now)
        {
            // The cache is checked before the lock is taken; GetHistory, the only caller, already
            // holds it.
            BrightnessHistoryList findHisotry = _pastHistoryList.Find(item => item.DeviceId.Equals(deviceId));
            if (findHisotry == null)
            {
                lock (_lockObj)
                {
                    findHisotry = _fileController.Load(deviceId, 2, now);
                    // A result with entries is cached only while fewer than PastHistoryMaxCount
                    // devices are cached; otherwise it is returned uncached and read again on the
                    // next request. Empty results are never cached.
                    if (findHisotry.IsExistsHistory &&
                        _pastHistoryList.Count < AppConfigManager.Instance.Config.PastHistoryMaxCount)
                    {
                        _pastHistoryList.Add(findHisotry);
                    }
                }
            }

            return findHisotry;
        }

        #endregion

        #region シングルトン

        /// <summary>
        /// Created by the static initializer when the class is first used, and returned by
        /// Instance.
        /// </summary>
        private static BrightnessHistoryManager _instance = new BrightnessHistoryManager();

        #endregion
    }
}
