/*
 * Carries an SNMP target as address, host and community strings, plus two flags that report
 * whether the address and the SNMP settings are valid.
 */
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    [DataContract]
    public class SnmpSetting
    {
        [DataMember]
        public string Address { get; set; }

        [DataMember]
        public string Host { get; set; }

        [DataMember]
        public string Community { get; set; }

        [DataMember]
        public bool IsValidAddress { get; set; }

        [DataMember]
        public bool IsValidSnmp { get; set; }
    }
}
