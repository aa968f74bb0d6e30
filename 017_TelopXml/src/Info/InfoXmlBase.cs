/*
 * Base for the info XML models: adds a version string, written as the root element's "version"
 * attribute and empty until set, on top of XmlBase's stream and file handling.
 */
using System;
using System.Xml.Serialization;

namespace TelopXml.Info
{
    /// <summary>
    /// テロップを整える方法の情報が返ってくる
    /// </summary>
    public abstract class InfoXmlBase : XmlBase
    {
        protected string _version = string.Empty;

        protected InfoXmlBase()
        {
        }

        /// <summary>
        /// バージョン
        /// </summary>
        [XmlAttribute("version")]
        public string Version
        {
            get { return _version; }

            set { _version = value; }
        }
    }
}
