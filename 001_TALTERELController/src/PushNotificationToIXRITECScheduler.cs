/*
 * Sends requests to the scheduler pipe and turns its reply into an ErrorId: the first element of
 * the returned array is cast to ErrorId, and a null reply, which Send produces on any exception,
 * becomes SCHEDULE_SEND_ERR.
 */
using System;

namespace TALTEREL.Controller
{
    /// <summary>
    /// IXRITEC Scheduler へプッシュ通知を送る処理
    /// </summary>
    public static class PushNotificationToIXRITECScheduler
    {
        /// <summary>
        /// スケジュール登録要求を IXRITEC Scheduler に通知し、
        /// 翌日に無効となるスケジュールを除いたスケジュールを IXRITEC Scheduler から受信する
        /// </summary>
        /// <returns>エラー</returns>
        public static ErrorId PushNotifyRequestScheduleSet()
        {
            try
            {
                object[] tmp;
                PushNotificationSender.Send( NamedPipe.Client.PipeClient.Name.MMCSSCHEDULER, "RequestScheduleSet", out tmp );
                // An empty array, or a first element that cannot be unboxed to ErrorId, throws
                // here and is caught below as SCHEDULE_SEND_ERR.
                return ( tmp != null ) ? (ErrorId)tmp[ 0 ] : ErrorId.SCHEDULE_SEND_ERR;
            }
            catch( Exception )
            {
                return ErrorId.SCHEDULE_SEND_ERR;
            }
        }

        /// <summary>
        /// スケジュール登録完了を通知する
        /// </summary>
        /// <returns>エラー</returns>
        public static ErrorId PushNotifyScheduleUpdated()
        {
            try
            {
                object[] tmp;
                PushNotificationSender.Send( NamedPipe.Client.PipeClient.Name.MMCSSCHEDULER, "ScheduleUpdated", out tmp );
                return ( tmp != null ) ? (ErrorId)tmp[ 0 ] : ErrorId.SCHEDULE_SEND_ERR;
            }
            catch( Exception )
            {
                return ErrorId.SCHEDULE_SEND_ERR;
            }
        }
    }
}
