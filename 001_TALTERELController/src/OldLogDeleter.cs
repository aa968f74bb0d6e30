/*
 * Deletes old history data once per calendar day by running each DeleteTarget action in turn and
 * logging each outcome. The day is marked done only when every target succeeds, so a failed run is
 * retried on the next tick. After a successful tick the timer interval is retuned from the time of
 * day: one hour early in the day, a countdown that lands on 23:50, and one minute from then until
 * midnight. StopElapsed raises the stop flag of each history manager.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace TALTEREL.Controller
{
    internal partial class OldLogDeleter : SingleThreadTimerWorkerBase
    {
        /// <summary>通常時のインターバル.</summary>
        private static readonly TimeSpan DefaultInterval = TimeSpan.FromMinutes(1);

        /// <summary>22:50になる前はこの間隔で実行する.</summary>
        private static readonly TimeSpan OneHour = TimeSpan.FromHours(1);

        /// <summary>これより後の時刻では通常時のインターバルになる.</summary>
        private static readonly TimeSpan MidnightTime = new TimeSpan(23, 50, 0);

        /// <summary>
        /// Day of the month of the last fully successful run. It starts at 0, which no real day
        /// matches, so the first tick always deletes.
        /// </summary>
        private int _lastExecuteDay;

        private readonly List<DeleteTarget> _targets;

        /// <summary>
        /// 古いデータ削除の同期処理
        /// </summary>
        protected override void Execute()
        {
            if (ApplicationInfo.Mode == ApplicationMode.DotNet)
            {
                return;
            }
            var now = DateTime.Now;
            var day = now.Day;
            var ret = ErrorId.Success;
            // Only the day of the month is compared, so the first tick after the day changes
            // triggers a run.
            if(_lastExecuteDay != day)
            {
                ret = DeleteOldLog();
                if (ret == ErrorId.Success) {
                    _lastExecuteDay = day;
                }
            }
            // After a failure the interval is left unchanged, so the retry happens after the
            // current interval.
            if (ret == ErrorId.Success)
            {
                ChangeTimerInterval(now);
            }
        }

        /// <summary>
        /// 古いデータ削除する.
        /// </summary>
        private ErrorId DeleteOldLog()
        {
            var result = ErrorId.Success;
            foreach (var item in _targets)
            {
                // An exception from one target is logged and turned into ErrorId.DeleteOldLog, and
                // the loop goes on with the remaining targets.
                try
                {
                    var ret = item.DeleteAction();
                    if (ret != ErrorId.Success)
                    {
                        // The last non-success result is returned, so any single failure makes the
                        // whole run count as failed.
                        result = ret;
                    }
                    var type = ret == ErrorId.Success ? EventLogEntryType.Information : EventLogEntryType.Warning;
                    Logger.Instance.WriteTrace(type, ret, string.Format("Finished Delete Old {0} ({1})", item.Name, ret));
                }
                catch (Exception e)
                {
                    result = ErrorId.DeleteOldLog;
                    Logger.Instance.WriteTrace("Deleting Old " + item.Name + " Failed because an Exception Occurred.", e, result);
                }
            }
            return result;
        }

        /// <summary>
        /// 必要に応じてタイマーのインターバルを変更する.
        /// </summary>
        /// <param name="now">現在の時刻.</param>
        private void ChangeTimerInterval(DateTime now)
        {
            var time = now.TimeOfDay;
            TimeSpan interval;

            // Worked example: at 14:00 the interval is one hour. At 23:20 it is 30 minutes, so the
            // next tick lands at 23:50. From 23:50 on it is one minute, so the day change after
            // midnight is seen within about a minute.
            if (time < MidnightTime - OneHour)
            {
                interval = OneHour;
            }
            else if (time < MidnightTime)
            {
                interval = MidnightTime - time;
            }
            else
            {
                interval = DefaultInterval;
            }

            var newInterval = (int)interval.TotalMilliseconds;
            // The timer is restarted only when the interval actually changes, which avoids
            // resetting it on every tick.
            if (this._interval == newInterval)
            {
                return;
            }
            this._interval = newInterval;
            this.StopTimer();
            this.StartTimer();
        }

        #region StopFlag設定
        protected override void StopElapsed()
        {
            ACCurrentHistoryManager.Instance.StopServiceFlag = true;
            ACVoltageHistoryManager.Instance.StopServiceFlag = true;
            BrightnessHistoryManager.Instance.StopServiceFlag = true;
            BrightnessSensorLightDriveHistoryManager.Instance.StopServiceFlag = true;
            FanInfoHistoryManager.Instance.StopServiceFlag = true;
            MenuSettingsHistoryManager.Instance.StopServiceFlag = true;
            TemperatureHistoryManager.Instance.StopServiceFlag = true;
            DownloadDataManager.Instance.StopServiceFlag = true;
            DownloadDataManager.Instance.StopServiceFlag = true;
        }
        #endregion

        /// <summary>
        /// Pairs a name used in the log lines with a delete action that reports an ErrorId.
        /// </summary>
        private class DeleteTarget
        {
            public string Name { get; set; }
            public Func<ErrorId> DeleteAction { get; set; }
        }
    }
}
