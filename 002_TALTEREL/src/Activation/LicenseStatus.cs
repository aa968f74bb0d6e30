namespace TALTEREL.Activation
{
    /// <summary>
    /// ライセンスの状態を定義
    /// </summary>
    public enum LicenseStatus
    {
        /// <summary>
        /// Values are explicit, so stored numbers stay stable if members are reordered.
        /// </summary>
        None = 0,       //初期状態
        Preuse = 1,     //事前Format
        Activated = 2,  //Licens発行済み
        Expired = 3,    //有効期限切れ
    }
}
