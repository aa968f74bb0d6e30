namespace TALTEREL.Controller.Process.DigitalLinkCommunicate
{
    #region Enum定義

    /// <summary>
    /// 通信処理タイプ(Digital Link Switcher)
    /// </summary>
    enum DigitalLinkSwitcherCommProcessType
    {
        /// <summary>
        /// 更新
        /// </summary>
        Manual,

        /// <summary>
        /// 接続確認
        /// </summary>
        TestConnection,
    };

    #endregion
}
