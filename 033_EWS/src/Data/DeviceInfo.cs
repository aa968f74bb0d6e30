/*
 * Data contract for one projector in the list reply, read from JSON by member name.
 */
using System.Runtime.Serialization;

namespace EWS.Data
{
    [DataContract]
    public class DeviceInfo
    {
        [DataMember]
        public string ProjectorName { get; set; }
        [DataMember]
        public string IpAddress { get; set; }
        [DataMember]
        public string ModelName { get; set; }
        [DataMember]
        public string SerialNumber { get; set; }
        /// <summary>
        /// Flags showing whether the projector has errors, warnings or information pending.
        /// </summary>
        [DataMember]
        public bool IsExistError { get; set; }
        [DataMember]
        public bool IsExistWarning { get; set; }
        [DataMember]
        public bool IsExistInformation { get; set; }
    }
}
