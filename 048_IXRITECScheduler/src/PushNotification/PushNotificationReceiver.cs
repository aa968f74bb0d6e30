/*
 * A singleton that turns a named-pipe server's two-way requests into events. Start creates the
 * server only once and routes each request by method name to RequestScheduleSet or
 * ScheduleUpdated. The object[] a handler returns becomes the reply. Unknown method names, and
 * events with no subscriber, reply null.
 */
using System;
using NamedPipe.Server;


namespace IXRITECScheduler.PushNotification
{
    /// <summary>
    /// Receiver of schedule communication requests.
    /// </summary>
    public class PushNotificationReceiver
    {
        //Singleton instance holder
        private static readonly PushNotificationReceiver _instance = new PushNotificationReceiver();
        //Singleton
        public static PushNotificationReceiver Instance => _instance;
        //Pipe server
        private PipeServer _server;

        //Schedule related events
        public delegate object[] ScheduleEventHandler(object sender, PushNotificationEventArgs e);
        /// <summary>
        /// If several handlers subscribe, invoking the multicast delegate returns only the last
        /// handler's array.
        /// </summary>
        public event ScheduleEventHandler RequestScheduleSet;
        public event ScheduleEventHandler ScheduleUpdated;


        //Start sending and receiving
        public void Start()
        {
            // Repeated calls to Start reuse the first server, so ReceiveData is subscribed only
            // once.
            if (_server is null)
            {
                _server = new PipeServer(PipeServer.Name.IXRITECScheduler, 5);  //5 thread
                _server.OnReceiveTwoway += ReceiveData;
            }
        }
        #region private processing

        //raise an event
        object[] OnRequestScheduleSet(PushNotificationEventArgs e)
        {
            return RequestScheduleSet?.Invoke(this, e);
        }

        object[] OnScheduleUpdated(PushNotificationEventArgs e)
        {
            return ScheduleUpdated?.Invoke(this, e);
        }

        //data receive process
        object[] ReceiveData(string methodName, object[] reqData)
        {
            // Method names must match exactly, including case.
            switch (methodName)
            {
                case "RequestScheduleSet":
                    // reqData is not forwarded, so handlers see only the method name, and
                    // NotificationData stays null.
                    return OnRequestScheduleSet(new PushNotificationEventArgs(methodName));
                case "ScheduleUpdated":
                    return OnScheduleUpdated(new PushNotificationEventArgs(methodName));
                default:
                    return null;
            }
        }
        #endregion private processing

    }

    /// <summary>
    /// Event information of the schedule notification.
    /// </summary>
    public class PushNotificationEventArgs : EventArgs
    {
        public string MethodName { get; }
        public object NotificationData { get; }

        public PushNotificationEventArgs(string methodName, object notificationData = null)
        {
            this.NotificationData = notificationData;
            this.MethodName = methodName;
        }
    }


}
