/*
 * Describes the loginaccount document, which holds any number of administrator and user accounts,
 * each with a login name and a password. The two account classes differ only in their type and
 * root name, and their shared fields live in the abstract base.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using SignageXml;

namespace SignageXml.Info
{
    /// <summary>
    /// ログインアカウント情報XMLクラス
    /// </summary>
    [XmlRoot("loginaccount")]
    public class LoginAccountInfoXml : InfoXmlBase
    {
        /// <summary>
        /// With XmlElement on a list, each account is written as an administrator or user element
        /// directly under loginaccount; the XmlRoot names on the account classes apply only when
        /// one is serialized as a document root.
        /// </summary>
        private List<AdministratorItemXmlElement> _administratorList = new List<AdministratorItemXmlElement>();
        private List<UserItemXmlElement> _userList = new List<UserItemXmlElement>();

        /// <summary>
        /// 管理パスワードのリスト
        /// </summary>
        [XmlElement("administrator")]
        public List<AdministratorItemXmlElement> AdministratorList
        {
            get { return _administratorList; }
            set { _administratorList = value; }
        }

        /// <summary>
        /// ユーザパスワードのリスト
        /// </summary>
        [XmlElement("user")]
        public List<UserItemXmlElement> UserList
        {
            get { return _userList; }
            set { _userList = value; }
        }
    }

    /// <summary>
    /// アカウント要素XMLクラス
    /// </summary>
    [XmlRoot("account")]
    public abstract class AccountItemXmlElementBase : XmlBase
    {
        protected string _loginName = string.Empty;
        /// <summary>
        /// Both strings start empty rather than null, so a new account writes empty login_name and
        /// password elements instead of omitting them.
        /// </summary>
        protected string _password = string.Empty;

        /// <summary>
        /// ログイン名。 
        /// </summary>
        [XmlElement("login_name")]
        public string LoginName
        {
            get { return _loginName; }
            set { _loginName = value; }
        }

        /// <summary>
        /// パスワード。 
        /// </summary>
        [XmlElement("password")]
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }
    }

    /// <summary>
    /// アカウント要素XMLクラス
    /// </summary>
    [XmlRoot("administrator")]
    public class AdministratorItemXmlElement : AccountItemXmlElementBase
    { }

    /// <summary>
    /// アカウント要素XMLクラス
    /// </summary>
    [XmlRoot("user")]
    public class UserItemXmlElement : AccountItemXmlElementBase
    { }
}
