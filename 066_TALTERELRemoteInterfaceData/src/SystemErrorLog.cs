/*
 * Describes one system error log entry: its id, detail text and message id, error type, related
 * status id and read state.
 */
using System;
using System.Runtime.Serialization;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.RemoteInterface.Data
{
    [DataContract]
    public class SystemErrorLog
    {
        /// <summary>
        /// ErrorLogId starts as Guid.Empty. ErrorStatusId is also empty by default, because Guid is
        /// a value type.
        /// </summary>
        public SystemErrorLog()
        {
            this.ErrorLogId = Guid.Empty;
        }

        [DataMember]
        public Guid ErrorLogId { get; set; }

        [DataMember]
        public string Detail { get; set; }

        [DataMember]
        public string DetailMessageId { get; set; }

        [DataMember]
        public ErrorType Status { get; set; }

        [DataMember]
        public Guid ErrorStatusId { get; set; }

        [DataMember]
        public ReadStatusType ReadStatus { get; set; }
    }
}
