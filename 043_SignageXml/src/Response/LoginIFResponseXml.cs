/*
 * Maps a "response" root that adds a login_info element, holding the login name and a LoginType
 * value, and a SignageSessionId element carrying the session string.
 */
using System.Xml;
using System.Xml.Serialization;
using FlatContentXml;

namespace SignageXml.Response
{
    /// <summary>
    /// xml
    /// </summary>
    [XmlRoot(ElementName = "response")]
    public class LoginIFResponseXml : ResponseXmlBase
    {
        #region

        private LoginInfoXmlElement _loginInfo = new LoginInfoXmlElement();

        /// <summary>
        /// Starts empty, so a response without a session still writes an empty SignageSessionId
        /// element.
        /// </summary>
        private string _signageSessionId = string.Empty;

        /// <summary>
        /// login_info
        /// </summary>
        [XmlElement(ElementName = "login_info")]
        public LoginInfoXmlElement LoginInfo
        {
            get { return _loginInfo; }
            set { _loginInfo = value; }
        }

        /// <summary>
        /// Unlike the other elements, this one is named SignageSessionId in the XML, so that exact
        /// casing must be matched.
        /// </summary>
        [XmlElement(ElementName = "SignageSessionId")]
        public string SignageSessionId
        {
            get { return _signageSessionId; }
            set { _signageSessionId = value; }
        }

        #endregion
    }

    /// <summary>
    /// xml
    /// </summary>
    public class LoginInfoXmlElement : XmlBase
    {
        #region

        private LoginType _loginType;

        private string _loginName = string.Empty;

        /// <summary>
        /// login_name
        /// </summary>
        [XmlElement(ElementName = "login_name")]
        public string LoginName
        {
            get { return _loginName; }
            set { _loginName = value; }
        }

        /// <summary>
        /// loguin_type
        /// </summary>
        [XmlElement(ElementName = "loguin_type")]
        public LoginType LoginType
        {
            // Written under the element name loguin_type, which the XML on both sides must use as
            // it stands.
            get { return _loginType; }
            set { _loginType = value; }
        }

        #endregion
    }
}
