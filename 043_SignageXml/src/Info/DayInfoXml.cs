/*
 * Maps one day to a "day" XML root: update_datetime, id and name elements, then four list elements
 * holding display items, audio items, brightness items and power items. Each list field starts as
 * an empty ItemListXmlElement, so a fresh instance serializes with all four lists present but
 * empty. The update time is kept in a DateTimeXmlElement with a fixed format, and its setter
 * copies only the Content of the incoming element. Two further lists, of PlayListInfoXml and
 * ContentInfoXml objects, are XmlIgnore and so exist only in memory alongside the day.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace SignageXml.Info
{
    /// <summary>
    /// DayInfo
    /// format → day_01.list
    /// </summary>
    [XmlRoot(ElementName = "day")]
    public class DayInfoXml : InfoXmlBase
    {
        /// <summary>
        /// Same slash-separated date and 24-hour time pattern that ContentInfoXml uses for
        /// update_datetime.
        /// </summary>
        private const string UPDATE_DATETIME_FORMAT = "yyyy/MM/dd HH:mm:ss";
        private const string FILE_NAME_FORMAT = "day_{0:d2}.list";

        /// <summary>
        /// update_datetime
        /// </summary>
        private DateTimeXmlElement _updateDatetime = new DateTimeXmlElement(UPDATE_DATETIME_FORMAT);

        /// <summary>
        /// id
        /// </summary>
        private string _id = string.Empty;

        /// <summary>
        /// name
        /// </summary>
        private string _name = string.Empty;

        /// <summary>
        /// item_list
        /// </summary>
        private ItemListXmlElement<ItemXmlElement> _itemList = new ItemListXmlElement<ItemXmlElement>();

        /// <summary>
        /// audio_list
        /// </summary>
        private ItemListXmlElement<AudioItemXmlElement> _audioList = new ItemListXmlElement<AudioItemXmlElement>();

        /// <summary>
        /// brightness_list
        /// </summary>
        private ItemListXmlElement<BrightnessItemXmlElement> _brightnessList
            = new ItemListXmlElement<BrightnessItemXmlElement>();

        /// <summary>
        /// power_list
        /// </summary>
        private ItemListXmlElement<PowerItemXmlElement> _powerList
            = new ItemListXmlElement<PowerItemXmlElement>();

        /// <summary>
        /// Not written to or read from XML because PlaylistInfoXml is XmlIgnore; starts empty so
        /// callers can add entries without a null check.
        /// </summary>
        protected List<PlayListInfoXml> _playlistInfoXml = new List<PlayListInfoXml>();

        /// <summary>
        /// Like the playlist list, kept only in memory and empty at construction.
        /// </summary>
        protected List<ContentInfoXml> _contentInfoXml = new List<ContentInfoXml>();

        /// <summary>
        /// update_datetime
        /// </summary>
        [XmlElement(ElementName = "update_datetime")]
        public DateTimeXmlElement UpdateDatetime
        {
            get { return _updateDatetime; }
            // Requires a non-null value; only its Content is copied, keeping this element's
            // format.
            set { _updateDatetime.Content = value.Content; }
        }

        /// <summary>
        /// id
        /// </summary>
        [XmlElement(ElementName = "id")]
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// name
        /// </summary>
        [XmlElement(ElementName = "name")]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// item_list
        /// </summary>
        [XmlElement(ElementName = "item_list")]
        public ItemListXmlElement<ItemXmlElement> ItemList
        {
            get { return _itemList; }
            // Replaces the whole list object; assigning null here would leave item_list out of the
            // serialized output.
            set { _itemList = value; }
        }

        /// <summary>
        /// audio_list
        /// </summary>
        [XmlElement(ElementName = "audio_list")]
        public ItemListXmlElement<AudioItemXmlElement> AudioList
        {
            get { return _audioList; }
            set { _audioList = value; }
        }

        /// <summary>
        /// brightness_list
        /// </summary>
        [XmlElement(ElementName = "brightness_list")]
        public ItemListXmlElement<BrightnessItemXmlElement> BrightnessList
        {
            get { return _brightnessList; }
            set { _brightnessList = value; }
        }

        /// <summary>
        /// power_list
        /// </summary>
        [XmlElement(ElementName = "power_list")]
        public ItemListXmlElement<PowerItemXmlElement> PowerList
        {
            get { return _powerList; }
            set { _powerList = value; }
        }


        /// <summary>
        /// _playlistInfoXml
        /// </summary>
        [XmlIgnore]
        public List<PlayListInfoXml> PlaylistInfoXml
        {
            get { return _playlistInfoXml; }
            // Assigning a list stores the reference, so later changes to the caller's list show up
            // here.
            set { _playlistInfoXml = value; }
        }

        /// <summary>
        /// _contentInfoXml
        /// </summary>
        [XmlIgnore]
        public List<ContentInfoXml> ContentInfoXml
        {
            get { return _contentInfoXml; }
            set { _contentInfoXml = value; }
        }
    }
}
