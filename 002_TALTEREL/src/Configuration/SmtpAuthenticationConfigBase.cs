/*
 * Defines the common base for per-type SMTP authentication settings, and a factory that maps an
 * authentication type to a new settings object. XmlInclude on the base lets XmlSerializer read and
 * write either derived type where the base type is declared.
 */
using System;
using System.Xml.Serialization;

namespace TALTEREL.Configuration
{
    /// <summary>
    /// SMTP服認証タイプ毎の設定の基底クラス
    /// </summary>
    [System.Serializable]
    [XmlInclude(typeof(SmtpAuthenticationConfig))]
    [XmlInclude(typeof(PopBeforeSmtpConfig))]
    public abstract class SmtpAuthenticationConfigBase
    {
        /// <summary>
        /// 引数のtypeにこのデータ構造がサポートしている認証方式かを返す
        /// </summary>
        /// <param name="type">SmtpAuthenticationConfigBaseで指定された方式が、</param>
        /// <returns>引数チェック結果</returns>
        public abstract bool IsMatchType(SmtpAuthenticationType type);
    }


    /// <summary>
    /// SMTP認証サーバ設定生成ファクトリ
    /// </summary>
    public class SmtpAuthenticationConfigFactory
    {
        /// <summary>
        /// 設定オブジェクトの生成
        /// </summary>
        /// <param name="type">SMTP認証タイプ</param>
        public static SmtpAuthenticationConfigBase CreateConfig(SmtpAuthenticationType type)
        {
            SmtpAuthenticationConfigBase retVal = null;

            try
            {
                // Only SmtpAuthentication and PopBeforeSmtp create an object. Any other type, None
                // included, returns null, as does an exception from a constructor, which the empty
                // catch discards.
                if (SmtpAuthenticationType.SmtpAuthentication == type) retVal = new SmtpAuthenticationConfig(); 
                else if (SmtpAuthenticationType.PopBeforeSmtp == type) retVal = new PopBeforeSmtpConfig();
            }
            catch { }

            return retVal;
        }
    }
}
