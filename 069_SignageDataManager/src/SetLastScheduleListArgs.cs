namespace SignageDataManager
{
    /// <summary>
    /// スケジュール一覧保存引数クラス
    /// </summary>
    public class SetLastScheduleListArgs
    {
        /// <summary>
        /// Projector whose last-registered schedule list is being saved.
        /// </summary>
        private string _projector_index;
        private ScheduleInfoList _schedule;

        /// <summary>
        /// プロジェクタ個別番号
        /// </summary>
        public string ProjectorIndex
        {
            get { return _projector_index; }
            set { _projector_index = value; }
        }

        /// <summary>
        /// スケジュール情報
        /// </summary>
        public ScheduleInfoList Schedule
        {
            // Returns a new empty list when none was set; that instance is not stored.
            get { return _schedule ?? new ScheduleInfoList(); }
            set { _schedule = value; }
        }
    }
}
