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
    public class ChangeProjectorRequest : SessionRequest {

        /// <summary>
        /// 変更対象ID
        /// </summary>
        [DataMember]
        public Guid TargetId { get; set; }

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
        /// メモ2
        /// </summary>
        [DataMember]
        public string Memo2 { get; set; }
    }
}
