/*
 * Maps a "response" root with a schedule_info_list element holding one schedule_info_path element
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
    public class GetScheduleListIFResponseXml : ResponseXmlBase
    {
        #region

        /// <summary>
        /// Never null at construction, so callers can add paths straight away.
        /// </summary>
        private ScheduleInfoListXmlElement _scheduleInfoList = new ScheduleInfoListXmlElement();

        /// <summary>
        /// schedule_info_list
        /// </summary>
        [XmlElement(ElementName = "schedule_info_list")]
        public ScheduleInfoListXmlElement ScheduleInfoList
        {
            get { return _scheduleInfoList; }
            set { _scheduleInfoList = value; }
        }
        #endregion
    }

    /// <summary>
    /// スケジュールリストxml
    /// </summary>
    public class ScheduleInfoListXmlElement : XmlBase
    {
        #region

        /// <summary>
        /// Each entry becomes a separate schedule_info_path element inside schedule_info_list;
        /// starting empty means a new response writes the list with no children.
        /// </summary>
        private List<string> _list = new List<string>();

        /// <summary>
        /// schedule_info_path
        /// </summary>
        [XmlElement(ElementName = "schedule_info_path")]
        public List<string> List
        {
            get { return _list; }
            set { _list = value; }
        }
        #endregion
    }
}
