namespace SignageDataManager
{
    /// <summary>
    /// オペレーションのモード
    /// </summary>
    public enum OperationType
    {
        /// <summary>
        /// 手動
        /// </summary>
        Manual,
        /// <summary>
        /// スケジュール
        /// </summary>
        Schedule,

        // PJMC names the main window's content send (the manual slot) and the schedule editor's.
        ContentsDelivery = Manual,
        SCHEDULE = Schedule,
    }
}
