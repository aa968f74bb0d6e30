using NamedPipe.Client;

namespace TALTEREL.Controller
{
    /// <summary>
    /// プッシュ通知用パイプコマンドの送信クラス
    /// </summary>
    public static class PushNotificationSender
    {
        /// <summary>
        /// パイプ通知送信
        /// </summary>
        /// <param name="target">パイプ通知送信先</param>
        /// <param name="notifyId">通知ID</param>
        /// <param name="tmp">コマンド送信時の Dataパラメータ</param>
        public static void Send( PipeClient.Name target, string notifyId, out object[] tmp )
        {
            try
            {
                // A new pipe client is made for each call, and any exception is swallowed.
                var pipeCommand = new PipeClient( target );
                // 通知IDのみ送信（返却値 : データ）
                pipeCommand.SendData( notifyId, out tmp );
            }
            catch
            {
                // A null tmp is the only sign of failure, because no exception reaches the caller.
                tmp = null;
            }
        }
    }
}
