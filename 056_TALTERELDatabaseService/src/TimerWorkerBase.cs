/*
 * Base for background workers that call Execute repeatedly on a System.Timers.Timer, every
 * _interval milliseconds. Start creates and enables the timer, while Stop, Dispose and the
 * finalizer all disable and release it. Each tick runs on a thread-pool thread. Execute can
 * therefore run at the same time as a previous call that is still in progress if one call takes
 * longer than the interval.
 */
using System;
using System.Timers;

namespace TALTEREL.DatabaseService
{
    public abstract class TimerWorkerBase : IDisposable
    {
        #region クラス定数
        /// <summary>
        /// 実行間隔デフォルト値
        /// </summary>
        private const int DEFAULT_INTERVAL = 1000;
        #endregion

        #region クラス変数
        /// <summary>
        /// タイマー
        /// </summary>
        private Timer _timer;
        #endregion

        #region プロテクテッドメンバ
        /// <summary>
        /// The value is read only when StartTimer builds the timer, so a subclass that changes it
        /// must restart the timer for the change to take effect.
        /// </summary>
        protected int _interval = DEFAULT_INTERVAL;
        #endregion

        #region 抽象メソッド
        /// <summary>
        /// 処理本体
        /// </summary>
        protected abstract void Execute();
        #endregion

        #region 構築・破棄
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="interval"></param>
        public TimerWorkerBase(int interval)
        {
            // Non-positive values fall back to the default, e.g. 0 or -5 gives 1000 ms, while 500
            // stays 500.
            _interval = (0 < interval) ? interval : DEFAULT_INTERVAL;
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~TimerWorkerBase()
        {
            // The finalizer only stops the timer. StopTimer accepts a null timer, so it is
            // harmless after an earlier Dispose.
            Dispose();
        }
        #endregion

        #region インタフェイス
        /// <summary>
        /// リソース解放
        /// </summary>
        public void Dispose()
        {
            StopTimer();
        }

        /// <summary>
        /// スタート
        /// </summary>
        public void Start()
        {
            StartTimer();
        }

        /// <summary>
        /// ストップ
        /// </summary>
        public void Stop()
        {
            StopTimer();
        }
        #endregion

        #region プロテクテッドメソッド
        /// <summary>
        /// タイマー開始
        /// </summary>
        protected void StartTimer()
        {
            // Each call builds a fresh timer and assigns it to _timer. AutoReset stays at its
            // default of true, so Elapsed repeats.
            _timer = new Timer();
            _timer.Elapsed += new ElapsedEventHandler(_timer_Elapsed);
            _timer.Interval = _interval;
            _timer.Enabled = true;
        }

        /// <summary>
        /// タイマー停止
        /// </summary>
        protected void StopTimer()
        {
            if (_timer != null)
            {
                _timer.Enabled = false;
                _timer.Close();
                _timer.Dispose();
            }
            // Clearing the field makes later Stop or Dispose calls skip the release.
            _timer = null;
        }
        #endregion

        #region 仮想メソッド
        /// <summary>
        /// タイマーイベント
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        protected virtual void _timer_Elapsed(object source, ElapsedEventArgs e)
        {
            // Exceptions from Execute are discarded so that one failing tick does not stop later
            // ticks from running.
            try
            {
                Execute();
            }
            catch
            {
            }
        }
        #endregion
    }
}
