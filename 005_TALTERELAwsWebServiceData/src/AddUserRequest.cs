using System.Runtime.Serialization;

using TALTEREL.UserList;

namespace TALTEREL.AwsWebService.Data {
    /// <summary>
    /// ユーザ追加要求
    /// </summary>
    [DataContract]
    public class AddUserRequest : SessionRequest {

        /// <summary>
        /// ユーザ名
        /// </summary>
        [DataMember]
        public string user { get; set; }

        /// <summary>
        /// パスワード
        /// </summary>
        [DataMember]
        public string password { get; set; }

        /// <summary>
        /// ユーザ権限
        /// </summary>
        [DataMember]
        public UserAuth Auth { get; set; }
    }
}
