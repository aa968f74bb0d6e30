using System;
using System.Globalization;
using System.Xml;
using System.Xml.Serialization;

namespace SignageXml
{
    /// <summary>
    /// Wraps a nullable DateTime written as element text in DateTimeFormat; an empty or unparsable
    /// text reads back as null.
    /// </summary>
    public class DateTimeXmlElement : XmlBase
    {
        /// <summary>
        /// 日時形式
        /// </summary>
        private string _dateTimeFormat = string.Empty;

        /// <summary>
        /// コンテンツ
        /// </summary>
        private DateTime? _content = new DateTime();

        /// <summary>
        /// Text that could not be parsed yet; it is parsed again when the format is set.
        /// </summary>
        private string _unparsedContent = null;

        /// <summary>
        /// 日時形式
        /// </summary>
        [XmlIgnore]
        public string DateTimeFormat
        {
            get { return _dateTimeFormat; }
            set
            {
                _dateTimeFormat = value;
                if (!_content.HasValue && _unparsedContent != null)
                {
                    ContentString = _unparsedContent;
                }
            }
        }

        /// <summary>
        /// コンテンツ
        /// </summary>
        [XmlIgnore]
        public DateTime? Content
        {
            get { return _content; }
            set { _content = value; _unparsedContent = null; }
        }

        /// <summary>
        /// コンテンツ
        /// </summary>
        [XmlText(typeof(string))]
        public string ContentString
        {
            get
            {
                if (!_content.HasValue)
                {
                    return string.Empty;
                }
                // With an empty format, ToString uses the general pattern of the current culture.
                return _content.Value.ToString(_dateTimeFormat);
            }
            set
            {
                // DateTimeFormat is tried first, then the current culture.
                _unparsedContent = null;
                DateTime temp;
                if ((!string.IsNullOrEmpty(_dateTimeFormat) && DateTime.TryParseExact(value, _dateTimeFormat, null, DateTimeStyles.None, out temp)) || DateTime.TryParse(value, out temp))
                {
                    _content = temp;
                }
                else
                {
                    _content = null;
                    _unparsedContent = value;
                }
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dateTimeFormat">日時形式</param>
        public DateTimeXmlElement(string dateTimeFormat)
        {
            _dateTimeFormat = dateTimeFormat;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DateTimeXmlElement()
        {
        }
    }
}
