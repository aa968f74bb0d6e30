/*
 * Resolves the application's display language and serves localized strings, mail templates and
 * language names for it. The constructor reads a culture name from lang.txt in the install folder.
 * It falls back to the thread culture when that fails, and to en-US when the result is none of the
 * four supported names. It then makes the thread culture match. GetLanguage maps the stored
 * culture to a LanguageKind, and the template readers and name helpers turn that kind into a
 * per-language subfolder and file name, so every lookup depends on the culture chosen at
 * construction or by a later SetCulture. Failures are logged and come back as empty strings
 * instead of exceptions.
 */
using System;
using System.Security;
using System.Reflection;
using System.Resources;
using System.Globalization;
using System.Threading;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace TALTEREL
{
    /// <summary>
    /// Resource読み込み処理クラス
    /// </summary>
    public class CommonResourceInfo
    {
        #region const

        /// <summary>
        /// These are the four culture names GetLanguage accepts. zh-CN is recognized as Chinese but
        /// has no folder or file name of its own, because folder and name lookups always use zh-CHS
        /// for Chinese.
        /// </summary>
        private const string CULTURE_NAME_EN = "en-US";
        private const string CULTURE_NAME_JA = "ja-JP";
        private const string CULTURE_NAME_ZH = "zh-CHS";
        private const string CULTURE_NAME_CN = "zh-CN";

        /// <summary>
        /// Mail template file names, one per language, are looked up inside that language's
        /// subfolder of the install folder.
        /// </summary>
        private const string NOTIFICATION_MAIL_TEMPLATE_FILE_JA = @"notificationMailTemplate_ja-JP.txt";
        private const string NOTIFICATION_MAIL_TEMPLATE_FILE_EN = @"notificationMailTemplate_en-US.txt";
        private const string NOTIFICATION_MAIL_TEMPLATE_FILE_ZH = @"notificationMailTemplate_zh-CHS.txt";

        private const string REMAINING_NOTIFICATION_MAIL_TEMPLATE_FILE_JA = @"remainingNotificationMailTemplate_ja-JP.txt";
        private const string REMAINING_NOTIFICATION_MAIL_TEMPLATE_FILE_EN = @"remainingNotificationMailTemplate_en-US.txt";
        private const string REMAINING_NOTIFICATION_MAIL_TEMPLATE_FILE_ZH = @"remainingNotificationMailTemplate_zh-CHS.txt";

        /// <summary>
        /// Text file in the install folder whose whole content is passed to the CultureInfo
        /// constructor as a culture name.
        /// </summary>
        private const string LANGUAGE_FILE = @"lang.txt";

        #endregion

        #region internal member

        /// <summary>
        /// Created once in the constructor from the caller's base name and assembly; GetString is
        /// its only reader.
        /// </summary>
        private ResourceManager _resourceManager = null;
        /// <summary>
        /// The culture every lookup in this class uses. After SetCulture it can differ from the
        /// thread culture, because SetCulture does not touch the thread.
        /// </summary>
        private CultureInfo _cultureInfo = null;

        #endregion

        #region properties

        /// <summary>
        /// Exposes the culture chosen by the constructor or SetCulture, which is not necessarily
        /// the current thread culture.
        /// </summary>
        public CultureInfo Culture
        {
            get
            {
                return _cultureInfo;
            }
        }

        #endregion
        #region ctor & dtor

        /// <summary>
        /// CultureInfoは親スレッドから引き継がれ、ResourceManagerは設定したCultureInfoを引き継ぐ
        /// </summary>
        /// <param name="baseName	"></param>
        /// <param name="assembly"></param>
        public CommonResourceInfo(string baseName, Assembly assembly)
        {
            _resourceManager = new ResourceManager(baseName, assembly);

            try
            {
                // Any failure here, such as a missing file or text that is not a valid culture
                // name, goes to the catch and keeps the thread's current culture.
                _cultureInfo = new CultureInfo(File.ReadAllText(Path.Combine(ApplicationInfo.InstallFolderPath, LANGUAGE_FILE)));
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace(ex);
                _cultureInfo = Thread.CurrentThread.CurrentCulture;
            }

            // A culture GetLanguage does not recognize, for example fr-FR or en-GB, is replaced
            // with en-US, so the constructor always ends with a supported culture.
            if (LanguageKind.Undefined == GetLanguage())
            {
                _cultureInfo = new CultureInfo(CULTURE_NAME_EN);
            }

            // The thread cultures are switched only when the names differ. CreateSpecificCulture
            // gives the thread a specific culture even when the stored name is a neutral one.
            if (Thread.CurrentThread.CurrentCulture.Name != _cultureInfo.Name)
            {
                Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(_cultureInfo.Name);
                // The UI culture is set to the same object, so resource lookups on this thread
                // follow the chosen language too.
                Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            }
        }

        #endregion

        #region method

        /// <summary>
        /// Joins the language subfolder from getResourceFolderPath with a file name; for example,
        /// Japanese and "a.txt" give &lt;root&gt;\ja-JP\a.txt.
        /// </summary>
        private string getResourceFilePath(string rootFolder, LanguageKind kind, string filename)
        {
            return Path.Combine(getResourceFolderPath(rootFolder, kind), filename);
        }

        private string getResourceFolderPath(string rootFolder, LanguageKind kind)
        {
            // Chinese maps to the zh-CHS folder whether the culture was zh-CHS or zh-CN. Undefined
            // or any other value falls back to the en-US folder.
            switch (kind)
            {
                case LanguageKind.English:
                    {
                        return Path.Combine(rootFolder, CULTURE_NAME_EN);
                    }
                case LanguageKind.Japanese:
                    {
                        return Path.Combine(rootFolder, CULTURE_NAME_JA);
                    }
                case LanguageKind.Chinese:
                    {
                        return Path.Combine(rootFolder, CULTURE_NAME_ZH);
                    }
                default:
                    {
                        return Path.Combine(rootFolder, CULTURE_NAME_EN);
                    }
            }
        }

        public string GetString(string name)
        {
            string value = string.Empty;

            try
            {
                // Looks up in _cultureInfo instead of the thread culture, so the result follows
                // lang.txt even on threads whose culture differs.
                value = _resourceManager.GetString(name, _cultureInfo);

                // A missing resource (null) and an empty value both come back as string.Empty, so
                // callers cannot tell them apart.
                if (string.IsNullOrEmpty(value))
                {
                    value = string.Empty;
                }
            }
            catch (Exception ex)
            {
                // Errors such as a missing resource set are logged together with the requested
                // name and also turn into an empty string.
                Logger.Instance.WriteTrace(string.Format("GetString : {0}\n", name), ex);
                value = string.Empty;
            }

            return value;
        }

        private string getDefinition(Dictionary<string, string> msgList, string id)
        {
            string message = string.Empty;

            // A null or empty id returns empty without looking in msgList.
            if (string.IsNullOrEmpty(id))
            {
                return string.Empty;
            }

            try
            {
                // An absent key throws KeyNotFoundException, which is logged and turned into an
                // empty string.
                message = msgList[id];
            }
            catch (System.Exception ex)
            {
                Logger.Instance.WriteTrace(string.Format("getDefinition : {0}\n", id), ex);
                message = string.Empty;
            }

            return message;
        }

        /// <summary>
        /// 通知メールテンプレートを取得
        /// </summary>
        /// <returns></returns>
        public string GetNotificationMailTemplateString()
        {
            // The language is resolved on every call, so a SetCulture between calls changes which
            // template is read.
            LanguageKind kind = GetLanguage();
            string filePath = string.Empty;
            string str = string.Empty;
            // Non-Chinese templates are read with Encoding.Default; only the Chinese template
            // switches to UTF-8 below.
            Encoding encode = Encoding.Default;

            try
            {
                switch (kind)
                {
                    case LanguageKind.English:
                        {
                            filePath = Path.Combine(getResourceFolderPath(ApplicationInfo.InstallFolderPath, kind), NOTIFICATION_MAIL_TEMPLATE_FILE_EN);
                            break;
                        }
                    case LanguageKind.Japanese:
                        {
                            // For example, Japanese reads <install
                            // folder>\ja-JP\notificationMailTemplate_ja-JP.txt.
                            filePath = Path.Combine(getResourceFolderPath(ApplicationInfo.InstallFolderPath, kind), NOTIFICATION_MAIL_TEMPLATE_FILE_JA);
                            break;
                        }
                    case LanguageKind.Chinese:
                        {
                            filePath = Path.Combine(getResourceFolderPath(ApplicationInfo.InstallFolderPath, kind), NOTIFICATION_MAIL_TEMPLATE_FILE_ZH);
                            encode = Encoding.UTF8;
                            break;
                        }
                    default:
                        {
                            // Undefined falls back to the English template in the en-US folder.
                            filePath = Path.Combine(getResourceFolderPath(ApplicationInfo.InstallFolderPath, kind), NOTIFICATION_MAIL_TEMPLATE_FILE_EN);
                            break;
                        }
                }

                using (TALTEREL.DataAccesser.TextFileAccess accessor = new TALTEREL.DataAccesser.TextFileAccess(filePath, false, true, encode))
                {
                    // A false result from GetData is turned into an exception, so it takes the
                    // same logged, empty-string path as a missing file.
                    if (!accessor.GetData(out str))
                    {
                        throw new InvalidDataException();
                    }
                }
            }
            catch (Exception ex)
            {
                // 設定がおかしい場合などに例外
                Logger.Instance.WriteTrace(ex);
                // Any failure, including a missing or unreadable file, returns string.Empty, so
                // callers must treat empty as meaning no template.
                return string.Empty;
            }

            return str;
        }

        /// <summary>
        /// 通知メールテンプレートを取得
        /// </summary>
        /// <returns></returns>
        public string GetRemainingNotificationMailTemplateString()
        {
            // Follows the same steps as GetNotificationMailTemplateString; only the three file
            // names chosen below differ.
            LanguageKind kind = GetLanguage();
            string filePath = string.Empty;
            string str = string.Empty;
            Encoding encode = Encoding.Default;

            try
            {
                switch (kind)
                {
                    case LanguageKind.English:
                        {
                            filePath = Path.Combine(getResourceFolderPath(ApplicationInfo.InstallFolderPath, kind), REMAINING_NOTIFICATION_MAIL_TEMPLATE_FILE_EN);
                            break;
                        }
                    case LanguageKind.Japanese:
                        {
                            filePath = Path.Combine(getResourceFolderPath(ApplicationInfo.InstallFolderPath, kind), REMAINING_NOTIFICATION_MAIL_TEMPLATE_FILE_JA);
                            break;
                        }
                    case LanguageKind.Chinese:
                        {
                            filePath = Path.Combine(getResourceFolderPath(ApplicationInfo.InstallFolderPath, kind), REMAINING_NOTIFICATION_MAIL_TEMPLATE_FILE_ZH);
                            // Only the Chinese remaining-notification template is read as UTF-8.
                            encode = Encoding.UTF8;
                            break;
                        }
                    default:
                        {
                            filePath = Path.Combine(getResourceFolderPath(ApplicationInfo.InstallFolderPath, kind), REMAINING_NOTIFICATION_MAIL_TEMPLATE_FILE_EN);
                            break;
                        }
                }

                using (TALTEREL.DataAccesser.TextFileAccess accessor = new TALTEREL.DataAccesser.TextFileAccess(filePath, false, true, encode))
                {
                    if (!accessor.GetData(out str))
                    {
                        throw new InvalidDataException();
                    }
                }
            }
            catch (Exception ex)
            {
                // 設定がおかしい場合などに例外
                Logger.Instance.WriteTrace(ex);
                return string.Empty;
            }

            return str;
        }
        
        /// <summary>
        /// UI描画用のフォント情報を取得
        /// </summary>
        /// <returns></returns>
        public System.Drawing.Font GetLocalizeFont()
        {
            // Returns a new Font on each call, the same one for every language. The caller owns it
            // and should dispose it.
            return new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
        }

        /// <summary>
        /// 言語区分の取得
        /// 製品ごとに必要な場合であっても、将来の引継ぎを考えCommon内に配置しています
        /// </summary>
        /// <returns></returns>
        public LanguageKind GetLanguage()
        {
            LanguageKind kind = LanguageKind.Undefined;

            // The loop body runs once; each break ends the chain of name checks at the first
            // match.
            while (true)
            {
                // A null culture counts as English.
                if (null == _cultureInfo)
                {
                    kind = LanguageKind.English;
                    break;
                }

                // Names are compared exactly, so en-GB or ja does not match here and ends up as
                // Undefined.
                if (CULTURE_NAME_EN == _cultureInfo.Name)
                {
                    kind = LanguageKind.English;
                    break;
                }

                if (CULTURE_NAME_JA == _cultureInfo.Name)
                {
                    kind = LanguageKind.Japanese;
                    break;
                }

                // Both Chinese names map to Chinese; for example, zh-CN gives Chinese, and
                // LanguageKindToName then turns it into zh-CHS.
                if (CULTURE_NAME_ZH == _cultureInfo.Name || CULTURE_NAME_CN == _cultureInfo.Name)
                {
                    kind = LanguageKind.Chinese;
                    break;
                }

                kind = LanguageKind.Undefined;
                break;
            }

            return kind;
        }

        /// <summary>
        /// 言語の名称取得
        /// 製品ごとに必要な場合であっても、将来の引継ぎを考えCommon内に配置しています
        /// </summary>
        /// <returns></returns>
        public string GetLanguageName()
        {
            // Because LanguageKindToName defaults to en-US, this never returns the raw culture
            // name: zh-CN yields zh-CHS and fr-FR yields en-US.
            return LanguageKindToName(GetLanguage());
        }

        public static string LanguageKindToName(LanguageKind kind)
        {
            switch (kind)
            {
                case LanguageKind.English:
                    {
                        return CULTURE_NAME_EN;
                    }
                case LanguageKind.Japanese:
                    {
                        return CULTURE_NAME_JA;
                    }
                case LanguageKind.Chinese:
                    {
                        return CULTURE_NAME_ZH;
                    }
                default:
                    {
                        return CULTURE_NAME_EN;
                    }
            }
        }
        /// <summary>
        /// Rereads lang.txt from the given folder and replaces the stored culture, falling back to
        /// the thread culture on failure. Unlike the constructor, it applies no en-US fallback and
        /// leaves the thread cultures unchanged, so GetLanguage can return Undefined afterward.
        /// </summary>
        public void SetCulture(string install_path)
        {
            try
            {
                _cultureInfo = new CultureInfo(File.ReadAllText(Path.Combine(install_path, LANGUAGE_FILE)));
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace(ex);
                _cultureInfo = Thread.CurrentThread.CurrentCulture;
            }
        }

        #endregion
    }
}
