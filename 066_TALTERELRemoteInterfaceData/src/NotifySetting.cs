/*
 * Holds notification settings carried by data contract serialization: three unsigned values, SNMP
 * and mail notification parts, a continuous-operation switch with a minute count, and two DIO
 * device flags.
 */
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    [DataContract]
    public class NotifySetting
    {
        /// <summary>
        /// Gives new instances non-null Snmp and Mail; the data contract serializer skips
        /// constructors, so deserialized instances rely on the payload instead.
        /// </summary>
        public NotifySetting()
        {
            Snmp = new NotifyParts();
            Mail = new NotifyParts();
        }

        [DataMember]
        public uint Replace { get; set; }

        [DataMember]
        public uint Cleaning { get; set; }

        [DataMember]
        public uint Overhaul { get; set; }

        [DataMember]
        public NotifyParts Snmp { get; set; }

        [DataMember]
        public NotifyParts Mail { get; set; }

        [DataMember]
        public bool IsNotifyContinuousOperation { get; set; }

        [DataMember]
        public uint ContinuousOperationTimeMinutes { get; set; }

        [DataMember]
        public bool DioDevicePowerOff { get; set; }

        [DataMember]
        public bool DioDeviceNoSignal { get; set; }
    }
}
