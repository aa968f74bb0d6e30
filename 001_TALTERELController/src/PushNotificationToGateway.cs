/*
 * Sends one-way notifications to the Gateway pipe: each method passes a fixed notification id to
 * PushNotificationSender.Send and ignores the returned data. Send catches every exception and sets
 * the reply to null, so these methods do not throw from the pipe call and give the caller no sign
 * of failure.
 */
namespace TALTEREL.Controller
{
    /// <summary>
    /// Gatewayへプッシュ通知を送る処理
    /// </summary>
    public static class PushNotificationToGateway
    {
        /// <summary>
        /// 全投影機のスケジュール配信完了を通知する
        /// </summary>
        public static void PushNotifyAllProjectorUpdateCompleted()
        {
            object[] tmp;
            // The reply array only satisfies Send's out parameter and is not read.
            PushNotificationSender.Send( NamedPipe.Client.PipeClient.Name.GATEWAY, "AllProjectorUpdateCompleted", out tmp );
        }

        /// <summary>
        /// スケジュール登録完了を通知する
        /// </summary>
        public static void PushNotifyScheduleUpdated()
        {
            object[] tmp;
            PushNotificationSender.Send( NamedPipe.Client.PipeClient.Name.GATEWAY, "ScheduleUpdated", out tmp );
        }

        /// <summary>
        /// 幾何補正結果を通知する
        /// </summary>
        public static void PushNotifyGeoCukAdjustResult()
        {
            object[] tmp;
            PushNotificationSender.Send( NamedPipe.Client.PipeClient.Name.GATEWAY, "GeoCukAdjustResult", out tmp );
        }

        /// <summary>
        /// ログ取得完了を通知する
        /// </summary>
        public static void PushNotifyDeviceLogGetCompleted()
        {
            object[] tmp;
            PushNotificationSender.Send( NamedPipe.Client.PipeClient.Name.GATEWAY, "DeviceLogGetCompleted", out tmp );
        }

        /// <summary>
        /// リモートプレビュー画像取得コマンド完了を通知する
        /// </summary>
        public static void PushNotifyRemotePreviewGetCompleted()
        {
            object[] tmp;
            PushNotificationSender.Send( NamedPipe.Client.PipeClient.Name.GATEWAY, "RemotePreviewGetCompleted", out tmp );
        }
    }
}
