/*
 * Input for PrepareDownload: the projector index and the Day and Weekday schedule lists. Only
 * their selected entries are taken for download.
 */
namespace SignageDataManager
{
    /// <summary>
    /// ダウンロード準備情報
    /// </summary>
    public class PrepareDownloadArgs
    {
        private string _projector_index = string.Empty;
        private ScheduleInfoList _day = new ScheduleInfoList();
        private ScheduleInfoList _weekday = new ScheduleInfoList();

        /// <summary>
        /// プロジェクタ個別番号
        /// </summary>
        public string ProjectorIndex
        {
            get { return _projector_index; }
            set { _projector_index = value; }
        }

        /// <summary>
        /// Day
        /// </summary>
        public ScheduleInfoList Day
        {
            get { return (null != _day ? _day : new ScheduleInfoList()); }
            // Null is replaced by an empty list on set, so Day never yields null and the caller's
            // selection filter can run safely.
            set { _day = (null != value ? value : new ScheduleInfoList()); }
        }

        /// <summary>
        /// Weekday
        /// </summary>
        public ScheduleInfoList Weekday
        {
            get { return (null != _weekday ? _weekday : new ScheduleInfoList()); }
            // Same null replacement as Day.
            set { _weekday = (null != value ? value : new ScheduleInfoList()); }
        }
    }
}
