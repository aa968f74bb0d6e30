namespace BRIROREN.Proc.FirmwareUpdateProcess
{
    /// <summary>
    /// 実行状態データ：ファームウエアアップデートにおける。
    /// </summary>
    public class FirmwareUpdateExecuteStateData
    {
        /// <summary>
        /// Shared by every state of one update run; each state writes ProgressStep and
        /// FirmUpdateState into it as it moves along.
        /// </summary>
        private FirmwareUpdateExecuteData _executeData;

        /// <summary>
        /// ファームウエアアップデート実行データを設定する。
        /// </summary>
        /// <param name="executeData">ファームウエアアップデート実行データ</param>
        public FirmwareUpdateExecuteStateData(FirmwareUpdateExecuteData executeData)
        {
            // The reference is stored as passed, with no null check.
            _executeData = executeData;
        }

        /// <summary>
        /// プロジェクタ情報
        /// </summary>
        public ClsProjectorInfo ProjInfo;

        /// <summary>
        /// Firmwareアップデート情報
        /// </summary>
        public FirmwareUpdate updateInfo;

        /// <summary>
        /// ステップの進度
        /// </summary>
        public int ProgressStep;

        /// <summary>
        /// 成功
        /// </summary>
        public bool IsSuccess;

        /// <summary>
        /// 転送状態
        /// </summary>
        public EnuFirmUpdateState FirmUpdateState = EnuFirmUpdateState.NOT_EXECUTE;
        /// <summary>
        /// 実行リストを取得
        /// </summary>
        public FirmwareUpdateExecuteData ExecuteData
        {
            get { return _executeData; }
        }
    }
}
