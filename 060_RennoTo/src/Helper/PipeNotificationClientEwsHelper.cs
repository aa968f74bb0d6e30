/*
 * Listens for pipe notifications on the DataSendTaskReset connection and reacts to three
 * notification IDs by starting a background data send followed by a log send. The constructor
 * fixes the connection and derives PipeName from it. OnExecute reports a handled notification as
 * true as soon as the send is queued, without waiting for it to finish.
 */
using PipeNotificationCommunicator;
using System.Threading.Tasks;

namespace RennoTo.Helper
{
    public class PipeNotificationClientEwsHelper : PipeNotificationClient
    {
        public PipeConnection Connection
        {
            get
            {
                return _connection;
            }
        }

        public PipeNotificationClientEwsHelper(DataSender dataSender, IAwsRemoteClientForRm clientForRm)
            : base()
        {
            _dataSender = dataSender;
            _clientForRm = clientForRm;
            _connection = PipeConnection.DataSendTaskReset;
            PipeName = PipeCommon.GetPipeName(_connection);
        }

        /// <summary>
        /// Returns (true, null) for the three handled IDs and (false, null) for any other ID, so no
        /// value is ever returned to the sender.
        /// </summary>
        protected override (bool, object) OnExecute(NotifyData notifyMessage)
        {
            NotificationID notificationID = notifyMessage.NotificationId;

            bool resultStatus = false;
            object retValue = null;
            switch (notificationID)
            {
                case NotificationID.AssignedUsersUpdated:
                case NotificationID.PeriodMailStatusLogRequest:
                case NotificationID.GetPolicyGroupRequest:
                    // The send is not awaited, so a later failure inside it does not change the
                    // true result reported here.
                    DataSendAsync();
                    resultStatus = true;
                    retValue = null;
                    break;

                default:
                    resultStatus = false;
                    retValue = null;
                    break;
            }

            return (resultStatus, retValue);
        }

        void DataSendAsync()
        {
            Task.Run(() =>
            {
                // Both sends run in sequence on one task, so the log send starts only after Send
                // returns, and an exception in Send skips it.
                DataSend.Instance.Send(_dataSender, _clientForRm);
                LogDataSend.Instance.Send(_dataSender);
            });
        }

        /// <summary>
        /// Set only in the constructor and passed unchanged to every background send.
        /// </summary>
        IAwsRemoteClientForRm _clientForRm;
        DataSender _dataSender;
        private readonly PipeConnection _connection;
    }
}
