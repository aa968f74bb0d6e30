/*
 * Maps a "response" root that adds one weekday_info_path element with the path as text, empty on a
 * new instance.
 */
using System.Xml;
using System.Xml.Serialization;

namespace SignageXml.Response
{
    /// <summary>
    /// DaySendCmdServer：MainIF
    /// </summary>
    [XmlRoot(ElementName = "response")]
    public class RegisterWeekdayInfoIFResponseXml : ResponseXmlBase
    {
        #region

        private string _weekdayInfoPath = string.Empty;


        /// <summary>
        /// weekday_info_path
        /// </summary>
        [XmlElement(ElementName = "weekday_info_path")]
        public string WeekdayInfoPath
        {
            get { return _weekdayInfoPath; }
            set { _weekdayInfoPath = value; }
        }
        #endregion
    }
}
