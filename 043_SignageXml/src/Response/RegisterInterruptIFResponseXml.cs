/*
 * Maps a "response" root that adds one interrupt_info_path element with the path as text, empty on
 * a new instance.
 */
using System.Xml;
using System.Xml.Serialization;

namespace SignageXml.Response
{
    /// <summary>
    /// Xml
    /// </summary>
    [XmlRoot(ElementName = "response")]
    public class RegisterInterruptIFResponseXml : ResponseXmlBase
    {
        #region

        private string _interruptInfoPath = string.Empty;

        /// <summary>
        /// interrupt_info_path
        /// </summary>
        [XmlElement(ElementName = "interrupt_info_path")]
        public string InterruptInfoPath
        {
            get { return _interruptInfoPath; }
            set { _interruptInfoPath = value; }
        }
        #endregion
    }
}
