/*
 * Maps one content item to an "item" XML root through XmlSerializer: the item type becomes the
 * "type" attribute, and update_datetime, label, thumbnail, url, duration, live_type, original and
 * brightness become child elements. The update time is held in a DateTimeXmlElement built with a
 * fixed format, and its property setter copies only the incoming Content, so this element and its
 * format stay in place. ExtendProperty is marked XmlIgnore, so its file path travels with the
 * object in memory but never appears in the XML.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using FlatContentXml;

namespace SignageXml.Info
{
    /// <summary>
    /// With this root name, an instance serialized on its own is written as an &lt;item&gt; element
    /// whose children follow the property attributes below.
    /// </summary>
    [XmlRoot(ElementName = "item")]
    public class ContentInfoXml : InfoXmlBase
    {
        /// <summary>
        /// Pattern for update_datetime text: four-digit year, two-digit month and day separated by
        /// slashes, then a 24-hour time with seconds.
        /// </summary>
        private const string UPDATE_DATETIME_FORMAT = "yyyy/MM/dd HH:mm:ss";
        private const string FILE_NAME_FORMAT = "{0}.info";

        /// <summary>
        /// item_type
        /// </summary>
        protected ItemTypeAttribute _type;

        /// <summary>
        /// update_datetime
        /// </summary>
        protected DateTimeXmlElement _updateDateTime = new DateTimeXmlElement(UPDATE_DATETIME_FORMAT);

        /// <summary>
        /// label
        /// </summary>
        protected string _label = string.Empty;

        /// <summary>
        /// thumbnail
        /// </summary>
        protected string _thumbnail = string.Empty;

        /// <summary>
        /// item_url
        /// </summary>
        protected string _url = string.Empty;

        /// <summary>
        /// duration
        /// </summary>
        protected string _duration = string.Empty;

        /// <summary>
        /// live_type
        /// </summary>
        protected LiveType _liveType;

        /// <summary>
        /// original
        /// </summary>
        protected bool _original = true;

        /// <summary>
        /// brightness
        /// </summary>
        protected int _brightness = new int();

        /// <summary>
        /// Starts as an empty ExtendProperty, so ExtendProperty.FilePath reads as an empty string
        /// until a path is set.
        /// </summary>
        protected ExtendProperty _extendProperty = new ExtendProperty();

        /// <summary>
        /// item_type
        /// </summary>
        [XmlAttribute(AttributeName = "type")]
        public ItemTypeAttribute Type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// update_datetime
        /// </summary>
        [XmlElement(ElementName = "update_datetime")]
        public DateTimeXmlElement UpdateDateTime
        {
            get { return _updateDateTime; }
            // value must not be null because its Content is read; only that Content is taken, so
            // the existing element keeps UPDATE_DATETIME_FORMAT.
            set { _updateDateTime.Content = value.Content; }
        }

        /// <summary>
        /// label
        /// </summary>
        [XmlElement(ElementName = "label")]
        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }

        /// <summary>
        /// thumbnail
        /// </summary>
        [XmlElement(ElementName = "thumbnail")]
        public string Thumbnail
        {
            get { return _thumbnail; }
            set { _thumbnail = value; }
        }

        /// <summary>
        /// item_url
        /// </summary>
        [XmlElement(ElementName = "url")]
        public string Url
        {
            get { return _url; }
            set { _url = value; }
        }

        /// <summary>
        /// duration
        /// </summary>
        [XmlElement(ElementName = "duration")]
        public string Duration
        {
            get { return _duration; }
            set { _duration = value; }
        }

        /// <summary>
        /// live_type
        /// </summary>
        [XmlElement(ElementName = "live_type")]
        public LiveType LiveType
        {
            get { return _liveType; }
            set { _liveType = value; }
        }

        /// <summary>
        /// original
        /// </summary>
        [XmlElement(ElementName = "original")]
        public bool Original
        {
            // The backing field starts true, so an item that never sets this is written with
            // original set to true.
            get { return _original; }
            set { _original = value; }
        }

        /// <summary>
        /// brightness
        /// </summary>
        [XmlElement(ElementName = "brightness")]
        public int Brightness
        {
            get { return _brightness; }
            set { _brightness = value; }
        }

        /// <summary>
        /// ExtendProperty
        /// </summary>
        [XmlIgnore]
        public ExtendProperty ExtendProperty
        {
            get { return _extendProperty; }
            set { _extendProperty = value; }
        }
    }

    /// <summary>
    /// Carries a file path next to a ContentInfoXml in memory only, because the property that holds
    /// it is XmlIgnore.
    /// </summary>
    public class ExtendProperty
    {
        public string FilePath = string.Empty;
    }
}
