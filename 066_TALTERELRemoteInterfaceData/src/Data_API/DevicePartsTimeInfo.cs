/*
 * Holds one part's name with two double time values, UsedTime and NotifyTime, for the maintenance
 * lists.
 */
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data.Data_API
{
    [DataContract]
    public class DevicePartsTimeInfo
    {
        [DataMember]
        public string PartsName { get; set; }

        [DataMember]
        public double UsedTime { get; set; }

        [DataMember]
        public double NotifyTime { get; set; }
    }
}
