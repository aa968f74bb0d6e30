namespace TALTEREL.ProjectorInformation.AroundDeviceInfo.DigitalLink
{
    /// <summary>
    /// DigitalLinkSwitcherの通信ステータスを表す列挙型
    /// </summary>
    public enum DigitalLinkComStatus
    {
        /// <summary> 
        /// 待機中 
        /// </summary> 
        IDLE = 0,

        /// <summary> 
        /// 接続中 
        /// </summary> 
        Connecting,

        /// <summary> 
        /// 接続済 
        /// </summary> 
        Connect,

        /// <summary> 
        /// 接続エラー 
        /// </summary> 
        ConnectError,

        /// <summary> 
        /// ステータス確認エラー 
        /// </summary> 
        StatusError,

        /// <summary> 
        /// 製品名設定エラー 
        /// </summary> 
        SetModelNameError,

        /// <summary> 
        /// モデル名が設定されていないエラー（nvram） 
        /// </summary> 
        SetModelNameEmptyError,

        /// <summary> 
        /// 設定したモデル名と実際の製品名が異なるエラー（nvram） 
        /// </summary> 
        SetModelNameDifferentError,

        /// <summary> 
        /// ステータス確認コマンドエラー 
        /// </summary> 
        StatusCommandError,

        /// <summary> 
        /// 入力ソース名リストエラー 
        /// </summary> 
        ChannelInputListError,

        /// <summary> 
        /// 出力ソース名リストエラー 
        /// </summary> 
        ChannelOutputListError,

        /// <summary> 
        /// 入力信号状態リストエラー 
        /// </summary> 
        ChannelInputSignalError,

        /// <summary> 
        /// 出力リストエラー
        /// </summary> 
        ChannelOutputSignalError,

        /// <summary> 
        /// 映像選択エラー 
        /// </summary> 
        ChannelSelectInputError,

        /// <summary> 
        /// ファンエラー 
        /// </summary> 
        FanError,

        /// <summary> 
        /// ファン警告 
        /// </summary> 
        FanWarningError,

        /// <summary> 
        /// キャプション設定エラー 
        /// </summary> 
        ClosedCaptionError,

        /// <summary> 
        /// コンピューター1入力エラー
        /// </summary> 
        Computer1InputError,

        // Names that other versions of the callers use for the same values.
        Comm = Connecting, Comm_Complete = Connect, Comm_Power = SetModelNameError, Comm_Status = StatusCommandError,
        Comm_ChInputList = ChannelInputListError, Comm_InputSignal = ChannelInputSignalError,
        Comm_ChOutputList = ChannelOutputListError, Comm_OutputSignal = ChannelOutputSignalError,
        Comm_FanRPM = FanError, Comm_FanWarninfRPM = FanWarningError, Comm_ClosedCaption = ClosedCaptionError,
        Comm_Input = Computer1InputError,
    }
}
