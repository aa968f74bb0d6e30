namespace Dorvitro.Comm.Projector.Signage
{
    /// <summary>
    /// 送受信結果を表す列挙型です。
    /// </summary>
    public enum ResultCode
    {
        /// <summary>
        /// 未定義。
        /// </summary>
        Undefined,
        /// <summary>
        /// 成功。
        /// </summary>
        Success,
        /// <summary>
        /// キャンセル。
        /// </summary>
        Canceled,
        /// <summary>
        /// 接続失敗。
        /// </summary>
        ConnectFailed,
        /// <summary>
        /// 認証失敗。
        /// </summary>
        Unauthorized,
        /// <summary>
        /// 無効なURI。
        /// </summary>
        InvalidAddress,
        /// <summary>
        /// サーバーエラー。
        /// </summary>
        ServerError,
        /// <summary>
        /// IOエラー。
        /// </summary>
        IOError,
        /// <summary>
        /// 内部エラー。
        /// </summary>
        Error,
    }
}
