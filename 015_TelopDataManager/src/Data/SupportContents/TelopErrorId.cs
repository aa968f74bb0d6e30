namespace TelopDataManager.Data.SupportContents
{
    #region Enum Definitions

    /// <summary>
    /// Result codes for content checks. Only Success has an explicit value; the rest count up from
    /// it, so adding an entry in the middle changes later values.
    /// </summary>
    public enum TelopErrorId
    {
        /// <summary>
        /// 成功
        /// </summary>
        Success = 0,
        /// <summary>
        /// 未確認のコンテンツ
        /// </summary>
        NotSupportContents,
        /// <summary>
        /// コンテンツファイルなし
        /// </summary>
        ContentsNotFound,
        /// <summary>
        /// 画像ファイルサイズ制限エラー
        /// </summary>
        ImageContentsSizeOver,
        /// <summary>
        /// サムネイル生成失敗
        /// </summary>
        FailedCreateThumbnail,
        /// <summary>
        /// ファイルサイズ制限エラー
        /// </summary>
        ContentsFileSizeOver,
        /// <summary>
        /// 拡張子表記とファイル形式との不整合
        /// </summary>
        NotEqualExtentionContentsFormat
    }
    #endregion
}
