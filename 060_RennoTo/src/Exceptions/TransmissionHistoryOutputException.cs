/*
 * Error for a failed output of the send confirmation file. The message is the settings text,
 * optionally followed by a newline and the caught exception's text.
 */
using System;

namespace RennoTo.Exceptions
{
    /// <summary>
    /// 送信確認ファイルの出力処理に失敗した場合の例外
    /// </summary>
    public sealed class TransmissionHistoryOutputException : ExceptionBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TransmissionHistoryOutputException()
            : base(RennoTo.Properties.Settings.Default.TransmissionHistoryOutputException)
        { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="exception">例外</param>
        public TransmissionHistoryOutputException(Exception exception)
            : base(RennoTo.Properties.Settings.Default.TransmissionHistoryOutputException, exception)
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
