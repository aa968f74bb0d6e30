/*
 * Describes the playlist document: update time, name, total duration text and an item_list of
 * ItemXmlElement entries. A list of ContentInfoXml objects is kept in memory only, marked
 * XmlIgnore, so it is neither written nor read with the XML.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using SignageXml;

namespace SignageXml.Info
{
    /// <summary>
    /// プレイリスト情報XMLクラス
    /// </summary>
    [XmlRoot("playlist")]
    public class PlayListInfoXml : InfoXmlBase
    {
        private const string UPDATE_DATETIME_FORMAT = "yyyy/MM/dd HH:mm:ss";
        /// <summary>
        /// Format pattern with one placeholder; formatting with "abc" gives "abc.list".
        /// </summary>
        private const string FILE_NAME_FORMAT = "{0}.list";

        private DateTimeXmlElement _updateDateTime = new DateTimeXmlElement(UPDATE_DATETIME_FORMAT);
        private string _name = string.Empty;
        private string _duration = string.Empty;
        private ItemListXmlElement<ItemXmlElement> _itemList = new ItemListXmlElement<ItemXmlElement>();

        /// <summary>
        /// Protected so subclasses can reach the list directly; since the serializer ignores it, a
        /// freshly read playlist has it empty.
        /// </summary>
        protected List<ContentInfoXml> _contentInfoXml = new List<ContentInfoXml>();

        /// <summary>
        /// 更新日時
        /// </summary>
        [XmlElement("update_datetime")]
        public DateTimeXmlElement UpdateDateTime
        {
            get { return _updateDateTime; }
            // Keeps the DateTimeXmlElement built with the yyyy/MM/dd HH:mm:ss pattern and copies
            // in only Content; a null value throws.
            set { _updateDateTime.Content = value.Content; }
        }

        /// <summary>
        /// プレイリスト名
        /// </summary>
        [XmlElement("name")]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// プレイリスト再生時間
        /// </summary>
        [XmlElement("duration")]
        public string Duration
        {
            get { return _duration; }
            set { _duration = value; }
        }

        /// <summary>
        /// プレイリスト項目リスト
        /// </summary>
        [XmlElement("item_list")]
        public ItemListXmlElement<ItemXmlElement> ItemList
        {
            get { return _itemList; }
            set { _itemList = value; }
        }

        /// <summary>
        /// コンテンツ情報XMLのリスト
        /// </summary>
        [XmlIgnore]
        public List<ContentInfoXml> ContentInfoXml
        {
            get { return _contentInfoXml; }
            set { _contentInfoXml = value; }
        }
    }
}
