/*
 * Session request carrying new camera information for a device, plus a connect or disconnect flag.
 * No value is checked. An unset isConnect reads as false, and unset camera info reads as null.
 */
using System;
using System.Runtime.Serialization;

using TALTEREL.RemoteInterface.Data;

namespace TALTEREL.AwsWebService.Data {
    /// <summary>
    /// NetworkCamera情報の変更要求
    /// </summary>
    [DataContract]
    public class ChangeNetworkCameraInfoRequest : SessionRequest {

        /// <summary>
        /// 装置ID
        /// </summary>
        [DataMember]
        public Guid DeviceId {
            get;
            set;
        }

        /// <summary>
        /// NetworkCamera情報
        /// </summary>
        [DataMember]
        public RemoteNetworkCameraInfo NetworkCameraInfo {
            get;
            set;
        }

        /// <summary>
        /// 接続or切断
        /// </summary>
        [DataMember]
        public bool isConnect {
            get;
            set;
        }
    }
}
