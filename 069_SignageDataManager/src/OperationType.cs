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
    }
}
