namespace TALTEREL.Configuration
{
    /// <summary>
    /// SmtpAuthenticationType列挙型
    /// SMTP認証タイプを定義する
    /// </summary>
    public enum SmtpAuthenticationType
    {
        /// <summary>
        /// Values are explicit, so persisted numbers stay fixed.
        /// </summary>
        None = 0, //認証なし
        SmtpAuthentication = 1,   //SMTP認証
        PopBeforeSmtp = 2,  //POP BEFORE SMTP
    }


    /// <summary>
    /// SmtpAuthenticationMechanism列挙型
    /// SMTP認証メカニズムを定義する
    /// </summary>
    public enum SmtpAuthenticationMechanism
    {
        /// <summary>
        /// Only Plain is explicit; Login and CramMd5 follow as 1 and 2.
        /// </summary>
        Plain = 0,
        Login,
        CramMd5,
        // The name the remote server (067) uses.
        PLAIN = Plain,
    }
}
