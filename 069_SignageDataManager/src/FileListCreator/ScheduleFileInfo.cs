/*
 * Wraps one playback schedule as a file entry, exposing its projector index and schedule XML to
 * the file-list helpers. Url and Path start empty, and the code that creates the entry fills them.
 */
using SignageXml;
using SignageXml.Info;

namespace SignageDataManager.FileListCreator
{
    /// <summary>
    /// 日時スケジュール情報とフォルダパス情報のクラスです。
    /// </summary>
    public class ScheduleFileInfo : FilePathInfo
    {
        private ScheduleInfo _schedule;
        /// <summary>
        ///スケジュール
        /// </summary>
        public ScheduleInfo Schedule
        {
            get { return _schedule; }
        }

        /// <summary>
        /// プロジェクタインデックス
        /// </summary>
        public string ProjectorIndex
        {
            get { return _schedule.ProjectorIndex; }
        }

        /// <summary>
        /// スケジュールXML
        /// </summary>
        public XmlBase Xml
        {
            get
            {
                // Returns the Info object of the schedule's XML for date and weekday schedules and
                // null for any other kind; the day-info step then finds no files.
                if (_schedule is ScheduleInfoDateTime)
                {
                    ScheduleInfoDateTime s = (ScheduleInfoDateTime)_schedule;
                    return s.Xml.Info;
                }
                if (_schedule is ScheduleInfoWeekDay)
                {
                    ScheduleInfoWeekDay s = (ScheduleInfoWeekDay)_schedule;
                    return s.Xml.Info;
                }
                return null;
            }
        }

        /// <summary>
        /// ScheduleFileInfoの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="schedule"></param>
        public ScheduleFileInfo(ScheduleInfo schedule)
        {
            _schedule = schedule;
        }
    }
}
