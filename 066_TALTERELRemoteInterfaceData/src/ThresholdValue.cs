/*
 * Holds a warning limit and an error limit as doubles, both zero by default.
 */
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    [DataContract]
    public class ThresholdValue
    {
        [DataMember]
        public double Warning { get; set; }

        [DataMember]
        public double Error { get; set; }
    }
}
