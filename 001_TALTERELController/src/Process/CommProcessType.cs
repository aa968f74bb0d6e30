namespace TALTEREL.Controller.Process
{
    /// <summary>
    /// 通信処理タイプ
    /// </summary>
    enum CommProcessType
    {
        /// <summary>
        /// 自動更新
        /// </summary>
        AutoUpdate,
        /// <summary>
        /// 手動更新
        /// </summary>
        ManualUpdate,
        /// <summary>
        /// 制御
        /// </summary>
        Control,
        /// <summary>
        /// 信号
        /// </summary>
        SignalControl,
        /// <summary>
        /// 画像取得
        /// </summary>
        GetImage,
        /// <summary>
        /// 接続確認
        /// </summary>
        TestConnection
    }
}
