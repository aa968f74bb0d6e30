namespace SignageDataManager
{
    /// <summary>
    /// 再生スケジュールの種類
    /// </summary>
    public enum ScheduleKind
    {
        /// <summary>
        /// 日時指定スケジュール
        /// </summary>
        Day,
        /// <summary>
        /// 曜日指定スケジュール
        /// </summary>
        Week,
    }
}
