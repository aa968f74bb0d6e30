/*
 * Describes the interrupt document, whose interrupt root holds one item_list of
 * InterruptItemXmlElement entries written as repeated item elements.
 */
using System.Xml.Serialization;
using SignageXml;

namespace SignageXml.Info
{
    /// <summary>
    /// 割り込み情報XMLクラス
    /// </summary>
    [XmlRoot("interrupt")]
    public class InterruptInfoXml : InfoXmlBase
    {
        /// <summary>
        /// Format pattern with two placeholders joined by a hyphen; formatting with "a" and "b"
        /// gives "a-b.ir".
        /// </summary>
        private const string FILE_NAME_FORMAT = "{0}-{1}.ir";

        private ItemListXmlElement<InterruptItemXmlElement> _itemList = new ItemListXmlElement<InterruptItemXmlElement>();

        /// <summary>
        /// 割り込み項目要素リスト
        /// </summary>
        [XmlElement("item_list")]
        public ItemListXmlElement<InterruptItemXmlElement> ItemList
        {
            get { return _itemList; }
            set { _itemList = value; }
        }
    }
}
