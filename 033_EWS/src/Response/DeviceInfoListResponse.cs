/*
 * Reply to the projector list call: the inherited result code plus the projector descriptions.
 */
using System.Collections.Generic;
using EWS.Data;
using System.Runtime.Serialization;

namespace EWS.Response
{
    [DataContract]
    public class DeviceInfoListResponse : ResponseBase
    {
        [DataMember]
        public List<DeviceInfo> DeviceInfoList { get; set; }
    }
}
