/*
 * Defines an interrupt list item that adds ip_address and host_name text elements to the shared
 * item fields; it sets no type, so the type attribute keeps the enum's default unless the XML
 * supplies one, unlike the audio, brightness and power items.
 */
namespace SignageXml.Info
{
    public class InterruptItemXmlElement : ItemXmlElementBase
    {
        private string _ipAddress = string.Empty;
        private string _hostName = string.Empty;

        /// <summary>
        /// IPアドレス
        /// </summary>
        [System.Xml.Serialization.XmlElement("ip_address")]
        public string IpAddress
        {
            get { return _ipAddress; }
            set { _ipAddress = value; }
        }

        /// <summary>
        /// ホスト名
        /// </summary>
        [System.Xml.Serialization.XmlElement("host_name")]
        public string HostName
        {
            get { return _hostName; }
            set { _hostName = value; }
        }
    }
}
