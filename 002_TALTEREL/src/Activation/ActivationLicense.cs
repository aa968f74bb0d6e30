namespace TALTEREL.Activation
{
    /// <summary>
    /// アクティベーションライセンス種別の定義
    /// </summary>
    public enum ActivationLicense
    {
        Normal = 0,     //通常
        Extend = 1,     //延長
    }
}
