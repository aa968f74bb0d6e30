/*
 * Calls DioManager.Instance.Start on every 12000 ms tick, except in DotNet mode, where each tick
 * returns at once. The class keeps no state of its own.
 */
using TALTEREL.Controller.Process;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.Controller
{
    /// <summary>DIOの動作を保護するためのスレッド</summary>
    internal class DioMonitor : SingleThreadTimerWorkerBase
    {
        public DioMonitor()
            : base(DEFAULT_INTERVAL)
        {
        }

        /// <summary>定期時間.</summary>
        private const int DEFAULT_INTERVAL = 12000;

        /// <summary>DIOの自動取得処理</summary>
        protected override void Execute()
        {
            // ミニアプリ用処理
            if (ApplicationInfo.Mode == ApplicationMode.DotNet)
            {
                return;
            }
            DioManager.Instance.Start();
        }
    }
}
