/*
 * Describes a schedule document tying a day to a playlist id and its item text, and a weekday
 * document doing the same without the day field. Each also carries a DayInfoXml marked XmlIgnore,
 * so it exists only in memory and is not written to or read from the XML.
 */
using System.Xml.Serialization;

namespace SignageXml.Info
{
    /// <summary>
    /// スケジュール情報
    /// </summary>
    [XmlRoot("schedule")]
    public class ScheduleInfoXml : InfoXmlBase
    {
        protected string _day = string.Empty;
        protected string _id = string.Empty;
        protected string _itemInfo = string.Empty;

        /// <summary>
        /// Created empty with each instance, so the getter returns non-null until the setter is
        /// given null.
        /// </summary>
        protected DayInfoXml _dayInfoXml = new DayInfoXml();

        /// <summary>
        /// Format pattern with one placeholder; formatting with "abc" gives "abc.sch".
        /// </summary>
        private const string FILE_NAME_FORMAT = "{0}.sch";

        /// <summary>
        /// 日
        /// </summary>
        [XmlElement("day")]
        public string Day
        {
            get { return _day; }
            set { _day = value; }
        }

        /// <summary>
        /// プレイリストID
        /// </summary>
        [XmlElement("id")]
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// プレイリスト情報
        /// </summary>
        [XmlElement("item_info")]
        public string ItemInfo
        {
            get { return _itemInfo; }
            set { _itemInfo = value; }
        }

        /// <summary>
        /// 日付情報XMLクラス
        /// </summary>
        [XmlIgnore]
        public DayInfoXml DayInfoXml
        {
            get { return _dayInfoXml; }
            set { _dayInfoXml = value; }
        }
    }

    /// <summary>
    /// 週情報XMLクラス
    /// </summary>
    [XmlRoot("weekday")]
    public class WeekdayInfoXml : InfoXmlBase
    {
        protected string _id = string.Empty;
        /// <summary>
        /// Unlike _id and _dayInfoXml, this field is private, so subclasses reach the item text
        /// only through ItemInfo.
        /// </summary>
        private string _itemInfo = string.Empty;
        protected DayInfoXml _dayInfoXml = new DayInfoXml();

        /// <summary>
        /// プレイリストID
        /// </summary>
        [XmlElement("id")]
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// プレイリスト情報
        /// </summary>
        [XmlElement("item_info")]
        public string ItemInfo
        {
            get { return _itemInfo; }
            set { _itemInfo = value; }
        }

        /// <summary>
        /// 日付情報XMLクラス
        /// </summary>
        [XmlIgnore]
        public DayInfoXml DayInfoXml
        {
            get { return _dayInfoXml; }
            set { _dayInfoXml = value; }
        }
    }
}
