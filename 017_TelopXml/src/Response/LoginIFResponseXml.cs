/*
 * Models the login reply. Besides the inherited result and status, it reads a login_info element
 * and a FlatContentSessionId element, and keeps the latter as plain text in SignageSessionId. Both
 * start filled, as an empty object and an empty string.
 */
using System.Xml.Serialization;

namespace TelopXml.Response
{
    /// <summary>
    /// SSP でログインをするつまりテロップならアップロードとか出来る様になるの為の XMLが返って来る
    /// </summary>
    [XmlRoot("response")]
    public class LoginIFResponseXml : ResponseXmlBase
    {
        private LoginInfoXmlElement _loginInfo = new LoginInfoXmlElement();
        private string _signageSessionId = string.Empty;

        [XmlElement("login_info")]
        public LoginInfoXmlElement LoginInfo
        {
            get { return _loginInfo; }
            set { _loginInfo = value; }
        }

        [XmlElement("FlatContentSessionId")]
        public string SignageSessionId
        {
            get { return _signageSessionId; }
            set { _signageSessionId = value; }
        }
    }
}
