namespace SignageDataManager
{
    /// <summary>
    /// Says which file list is being refreshed.
    /// </summary>
    public enum ProccessKind
    {
        /// <summary>
        /// アップロードファイルリストを更新します。
        /// </summary>
        Upload,
        /// <summary>
        /// ダウンロードファイルリストを更新します。
        /// </summary>
        Download,
        /// <summary>
        /// 種別未設定(スケジュール入力欄を表示しない)
        /// </summary>
        ERR,
        /// <summary>
        /// 削除(プロジェクタ名の列を表示する)
        /// </summary>
        Delete,

        // PJMC's schedule view fetches the day and week schedules from the media player only
        // when it downloads them.
        MP_Signage = Download,
    }
}
