/*
 * Holds the single advance-warning configuration and moves it between memory and the data-folder
 * XML file through the inherited Load and Save. The constructor runs _Initialize, which points
 * _accessor at PJAWconfig.xml before anything else is called. LoadAdvanceWarningConfig falls back
 * from the existing file to a Default_ file copied into place, and then to a freshly built config
 * that is saved at once. RecoveryZeroFile rewrites the config file and its .bak from the in-memory
 * _config when IsFilledZeroFile flags them, so it relies on _config already holding a loaded or
 * assigned value.
 */
using System;
using System.IO;

namespace TALTEREL.Controller
{
    public class ConfigManager : ConfigManagerBase<Configuration.AdvanceWarningConfig>
    {
        #region 定数

        private const string DEFAULT_CONFIG_FILE_NAME = "PJAWconfig.xml";

        #endregion

        #region メンバ変数
        /// <summary>
        /// Created when the type is initialized, so _Initialize has already run by the time
        /// Instance is read.
        /// </summary>
        private static ConfigManager _instance = new ConfigManager();

        #endregion
        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private ConfigManager()
        {
            _Initialize();
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// インスタンスを取得します。
        /// </summary>
        public static ConfigManager Instance => _instance;


        /// <summary>
        /// 外部設定を取得、設定します。
        /// </summary>
        public TALTEREL.Configuration.AdvanceWarningConfig AdvanceWarningConfig
        {
            // Both directions go through Clone, so callers work with Clone results rather than the
            // stored _config reference; to change the config, modify the returned object and
            // assign it back.
            get { return _config.Clone(); }
            set { _config = value.Clone(); }
        }

        #endregion

        #region パブリック メソッド

        /// <summary>
        /// 外部設定をファイルから読み込みます。
        /// </summary>
        /// <returns>true:成功 false:エラー</returns>
        public bool LoadAdvanceWarningConfig()
        {
            // Three stages: the existing file, then the Default_ file copied into place, then a
            // new default object. Only the first two report success.
            if (Load())
            {
                return true;
            }
            if (ReplaceInitialFile() && Load())
            {
                return true;
            }
            // 生成する。
            _config = new Configuration.AdvanceWarningConfig();
            // Reached when both loads fail; the new object is written out so the next start finds
            // a readable file, yet false is returned even if that save succeeds.
            SaveAdvanceWarningConfig();
            return false;
        }

        /// <summary>
        /// 通信0バイトファイルを復元するかチェック
        /// </summary>
        /// <returns></returns>
        public int RecoveryZeroFile()
        {
            // Counts files rewritten: 0, 1 when only one of the config and its .bak was rewritten,
            // 2 when both were.
            int ret = 0;

            try
            {
                // コンフィグ
                string config = Path.Combine(ApplicationInfo.DataFolderPath, DEFAULT_CONFIG_FILE_NAME);
                if (Privatra.Crypt.Crypt.IsFilledZeroFile(config))
                {
                    //復元
                    Logger.Instance.WriteInfoTrace("Recover PJAWconfig.xml");
                    // _accessor is replaced here with a second argument of false, unlike the true
                    // set by _Initialize, and the replacement stays in place after this method
                    // returns.
                    _accessor = new DataAccesser.XmlFileAccess<TALTEREL.Configuration.AdvanceWarningConfig>(config, false, true);
                    if (_accessor != null && _accessor.SetData(_config))
                    {
                        ret++;
                    }
                }
                string configbak = config + ".bak";
                // The .bak check runs whether or not the main file was rewritten; an exception in
                // either step skips the rest and returns the count reached so far.
                if (Privatra.Crypt.Crypt.IsFilledZeroFile(configbak))
                {
                    //復元
                    Logger.Instance.WriteInfoTrace("Recover PJAWconfig.xml.bak");
                    var bakAccessor = new DataAccesser.XmlFileAccess<TALTEREL.Configuration.AdvanceWarningConfig>(configbak, false, true);
                    if (bakAccessor != null && bakAccessor.SetData(_config))
                    {
                        ret++;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Instance.WriteTrace(e);
            }

            return ret;
        }


        /// <summary>
        /// 内部管理クラスの現在のデータを外部設定ファイルに書き込みます。
        /// </summary>
        /// <returns>true:成功 false:エラー</returns>
        public bool SaveAdvanceWarningConfig()
        {
            return Save();
        }

        #endregion

        #region プライベート メソッド

        #region 一般

        /// <summary>
        /// 初期化処理
        /// </summary>
        protected override void _Initialize()
        {
            string file = Path.Combine(ApplicationInfo.DataFolderPath, DEFAULT_CONFIG_FILE_NAME);
            _accessor = new DataAccesser.XmlFileAccess<TALTEREL.Configuration.AdvanceWarningConfig>(file, true, true);

        }

        #endregion

        /// <summary>
        /// 初期ファイルの置き換え.
        /// </summary>
        /// <returns>処理結果</returns>
        private bool ReplaceInitialFile()
        {
            try
            {
                // For a target named PJAWconfig.xml the source is Default_PJAWconfig.xml in
                // InitSettingFileFolder.
                string filePath = ApplicationInfo.PjawConfigFile;
                string fileName = "Default_" + Path.GetFileName(filePath);
                string initFilePath = Path.Combine(ApplicationInfo.InitSettingFileFolder, fileName);
                string workFile = filePath + ".rtmp";

                if (File.Exists(initFilePath))
                {
                    // Copying to a .rtmp work file first means the existing config is deleted only
                    // after a full copy exists, and the last step is a rename. An existing .rtmp
                    // is overwritten.
                    File.Copy(initFilePath, workFile, true);
                    Utility.DeleteFile(filePath);
                    File.Move(workFile, filePath);
                    Logger.Instance.WriteInfoTrace("Initialize File :" + Path.GetFileName(filePath));
                    return true;
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace(ex);
            }
            // False when no Default_ file exists or any step throws.
            return false;
        }
        #endregion
    }

}
