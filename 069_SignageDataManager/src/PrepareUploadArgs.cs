/*
 * Input for PrepareUpload: Day and Weekday schedule lists whose selected entries are uploaded.
 * Unlike the download arguments, it carries no projector index.
 */
namespace SignageDataManager
{
    /// <summary>
    /// アップロード準備情報
    /// </summary>
    public class PrepareUploadArgs
    {
        private ScheduleInfoList _day = new ScheduleInfoList();
        private ScheduleInfoList _weekday = new ScheduleInfoList();

        /// <summary>
        /// Day
        /// </summary>
        public ScheduleInfoList Day
        {
            get { return (null != _day ? _day : new ScheduleInfoList()); }
            // Setting null stores an empty list instead, so later filtering never meets null.
            set { _day = (null != value ? value : new ScheduleInfoList()); }
        }

        /// <summary>
        /// Weekday
        /// </summary>
        public ScheduleInfoList Weekday
        {
            get { return (null != _weekday ? _weekday : new ScheduleInfoList()); }
            set { _weekday = (null != value ? value : new ScheduleInfoList()); }
        }
    }
}
