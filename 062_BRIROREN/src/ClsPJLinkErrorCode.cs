namespace BRIROREN
{
    /// <summary>
    /// PJLink通信の結果コード
    /// </summary>
    /// <remarks>
    /// The result codes are SyvaLin's (ClsPJLinkErrInfo).
    /// </remarks>
    public static class ClsPJLinkErrorCode
    {
        /// <summary>成功</summary>
        public const int SUCCESS = SyvaLin.ClsPJLinkErrInfo.PJLINK_OK;
    }
}
