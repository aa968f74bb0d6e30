/*
 * Error for a failed send of a disconnection request. The message is the settings text alone, or
 * that text followed by a newline and the caught exception's full text.
 */
using System;

namespace RennoTo.Exceptions
{
    /// <summary>
    /// 切断要求ファイル送信処理に失敗した場合の例外
    /// </summary>
    public sealed class FailedToSendDisconnectionRequestException : ExceptionBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FailedToSendDisconnectionRequestException()
            : base(RennoTo.Properties.Settings.Default.FailedToSendDisconnectionRequest)
        { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="exception">例外</param>
        public FailedToSendDisconnectionRequestException(Exception exception)
            : base(RennoTo.Properties.Settings.Default.FailedToSendDisconnectionRequest, exception)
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
