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
        Download
    }
}
