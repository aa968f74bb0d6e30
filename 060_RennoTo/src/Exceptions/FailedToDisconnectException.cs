/*
 * Error for a failed disconnect; the message is the settings text, a newline and the caught
 * exception's full text.
 */
using System;

namespace RennoTo.Exceptions
{
    /// <summary>
    /// 切断に失敗した場合の例外
    /// </summary>
    public sealed class FailedToDisconnectException : ExceptionBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="exception">例外</param>
        public FailedToDisconnectException(Exception exception)
            : base(RennoTo.Properties.Settings.Default.FailedToDisconnect, exception)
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
