/*
 * Holds the process-wide server for the DESTINATION_IXRITEC pipe behind the static Instance; Ready
 * and GetResponse return null until Start has created a server.
 */
namespace TALTEREL.NotificationCommunicator
{
    using PipeCommon;
    using PipeServer;
    public class PipeNotificationManager
    {
        public static PipeNotificationManager Instance = new PipeNotificationManager();
        PipeNotificationServer _server;

        private PipeNotificationManager() { }

        /// <summary>
        /// Closing an earlier server first waits for its loop to end before the new one starts.
        /// </summary>
        public void Start()
        {
            if (_server != null)
            {
                _server.Close();
            }
            _server = new PipeNotificationServer(PipeDstApp.DESTINATION_IXRITEC);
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
