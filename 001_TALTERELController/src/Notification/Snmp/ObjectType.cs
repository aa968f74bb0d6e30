namespace TALTEREL.Controller.Notification.Snmp
{
    /// <summary>
    /// オブジェクトタイプ
    /// </summary>
    enum ObjectType
    {
        /// <summary>
        /// PJ Error
        /// </summary>
        PJError,
        /// <summary>
        /// PJ Warning
        /// </summary>
        PJWarning,
        /// <summary>
        /// PJ Information
        /// </summary>
        PJInformation
    }
}
