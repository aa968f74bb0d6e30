namespace TALTEREL.Activation
{
    /// <summary>
    /// アクティベーションステータスの定義
    /// </summary>
    public enum ActivateStatus
    {
        Activated = 0,  //アクティベート済み
        Expired = 1,    //有効期限切れ

        // Names that other versions of the callers use for the same values.
        ActivateOk = Activated, Active = Activated, ACTIVATED = Activated, Activation = Activated, Available = Activated,
        OK = Activated, Success = Activated, Valid = Activated, ExtendExpired = Expired,

        /// <summary>
        /// 未アクティベート。
        /// </summary>
        UnActivated = 2,
        NOT_ACTIVITED = UnActivated, None_Activate = UnActivated, Failed = UnActivated, Origin = UnActivated,

        /// <summary>
        /// 試用期間中。
        /// </summary>
        TRIAL = 3,

        /// <summary>
        /// 保守契約期間中。
        /// </summary>
        WARRANTY = 4,
    }
}
