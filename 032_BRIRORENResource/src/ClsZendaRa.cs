/*
 * Looks up localized strings in the "ZendaRa" resources of the executing assembly, picking a
 * culture once, at the first lookup. The culture name is read from a text file in the install
 * folder, or taken from the thread culture; any name other than the three supported ones becomes
 * en-US, and the thread culture is switched to match. The chosen culture sits in a static field
 * shared by all three public methods.
 */
using TALTEREL;

using System;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Globalization;

namespace BRIROREN.Resource
{
    public class ClsZendaRa
    {
        public const string CULTURE_NAME_EN = "en-US";

        public const string CULTURE_NAME_JA = "ja-JP";

        public const string CULTURE_NAME_ZH = "zh-CN";

        private const string LANGUAGE_FILE = "lang.txt";

        private static ResourceManager _ZendaRa;

        private static CultureInfo _CI = null;

	    public static string GetString(string name)
        {
            string ret;

            try
            {
                // The setup runs only while the manager is unset, so the file is read only on the
                // first lookup.
                if (_ZendaRa == null)
                {
                    _ZendaRa = new ResourceManager("ZendaRa", System.Reflection.Assembly.GetExecutingAssembly());

                    try
                    {
						// The whole file text is taken as the culture name; a missing file or
						// unknown name throws and falls back.
						_CI =  new CultureInfo(File.ReadAllText(Path.Combine(ApplicationInfo.InstallFolderPath, LANGUAGE_FILE)));
                    }
                    catch
                    {
                        _CI = System.Threading.Thread.CurrentThread.CurrentCulture;
                    }

					// Matching is exact, so "en-GB" or "ja" becomes en-US.
					if ((_CI.Name != CULTURE_NAME_EN)
					    && (_CI.Name != CULTURE_NAME_JA)
					    && (_CI.Name != CULTURE_NAME_ZH))
					{
						_CI = new CultureInfo(CULTURE_NAME_EN);
					}
					if (Thread.CurrentThread.CurrentCulture.Name != _CI.Name)
						SetLanguage(_CI.Name);
				}

				// A missing key returns null, and any exception also ends in an empty string.
				ret = _ZendaRa.GetString(name, _CI);

				if (ret == null)
                    ret = string.Empty;
            }
            catch (Exception)
            {
                ret = string.Empty;
            }
            

            return ret;
        }

        private static void SetLanguage(string language)
        {
			Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(language);
			Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
		}

		public static string GetLanguageCode()
		{
			if (_CI == null)
			{
				// With no culture chosen yet, a thread culture of ja-JP gives "ja".
				return Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName;
			}

			return _CI.TwoLetterISOLanguageName;
		}

		public static void SetCulture(string installPath)
        {
            try
            {
                // This value is not checked against the supported names, and it is replaced if the
                // first GetString call comes afterwards.
                _CI = new CultureInfo(File.ReadAllText(Path.Combine(installPath, LANGUAGE_FILE)));
            }
            catch (Exception)
            {
                _CI = System.Threading.Thread.CurrentThread.CurrentCulture;
            }
        }

	}
}
