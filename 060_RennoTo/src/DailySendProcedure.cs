/*
 * Schedules and runs the daily "EOD" upload of logs from the previous working day plus any unsent
 * days. Static state shared by every instance holds three things: the next planned time, the
 * configured hour it was built from, and a busy flag. Creating an instance raises the flag and
 * PostProcess lowers it, so IsPlanSendTime reports due only while no daily send is pending.
 * Success moves the plan to tomorrow and clears the unsent-data log; failure retries an hour later
 * and records the files to resend.
 */
using RennoTo.Data.ProgramDataForSending.Gateway;
using RennoTo.Data.ProgramDataForSending.Rm;
using System;
using System.IO;
using System.Timers;

namespace RennoTo
{
    /// <summary>
    /// 日次クラス
    /// </summary>
    internal sealed class DailySendProcedure : GatewayDataSendProcBase
    {
        /// <summary>
        /// Static initializers run in textual order, so GetLatestSendTime sets _planSendHour here.
        /// That value survives only because _planSendHour has no initializer of its own.
        /// </summary>
        private static DateTime _planSendTime = GetLatestSendTime();
        private static bool _isProcessing = false;
        private static int _planSendHour;
        private static int _lastInstanceId = 0;
        private readonly int _instanceId;

        /// <summary>
        /// 日次クラス
        /// </summary>
        public DailySendProcedure()
            : base(SendLogType.PreviousWorkingDayPlusUnsentDay,
            "EOD"
        )
        {
            // Instances are numbered atomically so the finalizer can tell whether it belongs to
            // the newest instance.
            _instanceId = System.Threading.Interlocked.Increment(ref _lastInstanceId);
            _isProcessing = true;
        }

        /// <summary>
        /// 日次クラスデストラクタ
        /// </summary>
        ~DailySendProcedure()
        {
            // This also clears the flag when the newest instance is collected without PostProcess
            // ever running; an older instance leaves the flag to the newer one.
            if (_instanceId == _lastInstanceId)
            {
                _isProcessing = false;
            }
        }
        /// <summary>
        /// 送信予定時間かを取得
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public static bool IsPlanSendTime(DateTime dateTime)
        {
            return dateTime >= _planSendTime
                   && !_isProcessing;
        }
        /// <summary>
        /// 次の送信予定時間更新
        /// </summary>
        public static void UpdatePlanSendTime()
        {
            _planSendTime = GetNextSendTime();
        }

        /// <summary>
        /// ゲートウェイの送信時間が変更されたかを取得
        /// </summary>
        /// <returns></returns>
        public static bool IsChangedGatewayDataSendTime()
        {
            // Compares the current setting with the hour captured by the most recent
            // GetLatestSendTime or GetNextSendTime call.
            return Convert.ToInt32(SettingsCache.GetData().GatewayDataSendTime)
                   != _planSendHour;
        }

        /// <summary>
        /// 処理後に実行される
        /// </summary>
        /// <param name="result"></param>
        public override void PostProcess(bool result)
        {
            try
            {
                var fileInfo = new FileInfo(this.CompressedFilePath);
                
                UnsentDataForSending datForSend =
                    new UnsentDataForSending(fileInfo.DirectoryName);
                if (result)
                {
                    _planSendTime = GetNextSendTime();
                    datForSend.DeleteUnsentDataLog();
                }
                else
                {
                    // A failed send is retried one hour after the planned time, not after the
                    // current time: a plan of 03:05 becomes 04:05.
                    _planSendTime = _planSendTime.AddHours(1.0);
                    datForSend.SaveUnsentDataLog(this.GatewayData.ResendFiles);
                }
            }
            catch (Exception e)
            {
            }
            finally
            {
                _isProcessing = false;
                if (File.Exists(this.CompressedFilePath))
                {
                    File.Delete(this.CompressedFilePath);
                }
            }
        }

        private static DateTime GetNextSendTime()
        {
            // Always tomorrow, whatever the current hour, at a random minute from 0 to 9. An hour
            // outside 0–23 makes the DateTime constructor throw.
            DateTime nextDay = DateTime.Today.AddDays(1);
            int sendTime = SettingsCache.GetData().GatewayDataSendTime;
            _planSendHour = sendTime;
            return new DateTime(
                nextDay.Year, nextDay.Month, nextDay.Day,
                sendTime,
                new Random().Next(0, 10), 0);
        }
        private static DateTime GetLatestSendTime()
        {
            DateTime today = DateTime.Today;
            int sendTime = SettingsCache.GetData().GatewayDataSendTime;
            _planSendHour = sendTime;
            // Only an hour strictly earlier than the current hour moves to tomorrow. Hour 3 at
            // 14:20 gives tomorrow at 03:0x, while hour 14 at 14:20 gives today at 14:0x, which is
            // already due.
            if(sendTime < DateTime.Now.Hour)
            {
                today = today.AddDays(1);
            }
            return new DateTime(
                today.Year, today.Month, today.Day,
                sendTime,
                new Random().Next(0, 10), 0);
        }

    }

}
