using System;
using System.Text;

namespace TALTEREL.Controller
{
    /// <summary>メンテナンス情報ファイル転送情報クラス</summary>
    internal sealed class MaintenanceInfoFileMonitor : SingleThreadTimerWorkerBase
    {
        #region 定数

        /// メンテナンス情報ファイル転送間隔最小値[単位：日]<br>
        /// Minimum value of maintenance information file transfer interval[Unit:day] <br>
        /// 引用: AppConfTool\PJAW.AppConfTool\ViewModel\MaintenanceControlInfoSettingItemVM.cs
        public const int MIN_MAINTENANCEINFO_FILE_DAYS = 1;

        /// メンテナンス情報ファイル転送間隔最大値[単位：日]<br>
        /// Maximum value of maintenance information file transfer interval[Unit:day] <br>
        /// 引用: AppConfTool\PJAW.AppConfTool\ViewModel\MaintenanceControlInfoSettingItemVM.cs
        public const int MAX_MAINTENANCEINFO_FILE_DAYS = 10;

        /// メンテナンス情報ファイル履歴データ出力対象期間最小値[単位：日]<br>
        /// Minimum value of maintenance information file history data output target period[Unit: days] <br>
        /// 引用: AppConfTool\PJAW.AppConfTool\ViewModel\MaintenanceControlInfoSettingItemVM.cs
        public const int MIN_MAINTENANCEINFO_FILE_HISTORYDATA_OUTPUT_PASTPERIOD = 1;

        /// メンテナンス情報ファイル履歴データ出力対象期間最大値[単位：日]<br>
        /// Maximum value of maintenance information file history data output target period[Unit: days] <br>
        /// 引用: AppConfTool\PJAW.AppConfTool\ViewModel\MaintenanceControlInfoSettingItemVM.cs
        public const int MAX_MAINTENANCEINFO_FILE_HISTORYDATA_OUTPUT_PASTPERIOD = 30;

        /// メンテナンス情報ファイル残し世代数最大値<br>
        /// Maximum number of surviving generations of maintenance information files <br>
        /// 引用: AppConfTool\PJAW.AppConfTool\ViewModel\MaintenanceControlInfoSettingItemVM.cs
        public const int MAX_MAINTENANCEINFO_FILE_RETENTION_COUNT = 30;

        /// メンテナンス情報ファイル転送間隔デフォルト値[単位：日]<br>
        /// Maintenance information file transfer interval default value [Unit: day] <br>
        /// 引用: AppConfTool\PJAW.AppConfTool\ViewModel\MaintenanceControlInfoSettingItemVM.cs
        public const int DEFAULT_MAINTENANCEINFO_FILE_DAYS = 1;

        /// メンテナンス情報ファイル残し世代数デフォルト値<br>
        /// Number of surviving generations of maintenance information files default value <br>
        /// 引用: AppConfTool\PJAW.AppConfTool\ViewModel\MaintenanceControlInfoSettingItemVM.cs
        public const int DEFAULT_MAINTENANCEINFO_FILE_RETENTION_COUNT = 30;

        /// <summary>定期時間.</summary>
        private const int DEFAULT_INTERVAL = 1000;
        #endregion

        /// <summary>コンストラクタ</summary>
        public MaintenanceInfoFileMonitor()
            : base(DEFAULT_INTERVAL)
        {
        }

        // 前回転送日
        private DateTime _lastTransferDate = DateTime.Today;
        // 初回フラグ
        private bool _bInitialFlag = true;

        // 次回実行日時取得
        private DateTime GetNextExecuteTiming()
        {
            DateTime ret;
            // The first transfer after start happens 12 hours after today's midnight, that is, at
            // noon or on the first tick after it.
            if (_bInitialFlag)
            {
                // 初回時は前回の時刻から12時間後
                ret = _lastTransferDate.AddHours(12);
            }
            else
            {
                // 2回目以降は保守情報ファイル転送間隔(日数)から算出
                ret = _lastTransferDate.AddDays(AppConfigManager.Instance.Config.MaintenanceInfoFileDays);
            }
            return ret;
        }

        /// <summary>メンテナンス情報ファイル転送を行う。</summary>
        protected override void Execute()
        {
            if (ApplicationInfo.Mode == ApplicationMode.DotNet)
            {
                return;
            }

            // Polled every second; nothing is sent until the scheduled time has passed.
            DateTime nextExecDate = GetNextExecuteTiming();
            DateTime now = DateTime.Now;

            // 次回実行日時 < 現在日時の場合
            if (nextExecDate < now)
            {
                StringBuilder infoSb = new StringBuilder();

                infoSb.AppendFormat("Start Transfer MaintenanceInfo.");
                infoSb.AppendLine();
                infoSb.AppendFormat("   Transfer MaintenanceInfoFile Interval [Day] : {0}", AppConfigManager.Instance.Config.MaintenanceInfoFileDays);
                infoSb.AppendLine();
                infoSb.AppendFormat("   Past Collection Period of History Data [Day] : {0}", AppConfigManager.Instance.Config.MaintenanceInfoFileHistoryDataOutputPastPeriod);
                infoSb.AppendLine();
                infoSb.AppendFormat("   Transfer MaintenanceInfoFile Retention Count : {0}", AppConfigManager.Instance.Config.MaintenanceInfoRetentionCount);
                Logger.Instance.WriteInfoTrace(infoSb.ToString());

                // メンテナンス情報ファイルをForSWA700に転送(for SWA700)
                MaintenanceInfoFileManager.Instance.TransferToForSwa700();

                // 前回転送日を更新
                _lastTransferDate = _bInitialFlag ? nextExecDate : now;

                // From now on the gap is the configured number of days, read anew on every check,
                // so a config change takes effect at once.
                _bInitialFlag = false;

                infoSb.Clear();
                infoSb.AppendFormat("Finish Transfer MaintenanceInfo.");
                infoSb.AppendLine();
                // Worked example: with a 1-day interval and a transfer at 12:00:01 the next one is
                // due at 12:00:01 the next day.
                infoSb.AppendFormat("   Transfer MaintenanceInfoFile NextTiming : {0}", GetNextExecuteTiming().ToString());
                Logger.Instance.WriteInfoTrace(infoSb.ToString());

                // The backup service file is written only after a transfer.
                SystemManager.Instance.CreateBackupServiceFile();
            }
        }

        #region StopFlag設定

        protected override void StopElapsed()
        {
            MaintenanceInfoFileManager.Instance.StopServiceFlag = true;
        }

        #endregion
    }
}
