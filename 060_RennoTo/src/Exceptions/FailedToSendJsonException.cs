using System;

namespace RennoTo.Exceptions
{
    /// <summary>
    /// Jsonファイル送信処理に失敗した場合の例外
    /// </summary>
    public sealed class FailedToSendJsonException : ExceptionBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="command">コマンド</param>
        public FailedToSendJsonException(string command)
            : base(RennoTo.Properties.Settings.Default.FailedToSendJsonException, command)
        { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="command">コマンド</param>
        /// <param name="exception">例外</param>
        public FailedToSendJsonException(string command, Exception exception)
            : base(RennoTo.Properties.Settings.Default.FailedToSendJsonException, command, exception)
        { }

        /// <summary>
        /// 例外の種別を取得する
        /// </summary>
        public override ExceptionKind Kind
        {
            // Always Error. The command is formatted into the setting text; a cause is appended
            // after a newline rather than set as InnerException.
            get { return ExceptionKind.Error; }
        }
    }
}
