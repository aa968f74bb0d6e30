/*
 * Maps a "response" root that adds one playlist_info_path element with the path as text, empty on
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
    public class RegisterPlayListIFResponseXml : ResponseXmlBase
    {
        #region

        private string _playListInfoPath = string.Empty;

        /// <summary>
        /// playlist_info_path
        /// </summary>
        [XmlElement(ElementName = "playlist_info_path")]
        public string PlayListInfoPath
        {
            get { return _playListInfoPath; }
            set { _playListInfoPath = value; }
        }

        #endregion
    }
}
