/*
 * Describes the digital link switcher: whether it is used, the target ID, its IP address, the
 * login user and password, and its current DigitalLinkStatus. The parameterless constructor leaves
 * every member at its default (Use false, TargetId Guid.Empty, strings null), while the second
 * sets all six at once.
 */
using TALTEREL.RemoteInterface.Data.DigitalLink;
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    /// <summary>
    /// デジタルリンクスイッチャー情報
    /// </summary>
    [DataContractAttribute]
    public class RemoteDigitalLinkSwitcherInfo
    {
        /// <summary>
        /// 使用
        /// </summary>
        [DataMemberAttribute]
        public bool Use { get; set; }

        /// <summary>
        /// 投写先ID
        /// </summary>
        [DataMemberAttribute]
        public Guid TargetId { get; set; }

        /// <summary>
        /// IPアドレス
        /// </summary>
        [DataMemberAttribute]
        public string IpAddr { get; set; }

        /// <summary>
        /// ユーザー名
        /// </summary>
        [DataMemberAttribute]
        public string User { get; set; }

        /// <summary>
        /// パスワード
        /// </summary>
        [DataMemberAttribute]
        public string Password { get; set; }

        /// <summary>
        /// スイッチャー状態
        /// </summary>
        [DataMemberAttribute]
        public DigitalLinkStatus Status { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public RemoteDigitalLinkSwitcherInfo()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public RemoteDigitalLinkSwitcherInfo(bool use
                                            , Guid targetId
                                            , string ipAddress
                                            , string userName
                                            , string password
                                            , DigitalLinkStatus status)
        {
            // Assigns through the properties; ipAddress feeds IpAddr and userName feeds User, so
            // the parameter names differ from the property names.
            this.Use = use;
            this.TargetId = targetId;
            this.IpAddr = ipAddress;
            this.User = userName;
            this.Password = password;
            this.Status = status;
        }
    }
}
