/*
 * Maps a "response" root with an interrupt_info_list element that holds one interrupt_info_path
 * element per string path.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SignageXml.Response
{
    /// <summary>
    /// GetInterruptListIF Response Xml
    /// </summary>
    [XmlRoot(ElementName = "response")]
    public class GetInterruptListIFResponseXml : ResponseXmlBase
    {
        #region

        /// <summary>
        /// Initialized so the interrupt_info_list element is present even before any paths are
        /// added.
        /// </summary>
        private InterruptInfoListXmlElement _interruptInfoList = new InterruptInfoListXmlElement();

        /// <summary>
        /// interrupt_info_list
        /// </summary>
        [XmlElement(ElementName = "interrupt_info_list")]
        public InterruptInfoListXmlElement InterruptInfoList
        {
            get { return _interruptInfoList; }
            set { _interruptInfoList = value; }
        }

        #endregion
    }

    /// <summary>
    /// Xml
    /// </summary>
    public class InterruptInfoListXmlElement : XmlBase
    {
        #region

        /// <summary>
        /// Entries are written as repeated interrupt_info_path elements in list order, directly
        /// inside interrupt_info_list.
        /// </summary>
        private List<string> _list = new List<string>();

        /// <summary>
        /// interrupt_info_path
        /// </summary>
        [XmlElement(ElementName = "interrupt_info_path")]
        public List<string> List
        {
            get { return _list; }
            set { _list = value; }
        }
        #endregion
    }
}
