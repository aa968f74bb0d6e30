using System;
using System.Runtime.Serialization;

using TALTEREL.RemoteInterface.Data;


namespace TALTEREL.AwsWebService.Data {
    /// <summary>
    /// 保存データ編集Webサービス要求
    /// </summary>
    [DataContract]
    public class AddGroupRequest : SessionRequest {

        /// <summary>
        /// 親グループID
        /// </summary>
        [DataMember]
        public Guid ParentId { get; set; }

        /// <summary>
        /// 名前
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// メモ1
        /// </summary>
        [DataMember]
        public string Memo1 { get; set; }

        /// <summary>
        /// カメラ（ネットワークカメラ登録グループ）
        /// </summary>
        [DataMember]
        public bool isCamera { get; set; }
    }
}
