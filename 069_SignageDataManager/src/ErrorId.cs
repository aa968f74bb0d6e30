/*
 * General result codes with Success as zero, separate from the content-check ErrorId in
 * Data.SupportContents.
 */
namespace SignageDataManager
{
    /// <summary>
    /// 関数が返すエラーコードです
    /// </summary>
    enum ErrorId
    {
        Success = 0,
        Failed,
        Undefined,
        NotFound,
    }
}
