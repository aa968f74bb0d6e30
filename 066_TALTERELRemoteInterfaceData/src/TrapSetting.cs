/*
 * Pairs a TrapKind with a TrapType for one trap setting.
 */
using System;
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    [DataContract]
    public class TrapSetting
    {

        [DataMember]
        public TrapKind Kind { get; set; }

        [DataMember]
        public TrapType Type { get; set; }
    }
}
