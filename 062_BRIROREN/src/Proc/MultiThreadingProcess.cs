using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

//
//	マルチスレッド処理クラス
//

namespace BRIROREN.Proc
{
    /// <summary>
    /// マルチスレッド処理クラス
    /// </summary>
    public class MultiThreadingProcess
    {

        #region メンバ変数

        /// <summary>
        /// 全データリスト
        /// </summary>
        protected List<object> _allDataList = new List<object>();
        /// <summary>
        /// 制御予約データリスト
        /// </summary>
        protected List<ThreadData> _readyDataList = new List<ThreadData>();
        /// <summary>
        /// 稼動中データリスト
        /// </summary>
        protected List<ThreadData> _doingDataList = new List<ThreadData>();
        /// <summary>
        /// 完了データリスト
        /// </summary>
        protected List<ThreadData> _doneDataList = new List<ThreadData>();
        /// <summary>
        /// 中断データリスト
        /// </summary>
        protected List<ThreadData> _abortDataList = new List<ThreadData>();

        /// <summary>
        /// 進行中スレッド最大数
        /// </summary>
        protected int _threadMax = 16;

        /// <summary>
        /// データ管理の排他制御に使うロックオブジェクト
        /// </summary>
        protected object _queLockObject = new object();

        /// <summary>
        /// 中断フラグ
        /// </summary>
        protected bool _isAbort = false;

        /// <summary>
        /// 終了通知済みフラグ
        /// </summary>
        protected bool _isFinished = false;

        #endregion

        #region プロパティ

        /// <summary>
        /// 進行中スレッド最大数
        /// </summary>
        public int ThreadMax
        {
            // Read under the queue lock each time a thread is started; a change applies to the
            // next start.
            get
            {
                return _threadMax;
            }
            set
            {
                _threadMax = value;
            }
        }

        /// <summary>
        /// 実行予約数取得
        /// </summary>
        public int RedyCount
        {
            get
            {
                return _readyDataList.Count;
            }
        }

        /// <summary>
        /// 実行中数取得
        /// </summary>
        public int DoingCount
        {
            get
            {
                return _doingDataList.Count;
            }
        }

        /// <summary>
        /// 実行終了数取得
        /// </summary>
        public int DoneCount
        {
            get
            {
                return _doneDataList.Count;
            }
        }

        /// <summary>
        /// 中断数取得
        /// </summary>
        public int AbortCount
        {
            get
            {
                return _abortDataList.Count;
            }
        }

        /// <summary>
        /// 総数取得
        /// </summary>
        public int TotalCount
        {
            get
            {
                // AllDataList is not part of this sum; the abort list is never filled by the code
                // here.
                return this.RedyCount + this.DoingCount + this.DoneCount + this.AbortCount;
            }
        }

        /// <summary>
        /// 全データリスト取得
        /// </summary>
        public List<object> AllDataList
        {
            get { return _allDataList; }
        }

        /// <summary>
        /// 動作中判定プロパティ
        /// </summary>
        public bool IsDoing
        {
            get
            {
                // False before the first thread starts and between runs, so callers polling this
                // can see false while items are still ready.
                return 0 < _doingDataList.Count;
            }
        }

        #endregion

        #region イベント定義

        /// <summary>
        /// スレッドが動き出した時の処理
        /// </summary>
        public event ParameterizedThreadStart ThreadStarted = (o) => { };

        /// <summary>
        /// 処理終了イベント
        /// </summary>
        public event EventHandler Finished = (o, e) => { };

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MultiThreadingProcess()
        {
        }

        #endregion

        #region メソッド

         #region  Public メソッド

        #region キュー管理

        /// <summary>
        /// キューの開始
        /// </summary>
        public void Start()
        {
            // Does not wait for running threads; a worker still finishing would remove itself from
            // the cleared doing list.
            this.ClearQue();
            _isAbort = false;
        }

        /// <summary>
        /// キューの開始
        /// </summary>
        /// <param name="dataList">データリスト</param>
        public void Start(List<object> dataList)
        {
            this.ClearQue();
            _isAbort = false;
            // Queued under the lock, so a thread that finishes before the last item is added
            // waits for it and cannot raise Finished early.
            lock (_queLockObject)
            {
                foreach (object data in dataList)
                {
                    AddQue(data);
                }
            }
        }

        /// <summary>
        /// 中断
        /// </summary>
        public void Abort()
        {
            // Stops new threads only; running ones finish and ready items stay queued until
            // Restart.
            _isAbort = true;
        }

        /// <summary>
        /// 中断解除
        /// </summary>
        public void Restart()
        {
            _isAbort = false;
            // Resumes starting ready items and may raise Finished if nothing is left and it was
            // not raised since the last start.
            manageQue();
        }

        /// <summary>
        /// キューのクリア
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
        /// 処理の強制アボート
        /// </summary>
        /// <remarks>稼動中のスレッドを強制終了してアボートする</remarks>
        public void AbortForce()
        {
            // Set first so that finishing threads do not start new ready items.
            _isAbort = true;

            // Copied to an array because aborted threads remove themselves from the list in their
            // finally block.
            foreach (ThreadData threadData in _doingDataList.ToArray())
            {
                if (threadData.Thread != null)
                {
                    if (threadData.Thread.IsAlive)
                    {
                        // スレッドが生きていたら、アボートをかけて消滅。
                        threadData.Thread.Abort();
                        // スレッド消滅を待つ
                        // こうしないと例外が発生する事がある
                        threadData.Thread.Join();
                    }
                }
            }
        }

        /// <summary>
        /// データキュー制御予約への追加
        /// </summary>
        /// <param name="data">データ</param>
        public void AddQue(object data)
        {
            // Both lists change together under the lock so counts stay consistent with worker
            // threads.
            lock (_queLockObject)
            {
                ThreadData threadData = new ThreadData(data);
                _allDataList.Add(data);
                _readyDataList.Add(threadData);
            }

            // Called after the lock block; beginQue takes the lock again.
            manageQue();
        }

        #endregion

        #endregion


        #region  Private メソッド

        #region 制御管理

        /// <summary>
        /// キューの管理を実行する
        /// </summary>
        private void manageQue()
        {
            // Finished is raised whenever nothing is ready or running, so it can fire between two
            // AddQue calls if an item finishes before the next is added; Start(dataList) queues
            // a whole run at once.
            if (!_isAbort)
            {
                beginQue();

                lock (_queLockObject)
                {
                    // Raised once after the last start: two threads that end together both see
                    // nothing left, and the second one must not raise it again.
                    if (_readyDataList.Count + _doingDataList.Count == 0 && !_isFinished)
                    {
                        _isFinished = true;
                        this.Finished(this, EventArgs.Empty);
                    }
                }
            }
            else
            {
                lock (_queLockObject)
                {
                    // After an abort, ready items are ignored and only running threads hold up
                    // Finished.
                    if (_doingDataList.Count == 0 && !_isFinished)
                    {
                        _isFinished = true;
                        this.Finished(this, EventArgs.Empty);
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Starts threads until the cap is hit; e.g. with a cap of 128 and 200 items, 72 wait and
        /// start one by one as threads finish.
        /// </summary>
        private void beginQue()
        {
            lock (_queLockObject)
            {
                while (0 < _readyDataList.Count && _doingDataList.Count < _threadMax)
                {
                    //  次のデータを管理する
                    ThreadData threadData = _readyDataList[0];
                    _readyDataList.Remove(threadData);

                    //  スレッドを走らせる
                    _doingDataList.Add(threadData);
                    _isFinished = false;
                    try
                    {
                        threadData.Thread = new Thread(new ParameterizedThreadStart(threadMethodBase));
                        threadData.Thread.Start(threadData);
                    }
                    catch (Exception e)
                    {
                        // A failed start puts the item back at the end of the ready list, and the
                        // loop tries it again at once.
                        _doingDataList.Remove(threadData);
                        _readyDataList.Add(threadData);
                    }
                }
            }

            return;
        }

        /// <summary>
        /// スレッド処理のハンドラ
        /// </summary>
        /// <param name="obj">スレッドデータ</param>
        private void threadMethodBase(object obj)
        {
            // The finally block moves the item to done even if the handler throws or the thread is
            // aborted.
            ThreadData threadData = (ThreadData)obj;
            try
            {
                this.ThreadStarted.Invoke(threadData.Data);
            }
            finally
            {
                //  管理リストを「完了」に移す
                lock (_queLockObject)
                {
                    // Called on the worker itself, so the next item starts before this thread
                    // exits.
                    _doingDataList.Remove(threadData);
                    _doneDataList.Add(threadData);
                }
                //  次の予約タスクを走らせる
                this.manageQue();
            }
        }

        /// <summary>
        /// スレッド管理用構造体
        /// </summary>
        public class ThreadData
        {
            #region メンバ変数
            /// <summary>
            /// スレッド
            /// </summary>
            public Thread Thread;

            /// <summary>
            /// 任意データ
            /// </summary>
            public object Data;
            #endregion

            #region コンストラクタ

            /// <summary>
            /// Thread is assigned only when the item is started.
            /// </summary>
            public ThreadData(object data)
            {
                Data = data;
            }

            #endregion
        }

        #endregion

        #endregion

        #endregion
    }
}
