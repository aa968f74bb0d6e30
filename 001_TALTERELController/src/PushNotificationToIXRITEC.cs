/*
 * Sends the AllProjectorUpdateCompleted id to the IXRITEC pipe through PushNotificationSender; the
 * reply and any failure are discarded.
 */
namespace TALTEREL.Controller
{
    /// <summary>
    /// IXRITEC へプッシュ通知を送る処理
    /// </summary>
    public static class PushNotificationToIXRITEC
    {
        /// <summary>
        /// 全投影機のスケジュール配信完了を通知する
        /// </summary>
        public static void PushNotifyAllProjectorUpdateCompleted()
        {
            object[] tmp;
            PushNotificationSender.Send( NamedPipe.Client.PipeClient.Name.IXRITEC, "AllProjectorUpdateCompleted", out tmp );
        }
    }
}
