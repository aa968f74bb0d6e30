/*
 * Abstract base that runs one communication job on its own background thread. Start creates a
 * fresh named thread running Execute. Execute calls the subclass hook processStarted, then
 * OnExecute, and then, whatever happened, raises Finished and calls processFinished, in that
 * order. An exception from the hooks is swallowed; it only turns the result into
 * AllPowerOnShootTable_Error if the result still read AllPowerOnShootTable_OK. Result, IsAlive and
 * Name read the state that this thread leaves behind.
 */
using System;
using System.Threading;

namespace TALTEREL.Controller.Process
{
    /// <summary>
    /// コミュニケーション処理
    /// </summary>
    public abstract class CommunicateProcessBase
    {
        #region Event

        /// <summary>
        /// 処理終了イベントデリゲート
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void ProcessFinishedEventHandler(object sender, EventArgs e);

        /// <summary>
        /// 処理終了イベント
        /// </summary>
        public event ProcessFinishedEventHandler Finished = delegate { };

        #endregion

        /// <summary>
        /// Cancellation is cooperative: cancelling does not stop the thread, and only code that
        /// checks this token reacts to it.
        /// </summary>
        public CancellationTokenSource _cancelTokenSource = new CancellationTokenSource();

        public void SetCancellationTokenSource()
        {
            // A CancellationTokenSource stays cancelled once cancelled, and none is created anew
            // here, so a later Start runs with a token that is already cancelled.
            _cancelTokenSource.Cancel();
        }

        #region Field

        /// <summary>
        /// コミュニケーションを行うスレッド
        /// </summary>
        protected Thread? _communicateThread;

        /// <summary>
        /// 処理結果
        /// </summary>
        protected ErrorId _result;

        /// <summary>
        /// パント送信からのインターバル秒
        /// </summary>
        private int _secondsOfTransmissionInterval = 0;

        /// <summary>
        /// セッションメンテナンスモード
        /// </summary>
        private bool _sessionMaintenanceMode = false;

        #endregion

        #region Property

        /// <summary>
        /// 優先度；値が小さいほど優先度高
        /// </summary>
        public abstract int Priority { get; }

        /// <summary>
        /// パント送信からのインターバル秒
        /// </summary>
        public int SecondsOfTransmissionInterval
        {
            get { return _secondsOfTransmissionInterval; }
            set { _secondsOfTransmissionInterval = value; }
        }
        /// <summary>
        /// セッションメンテナンスモード
        /// </summary>
        public bool SessionMaintenanceMode
        {
            get { return _sessionMaintenanceMode; }
            set { _sessionMaintenanceMode = value; }
        }

        /// <summary>
        /// 処理結果を取得
        /// </summary>
        public ErrorId Result
        {
            get { return _result; }
        }

        /// <summary>
        /// スレッドが実行中かどうか
        /// </summary>
        public bool IsAlive
        {
            get
            {
                // Before the first Start there is no thread, so the job counts as not running.
                if (_communicateThread == null)
                    return false;
                else
                    return _communicateThread.IsAlive;
            }
        }

        /// <summary>
        /// スレッドの名前
        /// </summary>
        public string Name
        {
            get
            {
                if (_communicateThread == null)
                    return string.Empty;
                else
                    return _communicateThread.Name;
            }
        }

        #endregion

        #region Method

        /// <summary>
        /// 処理を開始
        /// </summary>
        public void Start()
        {
            // Starting again is allowed once the previous thread has ended; each Start builds a
            // new thread. Starting while a thread is still running throws.
            if (_communicateThread != null && _communicateThread.IsAlive)
                throw new InvalidOperationException();

            startCommunicationThread();
        }

        /// <summary>
        /// スレッドを異常終了
        /// </summary>
        public void Stop()
        {
            // Does nothing when the thread was never started or has already ended.
            if (IsAlive)
                _communicateThread.Abort();
        }

        #endregion

        #region Protected Method

        /// <summary>
        /// 処理終了
        /// </summary>
        public void OnFinished()
        {
            // Finished starts with an empty delegate, so it is non-null unless every handler,
            // including that one, has been removed.
            if (Finished != null)
                Finished(this, EventArgs.Empty);
        }

        /// <summary>
        /// 実行開始時に行う必要のある処理
        /// </summary>
        protected abstract void processStarted();

        /// <summary>
        /// 実行終了時に行う必要のある処理
        /// </summary>
        protected abstract void processFinished();

        /// <summary>
        /// 命令実行
        /// </summary>
        protected void Execute()
        {
            try
            {
                processStarted();

                OnExecute();
            }
            catch
            {
                // Only a still-OK result is overwritten, so a specific error already set by the
                // subclass survives the exception.
                if (_result == ErrorId.AllPowerOnShootTable_OK)
                    _result = ErrorId.AllPowerOnShootTable_Error;
            }
            finally
            {
                // 処理終了フラグを立てる
                OnFinished();
                // Runs after the Finished handlers, so those handlers see the state before this
                // cleanup.
                processFinished();
            }
        }

        /// <summary>
        /// コミュニケーション処理スレッド開始
        /// </summary>
        private void startCommunicationThread()
        {
            _communicateThread = new Thread(Execute);
            // As a background thread it does not keep the process alive at exit.
            _communicateThread.IsBackground = true;
            // The subclass chooses the name, and this is the value the Name property reports.
            _communicateThread.Name = getThreadName();
            _communicateThread.Start();
        }

        #endregion

        #region Abstract Method

        /// <summary>
        /// 命令実行
        /// </summary>
        protected abstract void OnExecute();

        /// <summary>
        /// スレッド名を取得します
        /// </summary>
        /// <returns>スレッド名</returns>
        protected abstract string getThreadName();

        #endregion
    }
}
