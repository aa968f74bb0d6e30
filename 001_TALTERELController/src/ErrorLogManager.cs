/*
 * Keeps the error log in memory, grouped by calendar date, and stores each date as one XML file in
 * the Log folder under the application's data folder. Load runs a background thread that reads the
 * newest files first and reports the merged, newest-first list through LoadCompleted. Adds, clears
 * and retention deletes go through fileAccess, which holds a lock and waits for any running load
 * thread to finish before it runs the operation. Notifications are queued by Add(NotificationItem)
 * and logged in one batch by Execute. Every change marks its date unsaved, and Save writes only
 * the unsaved dates back to their files.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using TALTEREL.ErrorLog;
using TALTEREL.ProjectorInformation;
using TALTEREL.DataAccesser;
using TALTEREL.Controller.Notification;

namespace TALTEREL.Controller
{
    /// <summary>
    /// Log Log fileアクセス用クラス（monitorアプリケーション用）
    /// </summary>
    public class ErrorLogManager
    {
        /// <summary>
        /// Subfolder created under ApplicationInfo.DataFolderPath by setFolder.
        /// </summary>
        private const string DEFAULT_LOG_FOLDER_NAME = "Log";

        /// <summary>
        /// The prefix, date format and extension together give names of the form Log_yyyyMMdd.xml.
        /// createDateLogFileName builds them, getFileDate parses them and getErrorLogFileList
        /// searches for them.
        /// </summary>
        private const string DEFAULT_LOG_FILE_BASE_STRING = "Log_";
        private const string DEFAULT_LOG_FILE_EXTENTION = ".xml";
        private const string DEFAULT_LOG_FILE_DATETIME_FORMAT = "yyyyMMdd";

        /// <summary>
        /// Poll interval used by fileAccess while a background load is still running.
        /// </summary>
        private const int DEFAULT_FILE_ACCESS_WAIT_MILLISECONDS = 100;

        /// <summary>
        /// Caps the entries returned by AllLog, stops loadFiles from reading more files once
        /// reached, and sets the entry count kept before older day files are deleted.
        /// </summary>
        private const int DEFAULT_LOG_MAX_RETENSION_COUNT = 2000;

        /// <summary>
        /// Recomputed by every setFolder call, so a change of the data folder takes effect at the
        /// next Load, Save or file listing.
        /// </summary>
        private string _logFolderPath;

        /// <summary>
        /// One ErrorLogList per day, keyed by a midnight DateTime taken from the entry time or the
        /// file name. This dictionary is also the lock object for every read and write of the
        /// in-memory log.
        /// </summary>
        private Dictionary<DateTime, ErrorLogList> _errorLogList = new Dictionary<DateTime, ErrorLogList>();
        /// <summary>
        /// Full file path mapped to the file size recorded at the last successful read, so
        /// loadFiles can skip files that have not changed size.
        /// </summary>
        private Dictionary<string, long> _readSizeList = new Dictionary<string, long>();
        /// <summary>
        /// Background load thread. fileAccess checks it and blocks file operations while it is
        /// alive.
        /// </summary>
        private Thread _loadThread;

        /// <summary>
        /// Held for the whole of each fileAccess operation, so adds, clears and retention deletes
        /// never run at the same time.
        /// </summary>
        private object _fileAccess = new object();

        /// <summary>
        /// Created eagerly when the class is first used; the constructor is private, so Instance is
        /// the only instance.
        /// </summary>
        private static ErrorLogManager _instance = new ErrorLogManager();

        /// <summary>
        /// Shape shared by addOperation, clearOperation and deleteRetentionCountOverOperation, so
        /// fileAccess can run any of them with untyped arguments.
        /// </summary>
        private delegate ErrorId FileAccessDelegate(params object[] args);

        /// <summary>
        /// Day offset used by RecoveryZeroFile; only dates later than one day before now are
        /// checked.
        /// </summary>
        private const int SAVED_FILE_DAY = -1;

        /// <summary>
        /// 読み込み完了イベント
        /// </summary>
        public event ErrorLogLoadCompletedEventHandler LoadCompleted;

        /// <summary>
        /// 読み込み完了をイベントを発行
        /// </summary>
        protected void OnLoadCompleted(ErrorLogLoadCompletedEventArgs e)
        {
            // backgroundLoad calls this from a finally block, so handlers run on the load thread
            // and run once for every load, including failed ones.
            if (null != LoadCompleted)
            {
                LoadCompleted(this, e);
            }
        }

        /// <summary>
        /// 表示最大件数（ログ欠損対策）
        /// </summary>
        private int _maxDisplayCount = 2000;

        /// <summary>
        /// 通知管理リスト
        /// </summary>
        private NotificationItemList _itemList = new NotificationItemList();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private ErrorLogManager()
        {
            // Sets and creates the log folder as soon as the singleton is built.
            setFolder();
        }

        /// <summary>
        /// インスタンス
        /// </summary>
        public static ErrorLogManager Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// すべてのログリスト
        /// </summary>
        public ErrorLogList AllLog
        {
            get
            {
                // Builds a new list on each call, so callers can sort or trim it without touching
                // the per-day lists.
                ErrorLogList list = new ErrorLogList();
               
                lock (_errorLogList)
                {
                    foreach (ErrorLogList sublist in _errorLogList.Values)
                    {
                        list.Infos.AddRange(sublist.Infos);
                    }
                }
                
                // Newest first, so the following Take keeps the most recent entries. For example,
                // with 2500 entries the 500 oldest are dropped.
                list.Infos = list.Infos.OrderByDescending(item => item.DateTime).ToList<ErrorLogInfo>();
                list.Infos = list.Infos.Take(DEFAULT_LOG_MAX_RETENSION_COUNT).ToList<ErrorLogInfo>();

                return list;
            }
        }

        /// <summary>
        /// Errorログ情報を読み込む
        /// </summary>
        /// <param name="startIndex">インデックス（未使用：「０」）</param>
        /// <param name="numOfLogs">ログ数</param>
        /// <returns></returns>
        public ErrorId Load(int startIndex, int numOfLogs)
        {
            // startIndex is not used; only numOfLogs affects the load.
            setFolder();

            // When a load is already running, no new thread starts and numOfLogs is ignored, yet
            // NoError is still returned.
            if ((_loadThread == null) || (!_loadThread.IsAlive))
            {
                // Read later by loadFiles to trim the list passed to LoadCompleted.
                _maxDisplayCount = numOfLogs;
                _loadThread = new Thread(backgroundLoad);
                _loadThread.IsBackground = true;
                _loadThread.Name = "ErrorLog Load Thread";
                _loadThread.Start();
            }

            // Returns before reading anything; the outcome arrives only through LoadCompleted.
            return ErrorId.NoError;
        }

        /// <summary>
        /// Errorログ情報を保存する
        /// </summary>
        /// <returns>エラーID</returns>
        public ErrorId Save()
        {
            setFolder();

            // Save is also called from addOperation and SetReadStatus; the lock on the dictionary
            // is re-entrant, so those nested calls do not block.
            lock (_errorLogList)
            {
                foreach (DateTime key in _errorLogList.Keys)
                {
                    // 保存済みのログはスキップ
                    if (_errorLogList[key].IsSaved)
                    {
                        // Days that did not change since the last write are left as they are on
                        // disk.
                        continue;
                    }

                    // Each day's list overwrites the file named after its date key.
                    using (XmlFileAccess<ErrorLogList> access = new XmlFileAccess<ErrorLogList>(Path.Combine(_logFolderPath, createDateLogFileName(key)), false, true))
                    {
                        if (!access.SetData(_errorLogList[key]))
                        {
                            // Stops at the first failed write. Days not yet reached keep IsSaved
                            // false and are written by the next Save.
                            return ErrorId.Errorlog_access;
                        }
                    }
                    // Set only after a successful write, so a failed day is tried again next time.
                    _errorLogList[key].IsSaved = true;
                }
            }

            return ErrorId.NoError;
        }

        /// <summary>
        /// ログファイルに0埋めされている場合に回復を行う。
        /// 再起動時の動作を想定しているため以下の条件は未実装。
        /// 　最終書込み日付が6日以上前だったら読み込まない
        /// 　ログファイルの日付が直接編集されていたら削除
        /// </summary>
        /// <returns></returns>
        public int RecoveryZeroFile()
        {
            // Counts files rewritten successfully; this count is the return value.
            int recoverCnt = 0;

            lock (_errorLogList)
            {
                // Only the in-memory dates are checked, so any day not loaded or added since
                // startup is left alone.
                DateTime today = DateTime.Now;

                // Keys are at midnight. If now is 10:00 on day D, the limit is 10:00 on day D-1,
                // so D-1 at midnight is skipped and D at midnight is checked. In effect only
                // today's file, and any later-dated file, is recovered.
                foreach (DateTime key in _errorLogList.Keys)
                {
                    // 保存時間外ならスキップ
                    if (key <= today.AddDays(SAVED_FILE_DAY))
                    {
                        continue;
                    }

                    string targetFilePath = Path.Combine(_logFolderPath, createDateLogFileName(key));

                    // Only a file found to be filled with zeros is rewritten, and it gets the
                    // in-memory copy of that day.
                    if (Privatra.Crypt.Crypt.IsFilledZeroFile(targetFilePath))
                    {
                        using (XmlFileAccess<ErrorLogList> access = new XmlFileAccess<ErrorLogList>(targetFilePath, false, true))
                        {
                            if (access.SetData(_errorLogList[key]))
                            {
                                recoverCnt += 1;
                                Logger.Instance.WriteInfoTrace("Recover " + Path.GetFileName(targetFilePath));
                            }
                        }
                        // The day is marked saved once the rewrite has been attempted.
                        _errorLogList[key].IsSaved = true;
                    }
                }
            }

            return recoverCnt;
        }

        /// <summary>
        /// すべてのログを削除
        /// </summary>
        /// <returns>エラーID</returns>
        public ErrorId ClearAllLog()
        {
            // The local flag is never set to true, so this call waits for any running load and
            // then always runs clearOperation.
            FileAccessDelegate method = clearOperation;
            bool isCancelled = false;
            // Returns whatever clearOperation returns, which is NoError once it runs.
            return fileAccess(ref isCancelled, method);
        }

        /// <summary>
        /// 一定期間を超えたログを削除
        /// </summary>
        /// <returns>エラーID</returns>
        public ErrorId DeleteOldLog()
        {
            FileAccessDelegate method = deleteRetentionCountOverOperation;
            bool isCancelled = false;
            return fileAccess(ref isCancelled, method);
        }

        /// <summary>
        /// 単体でのエラーログの通知を行う
        /// </summary>
        /// <param name="datetime">エラーが発生した日時</param>
        /// <param name="projectorInfo">対象のデバイス情報</param>
        /// <param name="parentNode">対象のデバイスの親のノード</param>
        /// <param name="status">通知情報</param>
        /// <returns>エラーID</returns>
        public ErrorId Add(DateTime datetime, DeviceInfoBase projectorInfo, TreeNodeBase parentNode, ErrorStatus status)
        {
            // Wraps the single status so that one entry goes through the same path as a batch.
            List<ErrorStatus> statusList = new List<ErrorStatus>() { status };
            return AddRange(datetime, projectorInfo, parentNode, statusList);
        }

        /// <summary>
        /// 単体でのエラーログの通知を行う（範囲指定）
        /// </summary>
        /// <param name="datetime">エラーが発生した日時</param>
        /// <param name="projectorInfo">対象のデバイス情報</param>
        /// <param name="parentNode">対象のデバイスの親のノード</param>
        /// <param name="statusList">通知情報リスト</param>
        /// <returns>エラーID</returns>
        public ErrorId AddRange(DateTime datetime, DeviceInfoBase projectorInfo, TreeNodeBase parentNode, List<ErrorStatus> statusList)
        {
            // addOperation reads the arguments by position, so the order passed to fileAccess
            // below must be datetime, device, parent node, status list.
            FileAccessDelegate method = addOperation;
            bool isCancelled = false;

            // Blocks the caller until any background load finishes, then adds the entries and
            // saves.
            return fileAccess(ref isCancelled, method, datetime, projectorInfo, parentNode, statusList);
        }

        /// <summary>
        /// 通知情報交換用リストに追加を行う
        /// </summary>
        /// <param name="item">通知情報</param>
        public void Add(NotificationItem item)
        {
            // Only queues the item. It is written to the log when Execute runs, and the lock lets
            // producers on other threads add items while Execute drains the queue.
            lock (_itemList)
            {
                _itemList.Items.Add(item);
            }
        }

        /// <summary>
        /// 通知情報交換用リストに積まれている情報をログに記録
        /// </summary>
        /// <param name="root">関連するデバイス情報取得用のツリー</param>
        public void Execute(TreeNodeBase root)
        {
            // Takes every queued item at once and empties the queue, so items added from now on
            // wait for the next Execute.
            NotificationItemList itemList = getAllQueuedItems();

            // モニタの場合は回復通知を除去
            if (ApplicationMode.CsMonitor == ApplicationInfo.Mode)
            {
                // In monitor mode, items whose added and recovered status lists are both empty are
                // dropped and not logged.
                itemList.Items.RemoveAll(item => (0 == item.AddedStatusList.Count) && (0 == item.RecoveredStatusList.Count));
            }

            // Nothing to log: returns without touching any file.
            if (0 == itemList.Items.Count)
            {
                return;
            }

            foreach (NotificationItem item in itemList.Items)
            {
                // Logs the device's whole current status list, not only the added or recovered
                // statuses. The parent node is found in the tree by the device's ParentId. Each
                // item triggers its own add and save.
                AddRange(item.OccurredDateTime, item.Projector, root.Find(item.Projector.ParentId), item.Projector.Status.List);
            }
        }

        /// <summary>
        /// エラーログに既読情報を書き込む
        /// </summary>
        /// <param name="error_id">既読処理対象のエラーログのId</param>
        /// <param name="status">ステータス</param>
        /// <returns>エラーID</returns>
        public ErrorId SetReadStatus(Guid error_id, ErrorReadInfo.Status status)
        {
            // Remains false when no loaded day contains the id; nothing is saved in that case.
            bool isHit = false;

            lock (_errorLogList)
            {
                foreach (ErrorLogList logs in _errorLogList.Values)
                {
                    // Stops at the first day list that reports a match, so only one entry's status
                    // is changed.
                    isHit = logs.SetReadStatus(error_id, status);
                    if (isHit)
                    {
                        // Marks that day dirty so Save, called below outside the lock, rewrites
                        // only its file.
                        logs.IsSaved = false;
                        break;
                    }
                }
            }
            if (isHit)
            {
                // The return value is the result of Save, so a failed write is reported as
                // Errorlog_access.
                return Save();
            }

            return ErrorId.NoError;
        }

        /// <summary>
        /// エラー発生がある機器リストを取得
        /// </summary>
        /// <returns>機器ID・累計エラー回数のリスト（エラー回数が５０を超えた機器はのカウントされない）</returns>
        public Dictionary<Guid, double> GetErrorOccurDeviceList()
        {
            // Counts only leaf statuses whose type includes the Error flag, across every day in
            // memory.
            return getDeviceList(ErrorType.Error);
        }

        /// <summary>
        /// 警告発生がある機器リストを取得
        /// </summary>
        /// <returns>機器ID・累計警告回数のリスト（警告回数が５０を超えた機器はのカウントされない）</returns>
        public Dictionary<Guid, double> GetWarningOccurDeviceList()
        {
            return getDeviceList(ErrorType.Warning);
        }

        /// <summary>
        /// ログから読んだ時も含めて、DIO切替結果履歴を記録したログの通知IDのリストを取得する
        /// </summary>
        public List<Guid> GetDioResultHistoryList()
        {
            // Only days currently in memory are scanned; ids come out in first-seen order, each
            // one once.
            List<Guid> historyList = new List<Guid>();

            lock (_errorLogList)
            {
                foreach (ErrorLogList logs in _errorLogList.Values)
                {
                    // Selects entries by their DetailMessageId, matching either of the two
                    // identifiers.
                    List<ErrorLogInfo> dioList = logs.Infos.FindAll(item => (item.Status.DetailMessageId.Equals("DIO0001") ||
                                                                             item.Status.DetailMessageId.Equals("DIO0002")));
                    foreach (ErrorLogInfo dio in dioList)
                    {
                        // Entries whose status value has an empty id are not added to the list.
                        if (!Guid.Empty.Equals(dio.Status.Value.Id))
                        {
                            // A linear Contains check removes duplicates, since the same id can be
                            // logged on several days.
                            if (!historyList.Contains(dio.Status.Value.Id))
                            {
                                historyList.Add(dio.Status.Value.Id);
                            }
                        }
                    }
                }
            }

            return historyList;
        }

        #region private method

        /// <summary>
        /// ログ読込・保存フォルダセット（環境フォルダ配下のフォルダを設定する）
        /// </summary>
        /// <returns>セットされたフォルダ</returns>
        private string setFolder()
        {
            // Called again before each load, save and file listing, so the path follows the
            // current ApplicationInfo.DataFolderPath.
            _logFolderPath = Path.Combine(ApplicationInfo.DataFolderPath, DEFAULT_LOG_FOLDER_NAME);
            // Creates the folder when it does not exist, so the later GetFiles and writes have a
            // target.
            Utility.CreateDirectory(_logFolderPath);
            return _logFolderPath;
        }

        /// <summary>
        /// エラー通知情報の追加
        /// </summary>
        /// <param name="args">[DateTime datetime, DeviceInfoBase projectorInfo, TreeNodeBase parentNode, List&lt;ErrorStatus&gt; statusList]</param>
        /// <returns>エラーID</returns>
        private ErrorId addOperation(params object[] args)
        {
            try
            {
                // Casts the arguments in the order AddRange passes them; a wrong type or count
                // throws and ends in the catch below.
                DateTime datetime = (DateTime)args[0];
                DeviceInfoBase projectorInfo = (DeviceInfoBase)args[1];
                TreeNodeBase parentNode = (TreeNodeBase)args[2];
                // Makes one log entry per status, each with the same time, device and parent node.
                List<ErrorLogInfo> logInfoList = ((List<ErrorStatus>)args[3]).ConvertAll<ErrorLogInfo>(item => new ErrorLogInfo(datetime, projectorInfo, parentNode, item));
                // The time part is dropped so that all entries from one day go to the same key and
                // file.
                DateTime date = datetime.Date;

                addErrorLog(date, logInfoList);

                // Writes every unsaved day, not only the one just added.
                return Save();
            }
            catch (Exception e)
            {
                Logger.Instance.WriteTrace(e);
            }
            // Reached only after an exception, which has already been logged.
            return ErrorId.Errorlog_unload;
        }

        /// <summary>
        /// ログの保存数上限を超えた場合に、ログを削除
        /// </summary>
        /// <param name="args">[ref bool isCancelled]</param>
        /// <returns>エラーID</returns>
        private ErrorId deleteRetentionCountOverOperation(params object[] args)
        {
            // Used only to skip the file for the current date.
            DateTime today = DateTime.Now;
            int totalRetentionCount = 0;

            // ファイルのリストを取得 
            List<FileInfo> fileList = getErrorLogFileList();
            // A null list means the folder listing failed and was logged; nothing is deleted then,
            // and the history cleanup below is skipped.
            if (null == fileList || 0 >= fileList.Count)
            {
                return ErrorId.NoError;
            }

            // Full paths in one folder differ only by the yyyyMMdd part, so a descending string
            // sort orders the files newest first.
            List<string> filePathlist = fileList.ConvertAll<string>(item => item.FullName);
            filePathlist.Sort((x, y) => y.CompareTo(x));

            // ログファイルを逆順（増分から減分になるように）で走査していき、最後の方に到達した時点で削除
            foreach (string file in filePathlist)
            {
                // 当日分はスキップ
                DateTime fileTime = getFileDate(file);
                // The current day's file is never counted or deleted. A file whose name does not
                // parse gets DateTime.MinValue here and is processed like any older file.
                if (today.Date == fileTime.Date)
                {
                    continue;
                }

                // 最新から順番に総ログ数をカウントしていく
                if (totalRetentionCount < DEFAULT_LOG_MAX_RETENSION_COUNT)
                {
                    // Entries are counted from the file on disk, not from memory. For files of
                    // 1200, 900 and 500 entries after today's, the total goes 1200, then 2100, and
                    // the third file is deleted.
                    using (XmlFileAccess<ErrorLogList> access = new XmlFileAccess<ErrorLogList>(file, false, true))
                    {
                        ErrorLogList logList = new ErrorLogList();
                        // An unreadable file is skipped: it is neither counted nor deleted.
                        if (!access.GetData(out logList) || (null == logList))
                        {
                            continue;
                        }

                        // The whole file is counted, so the total can pass the limit by up to one
                        // file's entries before deletion starts.
                        totalRetentionCount += logList.Count;
                    }
                }
                else
                {
                    // Deletes the file and removes the matching day from memory, using the date
                    // parsed from its name.
                    deleteOneDayErrorLog(file, fileTime);
                }
            }

            // DIO切替結果履歴のログの削除
            DioResultHistoryManager.Instance.DeleteUnnecessaryHistory();

            // ポップアップ結果結果履歴のログの削除
            DioResultHistoryManager.Instance.DeletePopupUnnecessaryHistory();

            // Returns NoError even when single files failed to read or delete.
            return ErrorId.NoError;
        }

        /// <summary>
        /// ログフィルをすべて消去
        /// </summary>
        /// <param name="args">[ref bool isCancelled]</param>
        /// <returns>エラーID</returns>
        private ErrorId clearOperation(params object[] args)
        {
            // Memory is emptied first, so a later Save cannot write the cleared days back.
            lock (_errorLogList)
            {
                // Clears only the per-day lists; _readSizeList still holds the old sizes.
                _errorLogList.Clear();
            }

            // Log_yyyyMMdd.xml対象のファイル取得
            foreach (FileInfo fi in getErrorLogFileList())
            {
                // ファイル削除
                if (!Utility.DeleteFile(fi.FullName))
                {
                    // A file that cannot be deleted is only logged as a warning; the loop goes on
                    // and NoError is still returned.
                    Logger.Instance.WriteTrace(EventLogEntryType.Warning, ErrorId.Errorlog_unload, string.Format("Failed to delete file ({0})", fi.FullName));
                }
            }
            
            // DIO切替結果履歴のログの削除
            DioResultHistoryManager.Instance.DeleteUnnecessaryHistory();

            // ポップアップ結果結果履歴のログの削除
            DioResultHistoryManager.Instance.DeletePopupUnnecessaryHistory();

            // The history cleanups above run whether or not single files were deleted.
            return ErrorId.NoError;
        }        
        
        /// <summary>
        /// ファイル読み書き用
        /// </summary>
        /// <param name="isCancelled">キャンセルフラグ</param>
        /// <param name="method">実行メソッド</param>
        /// <param name="args">引数</param>
        /// <returns>エラーID</returns>
        private ErrorId fileAccess(ref bool isCancelled, FileAccessDelegate method, params object[] args)
        {
            // Polls until the load thread is gone; the check and the call share one lock so that
            // two operations never run together.
            while (!isCancelled)
            {
                // The lock is released before sleeping, so other waiting callers can check the
                // thread too.
                lock (_fileAccess)
                {
                    // No thread yet, or one that has finished, means the file operation may run
                    // now.
                    if ((_loadThread == null) || (!_loadThread.IsAlive))
                    {
                        // The operation runs while the lock is still held, so a second caller
                        // waits until this one returns.
                        return method.Invoke(args);
                    }
                }
                // Waits for the running load to end before trying again.
                Thread.Sleep(DEFAULT_FILE_ACCESS_WAIT_MILLISECONDS);
            }
            // Reached only if the flag becomes true; the public callers here all pass a local
            // false.
            return ErrorId.Errorlog_unload;
        }

        /// <summary>
        /// ログファイル名を作成する
        /// </summary>
        /// <param name="logDate">日付</param>
        /// <returns>ログ名</returns>
        private string createDateLogFileName(DateTime logDate)
        {
            // yyyyMMdd gives eight digits, which getFileDate splits back into year, month and day.
            string dateTime = logDate.ToString(DEFAULT_LOG_FILE_DATETIME_FORMAT);
            // Log_ + eight-digit date + .xml, the same shape that getErrorLogFileList searches
            // for.
            return string.Format("{0}{1}{2}", DEFAULT_LOG_FILE_BASE_STRING, dateTime, DEFAULT_LOG_FILE_EXTENTION);
        }

        /// <summary>
        /// 指定したログファイルを読み込む
        /// </summary>
        /// <param name="file">見たいファイル名</param>
        /// <returns>成功すれば、true</returns>
        private bool loadOneLog(string file)
        {
            // Reads one day file as a whole ErrorLogList.
            using (XmlFileAccess<ErrorLogList> access = new XmlFileAccess<ErrorLogList>(file, false, true))
            {
                ErrorLogList allList = new ErrorLogList();
                // On a failed or empty read, the recorded size stays unchanged, so the file is
                // tried again at the next load.
                if (!access.GetData(out allList) || (null == allList))
                {
                    return false;
                }

                // Records the size only after a successful read; loadFiles compares against it to
                // detect changes.
                updateReadSizeList(file);
                // Replaces the in-memory list for that date with the file contents, dropping any
                // unsaved entries for that day.
                addErrorLogDictionary(file, allList);
            }

            return true;
        }

        /// <summary>
        /// サイズリストを更新する
        /// </summary>
        /// <param name="file">ファイルパス</param>
        private void updateReadSizeList(string file)
        {
            string fileName = Path.GetFileName(file);
            // Keys are full paths, matching the lookup in getReadSize.
            if (!_readSizeList.ContainsKey(file))
            {
                // First successful read of this path.
                _readSizeList.Add(file, Utility.GetFileSize(file));
            }
            else
            {
                // Later reads overwrite the size recorded before.
                _readSizeList[file] = Utility.GetFileSize(file);
            }
        }

        /// <summary>
        /// 情報を更新する
        /// </summary>
        /// <param name="file">ファイルパス</param>
        /// <param name="logList">更新の対象となるログリスト</param>
        private void addErrorLogDictionary(string file, ErrorLogList logList)
        {
            // A name that cannot be parsed yields DateTime.MinValue, so such files all share one
            // key.
            DateTime date = getFileDate(file);
            // Passes on to the overload keyed by date.
            addErrorLogDictionary(date, logList);
        }

        /// <summary>
        /// ログリストをディクショナリーに追加
        /// </summary>
        /// <param name="date">日付</param>
        /// <param name="logList">ログ一覧データ</param>
        private void addErrorLogDictionary(DateTime date, ErrorLogList logList)
        {
            lock (_errorLogList)
            {
                // Same date: the new list replaces the old one instead of being merged with it.
                if (!_errorLogList.ContainsKey(date))
                {
                    _errorLogList.Add(date, logList);
                }
                else
                {
                    // Replaces the whole list, so its IsSaved state is whatever the loaded list
                    // carries.
                    _errorLogList[date] = logList;
                }
            }
        }

        /// <summary>
        /// ログ情報を追加
        /// </summary>
        /// <param name="date">ログの日付</param>
        /// <param name="logInfoList">追加データ</param>
        private void addErrorLog(DateTime date, List<ErrorLogInfo> logInfoList)
        {
            lock (_errorLogList)
            {
                // For a new date, the passed list itself becomes Infos, with no copy made.
                if (!_errorLogList.ContainsKey(date))
                {
                    ErrorLogList logs = new ErrorLogList();
                    // Later adds for the same day append to this same list instance.
                    logs.Infos = logInfoList;
                    _errorLogList.Add(date, logs);
                }
                else
                {
                    // Appends to the day's existing entries; there is no check for duplicates.
                    _errorLogList[date].Infos.AddRange(logInfoList);
                }
                // Set in both cases so the next Save writes this day's file.
                _errorLogList[date].IsSaved = false;
            }
        }

        /// <summary>
        /// 指定日のエラーログを消去する。
        /// </summary>
        /// <param name="file">ファイルのパス</param>
        /// <param name="date">日付</param>
        private void deleteOneDayErrorLog(string file, DateTime date)
        {
            lock (_errorLogList)
            {
                // Removes the in-memory copy first so that a later Save cannot recreate the
                // deleted file.
                if (_errorLogList.ContainsKey(date))
                {
                    _errorLogList.Remove(date);
                }
            }

            // The result of the delete is not checked here.
            Utility.DeleteFile(file);
        }

        /// <summary>
        /// ログファイルの一覧を返す
        /// </summary>
        /// <returns>ログファイルの一覧</returns>
        private List<FileInfo> getErrorLogFileList()
        {
            try
            {
                // Log_yyyyMMdd.xml対象のファイル取得
                string searchWord = "Log_*.xml";
                // setFolder also makes sure the folder exists before it is listed.
                DirectoryInfo dir = new DirectoryInfo(setFolder());
                // Not sorted; callers sort the paths themselves.
                return dir.GetFiles(searchWord).ToList<FileInfo>();
            }
            catch(System.Exception ex)
            {
                Logger.Instance.WriteTrace(ex);
            }

            // Null, not an empty list, tells callers the listing failed.
            return null;
        }

        /// <summary>
        /// ファイルを読み込む
        /// </summary>
        /// <param name="filelist">ファイル一覧</param>
        /// <returns>エラーログ一覧</returns>
        private ErrorLogList loadFiles(List<string> filelist)
        {
            ErrorLogList logListInFiles = new ErrorLogList();
            // Null or empty input returns an empty list without raising errors.
            if (null == filelist || 0 == filelist.Count)
            {
                return logListInFiles;
            }

            List<string> failureFiles = new List<string>();

            foreach (string file in filelist)
            {
                // ログの数を超えた場合
                if (DEFAULT_LOG_MAX_RETENSION_COUNT <= AllLog.Count)
                {
                    // Stops before reading further files once AllLog reaches the retention cap;
                    // since files come newest first, older days are not read.
                    break;
                }

                // ファイルに更新があったか
                if (Utility.GetFileSize(file) != getReadSize(file))
                {
                    // Read only when the size differs from the last recorded read. A path never
                    // read counts as size 0, so an empty new file is also skipped.
                    if (!loadOneLog(file))
                    {
                        // 失敗したファイルを記録しておく
                        failureFiles.Add(Path.GetFileName(file));
                    }
                }
            }

            // 失敗したファイルがあれば記録しておく
            if (0 < failureFiles.Count)
            {
                // Joins the failed file names with commas for one warning line.
                string loggingFileNames = string.Empty;
                for (int index = 0; index < failureFiles.Count; index++)
                {
                    if (0 != index)
                    {
                        loggingFileNames += ",";
                    }
                    loggingFileNames += failureFiles[index];
                }

                Logger.Instance.WriteWarningTrace(string.Format("Read Error : {0}", loggingFileNames), ErrorId.Errorlog_load);
            }

            // The result is built from all days in memory, including ones read by earlier loads or
            // added since, not only the files read now.
            logListInFiles = AllLog;
            // AllLog is newest first, so trimming from the end drops the oldest entries.
            adjustLog(ref logListInFiles, _maxDisplayCount);

            return logListInFiles;
        }

        /// <summary>
        /// 読み込みサイズ取得
        /// </summary>
        /// <param name="file">ファイル</param>
        /// <returns>ファイルサイズ</returns>
        private long getReadSize(string file)
        {
            string fileName = Path.GetFileName(file);
            long readSize = 0;

            // Unknown paths return 0.
            if (_readSizeList.ContainsKey(file))
            {
                readSize = _readSizeList[file];
            }

            // 0 also acts as "never read" for loadFiles.
            return readSize;
        }

        /// <summary>
        /// ファイルの日付を返す
        /// </summary>
        /// <param name="file">フルパス付ファイル名</param>
        /// <returns>日付</returns>
        private DateTime getFileDate(string file)
        {
            // "Log_" + DateTime("yyyyMMdd") + ".xml"の形式であること
            string errorLogFileName = DEFAULT_LOG_FILE_BASE_STRING + @"(\d{4})(\d{2})(\d{2})" + DEFAULT_LOG_FILE_EXTENTION;

            try
            {
                // Searches the full path, so the folder part of the path may contain the pattern
                // as well.
                if (Regex.IsMatch(file, errorLogFileName))
                {
                    // Groups 1 to 3 hold the four-digit year, two-digit month and two-digit day.
                    Match data = Regex.Match(file, errorLogFileName);

                    int year = Int32.Parse(data.Groups[1].Value);
                    int month = Int32.Parse(data.Groups[2].Value);
                    int date = Int32.Parse(data.Groups[3].Value);
                    // Digits that form no valid date, such as month 13, make this throw; the catch
                    // below then leads to DateTime.MinValue.
                    return new DateTime(year, month, date);
                }
            }
            catch 
            {
                // ここでのキャッチの指定はしない
            }
            // DateTime.MinValue is the result for any name that does not match or does not form a
            // valid date.
            return DateTime.MinValue;
        }

        /// <summary>
        /// バックグラウンド読み込みメソッド
        /// </summary>
        private void backgroundLoad()
        {
            // Default result, replaced below on success or on a caught exception; it is raised
            // only if neither assignment happens.
            ErrorLogLoadCompletedEventArgs args = new ErrorLogLoadCompletedEventArgs(ErrorId.Errorlog_unload, null);

            try
            {
                List<FileInfo> fileInfoList = getErrorLogFileList();
                // A failed listing is turned into an exception so the catch reports Errorlog_load.
                if (null == fileInfoList)
                {
                    // Caught just below, where it becomes a Errorlog_load result.
                    throw new FileNotFoundException();
                }
        
                // Works with full paths so the sizes in _readSizeList can be matched.
                List<string> filelist = fileInfoList.ConvertAll<string>(item => item.FullName);
                // Descending path order means newest date first, so the retention cap in loadFiles
                // keeps recent days.
                filelist.Sort((x, y) => y.CompareTo(x));
                // Blocks this thread until every file is read or the cap is reached; fileAccess
                // callers wait for this thread meanwhile.
                ErrorLogList loadedList = loadFiles(filelist);
                // Success carries the trimmed, newest-first list.
                args = new ErrorLogLoadCompletedEventArgs(ErrorId.NoError, loadedList);
            }
            catch (Exception e)
            {
                Logger.Instance.WriteTrace(e);
                // Any exception during the load is logged and reported with a null list.
                args = new ErrorLogLoadCompletedEventArgs(ErrorId.Errorlog_load, null);
            }
            finally
            {
                // Always raised, so waiting handlers are told the outcome even after a failure.
                OnLoadCompleted(args);
            }
        }

        /// <summary>
        /// すべてのキューに積まれているエラーの情報を回収する
        /// </summary>
        /// <returns>通知情報リスト</returns>
        private NotificationItemList getAllQueuedItems()
        {
            // Snapshot handed to Execute, so logging happens without holding the queue lock.
            NotificationItemList list = new NotificationItemList();
            
            lock (_itemList)
            {
                // Copy and clear happen under one lock, so no item is lost or taken twice.
                list.Items.AddRange(_itemList.Items);
                // Empties the shared queue; the items now live only in the returned list.
                _itemList.Items.Clear();
            }
            // Runs on the copy, outside the lock, so callers of Add are not blocked by it.
            list.MergeProjectorNotificationItem();

            return list;
        }

        /// <summary>
        /// ログの数の調整
        /// </summary>
        /// <param name="log_list">ログリスト</param>
        /// <param name="max_count">数</param>
        private void adjustLog(ref ErrorLogList log_list, int max_count)
        {
            // Removes from the end one entry at a time. For example, with 2000 entries and
            // max_count 500, the 1500 oldest are removed.
            while (max_count < log_list.Count)
            {
                // Last() finds the entry by sequence position; Remove then deletes the first item
                // equal to it.
                log_list.Infos.Remove(log_list.Infos.Last());
            }
        }

        /// <summary>
        /// エラー発生がある機器リストを取得
        /// </summary>
        /// <returns>機器ID・累計エラー回数のリスト（エラー回数が５０を超えた機器はのカウントされない）</returns>
        private Dictionary<Guid, double> getDeviceList(ErrorType type)
        {
            // ログ一覧を読み込む.
            ErrorLogList list = new ErrorLogList();
            // Copies every day's entries under the lock; the counting below then runs on the copy.
            lock (_errorLogList)
            {
                foreach (ErrorLogList logList in _errorLogList.Values)
                {
                    list.Infos.AddRange(logList.Infos);
                }
            }

            // Keyed by ProjectorId; a device with no matching status does not appear.
            Dictionary<Guid, double> deviceList = new Dictionary<Guid, double>();

            // ログを走査
            foreach (ErrorLogInfo info in list.Infos)
            {
                // ログ内のエラーステータス（１ログに複数のステータスが詰まっている）を
                // 再帰的にすべて走査
                countErrorStatus(info.Status, type, info.ProjectorId, ref deviceList);
            }

            return deviceList;
        }

        /// <summary>
        /// 再帰的にすべてのエラーステータスを走査して、エラーカウントを行う.
        /// 注意：
        /// ログファイルの保存に関しては、１件のエラーログで、状態が警告状態のままエラー状態へと変化するようなものはありえないことを
        /// 前提としていので、リストから取得するエラー情報とさせている。
        /// そのため、エラーが取得できたらresultErrorStatusForLogListを走査するのはやめている。また、再帰呼び出しの戻り値
        /// も使わない。
        /// </summary>
        /// <param name="errorStatus"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        private void countErrorStatus(ErrorStatus errorStatus, ErrorType type, Guid device_id, ref Dictionary<Guid, double> list)
        {
            // まずはサブステータス（１個でも、親（解消時は無しの場合あり））ステータスが存在するか
            // ない場合は0個でも戻ってくる
            if (0 < errorStatus.SubStatusList.Count)
            {    
                // 各サブステータスを走査していく
                foreach (ErrorStatus subStatus in errorStatus.SubStatusList)
                {
                    // Only leaves are counted; a status with children is never counted itself.
                    countErrorStatus(subStatus, type, device_id, ref list);
                }
            }
            else
            {
                // サブステータスが１個もなかったら、単体のステータスを判定する
                if (type == (errorStatus.Type & type))
                {
                    // A device's first match creates its entry with 0.
                    if (!list.ContainsKey(device_id))
                    {
                        // Starts at zero so the increment below gives the first count of 1.
                        list.Add(device_id, 0);
                    }

                    // Counted once per matching leaf status. An entry holding three Error leaves
                    // adds 3 for its device, while a mixed Warning and Error leaf counts in both
                    // lists.
                    list[device_id]++;
                }
            }
        }
        #endregion
    }
}
