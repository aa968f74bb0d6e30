/*
 * Describes the default settings document, whose root is the default element. It holds a
 * background RGB color, a background music URL, a screen transition effect, a color reproduction
 * id, a brightness value and four display durations, each in its own child element with a valid
 * attribute. All six child objects are created with the root, and DurationXmlElement keeps its
 * four TimeSpanXmlElement instances and only copies content into them.
 */
using System.Xml.Serialization;
using SignageXml;
using FlatContentXml;

namespace SignageXml.Info
{
    /// <summary>
    /// 初期情報XMLクラス。
    /// </summary>
    [XmlRoot("default")]
    public class DefaultInfoXml : InfoXmlBase
    {
        #region メンバ

        /// <summary>
        /// Each child element is built here rather than left null, so the back_color, back_music,
        /// effect, color, brightness and duration elements all appear when a new instance is
        /// serialized.
        /// </summary>
        private BackColorXmlElement _backColor = new BackColorXmlElement();
        private BackMusicXmlElement _backMusic = new BackMusicXmlElement();
        private EffectXmlElement _effect = new EffectXmlElement();
        /// <summary>
        /// A new ColorXmlElement starts with Id equal to ColorConfig.Empty, the first enum member,
        /// which maps to an empty string, so its id element is written with no text.
        /// </summary>
        private ColorXmlElement _color = new ColorXmlElement();
        private BrightnessXmlElement _brightness = new BrightnessXmlElement();
        private DurationXmlElement _duration = new DurationXmlElement();

        #endregion

        #region プロパティ

        /// <summary>
        /// 背景情報
        /// </summary>
        [XmlElement("back_color")]
        public BackColorXmlElement BackColor
        {
            get { return _backColor; }
            // The setter stores the given object as is, so a null here makes the getter return
            // null and XmlSerializer then leaves the back_color element out; the other five
            // properties behave the same way.
            set { _backColor = value; }
        }

        /// <summary>
        /// BGM
        /// </summary>
        [XmlElement("back_music")]
        public BackMusicXmlElement BackMusic
        {
            get { return _backMusic; }
            set { _backMusic = value; }
        }

        /// <summary>
        /// 画面切替エフェクト
        /// </summary>
        [XmlElement("effect")]
        public EffectXmlElement Effect
        {
            get { return _effect; }
            set { _effect = value; }
        }

        /// <summary>
        /// 色再現情報
        /// </summary>
        [XmlElement("color")]
        public ColorXmlElement Color
        {
            get { return _color; }
            set { _color = value; }
        }

        /// <summary>
        /// 明るさ情報
        /// </summary>
        [XmlElement("brightness")]
        public BrightnessXmlElement Brightness
        {
            get { return _brightness; }
            set { _brightness = value; }
        }

        /// <summary>
        /// 表示時間情報
        /// </summary>
        [XmlElement("duration")]
        public DurationXmlElement Duration
        {
            get { return _duration; }
            set { _duration = value; }
        }

        #endregion
    }

    /// <summary>
    /// 背景情報要素XMLクラス
    /// </summary>
    public class BackColorXmlElement : XmlBase
    {
        /// <summary>
        /// Valid defaults to false and the three channels to 0, so a new element serializes as
        /// valid="false" with red, green and blue all 0.
        /// </summary>
        private bool _valid;
        /// <summary>
        /// No range is enforced here; any int, negative or above 255, is stored and written as is.
        /// </summary>
        private int _red;
        private int _green;
        private int _blue;

        /// <summary>
        /// 有効状態。 
        /// </summary>
        [XmlAttribute("valid")]
        public bool Valid
        {
            get { return _valid; }
            set { _valid = value; }
        }

        /// <summary>
        /// Redの設定値。
        /// </summary>
        [XmlElement("red")]
        public int Red
        {
            get { return _red; }
            set { _red = value; }
        }

        /// <summary>
        /// Greenの設定値。
        /// </summary>
        [XmlElement("green")]
        public int Green
        {
            get { return _green; }
            set { _green = value; }
        }

        /// <summary>
        /// Blueの設定値。
        /// </summary>
        [XmlElement("blue")]
        public int Blue
        {
            get { return _blue; }
            set { _blue = value; }
        }
    }

    /// <summary>
    /// BGM情報要素XMLクラス
    /// </summary>
    public class BackMusicXmlElement : XmlBase
    {
        private bool _valid;
        /// <summary>
        /// Starting from an empty string rather than null keeps the url element present, as an
        /// empty element, when a new instance is serialized.
        /// </summary>
        private string _url = string.Empty;

        /// <summary>
        /// 有効状態。
        /// </summary>
        [XmlAttribute("valid")]
        public bool Valid
        {
            get { return _valid; }
            set { _valid = value; }
        }

        /// <summary>
        /// BGMのURL。
        /// </summary>
        [XmlElement("url")]
        public string Url
        {
            get { return _url; }
            set { _url = value; }
        }
    }

    /// <summary>
    /// 画面切替エフェクト要素XMLクラス
    /// </summary>
    public class EffectXmlElement : XmlBase
    {
        private bool _valid;
        private VisualEffectConfig _type;

        /// <summary>
        /// 有効状態。 
        /// </summary>
        [XmlAttribute("valid")]
        public bool Valid
        {
            get { return _valid; }
            set { _valid = value; }
        }

        /// <summary>
        /// 画面切替エフェクトの設定値
        /// </summary>
        [XmlElement("type")]
        public VisualEffectConfig Type
        {
            get { return _type; }
            set { _type = value; }
        }
    }

    /// <summary>
    /// 色再現情報要素XMLクラス
    /// </summary>
    public class ColorXmlElement : XmlBase
    {
        private bool _valid;
        /// <summary>
        /// The default is ColorConfig.Empty, whose XmlEnum value is the empty string; reading an id
        /// element whose text is not one of the listed values, such as 4, makes XmlSerializer
        /// throw.
        /// </summary>
        private ColorConfig _id;

        /// <summary>
        /// 有効状態。
        /// </summary>
        [XmlAttribute("valid")]
        public bool Valid
        {
            get { return _valid; }
            set { _valid = value; }
        }

        /// <summary>
        /// 色再現の設定値
        /// </summary>
        [XmlElement("id")]
        public ColorConfig Id
        {
            get { return _id; }
            set { _id = value; }
        }
    }

    /// <summary>
    /// 明るさ情報要素XMLクラス
    /// </summary>
    public class BrightnessXmlElement : XmlBase
    {
        private bool _valid;
        /// <summary>
        /// Stored unchecked; whatever integer the brightness value element holds is kept as is.
        /// </summary>
        private int _value;

        /// <summary>
        /// 有効状態。 
        /// </summary>
        [XmlAttribute("valid")]
        public bool Valid
        {
            get { return _valid; }
            set { _valid = value; }
        }
        
        /// <summary>
        /// 明るさの設定値。
        /// </summary>
        [XmlElement("value")]
        public int Value
        {
            get { return _value; }
            set { _value = value; }
        }
    }

    /// <summary>
    /// 表示時間情報要素XMLクラス
    /// </summary>
    public class DurationXmlElement : XmlBase
    {
        private const string TIME_FORMAT = "HH:mm:ss";

        /// <summary>
        /// The four instances are created once with the HH:mm:ss format and never replaced; the
        /// property setters below copy only Content into them, so the format chosen here stays with
        /// each element.
        /// </summary>
        private TimeSpanXmlElement _still = new TimeSpanXmlElement(TIME_FORMAT);
        private TimeSpanXmlElement _live = new TimeSpanXmlElement(TIME_FORMAT);
        private TimeSpanXmlElement _brightness = new TimeSpanXmlElement(TIME_FORMAT);
        private TimeSpanXmlElement _power = new TimeSpanXmlElement(TIME_FORMAT);

        /// <summary>
        /// 静止画の表示時間設定。
        /// </summary>
        [XmlElement("still")]
        public TimeSpanXmlElement Still
        {
            get { return _still; }
            // Only Content is taken from the incoming object and the object itself is discarded;
            // passing null throws NullReferenceException rather than clearing the value, and Live,
            // Brightness and Power work the same way.
            set { _still.Content = value.Content; }
        }

        /// <summary>
        /// ライブの表示時間設定。 
        /// </summary>
        [XmlElement("live")]
        public TimeSpanXmlElement Live
        {
            get { return _live; }
            set { _live.Content = value.Content; }
        }

        /// <summary>
        /// 自動明るさ調整の表示時間設定。
        /// </summary>
        [XmlElement("brightness")]
        public TimeSpanXmlElement Brightness
        {
            get { return _brightness; }
            set { _brightness.Content = value.Content; }
        }

        /// <summary>
        /// 自動電源ON/OFFの表示時間設定。
        /// </summary>
        [XmlElement("power")]
        public TimeSpanXmlElement Power
        {
            get { return _power; }
            set { _power.Content = value.Content; }
        }
    }
}
