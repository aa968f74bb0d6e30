/*
 * Checks once a minute whether the RennoTo Windows service is running, and raises RmServiceStopped
 * after repeated failed checks. A check counts as failed when the service is not Running or when
 * its status cannot be read. Any successful check sets the counter back to zero.
 */
using RennoTo;
using System;
using System.ServiceProcess;
using System.Text;

namespace VelraTro
{
    public class Monitor: SingleThreadTimerWorkerBase
    {

        /////////////////////////////////////////////////////////////////////////
        // 内部定数
        /////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// 監視間隔 [ms]
        /// 状態の傾向がわかればいいので、経験的に 1 分間に 1 回でよしとする
        /// </summary>
        private const int SERVICE_MONITOR_INTERVAL = 60000;

        /// <summary>
        /// サービスの停止状態しきい値
        /// 
        /// サービスの停止を検出した場合は、ここまで数えた時点で停止イベントを通知する
        /// </summary>
        private const int SERVICE_STOPPPED_COUNT = 5;

        /// <summary>
        /// RennoTo のサービス名
        /// </summary>
        private const string RM_SERVICE_NAME = "RennoTo";


        /// <summary>
        /// サービス停止検知カウント
        /// </summary>
        private int _numServiceStopDetection = 0;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Monitor() : base(SERVICE_MONITOR_INTERVAL)
        {
            return;
        }

        /// <summary>
        /// RennoTo停止処理
        /// </summary>
        public delegate void ServiceStoppedEventHandler(object sender, EventArgs e);
        public event ServiceStoppedEventHandler RmServiceStopped = null;


        // 処理本体
        /// <summary>
        ///  RennoTo の稼動を確認し，停止を検出した場合，再起動を試みる
        /// </summary>
        protected override void Execute()
        {
            if (IsAliveRennoTo())
            {
                _numServiceStopDetection = 0;
                return;
            }

            // RennoTo停止検出
            _numServiceStopDetection++;
            // The counter is not reset after notifying. Example: if the service is down from tick
            // 1, the first event comes at tick 5, about five minutes later. Ticks 6, 7 and so on
            // each log and raise the event again until a check succeeds.
            if (SERVICE_STOPPPED_COUNT <= _numServiceStopDetection)
            {
                // ログ
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.AppendFormat($"RennoTo is not alive: {_numServiceStopDetection}/{SERVICE_STOPPPED_COUNT}");
                stringBuilder.AppendLine();
                stringBuilder.AppendLine("RennoTo stop event occurs.");
                EventLogger.Instance.WriteWarningTrace(stringBuilder.ToString());

                // イベント通知
                OnServiceStopped(new EventArgs());
            }
        }

        /// <summary>
        /// RennoTo 稼動確認
        /// </summary>
        /// <returns>true: サービス稼動中、false: サービス停止中または動作状態の判定に失敗</returns>
        private bool IsAliveRennoTo()
        {
            try
            {
                // Disposing the controller after one read of Status means each tick queries the
                // service's state again.
                using (var service = new ServiceController(RM_SERVICE_NAME))
                {
                    return (ServiceControllerStatus.Running == service.Status);
                }
            }
            catch (Exception ex)
            {
                // 判定に失敗した場合は、稼動していないものとして扱う
                EventLogger.Instance.WriteErrorTrace("Failed to check status of RennoTo.", ex);
                // A failed query counts toward the threshold in the same way as a stopped service,
                // and it also logs an error on every tick.
                return false;
            }
        }

        /// <summary>
        /// RennoTo 停止検出通知
        /// </summary>
        /// <param name="e"></param>
        protected void OnServiceStopped(EventArgs e)
        {
            // Without subscribers the null-conditional call does nothing, but the warning has
            // already been logged.
            RmServiceStopped?.Invoke(this, e);
        }
    }
}
