/*
 * Abstract base that calls the subclass's Execute on every tick of a System.Timers.Timer. Start
 * creates a new timer with the configured interval, while Stop and Dispose shut it down and drop
 * it. Exceptions from Execute are discarded, so later ticks keep running.
 */
using System;
using System.Timers;

namespace IXRITECSchedulerMonitor
{
    /// <summary>
    /// タイマーを使った実行的クラス
    /// </summary>
    public abstract class TimerWorkerBase : IDisposable
    {
        #region 定数
        /// <summary> デフォルトのインターバル（ミリ秒） </summary>
        private const int DEFAULT_INTERVAL = 1000;
        #endregion

        #region プロパティ
        /// <summary> インターバル（ミリ秒） </summary>
        protected int _interval = DEFAULT_INTERVAL;
        #endregion

        #region 変数
        private System.Timers.Timer _timer;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TimerWorkerBase(int interval)
        {
            // A zero or negative value falls back to the default. For example, 0 becomes 1000 ms,
            // while 500 stays 500 ms.
            this._interval = 0 < interval ? interval : DEFAULT_INTERVAL;
        }

        ~TimerWorkerBase()
        {
            this.Dispose();
        }
        #endregion

        #region IDisposable メンバ

        public void Dispose()
        {
            this.StopTimer();
        }

        #endregion

        #region パブリックメソッド
        public void Start()
        {
            this.StartTimer();
        }

        public void Stop()
        {
            this.StopTimer();
        }
        #endregion

        #region protected メソッド
        /// <summary>
        /// タイマーを開始する
        /// </summary>
        protected void StartTimer()
        {
            // Each start builds a new timer, so a worker that has been stopped can be started
            // again.
            this._timer = new System.Timers.Timer();
            this._timer.Elapsed += new ElapsedEventHandler(this._timer_Elapsed);
            this._timer.Interval = this._interval;
            this._timer.Enabled = true;
        }

        /// <summary>
        /// タイマー停止
        /// </summary>
        protected void StopTimer()
        {
            // Stopping a worker that was never started, or was already stopped, leaves the field
            // null and does nothing else.
            if (this._timer != null)
            {
                this._timer.Enabled = false;
                this._timer.Close();
                this._timer.Dispose();
            }
            this._timer = null;
        }
        #endregion

        // 継承されたメソッドで使う
        #region タイマーイベントハンドラ
        protected virtual void _timer_Elapsed(object source, ElapsedEventArgs e)
        {
            try
            {
                // Any exception is dropped here. Without this, the error would escape on a timer
                // thread, and the failure would not be visible to the subclass.
                this.Execute();
            }
            catch
            {
            }
        }
        #endregion

        #region 継承されて使われる抽象メソッド
        /// <summary>
        /// Subclasses put their periodic work here; it runs once per elapsed interval.
        /// </summary>
        protected abstract void Execute();
        #endregion
    }
}
