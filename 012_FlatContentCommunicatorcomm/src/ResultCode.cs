/*
 * Outcome codes for a request; Undefined is zero, so default(ResultCode) is Undefined.
 */
namespace FlatContentCommunicator.comm
{

    /// <summary>
    /// 結果コード
    /// </summary>
    public enum ResultCode
    {
        Undefined = 0,
        Success,
        Canceled,
        ConnectFailed,
        Unauthorized,
        InvalidAddress,
        ServerError,
        IOError,
        Error,
    }

}
