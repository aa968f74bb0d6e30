namespace PJAWRmConfigAccessor
{
    /// <summary>
    /// 保守設定情報
    /// </summary>
    public sealed class TestSettingEntity
    {
        /// <summary>
        /// 送信データログ出力ディレクトパス
        /// </summary>
        public string SendDataLogDirPath { get; } = string.Empty;
        /// <summary>
        /// initialize.
        /// </summary>
        /// <param name="isOutputSendDataLog"></param>
        /// <param name="sendDataLogDirPath"></param>
        public TestSettingEntity(bool isOutputSendDataLog, string sendDataLogDirPath)
        {
            // The path is stored as given and may be null.
            IsOutputSendDataLog = isOutputSendDataLog;
            SendDataLogDirPath = sendDataLogDirPath;
        }

        /// <summary>
        /// 送信データログ出力有無
        /// </summary>
        public bool IsOutputSendDataLog { get; }
    }
}
