/*
 * Keeps per-device MenuSettingsHistoryList entries in memory and hands file work to a
 * MenuSettingsHistoryFileController. Two caches share one lock object: _menuSettingsHistoryList
 * for the current day's entries and _pastHistoryList for earlier days, each filled on demand from
 * files by getTodayHistory and getPastHistory. Add clones the incoming settings and either appends
 * them or merges them into the last entry of the same save-interval slot; a date change moves the
 * day's entries to the past cache when that device has an entry there. The Save methods copy data
 * under the lock and write outside it, and DeleteOldMenuSettingsHistory ages entries out by the
 * configured day count, then prunes and compresses the files.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TALTEREL.ProjectorInformation;
using TALTEREL.MenuSettingsLog;

namespace TALTEREL.Controller
{
    /// <summary>
    /// MenuSettingsの保存履歴を操作するクラス
    /// </summary>
    public class MenuSettingsHistoryManager
    {
        #region const
        /// <summary>
        /// 保持しておく履歴の初期ロード状態のデフォルト値
        /// </summary>
        public const bool DEFAULT_INITIAL_LOAD_HISTORY = true;   // 15.03.05 : 過去日分のhistoryManager情報を保持するようにする
        /// <summary>
        /// 保存履歴の最大保存日数
        /// </summary>
        public const int DEFAULT_MENUSETTINGS_HISTORY_MAX_SAVE_DAYS = 30;
        /// <summary>
        /// 保存履歴の保存間隔
        /// </summary>
        public const int DEFAULT_MENUSETTINGS_HISTORY_SAVE_INTERVAL_SECONDS = 1800;
        #endregion

        #region singleton
        /// <summary>
        /// The single instance owns the file controller and both caches.
        /// </summary>
        private static MenuSettingsHistoryManager _instance = new MenuSettingsHistoryManager();
        public static MenuSettingsHistoryManager Instance
        {
            get { return _instance; }
        }
        #endregion

        #region property
        /// <summary>
        /// サービス停止指定
        /// </summary>
        public bool StopServiceFlag
        {
            // Forwards straight to the file controller; this class keeps no flag of its own.
            get { return _fileController.StopServiceFlag; }
            set { _fileController.StopServiceFlag = value; }
        }

        #endregion

        #region field
        /// <summary>
        /// メニュー設定保存履歴の入出力を行う
        /// </summary>
        private MenuSettingsHistoryFileController _fileController = new MenuSettingsHistoryFileController();

        /// <summary>
        /// メニュー設定保存履歴（投影機毎に保存されているリストのリスト）
        /// </summary>
        List<MenuSettingsHistoryList> _menuSettingsHistoryList = new List<MenuSettingsHistoryList>();
        /// <summary>
        /// スレッドセーフ制御用オブジェクト
        /// </summary>
        object _lockObj = new object();
        #endregion
        /// <summary>
        /// 作業日付以外の過去の保存履歴
        /// </summary>
        List<MenuSettingsHistoryList> _pastHistoryList = new List<MenuSettingsHistoryList>();

        /// <summary>
        /// ロードを行う
        /// </summary>
        public ErrorId Load()
        {
            // The whole today cache is replaced and _pastHistoryList is left as it is.
            this._menuSettingsHistoryList = this._fileController.Load();
            // A null result becomes an empty list, so later Find calls on the cache always have a
            // list to search.
            if( this._menuSettingsHistoryList == null )
                this._menuSettingsHistoryList = new List<MenuSettingsHistoryList>();
            return ErrorId.OK;
        }

        /// <summary>
        /// セーブを行う
        /// </summary>
        public ErrorId Save()
        {
            List<MenuSettingsHistoryList> menuSettingsHistoryList = null;
            lock( this._lockObj )
            {
                // Only the outer list is copied, so devices added or removed during the write do
                // not change it; the per-device list objects are the same ones held in memory.
                menuSettingsHistoryList = new List<MenuSettingsHistoryList>( this._menuSettingsHistoryList );
            }
            return this._fileController.Save( menuSettingsHistoryList );
        }

        /// <summary>
        /// セーブを行う
        /// </summary>
        public ErrorId Save( Guid deviceId, DateTime saveDateTime )
        {
            MenuSettingsHistoryList lastHistoryList = null;
            lock( this._lockObj )
            {
                // getTodayHistory never returns null: it loads from file or creates an empty
                // entry. Its entries are copied so the file write runs on a list Add does not change.
                lastHistoryList = new MenuSettingsHistoryList( deviceId );
                lastHistoryList.MenuSettingsList.AddRange( this.getTodayHistory( deviceId ).MenuSettingsList );
            }
            // A device with no entries today is not written and still reports OK.
            if( !lastHistoryList.IsExistsHistory )
                return ErrorId.OK;
            return this._fileController.Save( lastHistoryList, saveDateTime );
        }

        /// <summary>
        /// 0バイトファイル復旧
        /// </summary>
        public int RecoveryZeroFile()
        {
            List<MenuSettingsHistoryList> menuSettingsHistoryList = null;
            lock( this._lockObj )
            {
                menuSettingsHistoryList = new List<MenuSettingsHistoryList>( this._menuSettingsHistoryList );
            }
            // Same outer-list snapshot as Save(); the count returned comes straight from the file
            // controller.
            return this._fileController.RecoveryZeroFile( menuSettingsHistoryList );
        }

        /// <summary>
        /// 指定の投影機の最初の保存履歴を取得
        /// </summary>
        public MenuSettingsHistoryList GetFirstHistory( Guid deviceId )
        {
            MenuSettingsHistoryList ret = null;
            lock( this._lockObj )
            {
                // Returns the cached object itself, not a copy as GetTodayHistory does, so changes
                // made through it land in the in-memory history; a device with nothing cached gets
                // a list loaded or created and added to the cache.
                ret = this.getTodayHistory( deviceId );
            }
            return ret;
        }

        /// <summary>
        /// 指定の投影機の最初の一日分の保存履歴を取得
        /// </summary>
        public MenuSettingsHistoryList GetTodayHistory( Guid deviceId )
        {
            MenuSettingsHistoryList ret = new MenuSettingsHistoryList( deviceId );
            lock( this._lockObj )
            {
                MenuSettingsHistoryList todayHistory = this.getTodayHistory( deviceId );
                // Entries are copied into a new list, so the caller can read them after the lock
                // is released.
                ret.MenuSettingsList.AddRange( todayHistory.MenuSettingsList );
            }
            return ret;
        }

        /// <summary>
        /// 指定の投影機の過去履歴を取得
        /// </summary>
        public MenuSettingsHistoryList GetHistory( Guid deviceId )
        {
            MenuSettingsHistoryList ret = new MenuSettingsHistoryList( deviceId );
            lock( this._lockObj )
            {
                MenuSettingsHistoryList todayHistory = this.getTodayHistory( deviceId );
                ret.MenuSettingsList.AddRange( todayHistory.MenuSettingsList );

                // The past history is looked up relative to the time of the day's newest entry,
                // falling back to the current time when the day has no entries.
                DateTime now = DateTime.Now;
                if( todayHistory.IsExistsHistory )
                {
                    now = todayHistory.MenuSettingsList[ todayHistory.MenuSettingsList.Count - 1 ].SaveDateTime;
                }
                MenuSettingsHistoryList pastHistory = this.getPastHistory( deviceId, now );
                // Past entries go in front, so the result runs from older entries to today's.
                // getPastHistory may take the same lock again, which a C# lock allows on the
                // thread that already holds it.
                ret.MenuSettingsList.InsertRange( 0, pastHistory.MenuSettingsList );

            }
            return ret;
        }

        /// <summary>
        /// 指定の投影機のメンテナンスログを取得
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="periodSpecFlag"></param>
        /// <returns></returns>
        public List<string> GetPastMaintenanceLog( Guid deviceId, bool periodSpecFlag = false )
        {
            List<string> ret = null;
            lock( this._lockObj )
            {
                ret = this._fileController.LoadPastMaintenanceLog( deviceId,periodSpecFlag );
            }
            // ret is passed by reference, so the caller receives whatever ConvertUSLog leaves in
            // it; this step runs after the lock is released.
            SystemManager.Instance.ConvertUSLog( ref ret );

            return ret;
        }

        /// <summary>
        /// 保存履歴を追加する
        /// </summary>
        public ErrorId Add( DeviceInfoBase deviceInfo, DateTime saveDateTime, MenuSettingsHistory menuSettingsData )
        {
            if( menuSettingsData == null )
                return ErrorId.MENUSETTINGS_HISTORY_NULL;

            ErrorId ret = this.checkSave( deviceInfo );
            if( ret != ErrorId.OK )
                return ret;

            // The interval is read from configuration on each call, and add takes the lock itself.
            // Add returns OK whatever add reports, so an add failure appears only in the debug
            // log.
            add( ref this._menuSettingsHistoryList, deviceInfo, saveDateTime, menuSettingsData, AppConfigManager.Instance.Config.MenuSettingsHistorySaveIntervalSeconds );

            return ErrorId.OK;
        }

        /// <summary>
        /// 保存履歴を削除する
        /// </summary>
        public ErrorId Clear( Guid deviceId )
        {
            ErrorId ret = ErrorId.OK;
            lock( this._lockObj )
            { 
                // The device is dropped from both caches before its files are deleted, so a later
                // getTodayHistory or getPastHistory goes back to the file controller for it.
                MenuSettingsHistoryList pastHistory = this._pastHistoryList.Find( item => item.DeviceId.Equals( deviceId ) );
                if( pastHistory != null )
                {
                    this._pastHistoryList.RemoveAll( item => item.DeviceId.Equals( deviceId ) );
                }

                MenuSettingsHistoryList todayHistory = this._menuSettingsHistoryList.Find( item => item.DeviceId.Equals( deviceId ) );
                if( todayHistory != null )
                {
                    this._menuSettingsHistoryList.RemoveAll( item => item.DeviceId.Equals( deviceId ) );
                }
            }

            lock( this._lockObj )
            { 
                // Clear returns Delete's result; the memory removal above has no failure path of
                // its own.
                ret = this._fileController.Delete( deviceId );
            }

            return ret;
        }

        /// <summary>
        /// 指定日より以前の保存履歴を削除する
        /// </summary>
        public ErrorId DeleteOldMenuSettingsHistory()
        {
            ErrorId ret = ErrorId.OK;

            // A configured value of 30 gives a span of 30 days, used both for the cached past
            // lists and for the file deletion below.
            TimeSpan saveMaxDate = new TimeSpan( AppConfigManager.Instance.Config.MenuSettingsHistoryMaxSaveDays, 0, 0, 0 );

            lock( this._lockObj )
            {
                //昨日以前のデータを_pastHistoryListへ移し、保存履歴の最大保存日数に応じてデータを削除する
                for( int i = 0; i < this._pastHistoryList.Count; i++ )
                {
                    this._pastHistoryList[ i ].DeleteOldDate( saveMaxDate );
                }

                DateTime now = DateTime.Now;
                for( int i = 0; i < this._menuSettingsHistoryList.Count; i++ )
                {
                    MenuSettingsHistoryList deviceHistory = this._menuSettingsHistoryList[ i ];
                    if( deviceHistory != null
                        && deviceHistory.IsExistsHistory )
                    {
                        // Compares the date of the newest entry with today's; when the device
                        // saved nothing today, its day list is moved into the past cache and
                        // emptied, so getTodayHistory keeps returning that same, now empty,
                        // object.
                        if( deviceHistory.MenuSettingsList[ deviceHistory.MenuSettingsList.Count - 1 ].SaveDateTime.Date != now.Date )   //昨日以前のデータは履歴リストを分ける
                        {
                            MenuSettingsHistoryList pastHistory = this._pastHistoryList.Find( item => item.DeviceId.Equals( deviceHistory.DeviceId ) );
                            if( pastHistory != null )
                            {
                                pastHistory.MenuSettingsList.AddRange( deviceHistory.MenuSettingsList );
                            }
                            // Entries are cleared even when no past list is cached for the device,
                            // in which case they are dropped from memory.
                            deviceHistory.MenuSettingsList.Clear();
                        }
                    }
                }
            }

            lock( this._lockObj )
            {
                // File deletion and compression run in separate lock blocks, so other calls can
                // take the lock between the memory update and these steps.
                ret = this._fileController.Delete( saveMaxDate );
            }

            lock( this._lockObj )
            {
                this._fileController.CompressHistory( AppConfigManager.Instance.Config.SaveHistoryCompress );
            }

            return ret;
        }

        #region private method
        /// <summary>
        /// 保存可能かどうかをチェック
        /// </summary>
        /// <param name="deviceInfo"></param>
        /// <returns></returns>
        private ErrorId checkSave( DeviceInfoBase deviceInfo )
        {
            if( deviceInfo == null )
                return ErrorId.PJ_INFO_NULL;
            if( deviceInfo.Status.ConnectStatus != ProjectorConnectStatus.CONNECT )
                return ErrorId.MENUSETTINGS_HISTORY_NOT_CONNECTED;

            return ErrorId.OK;
        }

        /// <summary>
        /// 保存履歴に項目を追加
        /// </summary>
        /// <param name="menuSettingsList">保存履歴リストのリスト</param>
        /// <param name="deviceInfo">対象投影機</param>
        /// <param name="saveDateTime"></param>
        /// <param name="menuSettingsData">登録データ</param>
        /// <param name="saveIntervalSeconds">保存間隔もし0ならすべての履歴を残す</param>
        /// <returns></returns>
        private ErrorId add( ref List<MenuSettingsHistoryList> menuSettingsList, DeviceInfoBase deviceInfo, DateTime saveDateTime, MenuSettingsHistory menuSettingsData, int saveIntervalSeconds )
        {
            ErrorId ret = ErrorId.OK;
            // The clone, not the caller's object, is what gets stored or merged.
            MenuSettingsHistory clone = menuSettingsData.Clone();

            lock( this._lockObj )
            {
                try
                {
                    MenuSettingsHistoryList deviceSaveList = menuSettingsList.Find
                    (
                        item => item.DeviceId.Equals( deviceInfo.Id )
                    );
                    // A device seen for the first time gets a new list seeded with the clone;
                    // unlike getTodayHistory, this path does not ask the file controller.
                    if( deviceSaveList == null )
                    {
                        MenuSettingsHistoryList savedData = new MenuSettingsHistoryList( deviceInfo.Id, clone );
                        menuSettingsList.Add( savedData );
                    }
                    else
                    {
                        if( !deviceSaveList.IsExistsHistory )
                        {
                            deviceSaveList.Add( clone );
                        }
                        else
                        {
                            MenuSettingsHistory savedLastItem = deviceSaveList.GetLastHistory();
                            // When the date has moved forward, today's list is restarted with just
                            // the new entry; older entries go to the past list when one is held.
                            if( savedLastItem.SaveDateTime.Date < saveDateTime.Date ) // 国際化UTC・時刻変更時対応 : 日付けまたぎの場合はリストを削除して新しく作成
                            {
                                MenuSettingsHistoryList pastHistory = this._pastHistoryList.Find( item => item.DeviceId.Equals( deviceInfo.Id ) );
                                if( pastHistory != null )
                                {
                                    pastHistory.MenuSettingsList.AddRange( deviceSaveList.MenuSettingsList );
                                }
                                deviceSaveList.MenuSettingsList.Clear();
                                deviceSaveList.Add( clone );
                                return ErrorId.OK;
                            }

                            TimeSpan saveDateTimeOfDate = savedLastItem.SaveDateTime.TimeOfDay;
                            TimeSpan newSaveDateTimeOfDate = saveDateTime.TimeOfDay;
                            // Times of day are bucketed into interval slots. With 1800 seconds, a
                            // last entry at 10:10 (36600 s, slot 20) and a new one at 10:25 (37500
                            // s, slot 20) merge into the last entry, while 10:31 (37860 s, slot
                            // 21) is appended. An earlier time on the same day also gives a slot
                            // no greater than the last one and is merged.
                            int newTimeIndex = (int)Math.Floor( newSaveDateTimeOfDate.TotalSeconds / saveIntervalSeconds );
                            int timeIndex = (int)Math.Floor( saveDateTimeOfDate.TotalSeconds / saveIntervalSeconds );
                            // With an interval of 0 or less the first test fails, so every entry
                            // is appended and all history is kept.
                            if( saveIntervalSeconds > 0 && newTimeIndex <= timeIndex )
                            {
                                savedLastItem.Merge( clone );
                            }
                            else
                            {
                                deviceSaveList.Add( clone );
                            }
                        }
                    }
                }
                catch( Exception ex )
                {
                    // Any exception inside the lock is logged and becomes
                    // MENUSETTINGS_HISTORY_ADD_FAIL.
                    SystemManager.Instance.DebugLog( "Add MenuSettingsHistory Error:" + ex.ToString() );
                    ret = ErrorId.MENUSETTINGS_HISTORY_ADD_FAIL;
                }
            }
            return ret;
        }

        /// <summary>
        /// 本日分の保存履歴を取得
        /// </summary>
        public MenuSettingsHistoryList getTodayHistory( Guid deviceId )
        {
            // This method takes no lock itself; every caller in this class holds _lockObj first.
            MenuSettingsHistoryList historyList = this._menuSettingsHistoryList.Find( item => item.DeviceId.Equals( deviceId ) );
            if( historyList == null )
            {
                // When nothing is in memory, the file controller is asked, with 1 and the current
                // time, and an empty list stands in when it finds nothing.
                historyList = this._fileController.Load( deviceId, 1, DateTime.Now );
                if( historyList == null )
                {
                    historyList = new MenuSettingsHistoryList( deviceId );
                }
                // Even an empty list is cached, so the file controller is asked only once per
                // device until Clear removes the entry or Load replaces the cache.
                this._menuSettingsHistoryList.Add( historyList );
            }
            return historyList;
        }

        /// <summary>
        /// 過去の保存履歴を取得
        /// </summary>
        private MenuSettingsHistoryList getPastHistory( Guid deviceId, DateTime now )
        {
            MenuSettingsHistoryList historyList = this._pastHistoryList.Find( item => item.DeviceId.Equals( deviceId ) );
            if( historyList == null )
            {
                // The lookup and the load happen under the lock; the loaded list is returned to
                // the caller even when it is not cached.
                lock( this._lockObj )  //43372:UTC・TimeZone変更、Sleep、NTP時刻補正
                {
                    historyList = this._fileController.Load( deviceId, 2, now );
                    if( historyList.IsExistsHistory )
                    {
                        // A list with entries is cached only while the past cache holds fewer than
                        // PastHistoryMaxCount devices; an empty result is not cached, so the next
                        // call reads the files again.
                        if( this._pastHistoryList.Count < AppConfigManager.Instance.Config.PastHistoryMaxCount )
                        {
                            this._pastHistoryList.Add( historyList );
                        }
                    }
                }
            }
            return historyList;
        }
        #endregion
    }
}
