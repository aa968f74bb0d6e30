namespace TALTEREL.Activation
{
    /// <summary>
    /// ライセンス種別の定義
    /// </summary>
    public enum LicenseType
    {
        None,   //ライセンス種別なし
        EWS,    //EWSライセンス
        RMS,    //RMSライセンス

        // Names that other versions of the callers use for the same values.
        Unknown = None, Unactivate = None, License = RMS, Activate = RMS,

        /// <summary>
        /// 試用ライセンス。
        /// </summary>
        Trial = 3,
        Free = Trial,

        /// <summary>
        /// インストールライセンス。
        /// </summary>
        Installation = 4,
    }
}
