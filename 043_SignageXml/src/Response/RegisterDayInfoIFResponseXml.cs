/*
 * Maps a "response" root that adds one day_info_path element with the path as text, empty on a new
 * instance.
 */
using System.Xml;
using System.Xml.Serialization;

namespace SignageXml.Response
{
    /// <summary>
    /// Xml
    /// </summary>
    [XmlRoot(ElementName = "response")]
    public class RegisterDayInfoIFResponseXml : ResponseXmlBase
    {
        #region

        private string _dayInfoPath = string.Empty;

        /// <summary>
        /// day_info_path
        /// </summary>
        [XmlElement(ElementName = "day_info_path")]
        public string DayInfoPath
        {
            get { return _dayInfoPath; }
            set { _dayInfoPath = value; }
        }

        #endregion
    }
}
