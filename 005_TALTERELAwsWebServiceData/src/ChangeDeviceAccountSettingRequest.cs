/*
 * Session-scoped request to change the account credentials and the two memo texts of the item
 * identified by TargetId. Every value is a plain auto-property with no checks, so null or empty
 * strings reach the request handler unchanged.
 */
using System;
using System.Runtime.Serialization;

namespace TALTEREL.AwsWebService.Data {
    /// <summary>
    /// 装置アカウント情報の変更要求
    /// </summary>
    [DataContract]
    public class ChangeDeviceAccountSettingRequest : SessionRequest {

        /// <summary>
        /// 対象ID
        /// </summary>
        [DataMember]
        public Guid TargetId {
            // Guid is a value type, so an unset TargetId reads as Guid.Empty rather than null.
            get;
            set;
        }

        /// <summary>
        /// ユーザ名
        /// </summary>
        [DataMember]
        public string User {
            get;
            set;
        }

        /// <summary>
        /// パスワード
        /// </summary>
        [DataMember]
        public string Password {
            // Both password properties are kept exactly as supplied; nothing here transforms them.
            get;
            set;
        }

        /// <summary>
        /// PJLinkパスワード
        /// </summary>
        [DataMember]
        public string PJLinkPassword {
            get;
            set;
        }

        /// <summary>
        /// メモ1
        /// </summary>
        [DataMember]
        public string Memo1 {
            get;
            set;
        }

        /// <summary>
        /// メモ2
        /// </summary>
        [DataMember]
        public string Memo2 {
            get;
            set;
        }
    }
}
