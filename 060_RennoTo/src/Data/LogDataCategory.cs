namespace RennoTo.Data
{
    /// <summary>
    /// Log categories with explicit values starting at 1, so default(LogDataCategory) is 0 and
    /// matches no category; keep existing numbers stable.
    /// </summary>
    public enum LogDataCategory
    {
        /// <summary>
        /// デバイスログデータ
        /// </summary>
        categoryDeviceLog = 1,
        /// <summary>
        /// 通信ログデータ
        /// </summary>
        categoryIXRITECCommLog = 2,
        /// <summary>
        /// CUK100ログデータ
        /// </summary>
        categoryCUK100Log = 3,
        /// <summary>
        /// 保守ログデータ
        /// </summary>
        categoryMainteLog = 4,
        /// <summary>
        /// リモートプレビューログデータ
        /// </summary>
        categoryRemotePreLog = 5
    }
}
