/*
 * Holds the POP3 server settings used for POP-before-SMTP authentication and reports that type as
 * the one it serves; SmtpServerConfig creates it through SmtpAuthenticationConfigFactory.
 */
using System;

namespace TALTEREL.Configuration
{
    /// <summary>
    /// PopBeforeSMTP認証サーバー設定情報
    /// </summary>
    [System.Serializable]
    public class PopBeforeSmtpConfig : SmtpAuthenticationConfigBase
    {
        /// <summary>POP3サーバ設定格納先</summary>
        private PopServerConfig _popServer = new PopServerConfig();


        /// <summary>
        /// POP3サーバ設定
        /// </summary>
        public PopServerConfig PopServer
        {
            get { return _popServer; }
            set { _popServer = value; }
        }


        /// <summary>
        /// 引数のtypeにこのデータ構造がサポートしている認証方式かを返す
        /// </summary>
        /// <param name="type">SmtpAuthenticationConfigBaseで指定された方式が、</param>
        /// <returns>引数チェック結果</returns>
        public override bool IsMatchType(SmtpAuthenticationType type)
        {
            // Returns true only for PopBeforeSmtp; every other type, None included, gives false.
            if (SmtpAuthenticationType.PopBeforeSmtp == type) return true;
            return false;
        }
    }
}
