using System;

namespace RennoTo.Exceptions
{
    /// <summary>
    /// アプリケーション例外の基本クラス
    /// </summary>
    public abstract class ExceptionBase : Exception
    {
        /// <summary>
        /// 例外の種別
        /// </summary>
        public enum ExceptionKind
        {
            /// <summary>
            /// 情報
            /// </summary>
            Info,
            /// <summary>
            /// 警告
            /// </summary>
            Warning,
            /// <summary>
            /// エラー
            /// </summary>
            Error
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="message">メッセージ</param>
        public ExceptionBase(string message)
            : base(message)
        {
        }
        /// <summary>
        /// 文字列コンストラクタ
        /// </summary>
        /// <param name="format">フォーマット</param>
        /// <param name="parameter">パラメータ</param>
        /// <returns>ExceptionBase</returns>
        public ExceptionBase(string format, string parameter)
            : base(MessageFormat(format, parameter))
        {
        }

        /// <summary>
        /// 数値コンストラクタ
        /// </summary>
        /// <param name="format">フォーマット</param>
        /// <param name="parameter">パラメータ</param>
        /// <returns>ExceptionBase</returns>
        public ExceptionBase(string format, int parameter)
            : base(MessageFormat(format, parameter.ToString()))
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="message">メッセージ</param>
        /// <param name="exception">例外</param>
        public ExceptionBase(string message, Exception exception)
            : base(string.Format("{0}{1}{2}", message, Environment.NewLine, exception))
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="format">フォーマット</param>
        /// <param name="parameter">パラメータ</param>
        /// <param name="exception">例外</param>
        /// <returns>ExceptionBase</returns>
        public ExceptionBase(string format, string parameter, Exception exception)
            : base(string.Format("{0}{1}{2}", MessageFormat(format, parameter), Environment.NewLine, exception))
        {
        }

        /// <summary>
        /// 例外の種別を取得する
        /// </summary>
        public abstract ExceptionKind Kind
        {
            // Each subclass fixes its own severity; every subclass shown returns Error.
            get;
        }



        /// <summary>
        /// フォーマットメッセージ
        /// </summary>
        /// <param name="format">フォーマット</param>
        /// <param name="argString">引数</param>
        /// <returns>フォーマットされた文字列</returns>
        static string MessageFormat(string format, string argString)
        {
            // A null argument or format falls back to the generic Exception message, so building
            // the exception never throws ArgumentNullException.
            if (argString == null)
            {
                return new Exception().Message;
            }
            if (format == null)
            {
                return new Exception().Message;
            }
            // Example: "Failed: {0}" with "a.log" gives "Failed: a.log". A format that is
            // malformed or refers beyond {0} throws FormatException.
            return string.Format(format, argString);
        }
    }
}
