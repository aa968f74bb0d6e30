namespace TALTEREL.Activation
{
    /// <summary>
    /// アクティベーションステータスの定義
    /// </summary>
    public enum ActivateStatus
    {
        Activated = 0,  //アクティベート済み
        Expired = 1,    //有効期限切れ
    }
}
