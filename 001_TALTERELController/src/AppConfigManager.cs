/*
 * Holds the single AppConfig for the process, reading it from and writing it to an XML file in the
 * application's data folder. The static instance is built when the class is first used, and its
 * constructor loads the file once. Load and Save can be called again later, and each one works out
 * the file path again before using it.
 */
using System;
using System.IO;

namespace TALTEREL.Controller
{
    /// <summary>
    /// Manager of AwsController's config.
    /// </summary>
    public class AppConfigManager
    {
        private static AppConfigManager _instance = new AppConfigManager();

        /// <summary>
        /// Instance of AppConfigManager.
        /// </summary>
        public static AppConfigManager Instance { get { return _instance; } }

        /// <summary>
        /// AppConfig
        /// </summary>
        public AppConfig Config { get { return _config; } }

        private string _file = Path.Combine(ApplicationInfo.DataFolderPath, "AwsController.dll.config");

        private AppConfig _config;

        /// <summary>
        /// Any exception from the first load is only logged, so creating the shared instance does
        /// not fail.
        /// </summary>
        private AppConfigManager()
        {
            try
            {
                Load();
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace(ex);
            }
        }

        /// <summary>
        /// Load config file.
        /// </summary>
        public void Load()
        {
            // Recomputing the path here means that if the data folder changes after start-up, the
            // next load or save uses the new folder.
            setFile();

            using (DataAccesser.XmlFileAccess<AppConfig> acsr = new DataAccesser.XmlFileAccess<AppConfig>(_file, false, false))
            {
                // When the file can't be read, the error is logged and a new AppConfig with its
                // built-in defaults replaces the previous one.
                if (!acsr.GetData(out _config))
                {
                    Logger.Instance.WriteErrorTrace(string.Format("Failed to load file. {0}", _file), ErrorId.AppConfigLoadFailed);
                    _config = new AppConfig();
                }
            }
        }

        /// <summary>
        /// Save config file.
        /// </summary>
        public void Save()
        {
            setFile();

            using (DataAccesser.XmlFileAccess<AppConfig> acsr = new DataAccesser.XmlFileAccess<AppConfig>(_file, false, false))
            {
                if (!acsr.SetData(_config))
                {
                    Logger.Instance.WriteErrorTrace(string.Format("Failed to save file. {0}", _file), ErrorId.AppConfigLoadFailed);
                }
            }
        }

        private void setFile()
        {
            _file = Path.Combine(ApplicationInfo.DataFolderPath, "AwsController.dll.config");
        }
    }
}
