/*
 * Describes the environment document: the time of day at which the day changes, the weekday a date
 * range starts on, and a nested signage_time element giving operating start and end times with a
 * valid flag. Each TimeSpanXmlElement field is created once with the HH:mm:ss format and its
 * setter copies only Content, so the instances and their format last as long as the object.
 */
using System.Xml.Serialization;
using SignageXml;
using FlatContentXml;

namespace SignageXml.Info
{
    /// <summary>
    /// 環境情報XMLクラス
    /// </summary>
    [XmlRoot("environment")]
    public class EnvironmentInfoXml : InfoXmlBase
    {
        private const string TIME_FORMAT = "HH:mm:ss";

        /// <summary>
        /// A null passed to DayChangeTime throws, since the setter reads value.Content before
        /// assigning anything.
        /// </summary>
        private TimeSpanXmlElement _dayChangeTime = new TimeSpanXmlElement(TIME_FORMAT);
        private WeekdayCode _startWeekday;
        private SignageTimeXmlElement _signageTime = new SignageTimeXmlElement();

        /// <summary>
        /// 日更新時間
        /// </summary>
        [XmlElement("daychange_time")]
        public TimeSpanXmlElement DayChangeTime
        {
            get { return _dayChangeTime; }
            set { _dayChangeTime.Content = value.Content; }
        }

        /// <summary>
        /// 日付けの起点となる曜日。
        /// </summary>
        [XmlElement("start_weekday")]
        public WeekdayCode StartWeekday
        {
            get { return _startWeekday; }
            set { _startWeekday = value; }
        }

        /// <summary>
        /// サイネージ時間
        /// </summary>
        [XmlElement("signage_time")]
        public SignageTimeXmlElement SignageTime
        {
            get { return _signageTime; }
            set { _signageTime = value; }
        }
    }

    /// <summary>
    /// サイネージ時間要素XMLクラス
    /// </summary>
    [XmlRoot("signage_time")]
    public class SignageTimeXmlElement : InfoXmlBase
    {
        private const string TIME_FORMAT = "HH:mm:ss";

        /// <summary>
        /// Backs the Valid property below, declared new so that under SignageTimeXmlElement this
        /// property, written as the valid attribute, is the one used; false leaves StartTime and
        /// EndTime serialized with whatever they hold, since nothing here clears them.
        /// </summary>
        private bool _valid;
        private TimeSpanXmlElement _startTime = new TimeSpanXmlElement(TIME_FORMAT);
        private TimeSpanXmlElement _endTime = new TimeSpanXmlElement(TIME_FORMAT);

        /// <summary>
        /// 自動電源ONの有効状態。
        /// true:有効（サイネージ時間で動作）
        /// false:無効（24時間動作）
        /// </summary>
        [XmlAttribute("valid")]
        public new bool Valid
        {
            get { return _valid; }
            set { _valid = value; }
        }

        /// <summary>
        /// サイネージ開始時刻。
        /// 有効状態がtrueのみ読み出す事。
        /// </summary>
        [XmlElement("starttime")]
        public TimeSpanXmlElement StartTime
        {
            get { return _startTime; }
            set { _startTime.Content = value.Content; }
        }

        /// <summary>
        /// サイネージ終了時刻。
        /// 有効状態がtrueのみ読み出す事。
        /// </summary>
        [XmlElement("endtime")]
        public TimeSpanXmlElement EndTime
        {
            get { return _endTime; }
            set { _endTime.Content = value.Content; }
        }
    }
}
