/*
 * Holds one immutable set of communication settings: three on/off flags plus the certificate name,
 * certificate password and proxy server strings. The constructor copies the flags as given but
 * keeps a string only when it has content. As a result, every string property is non-null and
 * falls back to the empty string.
 */
namespace PJAWRmConfigAccessor
{
    /// <summary>
    /// 通信設定情報
    /// </summary>
    public sealed class CommSettingEntity
    {
        /// <summary>
        /// 証明書名称
        /// </summary>
        public string CertificationName { get; } = string.Empty;
        /// <summary>
        /// 証明書パスワード
        /// </summary>
        public string CertificationPassword { get; } = string.Empty;
        /// <summary>
        /// プロキシサーバー
        /// </summary>
        public string ProxyServer { get; } = string.Empty;
        /// <summary>
        /// initialize.
        /// </summary>
        /// <param name="isUseSelfSignedCertificate"></param>
        /// <param name="isUseProxyServer"></param>
        /// <param name="isUseUnregisteredCertificate"></param>
        /// <param name="certificationName"></param>
        /// <param name="certificationPassword"></param>
        /// <param name="proxyServer"></param>
        public CommSettingEntity(bool isUseSelfSignedCertificate, bool isUseProxyServer,
                                 bool isUseUnregisteredCertificate, string certificationName, string certificationPassword,
                                 string proxyServer)
        {
            IsUseSelfSignedCertificate = isUseSelfSignedCertificate;
            IsUseProxyServer = isUseProxyServer;
            IsUseUnregisteredCertificate = isUseUnregisteredCertificate;

            // Null, empty or whitespace-only names are dropped and the empty-string default stays;
            // for example "   " becomes "".
            if (string.IsNullOrWhiteSpace(certificationName) == false)
            {
                CertificationName = certificationName;
            }

            // A blank password follows the same rule and is stored as the empty string.
            if (string.IsNullOrWhiteSpace(certificationPassword) == false)
            {
                CertificationPassword = certificationPassword;
            }

            // Unlike the two certificate strings, this checks only for null or empty, so a
            // whitespace-only value such as " " is kept unchanged.
            if (string.IsNullOrEmpty(proxyServer) == false)
            {
                ProxyServer = proxyServer;
            }
        }
        /// <summary>
        /// 自己証明書の使用の有無
        /// </summary>
        public bool IsUseSelfSignedCertificate { get; }
        /// <summary>
        /// プロキシサーバーの使用の有無
        /// </summary>
        public bool IsUseProxyServer { get; }
        /// <summary>
        /// 未登録証明書の使用の有無
        /// </summary>
        public bool IsUseUnregisteredCertificate { get; }
    }
}
