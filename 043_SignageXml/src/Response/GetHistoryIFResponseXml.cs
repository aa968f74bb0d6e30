/*
 * Maps a "response" root that adds a history_list element containing one history element per
 * string in its list.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SignageXml.Response
{
    /// <summary>
    /// GetHistoryIF Response Xml
    /// </summary>
    [XmlRoot(ElementName = "response")]
    public class GetHistoryIFResponseXml : ResponseXmlBase
    {
        #region

        private HistoryListXmlElement _historyList = new HistoryListXmlElement();

        /// <summary>
        /// history_list
        /// </summary>
        [XmlElement(ElementName = "history_list")]
        public HistoryListXmlElement HistoryList
        {
            get { return _historyList; }
            set { _historyList = value; }
        }
        #endregion
    }

    /// <summary>
    /// Xml
    /// </summary>
    public class HistoryListXmlElement : XmlBase
    {
        #region

        /// <summary>
        /// Each string becomes a separate history element in list order; the list starts empty, so
        /// a new response writes an empty history_list.
        /// </summary>
        private List<string> _list = new List<string>();

        /// <summary>
        /// history
        /// </summary>
        [XmlElement(ElementName = "history")]
        public List<string> List
        {
            get { return _list; }
            set { _list = value; }
        }
        #endregion
    }
}
