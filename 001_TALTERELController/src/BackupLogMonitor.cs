/*
 * Periodically backs up device logs. On each 1000 ms tick, Execute compares the current time with
 * the last backup time plus the configured interval. Once that point has passed, it calls
 * BackupLogManager to back up the logs and records the time. Whenever the minute setting is
 * positive it takes priority over the hour setting, both in the constructor's configuration trace
 * and in the timing calculation. StopElapsed raises the manager's stop flag.
 */
using System;
using System.Text;

namespace TALTEREL.Controller
{
    /// <summary>ログバックアップ監視</summary>
    internal class BackupLogMonitor : SingleThreadTimerWorkerBase
    {
        #region 定数
        /// <summary>定期時間.</summary>
        private const int DEFAULT_INTERVAL = 1000;

        /// <summary>ログバックアップ処理間隔時間.</summary>
	    public const int DEFAULT_BACKUP_LOG_HOURS = 240;

        /// <summary>ログバックアップ世代数.</summary>
	    public const int DEFAULT_BACKUP_LOG_FOLDER_COUNT = 30;

        #endregion

        /// <summary> コンストラクタ </summary>
	    public BackupLogMonitor() : base(DEFAULT_INTERVAL)
        {
            // Logs the effective configuration once at construction. The interval line shows
            // minutes when BckupDeviceLogMonitorIntervalMinutes is positive and hours otherwise,
            // which matches the choice made in getNextBackupDeviceLogTiming.
            StringBuilder msg = new StringBuilder();
            msg.AppendFormat("BackupLog Configure.");
            msg.AppendLine();
            if (0 < AppConfigManager.Instance.Config.BckupDeviceLogMonitorIntervalMinutes)
            {
                msg.AppendFormat("   BackupLog Interval[Minute] : {0}", AppConfigManager.Instance.Config.BckupDeviceLogMonitorIntervalMinutes);
            }
            else
            {
                msg.AppendFormat("   BackupLog Interval[Hour] : {0}", AppConfigManager.Instance.Config.BckupDeviceLogMonitorIntervalHours);
            }
            msg.AppendLine();
            msg.AppendFormat("   BackupLog Count : {0}", AppConfigManager.Instance.Config.BckupDeviceLogFolderCount);
            Logger.Instance.WriteInfoTrace(msg.ToString());
        }

        // 前回デバイスログバックアップ日.
	    private DateTime _lastBackupDeviceLogDate = DateTime.MinValue;

        /// <summary>次回のデバイスログバックアップ日時を取得する。</summary>
	    /// <returns>次回実行日時.</returns>
	    private DateTime getNextBackupDeviceLogTiming()
        {
            // A positive minute value overrides the hour value: minutes=30 gives last+30 min even
            // when hours is 240. Because _lastBackupDeviceLogDate starts at DateTime.MinValue, the
            // first tick always finds this time in the past and backs up at once.
            if (0 < AppConfigManager.Instance.Config.BckupDeviceLogMonitorIntervalMinutes)
            {
                return _lastBackupDeviceLogDate.AddMinutes(AppConfigManager.Instance.Config.BckupDeviceLogMonitorIntervalMinutes);
            }
            return _lastBackupDeviceLogDate.AddHours(AppConfigManager.Instance.Config.BckupDeviceLogMonitorIntervalHours);
        }

        /// <summary>ログバックアップを実行する。</summary>
	    protected override void Execute()
        {
            // In DotNet mode every tick returns here, so no backup runs and the last backup date
            // never moves.
            if (ApplicationInfo.Mode == ApplicationMode.DotNet)
            {
                return;
            }

            DateTime nextExecDate = getNextBackupDeviceLogTiming();
            DateTime now = DateTime.Now;

            // 次回実行日時<現在日時の場合
            if (nextExecDate < now)
            {
                // デバイスのログを取得
                BackupLogManager.Instance.BackupDeviceLogForSwa700();

                // 今回の日時で更新
                _lastBackupDeviceLogDate = now;
            }
        }

        #region StopFlag設定
        protected override void StopElapsed()
        {
            BackupLogManager.Instance.StopServiceFlag = true;
        }
        #endregion
    }
}
