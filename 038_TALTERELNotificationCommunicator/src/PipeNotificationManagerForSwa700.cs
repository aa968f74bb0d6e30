/*
 * Holds the process-wide server for the DESTINATION_SWA700 pipe behind the static Instance; Ready
 * and GetResponse return null until Start has created a server.
 */
namespace TALTEREL.NotificationCommunicator
{
    using PipeCommon;
    using PipeServer;
    public class PipeNotificationManagerForSwa700
    {
        public static PipeNotificationManagerForSwa700 Instance = new PipeNotificationManagerForSwa700();
        PipeNotificationServer _server;

        private PipeNotificationManagerForSwa700() { }

        public void Start()
        {
            // Closing an earlier server waits for its loop to end before the new one starts.
            if (_server != null)
            {
                _server.Close();
            }
            _server = new PipeNotificationServer(PipeDstApp.DESTINATION_SWA700);
            _server.Start();
        }
        public void Stop()
        {
            _server.Close();
        }

        // データ受付完了報告
        public NotificationResponse Ready(NotifyMessage notify)
        {
            // Blocks while the server polls for the client's reply.
            return _server?.SetNotificationData(notify);
        }

        // クライアントからの戻り値
        public NotificationResponse GetResponse()
        {
            return _server?.GetNotificationResponse();
        }
    }
}
