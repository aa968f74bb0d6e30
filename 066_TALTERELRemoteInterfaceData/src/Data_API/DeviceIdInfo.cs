/*
 * Serializable base carrying only a device's Guid, inherited by DeviceDetailInfo.
 */
using System;
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data.Data_API
{
    [DataContract]
    public class DeviceIdInfo
    {
        [DataMember]
        public Guid DeviceId { get; set; }
    }
}
