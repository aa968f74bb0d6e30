using System;
using System.Runtime.Serialization;

using TALTEREL.RemoteInterface.Data;


namespace TALTEREL.AwsWebService.Data {
    /// <summary>
    /// グループ情報編集要求
    /// </summary>
    [DataContract]
    public class ChangeGroupRequest : SessionRequest {

        /// <summary>
        /// 対象ID
        /// </summary>
        [DataMember]
        public Guid TargetId { get; set; }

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
