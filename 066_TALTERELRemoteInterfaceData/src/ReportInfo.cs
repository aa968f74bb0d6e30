/*
 * Carries one report row for a device: part and value, group, model, name, network address, serial
 * number, runtime, two version strings, two memos and a list of per-part details. Every
 * single-value member is text, so numbers and times arrive already formatted.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    [DataContract]
    public class ReportInfo
    {
        /// <summary>
        /// PartsInfo starts empty, not null.
        /// </summary>
        public ReportInfo() {
            this.PartsInfo = new List<PartsReportInfo>();
        }

        [DataMember]
        public string Parts { get; set; }
        [DataMember]
        public string Value { get; set; }
        [DataMember]
        public string Group { get; set; }
        [DataMember]
        public string Model { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string IPAddress { get; set; }
        [DataMember]
        public string SerialNumber { get; set; }
        [DataMember]
        public string SetRuntime { get; set; }
        [DataMember]
        public string MainVersion { get; set; }
        [DataMember]
        public string SubVersion { get; set; }
        [DataMember]
        public string Memo1 { get; set; }
        [DataMember]
        public string Memo2 { get; set; }
        [DataMember]
        public List<PartsReportInfo> PartsInfo { get; set; }
    }
}
