/*
 * Maps a "response" root that adds one schedule_info_path element holding the path as text, empty
 * on a new instance.
 */
using System.Xml;
using System.Xml.Serialization;

namespace SignageXml.Response
{
    /// <summary>
    /// DaySendCmdServer：MainIF
    /// </summary>
    [XmlRoot(ElementName = "response")]
    public class RegisterScheduleInfoIFResponseXml : ResponseXmlBase
    {
        #region

        private string _scheduleInfoPath = string.Empty;


        /// <summary>
        /// schedule_info_path
        /// </summary>
        [XmlElement(ElementName = "schedule_info_path")]
        public string ScheduleInfoPath
        {
            get { return _scheduleInfoPath; }
            set { _scheduleInfoPath = value; }
        }
        #endregion
    }
}
