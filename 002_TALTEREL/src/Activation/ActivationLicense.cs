namespace TALTEREL.Activation
{
    /// <summary>
    /// アクティベーションライセンス種別の定義
    /// </summary>
    public enum ActivationLicense
    {
        Normal = 0,     //通常
        Extend = 1,     //延長
        Permanent = Normal,     // 通常 (027's key code licences)
        Licensed = Extend,      // 延長: extends a running activation (027)
    }
}
