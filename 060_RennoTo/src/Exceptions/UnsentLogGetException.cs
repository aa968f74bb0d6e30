/*
 * Error for a failed read of unsent logs, with the log name formatted into the settings text.
 */
using RennoTo.Loggers;

namespace RennoTo.Exceptions
{
    /// <summary>
    /// 未送信ログの取得に失敗した場合の例外
    /// </summary>
    public sealed class UnsentLogGetException : ExceptionBase
    {
        public UnsentLogGetException(string logName)
            : base(RennoTo.Properties.Settings.Default.UnsentLogGetException, logName)
        {}

        public override ExceptionKind Kind
        {
            // Always reports Error.
            get { return ExceptionKind.Error; }
        }
    }
}
