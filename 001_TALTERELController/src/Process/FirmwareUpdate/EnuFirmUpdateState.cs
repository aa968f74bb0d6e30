namespace TALTEREL.Controller.Process.FirmwareUpdate
{
    /// <summary>
    /// ファームウェアアップデート状態
    /// </summary>
    public enum EnuFirmUpdateState
    {
        /// <summary>
        /// 未実施
        /// </summary>
        NOT_EXECUTE = -1,

        /// <summary>
        /// アップデートエラー
        /// </summary>
        ERROR = 0,

        /// <summary>
        /// アップデート失敗 対象Fileなし
        /// </summary>
        FAILED_FIRMWARE,

        /// <summary>
        /// ファームウェアアップデート中
        /// </summary>
        UPDATE_FIRMWARE,

        /// <summary>
        /// アップデート完了
        /// </summary>
        DONE_FIRMWARE,
    }
}
