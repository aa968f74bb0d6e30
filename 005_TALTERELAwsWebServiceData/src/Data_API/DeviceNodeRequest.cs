/*
 * Extends the device detail request, which already carries a session ID and a device ID, with a
 * serialized node type; the property only stores and returns its backing field.
 */
using TALTEREL.RemoteInterface.Data.Data_API;
using System;
using System.Runtime.Serialization;

namespace TALTEREL.AwsWebService.Data.Data_API
{
    /// <summary>
    /// デバイスノード情報リクエスト
    /// </summary>
    [DataContract]
    public class DeviceNodeRequest : DeviceDetailRequest
    {
        DeviceNodeType _type;

        [DataMember()]
        public DeviceNodeType Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }
    }
}
