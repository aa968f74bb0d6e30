/*
 * Error for a failed read of the periodic send log. The settings text is formatted with the file
 * name, and a null name yields the generic Exception message.
 */
namespace RennoTo.Exceptions
{
    /// <summary>
    /// 定期送信ログファイルの読み込み処理に失敗した場合の例外
    /// </summary>
    public sealed class LastSendLogFileReadException : ExceptionBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        public LastSendLogFileReadException(string fileName)
            : base(RennoTo.Properties.Settings.Default.LastSendLogFileReadException, fileName)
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
