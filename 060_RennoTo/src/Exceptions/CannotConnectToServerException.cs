/*
 * Signals a failed server connection and may log an invalid certification authority line to the
 * upload log. Both constructors take their message from application settings. The second appends a
 * newline and the caught exception's text.
 */
using RennoTo.Config;
using RennoTo.Loggers;
using System;

namespace RennoTo.Exceptions
{
    /// <summary>
    /// サーバーに接続失敗した場合の例外
    /// </summary>
    public sealed class CannotConnectToServerException : ExceptionBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CannotConnectToServerException()
            : base(RennoTo.Properties.Settings.Default.CannotConnectToServerException)
        {
            // The log line is written when the object is constructed, whether or not it is thrown.
            WriteAuthInvalidErrorMessage();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="exception">例外</param>
        public CannotConnectToServerException(Exception exception)
            : base(RennoTo.Properties.Settings.Default.CannotConnectToServerException, exception)
        {
            WriteAuthInvalidErrorMessage();
        }

        /// <summary>
        /// 例外の種別を取得する
        /// </summary>
        public override ExceptionKind Kind
        {
            get { return ExceptionKind.Error; }
        }
        /// <summary>
        /// [Invalid Certification Authority]を出力する
        /// </summary>
        static void WriteAuthInvalidErrorMessage()
        {
            // Logs only when the cached communication settings do not allow self-signed
            // certificates and the debug mode flag is off.
            if (!CommSettingCache.GetData().IsUseSelfSignedCertificate && !ConfigManager.IsSTDebugMode)
            {
                DataUploadLogger.Write("[Error：Invalid Certification Authority]");
            }
        }
    }
}
