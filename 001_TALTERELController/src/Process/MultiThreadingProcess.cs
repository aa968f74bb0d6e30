using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace TALTEREL.Controller.Process
{
    /// <summary>
    /// マルチスレッド実行プロセスベース
    /// </summary>
    public class MultiThreadingProcess
    {
        #region Public Event

        /// <summary>
        /// スレッド開始イベント
        /// </summary>
        public event ParameterizedThreadStart ThreadStarted = po => { };

        /// <summary>
        /// 終了イベント
        /// </summary>
        public event EventHandler Finished = (o, e) => { };

        #endregion

        #region Protected Field

        /// <summary>
        /// 全データリスト
        /// </summary>
        protected List<object> _allDataList = new List<object>();

        /// <summary>
        /// 待機中データリスト
        /// </summary>
        protected List<ThreadData> _readyDataList = new List<ThreadData>();

        /// <summary>
        /// 実行中データリスト
        /// </summary>
        protected List<ThreadData> _doingDataList = new List<ThreadData>();

        /// <summary>
        /// 実行済みデータリスト
        /// </summary>
        protected List<ThreadData> _doneDataList = new List<ThreadData>();

        /// <summary>
        /// 中止データリスト
        /// </summary>
        protected List<ThreadData> _abortDataList = new List<ThreadData>();

        /// <summary>
        /// スレッド数
        /// </summary>
        protected int _threadMax = 16;

        /// <summary>
        /// 停止フラグ
        /// </summary>
        protected bool _isAbort = false;

        /// <summary>
        /// ロックオブジェクト
        /// </summary>
        protected object _queLockObject = new object();

        #endregion

        #region Public Property

        /// <summary>
        /// 最大スレッド数
        /// </summary>
        public int ThreadMax
        {
            get { return _threadMax; }
            // No range is enforced. With 0 or less, no threads start, and queued items stay ready
            // with no Finished raised.
            set { _threadMax = value; }
        }

        /// <summary>
        /// 実行待ち個数
        /// </summary>
        public int RedyCount
        {
            get { return _readyDataList.Count; }
        }

        /// <summary>
        /// 実行中個数
        /// </summary>
        public int DoingCount
        {
            get { return _doingDataList.Count; }
        }

        /// <summary>
        /// 実行済み個数
        /// </summary>
        public int DoneCount
        {
            get { return _doneDataList.Count; }
        }

        /// <summary>
        /// 停止済み個数
        /// </summary>
        public int AbortCount
        {
            get { return _abortDataList.Count; }
        }

        /// <summary>
        /// 総数
        /// </summary>
        public int TotalCount
        {
            get
            {
                // Counts items in the four state lists. _allDataList is separate and keeps every
                // added item until ClearQue.
                return RedyCount + DoingCount + DoneCount + AbortCount;
            }
        }

        /// <summary>
        /// 全データのリスト
        /// </summary>
        public List<object> AllDataList
        {
            get { return _allDataList; }
        }

        /// <summary>
        /// 実行中
        /// </summary>
        public bool IsDoing
        {
            get { return 0 < _doingDataList.Count; }
        }

        #endregion

        #region Public Method

        /// <summary>
        /// 開始
        /// </summary>
        public void Start()
        {
            // Clears the lists without stopping threads that are still running. Such a thread,
            // when it ends, adds its item to the new done list.
            ClearQue();
            _isAbort = false;
        }

        /// <summary>
        /// 指定リストで処理を実行する
        /// </summary>
        /// <param name="dataList">データリスト</param>
        public void Start(List<object> dataList)
        {
            ClearQue();
            _isAbort = false;
            // Each AddQue may start threads at once, so early items can be running before this
            // loop ends; it runs under the lock, so one that ends meanwhile waits for the last item
            // and cannot raise Finished early. An empty list queues nothing and raises no Finished.
            lock (_queLockObject)
            {
                foreach (var d in dataList)
                {
                    AddQue(d);
                }
            }
        }

        /// <summary>
        /// 中止
        /// </summary>
        public void Abort()
        {
            // Only prevents new threads from starting. Running threads continue, and Finished is
            // raised when the last one ends.
            _isAbort = true;
        }

        /// <summary>
        /// 再開
        /// </summary>
        public void Restart()
        {
            _isAbort = false;

            // Resumes dispatch of ready items. If nothing is ready or running, Finished is raised
            // right away.
            manageQue();
        }

        /// <summary>
        /// キューをクリアする
        /// </summary>
        public void ClearQue()
        {
            _allDataList.Clear();
            _readyDataList.Clear();
            _doingDataList.Clear();
            _doneDataList.Clear();
            _abortDataList.Clear();
        }

        /// <summary>
        /// 強制中止
        /// </summary>
        public void AbortForce()
        {
            // Set first, so threads that end during the loop below do not start ready items.
            _isAbort = true;

            // 全部のスレッドを強制停止
            foreach (var item in _doingDataList.ToArray())
            {
                // Iterates a snapshot because each aborted thread removes itself from
                // _doingDataList in its finally block.
                if (item.Thread != null &&
                    item.Thread.IsAlive)
                {
                    item.Thread.Abort();
                    // Join waits until that finally block has moved the item to the done list.
                    // This class never adds to _abortDataList, so forced items are counted as
                    // done.
                    item.Thread.Join();
                }
            }
        }

        /// <summary>
        /// キュー追加
        /// </summary>
        /// <param name="data">データ</param>
        public void AddQue(object data)
        {
            // The item is added and dispatched under the lock, so an item that ends meanwhile
            // cannot make this call raise Finished a second time.
            lock (_queLockObject)
            {
                var d = new ThreadData(data);
                _allDataList.Add(data);
                _readyDataList.Add(d);

                // Every add attempts dispatch, so items start as soon as a slot is free.
                manageQue();
            }
        }

        #endregion

        #region Protected Method

        /// <summary>
        /// キュー管理
        /// </summary>
        private void manageQue()
        {
            // After Abort, ready items stay queued, and Finished waits only for running threads.
            if (!_isAbort)
            {
                beginQue();

                lock (_queLockObject)
                {
                    // Finished runs inside the lock on the calling thread, usually the worker that
                    // ended last. It is raised again if more items are added and completed later.
                    if (0 == (_readyDataList.Count + _doingDataList.Count))
                    {
                        // 終了
                        Finished(this, EventArgs.Empty);
                    }
                }
            }
            else
            {
                lock (_queLockObject)
                {
                    if (0 == _doingDataList.Count)
                    {
                        // 終了
                        Finished(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// キュー開始
        /// </summary>
        private void beginQue()
        {
            // スレッド生成
            lock (_queLockObject)
            {
                // Starts ready items in FIFO order until _threadMax are running. Example: with 16
                // slots and 20 ready, 16 start and 4 wait for a slot.
                while (0 < _readyDataList.Count && _doingDataList.Count < _threadMax)
                {
                    var d = _readyDataList[0];
                    _readyDataList.Remove(d);
                    _doingDataList.Add(d);

                    try
                    {
                        d.Thread = new Thread(threadMethodBase);
                        d.Thread.Start(d);
                    }
                    catch (Exception)
                    {
                        // If creating or starting the thread fails, the item returns to the end of
                        // the ready list and is retried within this same loop.
                        _doingDataList.Remove(d);
                        _readyDataList.Add(d);
                    }
                }
            }
        }

        /// <summary>
        /// スレッド処理
        /// </summary>
        /// <param name="obj">オブジェクト</param>
        private void threadMethodBase(object obj)
        {
            var d = (ThreadData)obj;
            try
            {
                // The finally block below runs even if a handler throws or the thread is aborted,
                // so the item always leaves the doing list.
                ThreadStarted(d.Data);
            }
            finally
            {
                // 終了
                lock (_queLockObject)
                {
                    _doingDataList.Remove(d);
                    _doneDataList.Add(d);

                    // Called inside the lock, so of two threads that end together only the last
                    // sees nothing left and raises Finished. It also starts waiting items.
                    manageQue();
                }
            }
        }

        #endregion

        #region Private Class

        /// <summary>
        /// スレッドデータクラス
        /// </summary>
        public class ThreadData
        {
            /// <summary>
            /// 実行スレッド
            /// </summary>
            public Thread Thread;

            /// <summary>
            /// データ
            /// </summary>
            public object Data;

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="data">データ</param>
            public ThreadData(object data)
            {
                // Thread stays null until beginQue starts it.
                Data = data;
            }
        }
        #endregion

    }
}
