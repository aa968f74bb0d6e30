using System.Configuration;

namespace RennoTo.Properties
{
    /// <summary>
    /// アプリケーション設定（例外メッセージの書式）。{0} には例外ごとの引数が入る。
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [ApplicationScopedSetting]
        [DefaultSettingValue("Cannot connect to the server.")]
        public string CannotConnectToServerException => (string)this[nameof(CannotConnectToServerException)];

        [ApplicationScopedSetting]
        [DefaultSettingValue("Failed to connect to the server for control.")]
        public string FailedToConnectForControl => (string)this[nameof(FailedToConnectForControl)];

        [ApplicationScopedSetting]
        [DefaultSettingValue("Failed to disconnect from the server.")]
        public string FailedToDisconnect => (string)this[nameof(FailedToDisconnect)];

        [ApplicationScopedSetting]
        [DefaultSettingValue("Failed to get the device information.")]
        public string FailedToGetDeviceInformationsException => (string)this[nameof(FailedToGetDeviceInformationsException)];

        [ApplicationScopedSetting]
        [DefaultSettingValue("Failed to send the control response. ({0})")]
        public string FailedToSendControlException => (string)this[nameof(FailedToSendControlException)];

        [ApplicationScopedSetting]
        [DefaultSettingValue("Failed to send the disconnection request.")]
        public string FailedToSendDisconnectionRequest => (string)this[nameof(FailedToSendDisconnectionRequest)];

        [ApplicationScopedSetting]
        [DefaultSettingValue("Failed to send the data. ({0})")]
        public string FailedToSendJsonException => (string)this[nameof(FailedToSendJsonException)];

        [ApplicationScopedSetting]
        [DefaultSettingValue("The IXRITEC service did not start in time.")]
        public string IxritecTimeoutException => (string)this[nameof(IxritecTimeoutException)];

        [ApplicationScopedSetting]
        [DefaultSettingValue("Failed to read the last send log file. ({0})")]
        public string LastSendLogFileReadException => (string)this[nameof(LastSendLogFileReadException)];

        [ApplicationScopedSetting]
        [DefaultSettingValue("Failed to save the last send log file. ({0})")]
        public string LastSendLogFileSaveException => (string)this[nameof(LastSendLogFileSaveException)];

        [ApplicationScopedSetting]
        [DefaultSettingValue("IXRITEC is not installed.")]
        public string NotInstalledIxritecExeception => (string)this[nameof(NotInstalledIxritecExeception)];

        [ApplicationScopedSetting]
        [DefaultSettingValue("The received data is too large.")]
        public string ReceiveDataSizeExcessException => (string)this[nameof(ReceiveDataSizeExcessException)];

        [ApplicationScopedSetting]
        [DefaultSettingValue("Receiving from the server timed out.")]
        public string ReceiveProcessTimedOut => (string)this[nameof(ReceiveProcessTimedOut)];

        [ApplicationScopedSetting]
        [DefaultSettingValue("The connection was retried {0} times without success.")]
        public string RetryTimesExcessException => (string)this[nameof(RetryTimesExcessException)];

        [ApplicationScopedSetting]
        [DefaultSettingValue("Sending to the server timed out.")]
        public string SendProcessTimedOut => (string)this[nameof(SendProcessTimedOut)];

        [ApplicationScopedSetting]
        [DefaultSettingValue("Failed to output the transmission history.")]
        public string TransmissionHistoryOutputException => (string)this[nameof(TransmissionHistoryOutputException)];

        [ApplicationScopedSetting]
        [DefaultSettingValue("Failed to get the unsent log. ({0})")]
        public string UnsentLogGetException => (string)this[nameof(UnsentLogGetException)];
    }
}
