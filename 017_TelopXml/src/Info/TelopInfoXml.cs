/*
 * Models the "telop" document that describes one caption, with its content and layout as string
 * elements and its band and scroll settings as nested elements. UpdateDateTime is the only typed
 * value: a DateTimeXmlElement fixed to the "yyyy/MM/dd HH:mm:ss" format, which keeps that format
 * across assignments because its setter copies only the parsed time. ExtendProperty is XmlIgnore,
 * so its local data never appears in the XML, yet XmlBase.CopyPropertyTo still copies it. Loading
 * and saving come from XmlBase.
 */
using System;
using System.Xml.Serialization;

namespace TelopXml.Info
{
    /// <summary>
    /// xmlのキーの順序については BROADCAST_TELOP_XML_INFO 参照
    /// </summary>
    [XmlRoot("telop")]
    public class TelopInfoXml : InfoXmlBase
    {
        //テロップを整える情報の読み込みと出力
        private const String UPDATE_DATETIME_FORMAT = "yyyy/MM/dd HH:mm:ss";
        /// <summary>
        /// "{0}" takes one argument, so "abc" becomes "abc.info".
        /// </summary>
        private const String FILE_NAME_FORMAT = "{0}.info";

        /// <summary>
        /// 日付時間の文字列を格納
        /// </summary>
        protected DateTimeXmlElement _updateDateTime = new DateTimeXmlElement(UPDATE_DATETIME_FORMAT);

        protected string _id = string.Empty;
        protected string _label = string.Empty;
        protected string _telop = string.Empty;
        protected string _thumbnail = string.Empty;
        protected string _position = string.Empty;
        protected string _aliment = string.Empty;
        protected string _color = string.Empty;
        protected string _size = string.Empty;




        /// <summary>
        /// Both start null, so their elements are left out on write until assigned, and they stay
        /// null after reading a document that lacks them.
        /// </summary>
        protected TelopInfoBandXml _band;
        protected TelopInfoScrollXml _scroll;

        /// <summary>
        /// Created up front so ExtendProperty is not null; after LoadFromFile, CopyPropertyTo
        /// replaces it with the deserialized object's fresh instance, so a FilePath set earlier
        /// ends up empty.
        /// </summary>
        protected ExtendProperty _extendProperty = new ExtendProperty();

        /// <summary>
        /// テロップを更新した時刻。テロップの他のプロ^ティが変更されていなければ、内容を保持してしていることが分かる。
        /// </summary>
        [XmlElement("update_datetime")]
        public DateTimeXmlElement UpdateDateTime
        {
            get { return _updateDateTime; }
            // Copies only Content into the element this object already holds, so the output format
            // stays fixed; value must not be null, because its Content is read.
            set { _updateDateTime.Content = value.Content; }
        }

        [XmlElement("id")]
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [XmlElement("label")]
        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }

        [XmlElement("telop")]
        public string Telop
        {
            get { return _telop; }
            set { _telop = value; }
        }

        /// <summary>
        /// サムネイル
        /// </summary>
		/// <remarks>サムネイルはPCで生成する</remarks>
        [XmlElement("thumbnail")]
        public string Thumbnail
        {
            get { return _thumbnail; }
            set { _thumbnail = value; }
        }

        /// <summary>
        /// 表示される位置
        /// </summary> 
        [XmlElement("position")]
        public string Position
        {
            get { return _position; }
            set { _position = value; }
        }

        /// <summary>
        /// R:右揃え、C センタリング、L左揃え
        /// </summary>
        [XmlElement("aliment")]
        public string Aliment
        {
            get { return _aliment; }
            set { _aliment = value; }
        }

        /// <summary>
        /// 文字色
        /// </summary>
        [XmlElement("color")]
        public string Color
        {
            get { return _color; }
            set { _color = value; }
        }

        /// <summary>
        /// 文字の大きさが大中小で1から3で区別されている
        /// </summary>
        [XmlElement("size")]
        public string Size
        {
            get { return _size; }
            set { _size = value; }
        }

        [XmlElement("band")]
        public TelopInfoBandXml Band
        {
            get { return _band; }
            set { _band = value; }
        }

        [XmlElement("scroll")]
        public TelopInfoScrollXml Scroll
        {
            get { return _scroll; }
            set { _scroll = value; }
        }

        [XmlIgnore]
        public ExtendProperty ExtendProperty
        {
            get { return _extendProperty; }
            set { _extendProperty = value; }
        }
    }

    /// <summary>
    /// Plain holder for local data; its public field is not part of the XML, because the owning
    /// property is XmlIgnore.
    /// </summary>
    public class ExtendProperty
    {
        public string FilePath = string.Empty;
    }
}
