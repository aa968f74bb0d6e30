/*
 * Defines the item elements used in playlists and interrupt lists. The abstract base holds what
 * every item shares: a type attribute, item_info text, start and end times in TimeSpanXmlElement
 * instances with the HH:mm:ss format, and a duration string. ItemXmlElement adds a transition
 * effect and a color id, while the audio, brightness and power subclasses add no fields and only
 * fix the type in their constructors.
 */
using System;
using System.Xml.Serialization;
using FlatContentXml;

namespace SignageXml.Info
{
    /// <summary>
    /// 項目要素XMLクラスの基底クラス
    /// </summary>
    [XmlRoot("item")]
    public abstract class ItemXmlElementBase : XmlBase
    {
        private const string TIME_FORMAT = "HH:mm:ss";
        /// <summary>
        /// Protected so subclass constructors can preset it; XmlSerializer runs that constructor
        /// before reading an item, so a type attribute in the XML, when present, replaces the
        /// preset value.
        /// </summary>
        protected ItemTypeAttribute _type;

        protected string _itemInfo = string.Empty;
        /// <summary>
        /// Start and end times are created here once; their setters copy only Content, so the
        /// HH:mm:ss format passed in stays with these instances.
        /// </summary>
        protected TimeSpanXmlElement _startTime = new TimeSpanXmlElement(TIME_FORMAT);
        protected TimeSpanXmlElement _endTime = new TimeSpanXmlElement(TIME_FORMAT);
        protected string _duration = string.Empty;

        /// <summary>
        /// 項目種別
        /// </summary>
        [XmlAttribute("type")]
        public ItemTypeAttribute Type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// 項目情報
        /// </summary>
        [XmlElement("item_info")]
        public String ItemInfo
        {
            get { return _itemInfo; }
            set { _itemInfo = value; }
        }

        /// <summary>
        /// 開始日時
        /// </summary>
        [XmlElement("start_time")]
        public TimeSpanXmlElement StartTime
        {
            get { return _startTime; }
            // value.Content is read before anything is stored, so assigning null throws
            // NullReferenceException and leaves the current time unchanged.
            set { _startTime.Content = value.Content; }
        }

        /// <summary>
        /// 終了日時
        /// </summary>
        [XmlElement("end_time")]
        public TimeSpanXmlElement EndTime
        {
            get { return _endTime; }
            set { _endTime.Content = value.Content; }
        }

        /// <summary>
        /// 表示時間
        /// </summary>
        [XmlElement("duration")]
        public String Duration
        {
            get { return _duration; }
            set { _duration = value; }
        }
    }

    /// <summary>
    /// 項目要素XMLクラス
    /// </summary>
    [XmlRoot("item")]
    public class ItemXmlElement : ItemXmlElementBase
    {
        protected VisualEffectConfig _beforeEffect;
        /// <summary>
        /// Starts as ColorConfig.Empty, which serializes as an empty color element.
        /// </summary>
        protected ColorConfig _color;

        /// <summary>
        /// 切り替え前のエフェクト設定
        /// </summary>
        [XmlElement("before_effect")]
        public VisualEffectConfig BeforeEffect
        {
            get { return _beforeEffect; }
            set { _beforeEffect = value; }
        }

        /// <summary>
        /// 切り替え後の色再現
        /// </summary>
        [XmlElement("color")]
        public ColorConfig Color
        {
            get { return _color; }
            set { _color = value; }
        }
    }

    /// <summary>
    /// 項目要素XMLクラス
    /// </summary>
    [XmlRoot("item")]
    public class AudioItemXmlElement : ItemXmlElementBase
    {
        public AudioItemXmlElement()
        {
            // Preset to Audio; brightness and power items do the same with their own values, while
            // ItemXmlElement and InterruptItemXmlElement set no type.
            _type = ItemTypeAttribute.Audio;
        }
    }

    /// <summary>
    /// 項目要素XMLクラス
    /// </summary>
    [XmlRoot("item")]
    public class BrightnessItemXmlElement : ItemXmlElementBase
    {
        public BrightnessItemXmlElement()
        {
            _type = ItemTypeAttribute.Brightness;
        }
    }

    /// <summary>
    /// 項目要素XMLクラス
    /// </summary>
    [XmlRoot("item")]
    public class PowerItemXmlElement : ItemXmlElementBase
    {
        public PowerItemXmlElement()
        {
            _type = ItemTypeAttribute.Power;
        }
    }

}
