/*
 * Maps a "response" root that adds an item_info_list element to the shared result; the list holds
 * one item_info_path element per entry, each carrying a type attribute and a file path as its
 * text.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using FlatContentXml;

namespace SignageXml.Response
{
    /// <summary>
    /// GetContentListIF Response Xml
    /// </summary>
    [XmlRoot(ElementName = "response")]
    public class GetContentListIFResponseXml : ResponseXmlBase
    {
        #region

        /// <summary>
        /// Starts as an empty list element, so a new response serializes an empty item_info_list.
        /// </summary>
        private ItemInfoListXmlElement _itemInfoList = new ItemInfoListXmlElement();

        /// <summary>
        /// item_info_list
        /// </summary>
        [XmlElement(ElementName = "item_info_list")]
        public ItemInfoListXmlElement ItemInfoList
        {
            get { return _itemInfoList; }
            set { _itemInfoList = value; }
        }
        #endregion
    }

    /// <summary>
    /// Xml
    /// </summary>
    public class ItemInfoListXmlElement : XmlBase
    {
        #region

        /// <summary>
        /// XmlElement on a List makes each entry an item_info_path element directly inside
        /// item_info_list, with no extra wrapper element.
        /// </summary>
        private List<ItemInfoPathXmlElement> _list = new List<ItemInfoPathXmlElement>();

        /// <summary>
        /// item_info_path
        /// </summary>
        [XmlElement(ElementName = "item_info_path")]
        public List<ItemInfoPathXmlElement> List
        {
            get { return _list; }
            set { _list = value; }
        }
        #endregion
    }

    /// <summary>
    /// Xml
    /// </summary>
    public class ItemInfoPathXmlElement : XmlBase
    {
        #region

        private ItemTypeAttribute _type;

        private string _filePath = string.Empty;

        [XmlAttribute(AttributeName = "type")]
        public ItemTypeAttribute Type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// XmlText puts the path in the element's text, giving the shape &lt;item_info_path
        /// type="..."&gt;path&lt;/item_info_path&gt;.
        /// </summary>
        [XmlText(typeof(string))]
        public string FilePath
        {
            get { return _filePath; }
            set { _filePath = value; }
        }
        #endregion
    }
}
