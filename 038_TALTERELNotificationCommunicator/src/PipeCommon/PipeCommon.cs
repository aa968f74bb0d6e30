/*
 * Declares the data exchanged over the notification pipe: NotifyMessage goes to the client and
 * NotificationResponse comes back, both serialized as JSON through their DataMember members, plus
 * the buffer and instance limits the server uses.
 */
using System;
using System.Runtime.Serialization;
namespace TALTEREL.NotificationCommunicator.PipeCommon
{
    public class NotifiedEventArgs
    {
        public NotifyMessage NotifyData;
        public NotifiedEventArgs(NotifyMessage notifyData)
        {
            NotifyData = notifyData;
        }
    }

    public static class PipeConst
    {
        public static readonly string PipeName = "TALTEREL_NotificationPipe";
        /// <summary>
        /// Also the size of the single read that takes a client's reply.
        /// </summary>
        public static readonly int MAX_BUFFER_SIZE = 4096;
        public static readonly int MAX_NUM_OF_SERVER_INSTANCE = 10;
    }

    [DataContract]
    public class NotifyMessage
    {
        [DataMember]
        public Notify_DataType NotifyDataType { get; set; }
        [DataMember]
        public Send_DataType SendDataType { get; set; }
        [DataMember]
        public Guid ProjectorId { get; set; }

        public NotifyMessage()
        {
            NotifyDataType = Notify_DataType.NOTIFY_DATATYPE;
            SendDataType = Send_DataType.SEND_DATATYPE_NOTIFY;
        }
    }

    [DataContract]
    public class NotificationResponse
    {
        public enum Notification_Response
        {
            NOTIFICATION_NOT_RECEIVE_RESPONSE = 0,
            NOTIFICATION_NOT_ACCEPT = 1,
            NOTIFICATION_ACCEPTED = 2
        }

        [DataMember]
        public Notification_Response Result;

        /// <summary>
        /// Result is an enum, so the copy does not change when the original is later written.
        /// </summary>
        public NotificationResponse ShallowCopy()
        {
            return MemberwiseClone() as NotificationResponse;
        }
        /// <summary>
        /// NOTIFICATION_NOT_RECEIVE_RESPONSE is the value the server treats as no reply yet.
        /// </summary>
        public void Reset()
        {
            this.Result = Notification_Response.NOTIFICATION_NOT_RECEIVE_RESPONSE;
        }
    }


}
