/*
 * Lists the outcomes an HTTP transfer can end with. The members after Undefined are aliases that
 * reuse the first seven values, so each alias compares equal to the member it names.
 */
namespace Dorvitro.Net.Http
{
    /// <summary>
    /// エラー識別
    /// </summary>
    public enum ErrorId
    {
        /// <summary>成功</summary>
        Success,
        /// <summary>処理がキャンセルされた．</summary>
        Canceled,
        /// <summary>物理的な障害により接続エラー．</summary>
        ConnectError,
        /// <summary>HTTPの結果がエラーであった．</summary>
        HttpError,
        /// <summary>内容が途中で破棄された．このクラスの範囲外．</summary>
        ResultTruncated,
        /// <summary>IO中に例外が発生した．</summary>
        IOError,
        /// <summary>エラー元不明</summary>
        Undefined,

        // The names the communicators (012, 019, 070) use for the same outcomes.
        None = Success,
        Ok = Success,
        Cancel = Canceled,
        ConnectFailed = ConnectError,
        ConnectionFailure = ConnectError,
        Connect = ConnectError,
        StatusCode = HttpError,
        StatusFailure = HttpError,
        Go = HttpError,
        /// <summary>
        /// Error and GetProgress share the value of ResultTruncated, so one switch cannot hold a
        /// case for them and for ResultTruncated together.
        /// </summary>
        Error = ResultTruncated,
        GetProgress = ResultTruncated,
        FileAccess = IOError,
        IO = IOError,
        Unknown = Undefined,
    }
}
