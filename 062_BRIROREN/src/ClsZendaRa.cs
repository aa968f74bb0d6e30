/*
 * Looks up localized strings from a resource set loaded from another assembly, choosing the
 * display culture once, on the first lookup. The first GetString call reads a culture name from a
 * text file in the working directory, falls back to the thread's culture, and then narrows the
 * result to en-US, ja-JP or zh-CN. It also moves the current thread's culture and UI culture to
 * that choice. GetLanguageCode and GetLocalizeFont read the same static culture field, so what
 * they return depends on whether GetString has run yet.
 */
using System.Text;
using System.IO;
using System.Threading;
using System.Globalization;
using System.Drawing;
using System.Resources;
using System.Reflection;

namespace BRIROREN
{
    class ClsZendaRa
    {
        public const string CULTURE_NAME_EN = "en-US";  //アメリカ英語
        public const string CULTURE_NAME_JA = "ja-JP";
        public const string CULTURE_NAME_ZH = "zh-CN";  //中国

        /// <summary>
        /// 言語ファイル名
        /// </summary>
        private const string LANGUAGE_FILE = "lang.txt";

        //ZendaRaクラスのインスタンスを初期化し、BaseNameプロパティの設定
        private static ResourceManager _ZendaRa = null;

        /// <summary>
        /// Culture chosen on the first GetString call; it stays null until then, and
        /// GetLanguageCode and GetLocalizeFont branch on that.
        /// </summary>
        private static CultureInfo _CI = null;

        /// <summary>
        /// 言語に対応した文字列を取得
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string GetString(string name)
        {
            string Str = null;
            try
            {
                if (_ZendaRa == null)
                {
                    // If loading the assembly throws, the assignment never happens, so the field
                    // stays null and the next call tries again.
                    _ZendaRa = new ResourceManager("PJMC",Assembly.Load("PJMC"));
                    // The whole file text is used as the culture name; a missing file or an
                    // invalid name throws, and the thread culture is used instead.
                    try
                    {
                        // 言語設定を記述したファイルを参照し、指定言語を取得する
                        _CI = new CultureInfo(File.ReadAllText(LANGUAGE_FILE));
                    }
                    catch
                    {
                        // ファイルが読み込めない場合は、OS言語に準拠する
                        _CI = Thread.CurrentThread.CurrentCulture;
                    }
                    // EN、JA以外の言語が指定された場合はEN（英語）とする
                    if ((_CI.Name != CULTURE_NAME_EN) &&
                        (_CI.Name != CULTURE_NAME_JA) &&
                        (_CI.Name != CULTURE_NAME_ZH))
                    {
                        // For example, fr-FR or the neutral "ja" matches none of the three names
                        // and becomes en-US.
                        _CI = new CultureInfo(CULTURE_NAME_EN);
                    }
                    if (Thread.CurrentThread.CurrentCulture.Name != _CI.Name)
                    {
                        // 現在のスレッドのカルチャ・UIカルチャを上記で指定の言語に設定
                        SetLanguage(_CI.Name);
                    }
                }

                // A name missing from the resources gives null, which becomes an empty string; any
                // exception above also yields an empty string.
                Str = _ZendaRa.GetString(name, _CI);
                if (Str == null)
                {
                    Str = string.Empty;
                }
            }
            catch
            {
                Str = string.Empty;
            }

            return Str;
        }

        /// <summary>
        /// 現在のスレッドのカルチャ・UIカルチャを指定の言語に設定
        /// </summary>
        /// <param name="language"></param>
        private static void SetLanguage(string language)
        {
            // The UI culture is set to the same object, so formatting and resource lookups both
            // follow the chosen language.
            Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(language);
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
        }

        /// <summary>
        /// 表示言語の2文字コード(カルチャが決まる前は現在のスレッドのもの)
        /// </summary>
        public static string GetLanguageCode()
        {
            if (_CI == null)
            {
                // Before the first GetString call this is the thread's language, for example "en"
                // for en-US.
                return Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName;
            }

            return _CI.TwoLetterISOLanguageName;
        }

        /// <summary>
        /// フォントを取得する
        /// </summary>
        /// <returns></returns>
        public static Font GetLocalizeFont()
        {
            // With no culture chosen yet, or any culture other than ja-JP and zh-CN, the last font
            // is returned; each call creates a new Font object.
            if (_CI != null)
            {
                if (_CI.Name == CULTURE_NAME_JA)//日本語はDBCS
                {
                    return new Font("MS UI Gothic", 9, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
                }
                else if (_CI.Name == CULTURE_NAME_ZH)//シンプレ中国語はDBCS
                {
                    return new Font("Microsoft Sans Serif", 9, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
                }
            }
            return new Font("Arial", 9, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
        }
    }
}
