/// <summary>
/// ファイル概要: FanInfo履歴管理
/// </summary>
using System;
using System.Collections.Generic;
using TALTEREL.ProjectorInformation;
using TALTEREL.FanInfoLog;

namespace TALTEREL.Controller
{
    /// <summary>
    /// FanInfo履歴管理
    /// </summary>
    public class FanInfoHistoryManager
    {
        #region 定数定義

        public const bool DEFAULT_INITIAL_LOAD_HISTORY = true;

        public const int DEFAULT_FANINFO_HISTORY_MAX_SAVE_DAYS = 30;

        /// <summary>
        /// With a 1800-second interval a day splits into 48 slots of 30 minutes each; add merges
        /// readings that fall into the same slot and appends one when a new slot starts.
        /// </summary>
        public const int DEFAULT_FANINFO_HISTORY_SAVE_INTERVAL_SECONDS = 1800;

        #endregion


        #region フィールド定義

        /// <summary>
        /// 処理コントローラ
        /// </summary>
        private FanInfoHistoryFileController _fileController =
            new FanInfoHistoryFileController();

        /// <summary>
        /// Fan情報履歴情報
        /// </summary>
        private List<FanInfoHistoryList> _fanInfoHistoryList = new List<FanInfoHistoryList>();

        /// <summary>
        /// ロックオブジェクト
        /// </summary>
        private object _lockObj = new object();

        /// <summary>
        /// 過去の日時のFan情報履歴情報
        /// (_lockObjでロックしてから使用すること)
        /// </summary>
        private List<FanInfoHistoryList> _pastHistoryList = new List<FanInfoHistoryList>();

        #endregion


        #region インスタンス

        /// <summary>
        /// One instance is created with the class, and every caller goes through it, so all callers
        /// share the same lists, lock and file controller.
        /// </summary>
        private static FanInfoHistoryManager _instance = new FanInfoHistoryManager();
        public static FanInfoHistoryManager Instance
        {
            get
            {
                return _instance;
            }
        }

        #endregion


        #region プロパティ

        /// <summary>
        /// サービス停止フラグ
        /// </summary>
        public bool StopServiceFlag
        {
            // The flag is held only by the file controller; this property forwards both reads and
            // writes to it.
            get { return _fileController.StopServiceFlag; }
            set { _fileController.StopServiceFlag = value; }
        }


        #endregion


        #region パブリック メソッド

        /// <summary>
        /// Fan情報履歴情報を読み込む
        /// </summary>
        public ErrorId Load()
        {
            // ファイル読み込み
            _fanInfoHistoryList = _fileController.Load();

            // The file controller may return null, for example when it has nothing to load; an
            // empty list takes its place so later Find calls on the active list do not fail.
            if (_fanInfoHistoryList == null)
            {
                _fanInfoHistoryList = new List<FanInfoHistoryList>();
            }

            // Returns OK whether or not anything was read from file.
            return ErrorId.OK;
        }

        /// <summary>
        /// Fan情報履歴情報を保存(全体)
        /// </summary>
        public ErrorId Save()
        {
            // !!! この中で時間が掛かる重い処理はしない !!!
            List<FanInfoHistoryList> fanInfoHistoryList = null;
            // Only the outer list is copied. The FanInfoHistoryList entries are the same objects
            // as in the live list, but adding or removing devices after the lock is released does
            // not change what gets written.
            lock (_lockObj)
            {
                // ロックしている間は処理が止まるので、ActiveHistoryのみコピーを渡す
                fanInfoHistoryList = new List<FanInfoHistoryList>(_fanInfoHistoryList);
            }

            // 非ロック中に重い処理
            ErrorId id = _fileController.Save(fanInfoHistoryList);

            return id;
        }

        /// <summary>
        /// Fan情報履歴情報を保存(個別)
        /// </summary>
        public ErrorId Save(Guid deviceId, DateTime saveDateTime)
        {
            // !!! この中で時間が掛かる重い処理はしない !!!
            FanInfoHistoryList deviceHistoryList = null;
            // The entry is copied under the lock, and the file is written outside it. The lock is
            // held only long enough to find or create the device entry and copy its readings.
            lock (_lockObj)
            {
                // 当日ではない場合があるけど、Load前に取ったFan情報かも知れないので
                // 強制的に今日のデータに設定する
                FanInfoHistoryList todayHistory = getTodayHistory(deviceId);
                // A new container is filled with a copy of today's reading list. Add or Clear
                // calls made after the lock is released then do not change which readings are
                // written.
                deviceHistoryList = new FanInfoHistoryList(deviceId);
                // getTodayHistory may load the device from file or create an empty entry and
                // register it in the active list, so even a save can add a device to memory.
                deviceHistoryList.FanInfoList.AddRange(todayHistory.FanInfoList);
            }

            // 保存対象がない場合
            if (deviceHistoryList.IsExistsHistory == false)
            {
                // 正常扱いで返す
                return ErrorId.OK;
            }

            // 非ロック中に重い処理
            ErrorId id = _fileController.Save(deviceHistoryList, saveDateTime);

            // When the device has no readings, the method returns before this point and no file is
            // written for it.
            return id;
        }

        /// <summary>
        /// 不完全な0KB過去日付Projector別日付ファイルの阻止対応
        /// </summary>
        public int RecoveryZeroFile()
        {
            // !!! この中で時間が掛かる重い処理はしない !!!
            List<FanInfoHistoryList> fanInfoHistoryList = null;
            // Uses the same snapshot pattern as the full Save. The returned count comes from the
            // file controller unchanged.
            lock (_lockObj)
            {
                // ロックしている間は処理が止まるので、ActiveHistoryのみコピーを渡す
                fanInfoHistoryList = new List<FanInfoHistoryList>(_fanInfoHistoryList);
            }

            // 非ロック中に重い処理
            return _fileController.RecoveryZeroFile(fanInfoHistoryList);
        }

        /// <summary>
        /// Fan情報履歴管理
        /// FanInfo履歴情報を取得
        /// </summary>
        public FanInfoHistoryList GetTodayHistory(Guid deviceId)
        {
            //返却の入れ物は新規で用いる
            var resultList = new FanInfoHistoryList(deviceId);

            // Readings are copied under the lock so the caller can enumerate the result while Add
            // keeps changing the live list.
            lock (_lockObj)
            {
                FanInfoHistoryList todayHistory = getTodayHistory(deviceId);
                resultList.FanInfoList.AddRange(todayHistory.FanInfoList);
            }

            return resultList;
        }

        /// <summary>
        /// Fan情報履歴情報を取得(初期読み込みを目的とし短縮化)
        /// </summary>
        public FanInfoHistoryList GetFirstHistory(Guid deviceId)
        {
            // Unlike GetTodayHistory, this returns the live active entry itself rather than a
            // copy.
            FanInfoHistoryList deviceHistory = null;
            lock (_lockObj)
            {
                deviceHistory = getTodayHistory(deviceId);
            }
            // The caller receives the object after the lock is released, so reading it can overlap
            // with Add or the day rollover clearing it.
            return deviceHistory;
        }

        /// <summary>
        /// Fan情報履歴情報を取得
        /// </summary>
        public FanInfoHistoryList GetHistory(Guid deviceId)
        {
            //返却の入れ物は新規で用いる
            var result = new FanInfoHistoryList(deviceId);

            // !!! この中で時間が掛かる重い処理はしない !!!
            lock (_lockObj)
            {
                // Today's readings go into the result first. Past readings are then inserted in
                // front of them, so the result runs from the past files through to today.
                FanInfoHistoryList todayHistory = getTodayHistory(deviceId);
                result.FanInfoList.AddRange(todayHistory.FanInfoList);

                // ファイルから過去データを読み込む
                DateTime lastSaveDateTime = DateTime.Now;
                // The past read is anchored on the newest reading held in memory, or on the
                // current time when there is none. For example, if the last reading is at 14:30
                // today, getPastHistory receives 14:30 today.
                if (todayHistory.IsExistsHistory)
                {
                    lastSaveDateTime = todayHistory.FanInfoList[todayHistory.FanInfoList.Count - 1].SaveDateTime;
                }
                // Once the device's past history is cached, this time is not used, because the
                // cached list is returned as it is.
                FanInfoHistoryList pastDeviceHistory = getPastHistory(deviceId, lastSaveDateTime);

                // InsertRange at index 0 keeps the past readings ahead of today's readings.
                result.FanInfoList.InsertRange(0, pastDeviceHistory.FanInfoList);
            }

            return result;
        }

        /// <summary>
        /// メンテナンス時間履歴情報を取得
        /// ファイルから過去データを読み込む
        /// periodSpecFlag: 対象日付以降のファイルを読み込まない
        ///  false: 全部返す
        ///  true: 除外 
        /// </summary>
        public List<string> GetPastMaintenanceLog(Guid deviceId, bool periodSpecFlag = false)
        {
            List<string> retList = null;

            lock (_lockObj)
            {
                // The file read runs under the lock, but the conversion below runs outside it on
                // the returned list.
                retList = _fileController.LoadPastMaintenanceLog(deviceId, periodSpecFlag);
            }
            //内容を書き直す
            SystemManager.Instance.ConvertUSLog(ref retList);

            // ConvertUSLog takes the list by ref, so it may replace the list as well as change its
            // contents.
            return retList;
        }

        /// <summary>
        /// Fan情報履歴情報を追加
        /// </summary>
        public ErrorId Add(DeviceInfoBase deviceInfo, DateTime saveDateTime,
                           List<FanPartsData> fanPartsList)
        {
            // Only a non-null device whose status is CONNECT gets a reading recorded; any other
            // device returns the check's error id.
            ErrorId id = checkSave(deviceInfo);
            if (id != ErrorId.OK)
            {
                return id;
            }

            // Only parts whose IsValueValid is true are kept. For example, if three parts arrive
            // and one is invalid, two are recorded; if none remain, a warning is returned and
            // nothing is stored.
            List<FanPartsData> fanInfoPartsList = getTargetFanInfoPartsDataList(fanPartsList);
            if (fanInfoPartsList == null || fanInfoPartsList.Count <= 0)
            {
                return ErrorId.WARNING_FANINFO_HISTORY;
            }

            // The save interval is read from config on every call, so a changed setting applies
            // from the next reading onward.
            add(ref _fanInfoHistoryList, deviceInfo, saveDateTime, fanInfoPartsList,
                  AppConfigManager.Instance.Config.FanInfoHistorySaveIntervalSeconds);

            return ErrorId.OK;
        }

        /// <summary>
        /// プロジェクターのを履歴情報を初期化
        /// </summary>
        public ErrorId Clear(Guid deviceId)
        {
            ErrorId error = ErrorId.OK;

            // 最終的にはActiveHistoryに追加されるので、過去ログ（リスト）からは
            // このデバイスＩＤのログを削除してしまう
            lock (_lockObj)
            {
                // The device is removed from the past cache and from the active list, so the next
                // read for it starts again from the files.
                FanInfoHistoryList pastHistory = _pastHistoryList.Find
                    (item => item.DeviceId.Equals(deviceId));
                if (pastHistory != null)
                {
                    _pastHistoryList.RemoveAll(item => item.DeviceId.Equals(deviceId));
                }

                FanInfoHistoryList deviceHistory = _fanInfoHistoryList.Find
                    (item => item.DeviceId.Equals(deviceId));
                if (deviceHistory != null)
                {
                    _fanInfoHistoryList.RemoveAll(item => item.DeviceId.Equals(deviceId));
                }
            }

            // ファイルを削除
            lock (_lockObj)
            {
                // Clear returns the result of deleting the device's files; the in-memory removal
                // above has no effect on that result.
                error = _fileController.Delete(deviceId);
            }

            return error;
        }

        public ErrorId DeleteOldFanInfoHistory()
        {
            ErrorId error = ErrorId.OK;
            // The retention period is whole days taken from config; a value of 30 gives a span of
            // 30 days.
            TimeSpan deleteTargetSpan
                = new TimeSpan(AppConfigManager.Instance.Config.FanInfoHistoryMaxSaveDays, 0, 0, 0);

            lock (_lockObj)
            {
                // メモリ上の古い物を削除
                for (int i = 0; i < _pastHistoryList.Count; i++)
                {
                    // Each cached past list drops its own entries older than the span. What counts
                    // as old is decided inside DeleteOldDate.
                    _pastHistoryList[i].DeleteOldDate(deleteTargetSpan);
                }

                // 日付またぎ情報更新チェック
                DateTime now = DateTime.Now;
                // Rolls over the day for every device whose newest reading is not dated today. For
                // example, with a last reading at 23:50 yesterday and a check at 00:10, those
                // readings move to the past cache and the active list for that device is emptied.
                for (int i = 0; i < _fanInfoHistoryList.Count; i++)
                {
                    FanInfoHistoryList deviceHistory = _fanInfoHistoryList[i];
                    if (deviceHistory == null || !deviceHistory.IsExistsHistory)
                    {
                        continue;
                    }

                    // FanInfo履歴情報の中で最新の保存日時を調べる(リストの最後を見る)
                    bool flag = (deviceHistory.FanInfoList[deviceHistory.FanInfoList.Count - 1].SaveDateTime.Date != now.Date);
                    if (flag)
                    {
                        // 該当デバイスが過去データリストにあるか
                        FanInfoHistoryList pastHistory = _pastHistoryList.Find
                            (item => item.DeviceId.Equals(deviceHistory.DeviceId));
                        // When the device has no cached past entry, its previous-day readings are
                        // just cleared from memory.
                        if (pastHistory != null)
                        {
                            // 最終日の履歴を過去ログにコピー
                            pastHistory.FanInfoList.AddRange(deviceHistory.FanInfoList);
                        }

                        // 日付またぎを発見したのでFan情報履歴情報をクリア
                        deviceHistory.FanInfoList.Clear();
                    }
                }
            }

            // Active,Pastの古い物を削除する
            lock (_lockObj)
            {
                // Deletes old active and past files using the same day span that was used for the
                // in-memory lists.
                error = _fileController.Delete(deleteTargetSpan);
            }

            // 全デバイスIDのActiveファイルを、古いファイルがあるかもしれないので検索して
            // 圧縮を行う。圧縮、解凍を両方行うかもしれないので、個別の圧縮処理でロックを掛けずに
            // ここでロックを掛ける
            lock (_lockObj)
            {
                // Compression runs under one lock for the whole pass because it may both compress
                // and decompress files. The setting is read from config on each call.
                _fileController.CompressHistory(AppConfigManager.Instance.Config.SaveHistoryCompress);
            }

            return error;
        }

        #endregion


        #region プライベート メソッド

        /// <summary>
        /// 引数チェック (Save)
        /// </summary>
        /// <param name="deviceInfo">機器情報</param>
        /// <returns>ErrorIDを返却</returns>
        private ErrorId checkSave(DeviceInfoBase deviceInfo)
        {
            // 引数チェック
            if (deviceInfo == null)
            {
                // A null device is rejected before its Status is read.
                return ErrorId.DEVICEINFO_NULL;
            }
            if (deviceInfo.Status.ConnectStatus != ProjectorConnectStatus.CONNECT)
            {
                return ErrorId.WARNING_FANINFO_HISTORY_NOT_CONNECT_DEVICE;
            }

            return ErrorId.OK;
        }

        /// <summary>
        /// Fan情報履歴情報を追加
        /// </summary>
        /// <remarks>ロック中呼び出しすること</remarks>
        private ErrorId add(ref List<FanInfoHistoryList> fanInfoList, DeviceInfoBase deviceInfo,
                            DateTime saveDateTime,
                            List<FanPartsData> fanInfoPartsList, 
                            int saveIntervalSeconds)
        {
            ErrorId id = ErrorId.OK;

            // The reading object is built before the lock, so the locked section does only list
            // work.
            FanInfoHistory fanInfo
                = new FanInfoHistory(saveDateTime, fanInfoPartsList);

            // Monitor locks are re-entrant, so a caller that already holds _lockObj can call this
            // without deadlock.
            lock (_lockObj)
            {
                try
                {
                    // 機器の履歴情報を探す
                    FanInfoHistoryList history = fanInfoList.Find
                        (item => item.DeviceId.Equals(deviceInfo.Id));

                    // There are three cases: the device is not yet in the list, it is in the list
                    // with no readings, or it already has readings and the date or slot decides
                    // what happens.
                    if (history == null)
                    {
                        // Fan情報履歴情報に機器が見つからない場合は、機器を追加する。
                        FanInfoHistoryList deviceHistory
                            = new FanInfoHistoryList(deviceInfo.Id, fanInfo);

                        fanInfoList.Add(deviceHistory);
                    }
                    else if (!history.IsExistsHistory)
                    {
                        // FanInfo履歴情報に機器はあったが、履歴が無い場合は履歴を追加する。
                        history.Add(fanInfo);
                    }
                    else
                    {
                        // 最後に保存した日時を取得する
                        FanInfoHistory lastSaveData = history.GetLastHistory();
                        #region 前回の保存タイミングと日付が異なるかどうか
                        // A reading from a later calendar day moves the existing readings to the
                        // past cache (only if that device is cached) and starts a fresh list
                        // holding only the new reading. A reading from an earlier date falls
                        // through to the slot check, which compares time of day only.
                        if (lastSaveData.SaveDateTime.Date < saveDateTime.Date)
                        {
                            //(3) 日付をまたいだ場合、前回の情報をクリアして、新規に保存する
                            FanInfoHistoryList pastHistory = _pastHistoryList.Find
                                (item => item.DeviceId.Equals(deviceInfo.Id));
                            if (pastHistory != null)
                            {
                                pastHistory.FanInfoList.AddRange(history.FanInfoList);
                            }
                            history.FanInfoList.Clear();
                            history.Add(fanInfo);
                            return ErrorId.OK;
                        }
                        #endregion
                        // 最終保存日時の値の抽出
                        TimeSpan saveTime = lastSaveData.SaveDateTime.TimeOfDay;
                        TimeSpan now = saveDateTime.TimeOfDay;

                        // (1):保存の区切り時刻
                        int intervalSaveTime = (int)Math.Floor(now.TotalSeconds / saveIntervalSeconds);

                        // (2):保存の区切り時刻
                        int beforeSaveTime = (int)Math.Floor(saveTime.TotalSeconds / saveIntervalSeconds);

                        // 区切り時刻を跨いだかどうか
                        if (intervalSaveTime <= beforeSaveTime)
                        {
                            // (1)<=(2) 前回の情報とマージする(上書き保存)
                            lastSaveData.Merge(fanInfo);
                        }
                        else
                        {
                            //(3)Fan情報履歴情報に前回と異なる日時を見つけた場合は、Fan情報履歴情報を追加する。
                            history.Add(fanInfo);
                        }
                    }
                }
                catch (Exception e)
                {
                    // Any exception while updating the lists is logged and turned into an error id
                    // instead of being thrown to the caller.
                    SystemManager.Instance.DebugLog("AddFanInfoHistory Error:" + e.ToString());
                    id = ErrorId.ERROR_FANINFO_HISTORY_ADD;
                }
            }

            return id;
        }

        /// <summary>
        /// FanInfo履歴情報に保存するFanInfo情報を取得
        /// </summary>
        private List<FanPartsData> getTargetFanInfoPartsDataList(List<FanPartsData> fanInfoPartsList)
        {
            if (fanInfoPartsList == null || fanInfoPartsList.Count <= 0)
            {
                return null;
            }

            // FindAll returns a new list, so the caller's list is left unchanged.
            return fanInfoPartsList.FindAll(item =>  item.IsValueValid);
        }

        /// <summary>
        /// 今日のFan情報履歴情報を取得
        /// </summary>
        /// <remarks>ロック中呼び出しすること</remarks>
        private FanInfoHistoryList getTodayHistory(Guid deviceId)
        {
            // 履歴を探す
            FanInfoHistoryList deviceHistory = _fanInfoHistoryList.Find
                (item => item.DeviceId.Equals(deviceId));

            // A device missing from the active list is loaded from file for the current date, or
            // created empty if nothing loads. It is then added to the active list, so the next
            // call finds it there without touching the file.
            if (deviceHistory == null)
            {
                // ファイルから今日のデータを読み込む
                deviceHistory = _fileController.Load(deviceId, 1, DateTime.Now);
                if (deviceHistory == null)
                {
                    deviceHistory = new FanInfoHistoryList(deviceId);
                }

                // リストに追加する(これでActiveHistoryになる)
                _fanInfoHistoryList.Add(deviceHistory);
            }

            return deviceHistory;
        }
		
        /// <summary>
        /// 過去を対象としてFan情報履歴情報を取得
        /// </summary>
        private FanInfoHistoryList getPastHistory(Guid deviceId, DateTime now)
        {
            // 過去の履歴を検索
            FanInfoHistoryList deviceHistory = _pastHistoryList.Find(
                item => item.DeviceId.Equals(deviceId));

            // The loaded past history is cached only when it has readings and the cache holds
            // fewer than PastHistoryMaxCount devices. Otherwise it is still returned, but the next
            // call reads the file again.
            if (deviceHistory == null)
            {
                // ファイルまで検索が必要になるので、ほかの関数（'Save'）などが動いて、
                // 競合することを防ぐ
                lock (_lockObj)
                {
                    // ファイルから過去のデータを読み込む
                    deviceHistory = _fileController.Load(deviceId, 2, now);

                    // 読み込めたデータ数をチェックする
                    if (deviceHistory.IsExistsHistory
                        && _pastHistoryList.Count < AppConfigManager.Instance.Config.PastHistoryMaxCount)
                    {
                        // リストに追加する(これでPastHistoryになる)
                        _pastHistoryList.Add(deviceHistory);
                    }
                }
            }

            return deviceHistory;
        }

        #endregion
    }
}
