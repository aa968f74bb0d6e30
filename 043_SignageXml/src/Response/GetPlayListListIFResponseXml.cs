/*
 * Maps a "response" root with a playlist_info_list element that holds one playlist_info_path
 * element per string path.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SignageXml.Response
{
    /// <summary>
    /// GetPlayListListIF Response Xml
    /// </summary>
    [XmlRoot(ElementName = "response")]
    public class GetPlayListListIFResponseXml : ResponseXmlBase
    {
        #region

        /// <summary>
        /// Starts as an empty element so the list can be filled without a null check.
        /// </summary>
        private PlayListInfoListXmlElement _playListInfoList = new PlayListInfoListXmlElement();

        /// <summary>
        /// playlist_info_list
        /// </summary>
        [XmlElement(ElementName = "playlist_info_list")]
        public PlayListInfoListXmlElement PlayListInfoList
        {
            get { return _playListInfoList; }
            set { _playListInfoList = value; }
        }

        #endregion
    }

    /// <summary>
    /// Xml
    /// </summary>
    public class PlayListInfoListXmlElement : XmlBase
    {
        #region

        /// <summary>
        /// Each string is written as its own playlist_info_path element, in list order, with no
        /// wrapper besides playlist_info_list.
        /// </summary>
        private List<string> _list = new List<string>();

        /// <summary>
        /// playlist_info_path
        /// </summary>
        [XmlElement(ElementName = "playlist_info_path")]
        public List<string> List
        {
            get { return _list; }
            set { _list = value; }
        }
        #endregion
    }
}
