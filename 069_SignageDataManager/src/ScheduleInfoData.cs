/*
 * Row models for the schedule grids. ScheduleInfo carries the selection flag, projector and
 * schedule name. ScheduleInfoDateTime adds a calendar day and its ScheduleInfoXml file.
 * ScheduleInfoWeekDay adds a day of week and its WeekdayInfoXml file. ScheduleInfoDataBindName
 * holds string names matching these properties.
 */
using System;

using SignageXml.Info;

namespace SignageDataManager
{
    /// <summary>
    /// スケジュール情報
    /// </summary>
    public class ScheduleInfo
    {
        private bool _selected;
        private string _projector_name;
        private string _schedule;
        private string _projector_index;

        /// <summary>
        /// 選択有無
        /// </summary>
        public bool Selected
        {
            // Drives which rows PrepareDownload, PrepareUpload and DeleteSelectedSchedule treat as
            // chosen; converted rows start as false.
            get { return _selected; }
            set { _selected = value; }
        }

        /// <summary>
        /// プロジェクタの個別番号
        /// </summary>
        public string ProjectorIndex
        {
            get { return _projector_index; }
            set { _projector_index = value; }
        }

        /// <summary>
        /// プロジェクタ名
        /// </summary>
        public string ProjectorName
        {
            get { return _projector_name; }
            set { _projector_name = value; }
        }

        /// <summary>
        /// スケジュール名
        /// </summary>
        public string Schedule
        {
            // Taken from the associated DayInfoXml's Name when the row is built from XML.
            get { return _schedule; }
            set { _schedule = value; }
        }
    }

    /// <summary>
    /// スケジュール情報（日）
    /// </summary>
    public class ScheduleInfoDateTime : ScheduleInfo
    {
        private DateTime _day;
        private XmlFile<ScheduleInfoXml> _xml;

        /// <summary>
        /// 日
        /// </summary>
        public DateTime Day
        {
            // Parsed from the schedule XML's eight-digit yyyyMMdd Day value;
            // ScheduleInfoList.SortDateTime sorts on it.
            get { return _day; }
            set { _day = value; }
        }

        /// <summary>
        /// XmlFile
        /// </summary>
        public XmlFile<ScheduleInfoXml> Xml
        {
            get { return _xml; }
            set { _xml = value; }
        }
    }

    /// <summary>
    /// スケジュール情報（週）
    /// </summary>
    public class ScheduleInfoWeekDay : ScheduleInfo
    {
        private DayOfWeek _weekday;
        private XmlFile<WeekdayInfoXml> _xml;

        /// <summary>
        /// 曜日
        /// </summary>
        public DayOfWeek WeekDay
        {
            // Parsed from the weekday XML file's name without extension; SortWeekday orders by the
            // enum value, Sunday first.
            get { return _weekday; }
            set { _weekday = value; }
        }

        /// <summary>
        /// XmlFile
        /// </summary>
        public XmlFile<WeekdayInfoXml> Xml
        {
            get { return _xml; }
            set { _xml = value; }
        }
    }

    /// <summary>
    /// CsvDatarow バインド名
    /// </summary>
    public class ScheduleInfoDataBindName
    {
        /// <summary>
        /// Each constant equals a property name on ScheduleInfo or its subclasses. Renaming a
        /// property without updating the matching constant breaks the binding by name.
        /// </summary>
        public const string SELECTED = "Selected";
        public const string DAY = "Day";
        public const string WEEK_DAY = "WeekDay";
        public const string NAME = "ProjectorName";
        public const string SCHEDULE = "Schedule";
    }
}
