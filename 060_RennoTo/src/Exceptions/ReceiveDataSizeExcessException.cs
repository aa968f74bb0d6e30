/*
 * Error for received data over its size limit. The message is the settings text, optionally
 * followed by a newline and the caught exception's text.
 */
using System;

namespace RennoTo.Exceptions
{
    /// <summary>
    /// 受信電文が制限値を超えた場合の例外
    /// </summary>
    public sealed class ReceiveDataSizeExcessException : ExceptionBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ReceiveDataSizeExcessException()
            : base(RennoTo.Properties.Settings.Default.ReceiveDataSizeExcessException)
        { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="exception">例外</param>
        public ReceiveDataSizeExcessException(Exception exception)
            : base(RennoTo.Properties.Settings.Default.ReceiveDataSizeExcessException, exception)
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
