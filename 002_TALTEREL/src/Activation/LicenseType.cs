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
    }
}
