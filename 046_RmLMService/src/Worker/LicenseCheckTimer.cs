/*
 * Process-wide timer that runs a Regular license check every 30 minutes once started; Stop pauses
 * it.
 */
using RmLMService.LicenseChecker;
using System.Threading;

namespace RmLMService.Worker
{
    /// <summary>
    /// ライセンスチェック用のタイマー
    /// </summary>
    internal sealed class LicenseCheckTimer
    {
        private const int INTERVAL = 1800000; // 30min
        private readonly Timer _timer;
        private ICheckLicense _checkLicense;

        private LicenseCheckTimer()
        {
            // No due time is given, so nothing fires until Start.
            _timer = new Timer(Callback);
        }

        /// <summary>
        /// タイマーをスタート
        /// </summary>
        public void Start(ICheckLicense checkLicense)
        {
            // Only the first checker passed is kept; later Start calls just restart the period.
            if (_checkLicense == null)
            {
                _checkLicense = checkLicense;
            }

            // 1,800,000 ms = 30 × 60 × 1000: the first callback comes 30 minutes after Start, then
            // every 30 minutes.
            _timer.Change(INTERVAL, INTERVAL);
        }

        /// <summary>
        /// タイマーストップ
        /// </summary>
        public void Stop()
        {
            _timer.Change(Timeout.Infinite, Timeout.Infinite);
        }

        /// <summary>
        /// タイマーのコールバック関数
        /// </summary>
        private void Callback(object state)
        {
            // Runs on a thread-pool thread, so it may overlap other Execute calls, which
            // CheckLicense serializes with its lock.
            _checkLicense?.Execute(CheckReason.Regular);
        }

        // インスタンス
        public static LicenseCheckTimer Instance = new LicenseCheckTimer();
    }
}
