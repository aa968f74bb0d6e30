/*
 * Singleton that turns one-way messages arriving on a named pipe server into .NET events for
 * subscribers. Start must be called before anything is received, and ReceiveData then maps each
 * incoming method name to one of three events, ignoring any other name.
 */
using System;
using NamedPipe.Server;

namespace BRIROREN.AppCommunicator
{
    public class AppCommPushNotificationReceiver
    {
 #region declare
        /// <summary>
        /// Created eagerly when the type loads, so every caller shares one server and one set of
        /// event subscribers.
        /// </summary>
        private static readonly AppCommPushNotificationReceiver _instance = new AppCommPushNotificationReceiver();
        public event EventHandler<PushNotificationEventArgs> LogDisplayRequested;
        public event EventHandler AllProjectorUpdateCompleted;
        public event EventHandler ScheduleUpdated;
        private PipeServer _server;

        public static AppCommPushNotificationReceiver Instance
        {
            get { return _instance; }
        }
#endregion

#region pipe server function
        public void Start()
        {
            // The null check makes repeated Start calls harmless: the server and its handler are
            // attached only on the first call, so messages are never dispatched twice.
            if (_server == null)
            {
                _server = new PipeServer(PipeServer.Name.PushNotificationReceiver, 5);
                _server.OnReceiveOneway += ReceiveData;
            }
        }
        private void OnLogDisplayRequested(PushNotificationEventArgs e) => LogDisplayRequested?.Invoke(this, e);
        private void OnAllProjectorUpdateCompleted() => AllProjectorUpdateCompleted?.Invoke(this, EventArgs.Empty);
        private void OnScheduleUpdated() => ScheduleUpdated?.Invoke(this, EventArgs.Empty);
        private void ReceiveData(string methodName, object[] reqData)
        {
            switch (methodName)
            {
                case "ScheduleUpdated":
                    OnScheduleUpdated();
                    break;
                case "AllProjectorUpdateCompleted":
                    OnAllProjectorUpdateCompleted();
                    break;
                case "RequestLogDisplay":
                    // Only the first payload element is passed on; an empty payload array would
                    // throw here.
                    OnLogDisplayRequested(new PushNotificationEventArgs(reqData[0]));
                    break;
                // Unknown method names are dropped silently.
                default:
                    break;
            }
        }
#endregion
    }

    public class PushNotificationEventArgs : EventArgs
    {
        public object RecvData { get; }
        public PushNotificationEventArgs(object logRequestData)
        {
            RecvData = logRequestData;
        }
    }
}
