/*
 * Generic wrapper for an item_list element: because List carries XmlElement("item"), each entry is
 * written as an item child directly inside item_list, and reading collects those children in
 * document order.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SignageXml.Info
{
    /// <summary>
    /// 項目リスト要素XMLクラス
    /// </summary>
    [XmlRoot("item_list")]
    public class ItemListXmlElement<T> : XmlBase
    {
        private List<T> _list = new List<T>();

        /// <summary>
        /// 項目リスト。
        /// </summary>
        [XmlElement("item")]
        public List<T> List
        {
            get { return _list; }
            set { _list = value; }
        }
    }
}
