/*
 * Abstract base giving each info document a version attribute; the new Version property hides any
 * inherited member of that name and reads the protected _version, which starts empty.
 */
using System.Xml.Serialization;

namespace SignageXml.Info
{
    /// <summary>
    /// 各要素XMLの親クラス
    /// </summary>
    public abstract class InfoXmlBase : XmlBase
    {
        /// <summary>
        /// バージョン情報
        /// </summary>
        [XmlAttribute("version")]
        public new string Version
        {
            get { return _version; }
            set { _version = value; }
        }

        protected string _version = string.Empty;
    }
}
