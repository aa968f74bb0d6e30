/*
 * Session request to delete one camera entry. DeviceId selects the device and TargetId the entry
 * under it. An unset value reads as Guid.Empty.
 */
using System;
using System.Runtime.Serialization;

namespace TALTEREL.AwsWebService.Data {
    /// <summary>
    /// NetWorkCamera情報の削除要求
    /// </summary>
    [DataContract]
    public class DeleteNetworkCameraInfoRequest : SessionRequest {

        /// <summary>
        /// 装置ID
        /// </summary>
        [DataMember]
        public Guid DeviceId {
            get;
            set;
        }

        /// <summary>
        /// 対象ID
        /// </summary>
        [DataMember]
        public Guid TargetId {
            get;
            set;
        }
    }
}
