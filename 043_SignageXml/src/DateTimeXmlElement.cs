using System;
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
        /// 日時形式
        /// </summary>
        [XmlIgnore]
        public string DateTimeFormat
        {
            get { return _dateTimeFormat; }
            set { _dateTimeFormat = value; }
        }

        /// <summary>
        /// コンテンツ
        /// </summary>
        [XmlIgnore]
        public DateTime? Content
        {
            get { return _content; }
            set { _content = value; }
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
                // TryParse uses the current culture and ignores DateTimeFormat, so reading depends
                // on the machine's culture, not on the format used to write.
                if (DateTime.TryParse(value,out DateTime temp))
                {
                    _content = temp;
                }
                else
                {
                    _content = null;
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
