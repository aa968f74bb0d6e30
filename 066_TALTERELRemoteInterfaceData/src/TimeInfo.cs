/*
 * Holds a time of day as separate hour and minute integers, with no range check.
 */
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    [DataContract]
    public class TimeInfo
    {

        [DataMember]
        public int Hour { get; set; }
        [DataMember]
        public int Minutes { get; set; }
    }
}
