namespace TALTEREL.Control
{
    /// <summary>
    /// 機器制御の結果として返すエラーID。
    /// The communication results of a control are folded into these; they are the device control
    /// errors of ErrorId.
    /// </summary>
    public static class ControlErrorId
    {
        /// <summary>通信エラー</summary>
        public const ErrorId Device_Connection = ErrorId.DeviceControlFailedToCommunicationError;

        /// <summary>機器が対応していない（バージョン違い）</summary>
        public const ErrorId Device_Version = ErrorId.DeviceControlFailedToNotSupported;

        /// <summary>認証エラー</summary>
        public const ErrorId Device_Authentication = (ErrorId)12007;

        /// <summary>応答待ちのタイムアウト</summary>
        public const ErrorId Device_Timeout = (ErrorId)12008;

        /// <summary>暗号化の失敗</summary>
        public const ErrorId Device_EncryptError = (ErrorId)12009;
    }
}
