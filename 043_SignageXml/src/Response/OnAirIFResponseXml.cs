/*
 * Maps a "response" root with a day_info element that holds a single day_info_path string.
 */
using System.Xml;
using System.Xml.Serialization;

namespace SignageXml.Response
{
    /// <summary>
    /// xml
    /// </summary>
    [XmlRoot(ElementName = "response")]
    public class OnAirIFResponseXml : ResponseXmlBase
    {
        #region

        /// <summary>
        /// The day_info wrapper exists on every new instance, so DayInfo.DayInfoPath can be set
        /// directly.
        /// </summary>
        private DayInfoXmlElement _dayInfo = new DayInfoXmlElement();

        /// <summary>
        /// day_info
        /// </summary>
        [XmlElement(ElementName = "day_info")]
        public DayInfoXmlElement DayInfo
        {
            get { return _dayInfo; }
            set { _dayInfo = value; }
        }

        #endregion
    }

    /// <summary>
    /// xml
    /// </summary>
    public class DayInfoXmlElement : XmlBase
    {
        #region

        /// <summary>
        /// Starts empty, so day_info_path is written with empty text until a path is set.
        /// </summary>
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
