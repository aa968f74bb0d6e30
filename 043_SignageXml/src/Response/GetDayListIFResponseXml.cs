/*
 * Maps a "response" root that adds a day_info_list element, under which each string path is
 * written as its own day_info_path element.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace SignageXml.Response
{
    /// <summary>
    /// Xml
    /// </summary>
    [XmlRoot(ElementName = "response")]
    public class GetDayListIFResponseXml : ResponseXmlBase
    {
        #region

        private DayListInfoXmlElement _list
            = new DayListInfoXmlElement();

        /// <summary>
        /// day_info_list
        /// </summary>
        [XmlElement(ElementName = "day_info_list")]
        public DayListInfoXmlElement List
        {
            get { return _list; }
            set { _list = value; }
        }

        #endregion
    }

    /// <summary>
    /// Xml
    /// </summary>
    public class DayListInfoXmlElement : XmlBase
    {
        #region

        /// <summary>
        /// XmlElement on the List repeats day_info_path once per entry inside day_info_list; an
        /// empty list writes day_info_list with no children.
        /// </summary>
        private List<string> _dayInfoPath = new List<string>();

        /// <summary>
        /// day_info_path
        /// </summary>
        [XmlElement(ElementName = "day_info_path")]
        public List<string> DayInfoPath
        {
            get { return _dayInfoPath; }
            set { _dayInfoPath = value; }
        }

        #endregion
    }
}
