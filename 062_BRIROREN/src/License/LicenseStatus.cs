namespace BRIROREN.License
{
    /// <summary>ライセンスの状態を表す。</summary>
    public enum LicenseStatus
    {
        /// <summary>登録無し</summary>
        None,

        /// <summary>アクティブだが、はじめの１回のみ有効な状態</summary>
        PreUse,

        /// <summary>アクティブで常時有効な状態</summary>
        Active,

        /// <summary>アクティブだったが使用期限が経過した。</summary>
        Expired,
    }
}
