/*
 * Error for an error count over its limit; the count is converted to a string and formatted into
 * the settings text.
 */
namespace RennoTo.Exceptions
{
    /// <summary>
    /// エラー計上回数が制限値を超えた場合の例外
    /// </summary>
    public sealed class RetryTimesExcessException : ExceptionBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="retryCount">リトライ回数</param>
        public RetryTimesExcessException(int retryCount)
            : base(RennoTo.Properties.Settings.Default.RetryTimesExcessException, retryCount)
        { }

        /// <summary>
        /// 例外の種別を取得する
        /// </summary>
        public override ExceptionKind Kind
        {
            // Always reports Error.
            get { return ExceptionKind.Error; }
        }
    }
}
