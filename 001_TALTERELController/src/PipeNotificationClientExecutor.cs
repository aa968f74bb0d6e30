/*
 * Handles notifications received on a pipe named from the given connection, answering each with a
 * reply tuple.
 */
using PipeNotificationCommunicator;

namespace TALTEREL.Controller
{
    /// <summary>
    /// Pipe 通知受信メッセージ分配処理
    /// </summary>
    public class PipeNotificationClientExecutor : PipeNotificationClient
    {
        /// <summary>
        /// パイプタイムアウトの時間(ms)
        /// </summary>
        private const int TIMEOUT_MSEC = 10000;

        /// <summary>
        /// パイプコネクション
        /// </summary>
        private readonly PipeConnection _connection;

        /// <summary>
        /// パイプコネクション
        /// </summary>
        public PipeConnection Connection => _connection;

        /// <summary>
        /// クライアント 生成
        /// </summary>
        /// <param name="connection"></param>
        public PipeNotificationClientExecutor(PipeConnection connection)
        {
            _connection = connection;
            // The name is fixed once here, binding this executor to its connection's pipe.
            PipeName = PipeCommon.GetPipeName(_connection);
        }

        /// <summary>
        /// Every notification yields (false, null), since nothing in the try block reassigns either
        /// value.
        /// </summary>
        protected override (bool cancelReply, object replyPayload) OnExecute(
            NotifyData notifyMessage)
        {
            var cancelReply = false;
            object replyPayload = default;

            // An exception while reading the notification, such as a null notifyMessage, is
            // swallowed, so the same reply is still returned.
            try
            {
                var notifyId = notifyMessage.NotificationId;
                var notifyPayload = notifyMessage.Payload;
            }
            catch
            {
                // nop
            }

            return (cancelReply, replyPayload);
        }

    }
}
