namespace TALTEREL.Controller.Notification.Mail
{
    /// <summary>
    /// メール送信の状態
    /// </summary>
    public enum MailSendType
    {
        /// <summary>
        /// なし
        /// </summary>
        None,
        Empty = None,
        /// <summary>
        /// 蓄積
        /// </summary>
        Spool,
        /// <summary>
        /// 送信
        /// </summary>
        Send
    }
}
