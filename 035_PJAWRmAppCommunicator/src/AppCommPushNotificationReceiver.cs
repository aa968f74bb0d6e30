/*
 * Hosts a named-pipe server that accepts one-way messages and turns five known method names into
 * one shared event. Start creates the server only once, so repeated calls are harmless. The event
 * carries no payload, and reqData is never read. Subscribers therefore cannot tell which message
 * triggered it. Unknown method names are dropped.
 */
using NamedPipe.Server;
using System;

namespace PJAWRmAppCommunicator
{
    public class AppCommPushNotificationReceiver
    {
        private static readonly AppCommPushNotificationReceiver _instance = new AppCommPushNotificationReceiver();
        public static AppCommPushNotificationReceiver Instance
        {
            get
            {
                return _instance;
            }
        }
        private PipeServer _server;

        public event EventHandler PushNotificationReceived;
        public void Start()
        {
            if (null == _server)
            {
                _server = new PipeServer(PipeServer.Name.Communicator_NotiCheck_Server, 5);
                _server.OnReceiveOneway += ReceiveData;
            }
        }

        private void OnPushNotificationReceived()
        {
            // With no subscribers the null-conditional call does nothing, so the message is lost.
            PushNotificationReceived?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Every matched branch makes the same call. Adding a new name only requires another
        /// branch.
        /// </summary>
        private void ReceiveData(string methodName, object[] reqData)
        {
            if (methodName == "AllProjectorUpdateCompleted")
            {
                OnPushNotificationReceived();
            }
            else if (methodName == "ScheduleUpdated")
            {
                OnPushNotificationReceived();
            }
            else if (methodName == "GeoCukAdjustResult")
            {
                OnPushNotificationReceived();
            }
            else if (methodName == "DeviceLogGetCompleted")
            {
                OnPushNotificationReceived();
            }
            else if (methodName == "RemotePreviewGetCompleted")
            {
                OnPushNotificationReceived();
            }
        }
    }
}
