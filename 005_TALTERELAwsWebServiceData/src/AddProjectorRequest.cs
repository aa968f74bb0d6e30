using System;
using System.Runtime.Serialization;

using TALTEREL.RemoteInterface.Data;
using TALTEREL.ProjectorInformation;
using TALTEREL.UserList;

namespace TALTEREL.AwsWebService.Data {
    /// <summary>
    /// 保存データ編集Webサービス要求
    /// </summary>
    [DataContract]
    public class AddProjectorRequest : SessionRequest {

        /// <summary>
        /// 親グループID
        /// </summary>
        [DataMember]
        public Guid ParentId { get; set; }

        /// <summary>
        /// EWS対応
        /// </summary>
        [DataMember]
        public bool SupportEws { get; set; }

        /// <summary>
        /// IPアドレス
        /// </summary>
        [DataMember]
        public string IpAddr { get; set; }

        /// <summary>
        /// ユーザ名
        /// </summary>
        [DataMember]
        public string User { get; set; }

        /// <summary>
        /// パスワード
        /// </summary>
        [DataMember]
        public string Password { get; set; }

        /// <summary>
        /// PJLinkパスワード
        /// </summary>
        [DataMember]
        public string PJLinkPassword { get; set; }

        /// <summary>
        /// メモ1
        /// </summary>
        [DataMember]
        public string Memo1 { get; set; }

        /// <summary>
        /// メモ２
        /// </summary>
        [DataMember]
        public string Memo2 { get; set; }

        /// <summary>
        /// ProjectAroundExtender情報
        /// </summary>
        [DataMember]
        public RemoteAroundDeviceInfo AroundDeviceInfo { get; set; }


        /// <summary>
        /// A deserializer does not run this constructor, so a received request may still carry a
        /// null AroundDeviceInfo. Only instances built in code start with an empty one.
        /// </summary>
        public AddProjectorRequest() {
            // Gives code-built requests a non-null object, so callers can set fields on
            // AroundDeviceInfo without creating it first.
            this.AroundDeviceInfo = new RemoteAroundDeviceInfo();
        }
    }
}
