/*
 * Carries one history row that ties an error log entry to its device: the date as text, group and
 * parent id, projector name and device id, address, model and serial number, plus a main entry
 * with sub-entries.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.RemoteInterface.Data
{
    [DataContract]
    public class SystemHistoryInfo
    {
        /// <summary>
        /// ErrorLog starts as an empty entry and SubErrorLog as an empty list, so neither starts
        /// null.
        /// </summary>
        public SystemHistoryInfo()
        {
            this.ErrorLog = new SystemErrorLog();
            this.SubErrorLog = new List<SystemErrorLog>();
        }

        [DataMember]
        public string Date { get; set; }

        [DataMember]
        public string Group { get; set; }

        [DataMember]
        public Guid ParentId { get; set; }

        [DataMember]
        public string Projector { get; set; }

        [DataMember]
        public Guid DeviceId { get; set; }

        [DataMember]
        public string IpAddr { get; set; }

        [DataMember]
        public string ModelName { get; set; }

        [DataMember]
        public string SerialNumber { get; set; }

        [DataMember]
        public SystemErrorLog ErrorLog { get; set; }

        [DataMember]
        public List<SystemErrorLog> SubErrorLog { get; set; }
    }
}
