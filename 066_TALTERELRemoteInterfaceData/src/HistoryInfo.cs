/*
 * Describes one history entry, keyed by a mail Guid. It holds the date as an unparsed string, the
 * detail text, and whether a system log file exists.
 */
using System;
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    [DataContract]
    public class HistoryInfo
    {
        /// <summary>メールのユニークを識別するID。</summary>
        [DataMember]
        public Guid MailId { get; set; }
        /// <summary>日時情報</summary>
        [DataMember]
        public string Date { get; set; }
        /// <summary>詳細情報</summary>
        [DataMember]
        public string Detail { get; set; }
        /// <summary>システムログファイルが存在するか</summary>
        [DataMember]
        public bool HasSystemLogFile { get; set; }
    }
}
