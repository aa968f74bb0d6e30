namespace TALTEREL.ProjectorInformation
{
    /// <summary>
    /// ProjectorConnectStatus列挙型。
    /// </summary>
    public enum ProjectorConnectStatus
    {
        /// <summary>
        /// 接続確認異常なし。
        /// </summary>
        Normal = 0,

        /// <summary>
        /// プロジェクタとの通信異常（切断）。
        /// </summary>
        Disconnected = 1,

        /// <summary>
        /// アドレスが変更された。
        /// </summary>
        DifferentProjector = 2,

        /// <summary>
        /// NTCTRL認証異常。
        /// </summary>
        NTCtrlAuthError = 3,

        /// <summary>
        /// PJLink認証異常。
        /// </summary>
        PJLinkAuthError = 4,

        /// <summary>
        /// 応答なし（PJLink無効の可能性）。
        /// </summary>
        NoResponse = 5,

        /// <summary>
        /// IDが重複している異常を検知。
        /// </summary>
        DuplicateDeviceIdDetectionError = 6,
    }
}
