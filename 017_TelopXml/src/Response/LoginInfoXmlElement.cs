/*
 * Holds the login_info element: the user's name as text, and the user type as the LoginType enum
 * from FlatContentXml, mapped to the element spelled "loguin_type". The XML must use that name
 * exactly as it stands.
 */
using System.Xml.Serialization;
using FlatContentXml;

namespace TelopXml.Response
{
    /// <summary>
    /// ログインしているユーザーの情報
    /// </summary>
    public class LoginInfoXmlElement : XmlBase
    {
        private string _loginName = string.Empty;
        /// <summary>
        /// Holds the enum's zero value until a value is read.
        /// </summary>
        private LoginType _loginType;

        /// <summary>
        /// ログインしているユーザーの名前
        /// </summary>
        [XmlElement("login_name")]
        public string LoginName
        {
            get { return _loginName; }
            set { _loginName = value; }
        }

        /// <summary>
        ///　ログインしているユーザーの種別
        /// </summary>
        [XmlElement("loguin_type")]
        public LoginType LoginType
        {
            get { return _loginType; }
            set { _loginType = value; }
        }
    }
}
