/*
 * Maps a "response" root that adds one item_info_path element, holding the path string as plain
 * text and empty until set.
 */
using System.Xml;
using System.Xml.Serialization;

namespace SignageXml.Response
{
    /// <summary>
    /// Xml
    /// </summary>
    [XmlRoot(ElementName = "response")]
    public class RegisterContentIFResponseXml : ResponseXmlBase
    {
        #region

        /// <summary>
        /// itemInfoPath
        /// </summary>
        private string _itemInfoPath = string.Empty;

        /// <summary>
        /// itemInfoPath
        /// </summary>
        [XmlElement(ElementName = "item_info_path")]
        public string ItemInfoPath
        {
            get { return _itemInfoPath; }
            set { _itemInfoPath = value; }
        }
        #endregion
    }
}
