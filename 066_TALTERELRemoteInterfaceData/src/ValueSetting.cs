/*
 * Pairs an integer value with a flag that says whether the value is valid.
 */
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    [DataContract]
    public class ValueSetting
    {
        [DataMember]
        public bool IsValid { get; set; }

        [DataMember]
        public int Value { get; set; }
    }
}
