namespace TALTEREL.Controller.Notification.Snmp
{
    /// <summary>
    /// Trapタイプ
    /// </summary>
    enum TrapType
    {
        /// <summary>
        /// エラー発生
        /// </summary>
        ErrorOccur              = 101,
        /// <summary>
        /// エラー回復
        /// </summary>
        ErrorRecover            = 102,
        /// <summary>
        /// 警告発生
        /// </summary>
        WarningOccur            = 101,
        /// <summary>
        /// 警告回復
        /// </summary>
        WarningRecover          = 102,
        /// <summary>
        /// info発生
        /// </summary>
        InformationOccur        = 101,
        /// <summary>
        /// info回復
        /// </summary>
        InformationRecover      = 102
    }
}
