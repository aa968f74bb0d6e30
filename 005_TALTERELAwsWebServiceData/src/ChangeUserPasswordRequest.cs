using System.Runtime.Serialization;

namespace TALTEREL.AwsWebService.Data {
    /// <summary>
    /// ユーザパスワード変更要求
    /// </summary>
    [DataContract]
    public class ChangeUserPasswordRequest {

        /// <summary>
        /// ユーザ名
        /// </summary>
        [DataMember]
        public string user { get; set; }

        /// <summary>
        /// 旧パスワード
        /// </summary>
        [DataMember]
        public string oldPassword { get; set; }

        /// <summary>
        /// 新パスワード
        /// </summary>
        [DataMember]
        public string newPassword { get; set; }
    }
}
