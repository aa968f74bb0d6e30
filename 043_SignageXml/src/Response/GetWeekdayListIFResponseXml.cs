/*
 * Maps a "response" root with a weekday_info_list element holding one weekday_info_path element
 * per string path.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace SignageXml.Response
{
    /// <summary>
    /// DaySendCmdServer：MainIF
    /// </summary>
    [XmlRoot(ElementName = "response")]
    public class GetWeekdayListIFResponseXml : ResponseXmlBase
    {
        #region

        /// <summary>
        /// Never null at construction, so callers can add paths straight away.
        /// </summary>
        private WeekdayInfoListXmlElement _weekdayInfoList = new WeekdayInfoListXmlElement();

        /// <summary>
        /// weekday_info_list
        /// </summary>
        [XmlElement(ElementName = "weekday_info_list")]
        public WeekdayInfoListXmlElement WeekdayInfoList
        {
            get { return _weekdayInfoList; }
            set { _weekdayInfoList = value; }
        }
        #endregion
    }

    /// <summary>
    /// 曜日リストxml
    /// </summary>
    public class WeekdayInfoListXmlElement : XmlBase
    {
        #region

        /// <summary>
        /// Each entry becomes a separate weekday_info_path element inside weekday_info_list;
        /// starting empty means a new response writes the list with no children.
        /// </summary>
        private List<string> _list = new List<string>();

        /// <summary>
        /// weekday_info_path
        /// </summary>
        [XmlElement(ElementName = "weekday_info_path")]
        public List<string> List
        {
            get { return _list; }
            set { _list = value; }
        }
        #endregion
    }
}
