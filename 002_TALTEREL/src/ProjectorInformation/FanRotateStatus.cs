namespace TALTEREL.ProjectorInformation
{
    /// <summary>
    /// <para>ファンの回転状態を示す列挙体。</para>
    /// </summary>
    public enum FanRotateStatus
    {
        /// <summary>
        /// 異常検出。
        /// </summary>
        Error = 0,

        /// <summary>
        /// コマンド未対応。
        /// </summary>
        CommandNotSupport = 1,

        /// <summary>
        /// 正常。
        /// </summary>
        Normal = 2,

        /// <summary>
        /// プロジェクタより不正な値を受信した場合。
        /// </summary>
        Invalid = 3,

        // Names that other versions of the callers use for the same values.
        None = CommandNotSupport, OK = Normal,

        /// <summary>
        /// 回転数制御信頼性が無効になる前。
        /// </summary>
        BeforeInvalid = 4,
    }
}
