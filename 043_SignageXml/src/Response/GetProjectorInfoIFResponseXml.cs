/*
 * Maps a "response" root carrying one projecter_info element, which reports projector state as
 * child elements: current date and time, signage mode, SD root, slideshow and preview modes,
 * projector id and name, and power status. Apart from signage_mode, which is a bool, every value
 * is kept as the raw string from the XML with no parsing or checks. Each string field starts
 * empty, so a new instance serializes every child element with empty text.
 */
using System.Xml;
using System.Xml.Serialization;

namespace SignageXml.Response
{
    /// <summary>
    /// GetProjectorInfoIF Response Xml
    /// </summary>
    [XmlRoot(ElementName = "response")]
    public class GetProjectorInfoIFResponseXml : ResponseXmlBase
    {
        #region

        /// <summary>
        /// The element is named projecter_info in the XML, so that exact name must be kept for
        /// reading and writing to match.
        /// </summary>
        private ProjectorInfoXmlElement _projectorInfo = new ProjectorInfoXmlElement();

        /// <summary>
        /// projecter_info
        /// </summary>
        [XmlElement(ElementName = "projecter_info")]
        public ProjectorInfoXmlElement ProjectorInfo
        {
            get { return _projectorInfo; }
            set { _projectorInfo = value; }
        }

        #endregion
    }

    /// <summary>
    /// Xml
    /// </summary>
    public class ProjectorInfoXmlElement : XmlBase
    {
        #region

        /// <summary>
        /// Kept as text rather than a DateTime, so whatever format the XML carries passes through
        /// unchanged.
        /// </summary>
        private string _currentDateTime = string.Empty;

        /// <summary>
        /// XmlSerializer writes this as true or false and, when reading, accepts only the xsd
        /// boolean forms.
        /// </summary>
        private bool _signageMode;

        private string _sdRoot = string.Empty;

        /// <summary>
        /// Like the other mode fields, a free string; this class places no limit on its values.
        /// </summary>
        private string _slideshowMode = string.Empty;

        private string _previewMode = string.Empty;

        private string _projectorId = string.Empty;

        private string _projectorName = string.Empty;

        private string _powerStatus = string.Empty;

        /// <summary>
        /// current_date_time
        /// </summary>
        [XmlElement(ElementName = "current_date_time")]
        public string CurrentDateTime
        {
            get { return _currentDateTime; }
            set { _currentDateTime = value; }
        }

        /// <summary>
        /// signage_mode
        /// </summary>
        [XmlElement(ElementName = "signage_mode")]
        public bool SignageMode
        {
            get { return _signageMode; }
            set { _signageMode = value; }
        }

        /// <summary>
        /// sd_root
        /// </summary>
        [XmlElement(ElementName = "sd_root")]
        public string SdRoot
        {
            get { return _sdRoot; }
            set { _sdRoot = value; }
        }

        /// <summary>
        /// slideshow_mode
        /// </summary>
        [XmlElement(ElementName = "slideshow_mode")]
        public string SlideshowMode
        {
            get { return _slideshowMode; }
            set { _slideshowMode = value; }
        }

        /// <summary>
        /// preview_mode
        /// </summary>
        [XmlElement(ElementName = "preview_mode")]
        public string PreviewMode
        {
            get { return _previewMode; }
            set { _previewMode = value; }
        }

        /// <summary>
        /// projector_id
        /// </summary>
        [XmlElement(ElementName = "projector_id")]
        public string ProjectorId
        {
            get { return _projectorId; }
            set { _projectorId = value; }
        }

        /// <summary>
        /// projector_name
        /// </summary>
        [XmlElement(ElementName = "projector_name")]
        public string ProjectorName
        {
            get { return _projectorName; }
            set { _projectorName = value; }
        }

        /// <summary>
        /// power_status
        /// </summary>
        [XmlElement(ElementName = "power_status")]
        public string PowerStatus
        {
            get { return _powerStatus; }
            set { _powerStatus = value; }
        }
        #endregion
    }
}
