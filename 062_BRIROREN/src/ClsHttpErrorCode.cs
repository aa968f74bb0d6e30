namespace BRIROREN
{
    /// <summary>
    /// HTTP(CGI)通信の結果コード
    /// </summary>
    /// <remarks>
    /// The result codes are SydaLin's (ClsHttpErrInfo); ER_RESP starts a value the projector
    /// answers when it refuses a request, as over NTCONTROL.
    /// </remarks>
    public static class ClsHttpErrorCode
    {
        /// <summary>成功</summary>
        public const int SUCCESS = SydaLin.ClsHttpErrInfo.HTTP_OK;

        /// <summary>エラー応答</summary>
        public const string ER_RESP = ValroLor.ClsNTControlErrorCode.ER_RESP;
    }
}
