/*
 * Acts as the single entry point a host service calls to load configuration, licence and history
 * data, to start and stop the background monitors, and to forward queries to the manager
 * singletons it holds in fields. One instance is created eagerly, and its constructor subscribes
 * to definition updates. Callers are expected to run the Load methods, LoadActivationInfo in
 * particular, before StartWorker, which throws when activation data is absent. StartWorker
 * connects monitor events to private handlers that reload the RMIA account data, upload to
 * PJAWDBUpload and switch ApplicationInfo.Mode when the licence changes; StopWorker stops the
 * monitors and detaches most of those handlers. Push notifications and the per-device update
 * completions they trigger share state in the push notification manager, and both guard it by
 * locking on that object.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using GMPLibrary;
using TALTEREL.Activation;
using TALTEREL.Configuration;
using TALTEREL.Controller.DBUpload;
using TALTEREL.Controller.Notification;
using TALTEREL.Controller.Notification.Mail;
using TALTEREL.Controller.Notification.Snmp;
using TALTEREL.Controller.Process;
using TALTEREL.ModelInformation;
using TALTEREL.ProjectorInformation;
using TALTEREL.Resource;
using TALTEREL.TemperatureLog;
using TALTEREL.ACVoltageLog;
using TALTEREL.ACCurrentLog;
using TALTEREL.FanInfoLog;
using TALTEREL.Control;
using System.Diagnostics;
using TALTEREL.BrightnessLog;
using TALTEREL.MenuSettingsLog;
using TALTEREL.CukAdjustmentResultLog;
using TALTEREL.PushNotification;
using Path = System.IO.Path;
using System.ServiceProcess;
using Privatra.Comm.Projector.PushNotityComm;


namespace TALTEREL.Controller
{
	/// <summary>
	/// システム全体を管理し、外部とのコネクション情報を管理するクラス
	/// </summary>
	public  class SystemManager :IDisposable
	{
        /// <summary>
        /// Modes passed as the proc argument of IsLogDate: 0 accepts every date, 1 accepts dates on
        /// or after the separation day, and 2 accepts dates strictly before it; any other value
        /// behaves like 0.
        /// </summary>
        public const int HISTRY_READ_ALL = 0;
        public const int HISTRY_READ_TODAY = 1;
        public const int HISTRY_READ_BEFORE = 2;

        /// <summary>
        /// Fixed timestamp layout returned by getJPCSVFileDateFormat; ConvertUSLog relies on its
        /// first ten characters being the yyyy/MM/dd date part of a line.
        /// </summary>
        private const string _TEMPAC_FILEDATA_DATE_FORMAT_JP = "yyyy/MM/dd HH:mm:ss";

        #region ActivateExpired関係
        /// <summary>
        /// ライセンス失効のイベントハンドラ
        /// </summary>
        public event ActivationExpiredEventHandler ActivationExpired;

        /// <summary>
        /// ライセンス有効のイベントハンドラ
        /// </summary>
        public event ActivationActiveEventHandler ActivationActive;

        #endregion

        #region シングルトンインスタンス取得

        /// <summary>
        /// Created by the static field initializer, so the private constructor, its handler
        /// registration and its start-up trace run once, when the type is first used; all instance
        /// field initializers in the class run before that constructor body.
        /// </summary>
        private static SystemManager _instance = new SystemManager();

        #endregion

        #region プロパティ

        /// <summary>
        /// シングルトンインスタンス
        /// </summary>
		public static SystemManager Instance
		{
			// Never null once the type is initialised, and the private constructor leaves this
			// property as the only way to reach the object.
			get { return _instance; }
		}

        /// <summary>
        /// ランゲージカルチャー
        /// </summary>
        public CultureInfo Culture
        {
            // Read through to the resource manager on every access, so a language change shows up
            // here without any caching in this class.
            get { return _resourceManager.ResourceInfo.Culture; }
        }

        /// <summary>
        /// アクティベーション情報
        /// </summary>
        public ActivationInfo Activation
        {
            // Null until LoadActivationInfo runs; after that the activation event handlers replace
            // it whenever the activation monitor reports a change.
            get { return _activationInfo; }
        }

        /// <summary>
        /// ライセンス情報
        /// </summary>
        public LicenseInfo License
        {
            // Starts as an empty LicenseInfo and is replaced by LoadActivationInfo and by the
            // licence event handlers.
            get { return _licenseInfo; }
        }
        #region IsAllProjectorUpdateRunning Property

        /// <summary>
        /// 全機器状態取得処理起動中か
        /// </summary>
        public bool IsAllProjectorUpdateRunning
        {
            // Delegates to the projector monitor; this class keeps no flag of its own.
            get { return _projectorMonitor.IsAllProjectorUpdateRunning; }
        }


        #endregion

        #region LastExecuteDate

        /// <summary>
        /// 最後に実行した日時
        /// </summary>
        public DateTime LastExecuteDate
        {
            // Taken from the projector monitor's last finished run, not from any timestamp kept in
            // this class.
            get { return _projectorMonitor.LastFinishedDate; }
        }

        #endregion
        #endregion

        #region メンバ変数

        /// <summary>
        /// 設定管理クラス
        /// </summary>
        private ConfigManager _configManager = ConfigManager.Instance;

        /// <summary>
        /// プロジェクター管理クラス
        /// </summary>
        private ProjectorManager _projectorManager = ProjectorManager.Instance;

        /// <summary>
        /// 機種情報管理クラス
        /// </summary>
        private TALTEREL.Definition.DefinitionManager _modelInfoManager = TALTEREL.Definition.DefinitionManager.Instance;

        /// <summary>
        /// エラーログ管理クラス
        /// </summary>
        private ErrorLogManager _errorLogManager = ErrorLogManager.Instance;

        /// <summary>
        /// 使用時間履歴管理クラス
        /// </summary>
        private UsedTimeHistoryManager _usedHistoryManager = UsedTimeHistoryManager.Instance;

        /// <summary>
        /// 温度履歴管理クラス
        /// </summary>
        private TemperatureHistoryManager _temperatureHistoryManager = TemperatureHistoryManager.Instance;

        /// <summary>
        /// AC電圧履歴管理クラス
        /// </summary>
        private ACVoltageHistoryManager _acvoltageHistoryManager =
            ACVoltageHistoryManager.Instance;

        /// <summary>
        /// AC電流履歴管理クラス
        /// </summary>
        private ACCurrentHistoryManager _acCurrentHistoryManager =
            ACCurrentHistoryManager.Instance;
        
        /// <summary>
        /// 明るさ情報履歴管理クラス
        /// </summary>
        private BrightnessHistoryManager _brightnessHistoryManager = BrightnessHistoryManager.Instance;

        /// <summary>
        /// 明るさセンサ制御値情報履歴管理クラス
        /// </summary>
        private BrightnessSensorLightDriveHistoryManager _brightnessSensorLightDriveHistoryManager =
            BrightnessSensorLightDriveHistoryManager.Instance;

        /// <summary>
        /// 冷却ファン情報履歴管理クラス
        /// </summary>
        private FanInfoHistoryManager _fanInfoHistoryManager = FanInfoHistoryManager.Instance;

        /// <summary>
        /// 機器設定情報履歴管理クラス
        /// </summary>
        private MenuSettingsHistoryManager _menuSettingsHistoryManager = MenuSettingsHistoryManager.Instance;

        /// <summary>
        /// メンテナンス情報管理クラス
        /// </summary>
        private MaintenanceSettingManager _maintenanceSettingManager = MaintenanceSettingManager.Instance;

        /// <summary>
        /// AppConfig管理クラス
        /// </summary>
        private AppConfigManager _appConfig = AppConfigManager.Instance;

        /// <summary>
        /// 接続関連情報管理クラス
        /// </summary>
        private ConnectionConfigManager _connectionConfigManager = ConnectionConfigManager.Instance;

        /// <summary>
        /// リソース出力クラス
        /// </summary>
        private ResourceManager _resourceManager = ResourceManager.Instance;

        /// <summary>
        /// 機器制御管理クラス
        /// </summary>
        private DeviceControlManager _deviceControlManager = 
            DeviceControlManager.Instance;

        /// <summary>
        /// DIOパラメータ情報管理クラス
        /// </summary>
        private DioManager _dioManager = DioManager.Instance;

        /// <summary>
        /// 自己通信メッセージ監視オブジェクト
        /// </summary>
        private SelfNotificationManager _selfNotificationManager = SelfNotificationManager.Instance;

        /// <summary>
        /// ユーザ情報管理オブジェクト
        /// </summary>
        private UserListManager _userListManger = UserListManager.Instance;

        /// <summary>
        /// 機器ID情報管理オブジェクト
        /// </summary>
        private DeviceIdManager _deviceIdListManager = DeviceIdManager.Instance;

        #region BcThreadStart
        /// <summary>
        /// バックアップファイル管理スレッド
        /// </summary>
        private OldLogDeleter _oldLogDeleter = new OldLogDeleter();
        #endregion

        /// <summary>
        /// ZIPファイル管理オブジェクト
        /// </summary>
        private DownloadDataManager _downloadDataManager = DownloadDataManager.Instance;

        /// <summary>
        /// プッシュ通知情報管理オブジェクト
        /// </summary>
        private TALTEREL.PushNotification.PushNotificationManager _pushNotificationManager = 
            TALTEREL.PushNotification.PushNotificationManager.Instance;

        #region メンバ変数

        /// <summary>
        /// IIS監視オブジェクト
        /// </summary>
        private IisMonitor _iisMonitor = new IisMonitor();

        /// <summary>
        /// プロジェクターデータ監視オブジェクト
        /// </summary>
        private ProjectorMonitor _projectorMonitor = new ProjectorMonitor();

        /// <summary>
        /// アクティベートキー監視オブジェクト
        /// </summary>
        private ActivationMonitor _activationMonitor = new ActivationMonitor();

        /// <summary>
        /// DIO作動監視オブジェクト
        /// </summary>
        private DioMonitor _dioMonitor = new DioMonitor();

        /// <summary>
        /// ライセンス情報格納オブジェクト
        /// </summary>
        private LicenseInfo _licenseInfo = new LicenseInfo();

        /// <summary>
        /// インストーラから取得アクティベーションオブジェクト
        /// </summary>
        private ActivationInfo _activationInfo;

        /// <summary>
        /// SetupBackup_Logオブジェクト
        /// </summary>
        private BackupLogMonitor _BackupDeviceLogMonitor =
            new BackupLogMonitor();

        /// <summary>
        /// RM-IAメモリサイズ（Cukデータ）
        /// </summary>
        private long _lPhysicalMemory = 0;

        /// <summary>
        /// RM-IA仮想メモリサイズ（Cukデータ）
        /// </summary>
        private long _lVirtualMemory = 0;

        /// <summary>
        /// CUK調整結果履歴管理オブジェクト
        /// </summary>
        private CukAdjustmentResultHistoryManager _cukAdjustResultManager =
             CukAdjustmentResultHistoryManager.Instance;

        /// <summary>
        /// Mmcsスケジュール情報管理オブジェクト
        /// </summary>
        private IxritecScheduleInfoManager _ixritecScheduleInfoManager =
            IxritecScheduleInfoManager.Instance;

        /// <summary>
        /// CUK調整結果監視オブジェクト
        /// </summary>
        private CukAdjustmentResultMonitor _cukAdjusResultMonitor =
            new CukAdjustmentResultMonitor();

        /// <summary>
        /// メンテナンス情報ファイル監視オブジェクト
        /// </summary>
        private readonly MaintenanceInfoFileMonitor _maintenanceInfoFileMonitor = new MaintenanceInfoFileMonitor();

        /// <summary>
        /// サービス停止時間
        /// </summary>
        private DateTime _dtServiceStop = DateTime.Now;

        /// <summary>
        /// メンテナンス情報ファイル管理オブジェクト
        /// </summary>
        private MaintenanceInfoFileManager _maintenanceInfoFileManager =
            MaintenanceInfoFileManager.Instance;

        /// <summary>
        /// サービスデータファイル管理クラス
        /// </summary>
        private ServiceDataFileManager _serviceDataFileManager =
            ServiceDataFileManager.Instance;

        #endregion

        #endregion

        #region コンストラクタ＋デストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private SystemManager()
        {
            // Subscribing here ties definition-data uploads to the lifetime of the singleton;
            // Dispose undoes it through RemoveHandler.
            AddHandler();                                                                                       //ハンドラ追加
            // Written after the handler is attached, so the trace marks a fully wired instance.
            Logger.Instance.WriteInfoTrace("SystemManager is starting.");
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~SystemManager()
        {
            // Reuses Dispose, so the definition-update handler is detached and the disposal trace
            // is written when the object is finalized.
            Dispose();
        }

        /// <summary>
        /// ハンドラ追加
        /// </summary>
        private void AddHandler()
        {
            // The only subscription made at construction; every other event hookup happens in
            // StartWorker.
            _modelInfoManager.OnDefinitionDataUpdated += OnDefinitionDataUpdated;
        }

        /// <summary>
        /// ハンドラ削除
        /// </summary>
        private void RemoveHandler()
        {
            // Removing a delegate that is not attached is a no-op in C#, so running Dispose more
            // than once leaves this line harmless.
            _modelInfoManager.OnDefinitionDataUpdated -= OnDefinitionDataUpdated;
        }
        #endregion

        #region Power event
        /// <summary>
        /// Powerモード Resume処理
        /// </summary>
        public void PowerModesResume()
        {
            // Every manager below gets the same recovery call, so a file missing after resume
            // exists again, possibly as a zero-byte file, before the workers touch it;
            // configuration files are handled first and history files last.
            Logger.Instance.WriteInfoTrace("PowerModes.Resume");

            _projectorManager.RecoveryZeroFile();                       //機器情報設定ファイルが存在しないときは、ゼロバイトファイルを作成する
            _configManager.RecoveryZeroFile();                          //システム設定ファイルが存在しないときは、ゼロバイトファイルを作成する
            _userListManger.RecoveryZeroFile();                         //ユーザ情報ファイルが存在しないときは、ゼロバイトファイルを作成する
            _deviceIdListManager.RecoveryZeroFile();                    //機器ID、MACアドレスが存在しないときは、ゼロバイトファイルを作成する
            _activationMonitor.RecoveryZeroFile();                      //アクティベート情報ファイルが存在しないときは、ゼロバイトファイルを作成する
            TALTEREL.Definition.DefinitionManager.Instance.RecoveryZeroFile();      //機種情報定義ファイルが存在しないときは、ゼロバイトファイルを作成する
            _errorLogManager.RecoveryZeroFile();                        //エラーログファイルが存在しないときは、ゼロバイトファイルを作成する
            _usedHistoryManager.RecoveryZeroFile();                     //使用時間履歴ファイルが存在しないときは、ゼロバイトファイルを作成する
            _maintenanceSettingManager.RecoveryZeroFile();              //メンテナンス設定ファイルが存在しないときは、ゼロバイトファイルを作成する
            _cukAdjustResultManager.RecoveryZeroFile();                 //Cuk調整履歴ファイルが存在しないときは、ゼロバイトファイルを作成する
            // The remaining history managers receive the same zero-byte recovery as the commented
            // ones above.
            _temperatureHistoryManager.RecoveryZeroFile();
            _acvoltageHistoryManager.RecoveryZeroFile();
            _acCurrentHistoryManager.RecoveryZeroFile();
            _fanInfoHistoryManager.RecoveryZeroFile();
            _brightnessHistoryManager.RecoveryZeroFile();
            _brightnessSensorLightDriveHistoryManager.RecoveryZeroFile();
            _menuSettingsHistoryManager.RecoveryZeroFile();
        }
        #endregion

        #region メンバメソッド(public)

        #region システム

        #region DebugLog

        /// <summary>
        /// ログを出力する
        /// </summary>
        /// <param name="message">ログ</param>
        public void DebugLog(string message)
        {
            // Prefixes local time in the same yyyy/MM/dd HH:mm:ss pattern as the file-date
            // constant and writes to the Trace listeners, not to Logger.
            Trace.WriteLine(DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss ") + message);
        }

        #endregion
        #region ProcessMemorySize
        /// <summary>
        /// プロセスの動作メモリ使用量を記憶
        /// </summary>
        public void SaveProcessMemorySize()
        {
            // Takes a snapshot of this process; the Refresh below is needed because Process caches
            // its counters from when the object was created.
            System.Diagnostics.Process thisProc = System.Diagnostics.Process.GetCurrentProcess();

            thisProc.Refresh();
            // Stores the baseline that GetUseProcessMemorySize subtracts; until this method runs
            // both baselines are 0, so that method then reports absolute sizes.
            _lPhysicalMemory = thisProc.WorkingSet64;
            _lVirtualMemory = thisProc.VirtualMemorySize64;
            // The format #,0 prints grouped digits with no decimals, e.g. 123456789 becomes
            // 123,456,789 under a culture that groups with commas.
            Instance.DebugLog("=== Save WorkingSet:" + _lPhysicalMemory.ToString("#,0") + "  VirtualMemory:" + _lVirtualMemory.ToString("#,0"));
        }

        /// <summary>
        /// プロセスのメモリ使用量の差分値を表示
        /// </summary>
        public void GetUseProcessMemorySize()
        {
            System.Diagnostics.Process thisProc = System.Diagnostics.Process.GetCurrentProcess();

            thisProc.Refresh();
            // The difference from the saved baseline is negative when memory shrank, e.g. a
            // baseline of 50,000,000 and a current value of 48,000,000 give -2,000,000.
            long lPhysicalMemory = thisProc.WorkingSet64 - _lPhysicalMemory;
            long lVirtualMemory = thisProc.VirtualMemorySize64 - _lVirtualMemory;

            Instance.DebugLog("### PhysicalMemory:" + lPhysicalMemory.ToString("#,0") + " VirtualMemory:" + lVirtualMemory.ToString("#,0"));

        }
        #endregion
        #region IDisposable メンバ

        /// <summary>
        /// IDisposable 実装メソッド
        /// </summary>
        public void Dispose()
        {
            // Only the definition handler is removed here; the monitors started by StartWorker are
            // stopped through StopWorker.
            RemoveHandler();

            Logger.Instance.WriteInfoTrace("SystemManager has disposed.");
        }

        #endregion
        #region ロード系

        /// <summary>
        /// アドバンス警告設定をロードする
        /// </summary>
        public ErrorId LoadAdvanceWarningConfig()
        {
            // A failed config load returns at once, so the RMIA account file is read only when the
            // advance-warning config is in memory to receive it.
            if (!_configManager.LoadAdvanceWarningConfig())
            {
                return ErrorId.CfLoadAdvanceWarningConfig;
            }

            // The RMIA result is only logged; once the config itself has loaded, this method
            // reports OK whatever that result is.
            ErrorId err = LoadRmiaAccountSettingFile();
            Logger.Instance.WriteInfoTrace(string.Format("RMIAAccountSetting Load Result: {0}", err));

            return ErrorId.OK;
        }

        /// <summary>
        /// RMIA認証情報ファイルから認証情報を読み込む
        /// </summary>
        public ErrorId LoadRmiaAccountSettingFile()
        {
            try
            {
                // The account file lies in a fixed subfolder of the machine-wide
                // CommonApplicationData folder; Path.Combine inserts the separators between the
                // three parts.
                string fileName = @"web_account.json";
                string account = string.Empty;
                string authenticationInformation = string.Empty;
                string fileFullPath = string.Empty;
                string basePath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                string relativePath = @"Lorvolin\GeometryManagerPro2";
                fileFullPath = Path.Combine(Path.Combine(basePath, relativePath), fileName);

                // A missing file is reported with its own code and leaves both the config and the
                // calibration info untouched.
                if (!File.Exists(fileFullPath))
                {
                    return TALTEREL.ErrorId.CfLoadRmiaAccountSetting;
                }

                // The wrapper fills both out values from the file, and the next check tests them
                // together.
                GMPLibraryWrapper.GetRMIAAccountData(fileFullPath, out account, out authenticationInformation);

                // If either value is null or empty, the whole file is rejected, so a half-filled
                // account never reaches the saved config.
                if (string.IsNullOrEmpty(account) || string.IsNullOrEmpty(authenticationInformation))
                {
                    return TALTEREL.ErrorId.CfLoadRmiaAccountSetting_EmptyParameterIsIncluded;
                }

                // The credentials go into the GeoCuk section, and the config is assigned back
                // through the property before it is saved.
                var advanceWarningConfig = _configManager.AdvanceWarningConfig;
                advanceWarningConfig.GeoCuk.User = account;
                advanceWarningConfig.GeoCuk.Request = authenticationInformation;
                _configManager.AdvanceWarningConfig = advanceWarningConfig;

                // Because a failed save returns here, the calibration info below is updated only
                // after saving succeeded, which keeps memory and the saved file in agreement.
                if (!_configManager.SaveAdvanceWarningConfig())
                {
                    return TALTEREL.ErrorId.CfSaveAdvanceWarningConfig;
                }

                // GeoCUK調整の認証情報を更新するため、RMIAアカウント情報をCameraCalibrationInfoに保存しておく
                var info = ProjectorInformation.CameraCalibrationInfo.Instance;
                // Copied from the config that was just saved, so both hold the same account;
                // pjMonitor_AllProjectorUpdateStarted calls this method, which refreshes these
                // values at the start of each full update.
                info.UserName = advanceWarningConfig.GeoCuk.User;
                info.Password = advanceWarningConfig.GeoCuk.Request;

                return TALTEREL.ErrorId.OK;
            }
            catch (Exception ex)
            {
                // Any exception, such as an unreadable file, is logged and turned into
                // ErrorId.Exception instead of reaching the caller.
                Logger.Instance.WriteTrace("An exception occurred while loading RMIA Account Setting.", ex);
                return TALTEREL.ErrorId.Exception;
            }
        }

        /// <summary>
        /// 表示リストをロードする
        /// </summary>
        public ErrorId LoadProjectorTree()
        {
            // Pass-through: the projector manager's ErrorId is returned unchanged.
            return _projectorManager.Load();
        }

        /// <summary>
        /// プロジェクター定義ファイルをロードする
        /// </summary>
        public ErrorId LoadModelDefinition(string rootFolder)
        {
            // rootFolder is handed to the definition manager, which also raises the
            // OnDefinitionDataUpdated event this class subscribes to.
            return _modelInfoManager.Load(rootFolder);
        }

        /// <summary>
        /// 使用時間履歴をロードする
        /// </summary>
        public ErrorId LoadUsedTimeHistory()
        {
            // Loads the usage history into the manager that SaveAll later writes back.
            return _usedHistoryManager.Load();
        }

        /// <summary>
        /// アクティベーション設定をロードする
        /// </summary>
        public ErrorId LoadActivationInfo()
        {
            // The out parameter replaces the field even when err is not OK, and the value goes
            // straight on to the projector monitor and the EWS registration limit, so those stay
            // in step with the field.
            ErrorId err = _activationMonitor.LoadActivationInfo(out _activationInfo);
            _projectorMonitor.Activation = _activationInfo;
            _projectorManager.RegisterableEwsProjectors = _activationInfo.RegistaerableDeviceNum;

            // The licence load result is not checked; only the activation ErrorId is returned.
            _activationMonitor.LoadLicenseInfo(out _licenseInfo);
            _projectorMonitor.License = _licenseInfo;

            return err;
        }

        /// <summary>
        /// ライセンス状態を取得する
        /// </summary>
        public LicenseType GetLicenseStatus()
        {
            // Unknown is the answer when neither check below passes, including when no activation
            // data has been loaded.
            LicenseType result = LicenseType.Unknown;

            // ライセンス無し(トライアル)を確認してから応答
            if (_activationInfo != null && _activationInfo.Status == ActivateStatus.Active)
            {
                result = LicenseType.Trial;
            }

            // 正当なライセンスが確認された場合、応答
            if (_licenseInfo != null && _licenseInfo.ErrorID == 0 && _licenseInfo.Status == LicenseStatus.Activated)
            {
                // Checked after the trial test, so it wins: an activated licence with ErrorID 0
                // gives RMS even when activation is also Active, and Trial remains only when this
                // licence check fails.
                result = LicenseType.RMS;
            }

            return result;
        }

        /// <summary>
        /// RMSライセンスか確認する
        /// </summary>
        public bool IsRMSLicense()
        {
            // Uses the same condition as the RMS branch of GetLicenseStatus, so this returns true
            // exactly when GetLicenseStatus returns RMS.
            bool isRMSLicense = false;

            // 正当なライセンスが確認された場合、応答
            if (_licenseInfo != null && _licenseInfo.ErrorID == 0 && _licenseInfo.Status == LicenseStatus.Activated)
            {
                isRMSLicense = true;
            }

            return isRMSLicense;
        }

        /// <summary>
        /// セットアップコードを指定して、アクティベーション情報を取得する
        /// </summary>
        public ErrorId GetActivationInfoFromCode(string setupCode, string licenseType, string startDate, string endDate,
                                                 out int setupErrorId, out int remainingAttempts, out string unavailableUntil)
        {
            // Pure pass-through; the three out values come from the activation monitor and are not
            // cached here.
            ErrorId err = _activationMonitor.GetActivationInfoFromCode(setupCode, licenseType, startDate, endDate, out setupErrorId,
                                                                       out remainingAttempts, out unavailableUntil);
            return err;
        }

        /// <summary>
        /// ライセンスのセットアップを行う
        /// </summary>
        public ErrorId SetupLicenseWithCode(string setupCode, string licenseType, string startDate, string endDate, out int setupErrorId)
        {
            // setupErrorId comes from the activation monitor; _activationInfo and _licenseInfo are
            // not updated here and change only through the monitor's events or LoadActivationInfo.
            ErrorId err = _activationMonitor.SetupLicenseWithCode(setupCode, licenseType, startDate, endDate, out setupErrorId);
            return err;
        }

        /// <summary>
        /// ライセンス情報をすべて取得する
        /// </summary>
        public ErrorId GetLicenseInfoAll(out LicenseInfo licenseInfo, out List<LicenseInfo> warehouseList)
        {
            // Returns the monitor's result without touching _licenseInfo.
            ErrorId err = _activationMonitor.GetLicenseInfoAll(out licenseInfo, out warehouseList);
            return err;
        }

        /// <summary>
        /// ライセンス情報ファイルを指定して、アクティベーション情報を取得する
        /// </summary>
        public ErrorId GetActivationInfoFromFile(string filePath, out int setupErrorId, out int type, out string typeName, out string startDate, out string endDate,
                                                 out int remainingAttempts, out string unavailableUntil, out string locationId, out string userName,
                                                 out string password)
        {
            // All eleven out values are filled by the activation monitor and returned as received.
            ErrorId err = _activationMonitor.GetActivationInfoFromFile(filePath, out setupErrorId, out type, out typeName, out startDate, out endDate,
                                                                       out remainingAttempts, out unavailableUntil, out locationId, out userName, out password);
            return err;
        }

        /// <summary>
        /// ライセンス情報ファイルを指定して、ライセンスのセットアップを行う
        /// </summary>
        public ErrorId SetupLicenseWithFile(string filePath, out int setupErrorId)
        {
            ErrorId err = _activationMonitor.SetupLicenseWithFile(filePath, out setupErrorId);

            // Like SetupLicenseWithCode, the stored licence state is not refreshed by this call
            // itself.
            return err;
        }
        #region 接続コンフィグ

        /// <summary>
        /// 接続コンフィグをロードする
        /// </summary>
        public ErrorId LoadConnectionConfig()
        {
            // On failure nothing is passed to the monitors, so they keep the values from the last
            // successful load.
            if (!_connectionConfigManager.LoadConnectionConfig())
            {
                return ErrorId.CfLoadConnectionConfig;
            }
            // The projector monitor receives the count as the config manager exposes it, and the
            // projector manager receives an int cast of the same value.
            _projectorMonitor.NumberOfConnection = _connectionConfigManager.NumberOfConnections;
            _projectorManager.NumberOfConnection = (int)_connectionConfigManager.NumberOfConnections;

            // The interval in seconds and the session mode affect only the projector monitor.
            _projectorMonitor.SecondsOfTransmissionInterval = (int)_connectionConfigManager.SecondsOfTransmissionInterval;
            _projectorMonitor.SessionMaintenanceMode = _connectionConfigManager.SessionMaintenanceMode;
            return ErrorId.OK;
        }

        #endregion
        #region ユーザ情報

        /// <summary>
        /// ユーザ情報をロードする
        /// </summary>
        public ErrorId LoadUserList()
        {
            // The user list is loaded into the manager that SaveAll and PowerModesResume work on.
            return _userListManger.Load();
        }

        /// <summary>
        /// 機器ID情報をロードする
        /// </summary>
        public ErrorId LoadDeviceIdList()
        {
            // The device ID list loaded here is written back by SaveAll.
            return _deviceIdListManager.Load();
        }
        #endregion
        #region Cuk調整履歴ロード
        /// <summary>
        /// Cuk調整履歴をロードする
        /// </summary>
        public ErrorId LoadCukAdjustHistory()
        {
            // Loads the CUK history that SaveAll writes only in Gateway mode.
            return _cukAdjustResultManager.Load();
        }
        #endregion

        #region スケジュール情報ロード
        /// <summary>
        /// Mmcsスケジュール情報をロードする
        /// </summary>
        public ErrorId LoadIxritecScheduleInfo()
        {
            // The schedule info loaded here is written back through SaveIxritecScheduleInfo, not
            // through SaveAll.
            return _ixritecScheduleInfoManager.Load();
        }
        #endregion

        #region Serviceファイルバックアップ

        /// <summary>
        /// Serviceファイルをバックアップする
        /// </summary>
        public ErrorId CreateBackupServiceFile()
        {
            // The backup is made by the service data file manager, which
            // ValidateAndRestoreAllFiles below also uses.
            return _serviceDataFileManager.CreateBackupServiceFile();
        }

        /// <summary>
        /// Serviceファイルを検証し、必要に応じて復元する
        /// </summary>
        public ErrorId ValidateAndRestoreAllFiles()
        {
            // Whether a file counts as invalid and how it is restored is decided entirely by the
            // service data file manager.
            return _serviceDataFileManager.ValidateAndRestoreAllFiles();
        }
        #endregion
        #endregion

        #region 保存系

        /// <summary>
        /// 全ての管理クラスの情報を保存する
        /// </summary>
        public ErrorId SaveAll()
        {
            // 各要素を保存
            if (!_configManager.SaveAdvanceWarningConfig())
            {
                // Each save is attempted regardless of earlier failures; a failure is only logged
                // and never changes the OK returned at the end.
                Logger.Instance.WriteErrorTrace("Failed to save Advance Warning Config file.", ErrorId.CfSaveAdvanceWarningConfig);
            }
            if (!_connectionConfigManager.SaveConnectionConfig())
            {
                Logger.Instance.WriteErrorTrace("Failed to save Connection Config file.", ErrorId.CfSaveConnectionConfig);
            }

            // err is reused for every manager below, so only the log entry shows which save
            // failed.
            ErrorId err = _projectorManager.Save();
            if (err != ErrorId.OK)
            {
                Logger.Instance.WriteErrorTrace("Failed to save Projector Tree file.", err);
            }
            // Error log and usage history are saved in every application mode.
            err = _errorLogManager.Save();
            if (err != ErrorId.OK)
            {
                Logger.Instance.WriteErrorTrace("Failed to save Error Log file.", err);
            }
            err = _usedHistoryManager.Save();
            if (err != ErrorId.OK)
            {
                Logger.Instance.WriteErrorTrace("Failed to save Used Time History file.", err);
            }

            // CUK adjustment history is saved only while the mode is Gateway; the licence handlers
            // switch between Gateway and Service at runtime.
            if (ApplicationMode.Gateway == ApplicationInfo.Mode)
            {
                err = _cukAdjustResultManager.Save();
                if (err != ErrorId.OK)
                {
                    Logger.Instance.WriteErrorTrace("Failed to save CukAdjustment History file.", err);
                }
            }

            err = _maintenanceSettingManager.Save();
            if (err != ErrorId.OK)
            {
                Logger.Instance.WriteErrorTrace("Failed to save Maintenance Setting file.", err);
            }
            // The activation setting is saved through the activation monitor, not through a
            // manager field.
            err = _activationMonitor.SaveActivationSetting();
            if (err != ErrorId.OK)
            {
                Logger.Instance.WriteErrorTrace("Failed to save Activation Setting file.", err);
            }
            // Definitions are saved through SaveWithMasterMerge with true rather than through a
            // plain Save.
            err = TALTEREL.Definition.DefinitionManager.Instance.SaveWithMasterMerge(true);
            if (err != ErrorId.OK)
            {
                Logger.Instance.WriteErrorTrace("Failed to save Definition Master file.", err);
            }
            // User and device ID lists are saved last, after the definition merge.
            err = _userListManger.Save();
            if (err != ErrorId.OK)
            {
                Logger.Instance.WriteErrorTrace("Failed to save UserList file.", err);
            }
            err = _deviceIdListManager.Save();
            if (err != ErrorId.OK)
            {
                Logger.Instance.WriteErrorTrace("Failed to save DeviceIdList file.", err);
            }
            // Logged even when some saves above failed, since those failures were only traced.
            Logger.Instance.WriteInfoTrace("Saved all files.");

            // Callers cannot detect individual save failures from this result.
            return ErrorId.OK;
        }

        #endregion

        #region 起動/停止

        /// <summary>
        /// ワーカー起動
        /// </summary>
        public ErrorId StartWorker()
        {
            // LoadActivationInfo must have run first; without activation data no worker is started
            // and InvalidOperationException is thrown.
            if (_activationInfo == null)
            {
                throw new InvalidOperationException();
            }

            #region DIO
            // DIO parameters are initialised before the DIO monitor starts.
            _dioManager.Initialize();
            _dioMonitor.Start();
            #endregion
            // The IIS monitor starts before the projector monitor and its event hookups.
            _iisMonitor.Start();
            // Handlers are attached before Start, so the first update cycle already reaches them.
            _projectorMonitor.AllProjectorUpdateStarted += pjMonitor_AllProjectorUpdateStarted;
            _projectorMonitor.AllProjectorUpdateFinished += pjMonitor_AllProjectorUpdateFinished;
            _projectorMonitor.ProjectorUpdateFInished += pjMonitor_ProjectorUpdateFinished;
            _projectorMonitor.Start();
            #region BcThreadStart
            // Old-log deletion runs as its own background worker, independent of the monitors
            // around it.
            _oldLogDeleter.Start();
            #endregion
            // All four activation and licence handlers are attached before the monitor starts, so
            // the first change it reports already updates _activationInfo, _licenseInfo and
            // ApplicationInfo.Mode.
            _activationMonitor.ActivationExpired += _activationMonitor_ActivationExpired;
            _activationMonitor.ActivationActive += _activationMonitor_ActivationActive;
            _activationMonitor.LicenseExpired += _activationMonitor_LicenseExpired;
            _activationMonitor.LicenseActive += _activationMonitor_LicenseActive;
            _activationMonitor.Start();
            #region Push BcThread Start

            // Ordinary self-notifications go to the projector manager; push notifications,
            // attached after Start, go to the lock-guarded handler further down.
            _selfNotificationManager.NotificationReceived += selfNotificationManager_NotificationReceived;
            _selfNotificationManager.Start();
            _selfNotificationManager.PushNotificationReceived += _selfNotificationManager_PushNotificationReceived;

            #endregion
            // SetupBackup_Logスレッド開始
            _BackupDeviceLogMonitor.Start();
            // メンテナンス情報監視スレッド開始
            _maintenanceInfoFileMonitor.Start();

            // Returns OK once everything has been started; the Start calls report nothing back
            // here.
            return ErrorId.OK;
        }

        /// <summary>
        /// ワーカー停止
        /// </summary>
        public ErrorId StopWorker(DateTime dtNow)
        {
            // The stop time is recorded before any monitor is stopped.
            _dtServiceStop = dtNow;

            // The notification listener is stopped before the monitors, so incoming notifications
            // end first.
            _selfNotificationManager.Stop();

            #region DIO
            // The monitors are stopped roughly in the order StartWorker started them.
            _dioMonitor.Stop();
            #endregion
            _iisMonitor.Stop();
            _projectorMonitor.Stop();
            #region BcThreadStop
            _oldLogDeleter.Stop();
            #endregion
            // Stopping the activation monitor ends its expiry checks; the handlers attached to it
            // are detached further down.
            _activationMonitor.Stop();
            // SetupBackup_Logスレッド停止
            _BackupDeviceLogMonitor.Stop();
            // メンテナンス情報監視スレッド停止
            _maintenanceInfoFileMonitor.Stop();

            // 全機器状態取得処理イベントの登録解除
            _projectorMonitor.AllProjectorUpdateStarted -= pjMonitor_AllProjectorUpdateStarted;
            // Event handlers are detached only after every monitor has stopped.
            _projectorMonitor.AllProjectorUpdateFinished -= pjMonitor_AllProjectorUpdateFinished;

            _projectorMonitor.ProjectorUpdateFInished -= pjMonitor_ProjectorUpdateFinished;
            _activationMonitor.ActivationExpired -= _activationMonitor_ActivationExpired;
            _activationMonitor.ActivationActive -= _activationMonitor_ActivationActive;

            // Both notification handlers are removed, matching the two subscriptions in
            // StartWorker.
            _selfNotificationManager.NotificationReceived -= selfNotificationManager_NotificationReceived;
            _selfNotificationManager.PushNotificationReceived -= _selfNotificationManager_PushNotificationReceived;
            //サービス停止時はダウンロード系を強制中止する
            DownloadDataManager.Instance.StopServiceFlag = true;

            // The download stop flag set just above lives on the DownloadDataManager singleton and
            // is not reset by StartWorker.
            return ErrorId.OK;
        }

        #endregion

        #region 機器状態取得

        /// <summary>
        /// 手動機器状態取得
        /// </summary>
        public ErrorId ManualUpdateStatusAll()
        {
            // Triggers an immediate cycle on the projector monitor and returns OK without waiting
            // for it.
            _projectorMonitor.ManualStart();
            return ErrorId.OK;
        }

        /// <summary>
        /// 次回機器状態取得を遅延する
        /// </summary>
        public ErrorId DelayUpdateStatus(int delayMinute, out string nextTiming)
        {
            // nextTiming is produced by the monitor as text; this method adds nothing to it.
            _projectorMonitor.Delay(delayMinute, out nextTiming);

            return ErrorId.OK;
        }

        /// <summary>
        /// 機器状態更新処理を中止する
        /// </summary>
        public ErrorId StopUpdateStatus()
        {
            // Stops through PjCommunicateManager directly rather than through the projector
            // monitor.
            PjCommunicateManager.Instance.StopUpdateStatus();
            return ErrorId.OK;
        }

        /// <summary>
        /// 全機器状態取得処理を停止し、次回機器状態取得を遅延する
        /// </summary>
        public ErrorId StopAndDelayUpdateStatus(int delayMinute, out string nextTiming)
        {
            // The cancel flag is raised first, then the next run is pushed back by delayMinute,
            // and only then is the running full update stopped, so the stop happens with the flag
            // already set.
            _projectorManager.AllProjectorUpdateInfoCanceled = true;
            _projectorMonitor.Delay(delayMinute, out nextTiming);
            PjCommunicateManager.Instance.StopAllProjectorUpdate();

            // The log line records the new timing that Delay reported.
            Logger.Instance.WriteInfoTrace("Stop and Delay UpdateInfo. (nextTiming: " + nextTiming + ")");

            return ErrorId.OK;
        }

        /// <summary>
        /// 機器状態の取得遅延を解除
        /// </summary>
        public ErrorId CancelDelayUpdateStatus()
        {
            // After the delay is cleared, Delay(0) is called to obtain the recalculated next
            // timing for the log line.
            _projectorMonitor.CancelDelay();

            string nextTiming;
            _projectorMonitor.Delay(0, out nextTiming);

            Logger.Instance.WriteInfoTrace("Cancel Delay UpdateInfo. (nextTiming: " + nextTiming + ")");

            return ErrorId.OK;
        }

        #endregion
        #region 言語
        /// <summary>
        /// 言語を取得する
        /// </summary>
        public LanguageKind GetLanguage()
        {
            // Comes from the same resource info that Culture reads.
            return _resourceManager.ResourceInfo.GetLanguage();
        }
        #endregion

        #region 機種定義ファイル
        /// <summary>
        /// 機種定義ファイルのバージョンを取得する
        /// </summary>
        public ErrorId GetDefinitionFileVersion(string rootFolder, out Version ver)
        {
            // Returns the version cached by the definition manager and reports OK every time;
            // nothing is reloaded.
            ver = _modelInfoManager.DefinitionSetVersion;

            return ErrorId.OK;
        }

        /// <summary>
        /// 機種定義ファイルを取得する
        /// </summary>
        public List<string> GetDefinitionFiles()
        {
            // Returns the definition manager's own list, not a copy made here.
            return _modelInfoManager.DefinitionSetFiles;
        }
        #endregion

        #region 通知情報

        /// <summary>
        /// メール通知を送信する
        /// </summary>
        public ErrorId TestMail(MailConfig config)
        {
            // A new MailNotify is created per call and sends with the config passed in, which need
            // not be the stored one.
            MailNotify notify = new MailNotify();
            return notify.TestNotify(config);
        }

        /// <summary>
        /// SNMP通知を送信する
        /// </summary>
        public ErrorId TestSnmp(SnmpTrapType type, SnmpConfig config)
        {
            // Same pattern for SNMP: the trap type and config come from the caller, and the result
            // is the notifier's ErrorId.
            SnmpNotify notify = new SnmpNotify();
            return notify.TestNotify(type, config);
        }

        #endregion

        #region サービス日時
        public DateTime GetServiceDateTime()
        {
            // Local time of the machine running this code.
            return DateTime.Now;
        }
        #endregion

        #region 温度履歴
        /// <summary>
        /// Full temperature history for one device, straight from its manager.
        /// </summary>
        public TemperatureHistoryList GetTemperatureHistoryList(Guid deviceId)
        {
            return _temperatureHistoryManager.GetHistory(deviceId);
        }

        /// <summary>
        /// Monitor data is a separate query on the same temperature manager.
        /// </summary>
        public TemperatureHistoryList GetTemperatureMonitorList(Guid deviceId)
        {
            return _temperatureHistoryManager.GetMonitorData(deviceId);
        }

        /// <summary>
        /// Only the current day's entries, as selected by the manager.
        /// </summary>
        public TemperatureHistoryList GetTemperatureTodayHistoryList(Guid deviceId)
        {
            return _temperatureHistoryManager.GetTodayHistory(deviceId);
        }

        /// <summary>
        /// periodSpecFlag defaults to false and is passed on unchanged; the result is a list of
        /// text lines, not typed entries.
        /// </summary>
        public List<string> GetTemperaturePastHistoryLog(Guid deviceId, bool periodSpecFlag = false)
        {
            return _temperatureHistoryManager.GetPastMaintenanceLog(deviceId, periodSpecFlag);
        }

        #endregion

        #region AC電圧履歴
        /// <summary>
        /// AC voltage queries follow the same full, today, past and monitor pattern as temperature.
        /// </summary>
        public ACVoltageHistoryList GetACVoltageHistoryList(Guid deviceId)
        {
            return _acvoltageHistoryManager.GetHistory(deviceId);
        }
        public ACVoltageHistoryList GetACVoltageTodayHistoryList(Guid deviceId)
        {
            return _acvoltageHistoryManager.GetTodayHistory(deviceId);
        }
        /// <summary>
        /// periodSpecFlag is passed on to the voltage manager as given.
        /// </summary>
        public List<string> GetACVoltagePastHistoryLog(Guid deviceId, bool periodSpecFlag = false)
        {
            return _acvoltageHistoryManager.GetPastMaintenanceLog(deviceId, periodSpecFlag);
        }

        public ACVoltageHistoryList GetACVoltageMonitorList(Guid deviceId)
        {
            return _acvoltageHistoryManager.GetMonitorData(deviceId);
        }
        #endregion

        #region AC電流履歴
        /// <summary>
        /// AC current offers full, today and past queries, but no monitor query.
        /// </summary>
        public ACCurrentHistoryList GetACCurrentHistoryList(Guid deviceId)
        {
            return _acCurrentHistoryManager.GetHistory(deviceId);
        }

        public ACCurrentHistoryList GetACCurrentTodayHistoryList(Guid deviceId)
        {
            return _acCurrentHistoryManager.GetTodayHistory(deviceId);
        }

        /// <summary>
        /// Past current log returned as text lines, with periodSpecFlag passed on.
        /// </summary>
        public List<string> GetACCurrentPastHistoryLog(Guid deviceId, bool periodSpecFlag = false)
        {
            return _acCurrentHistoryManager.GetPastMaintenanceLog(deviceId, periodSpecFlag);
        }

        #endregion

        #region 明るさ情報
        /// <summary>
        /// 明るさ情報履歴を取得する
        /// </summary>
        public BrightnessHistoryList GetBrightnessHistoryList(Guid deviceId)
        {
            // Brightness queries follow the same full, today and past pattern.
            return _brightnessHistoryManager.GetHistory(deviceId);
        }

        /// <summary>
        /// 当日分の明るさ情報履歴を取得する
        /// </summary>
        public BrightnessHistoryList GetBrightnessTodayHistoryList(Guid deviceId)
        {
            return _brightnessHistoryManager.GetTodayHistory(deviceId);
        }

        /// <summary>
        /// 前日分の明るさ情報履歴を取得する
        /// </summary>
        public List<string> GetBrightnessPastHistoryLog(Guid deviceId, bool periodSpecFlag = false)
        {
            // Past brightness log returned as text lines.
            return _brightnessHistoryManager.GetPastMaintenanceLog(deviceId, periodSpecFlag);
        }

        /// <summary>
        /// 最大輝度設定を行う
        /// </summary>
        public ErrorId SetMaximumBrightnessLog(Guid deviceId, List<string> deviceHistory)
        {
            // Hands the caller's history lines to the projector manager; nothing is stored in this
            // class.
            return _projectorManager.SetMaximumBrightnessLog(deviceId, deviceHistory);
        }
        #endregion

        #region 明るさセンサ制御値情報
        /// <summary>
        /// 明るさセンサ制御値情報履歴を取得する
        /// </summary>
        public BrightnessSensorLightDriveHistoryList GetBrightnessSensorLightDriveHistoryList(Guid deviceId)
        {
            // Sensor light-drive queries also expose header and row formatting below.
            return _brightnessSensorLightDriveHistoryManager.GetHistory(deviceId);
        }

        /// <summary>
        /// 当日分の明るさセンサ制御値情報履歴を取得する
        /// </summary>
        public BrightnessSensorLightDriveHistoryList GetBrightnessSensorLightDriveTodayHistoryList(Guid deviceId)
        {
            return _brightnessSensorLightDriveHistoryManager.GetTodayHistory(deviceId);
        }

        /// <summary>
        /// 前日分の明るさセンサ制御値情報履歴を取得する
        /// </summary>
        public List<string> GetBrightnessSensorLightDrivePastHistoryLog(Guid deviceId, bool periodSpecFlag = false)
        {
            return _brightnessSensorLightDriveHistoryManager.GetPastMaintenanceLog(deviceId, periodSpecFlag);
        }

        /// <summary>
        /// 明るさセンサ制御値情報履歴のヘッダ行を出力する
        /// </summary>
        public string GetBrightnessSensorLightDriveHistoryHeader(BrightnessSensorLightDriveHistoryList deviceHistory)
        {
            // Pairs with GetBrightnessSensorLightDriveHistoryData, which takes the same list plus
            // one entry, so the header and the rows come from one list.
            return _brightnessSensorLightDriveHistoryManager.GetBrightnessSensorLightDriveHistoryHeader(deviceHistory);
        }

        /// <summary>
        /// 前日分の明るさセンサ制御値情報履歴取得結果から明るさセンサ制御値情報履歴のヘッダ行を出力する
        /// </summary>
        public string GetBrightnessSensorLightDriveHistoryHeaderFromPastHistory(Guid deviceId)
        {
            // For when only past history text is available; the manager looks the device up by its
            // id.
            return _brightnessSensorLightDriveHistoryManager.GetBrightnessSensorLightDriveHistoryHeaderFromPastHistory(deviceId);
        }

        /// <summary>
        /// 明るさセンサ制御値情報履歴の明るさセンサ制御値情報履歴（個別）の出力値を返す
        /// </summary>
        public string GetBrightnessSensorLightDriveHistoryData(BrightnessSensorLightDriveHistoryList deviceHistory, BrightnessSensorLightDriveHistory history)
        {
            // Formats one entry in the context of its list, matching the columns produced by the
            // header method.
            return _brightnessSensorLightDriveHistoryManager.GetBrightnessSensorLightDriveHistoryData(deviceHistory, history);
        }
        #endregion

        #region 冷却ファン情報
        /// <summary>
        /// 冷却ファン情報履歴を取得する
        /// </summary>
        public FanInfoHistoryList GetFanInfoHistoryList(Guid deviceId)
        {
            // Fan history follows the same full, today and past pattern.
            return _fanInfoHistoryManager.GetHistory(deviceId);
        }

        /// <summary>
        /// 本日分の冷却ファン情報履歴を取得する
        /// </summary>
        public FanInfoHistoryList GetFanInfoTodayHistoryList(Guid deviceId)
        {
            return _fanInfoHistoryManager.GetTodayHistory(deviceId);
        }

        /// <summary>
        /// 前日分の冷却ファン情報履歴を取得する
        /// </summary>
        public List<string> GetFanInfoPastHistoryLog(Guid deviceId, bool periodSpecFlag = false)
        {
            return _fanInfoHistoryManager.GetPastMaintenanceLog(deviceId, periodSpecFlag);
        }
        #endregion

        #region 機器設定情報
        /// <summary>
        /// 機器設定情報履歴を取得する
        /// </summary>
        public MenuSettingsHistoryList GetMenuSettingsHistoryList(Guid deviceId)
        {
            // Menu settings history follows the same full, today and past pattern.
            return _menuSettingsHistoryManager.GetHistory(deviceId);
        }

        /// <summary>
        /// 本日分の機器設定情報履歴を取得する
        /// </summary>
        public MenuSettingsHistoryList GetMenuSettingsTodayHistoryList(Guid deviceId)
        {
            return _menuSettingsHistoryManager.GetTodayHistory(deviceId);
        }

        /// <summary>
        /// 前日分の機器設定情報履歴を取得する
        /// </summary>
        public List<string> GetMenuSettingsPastHistoryLog(Guid deviceId, bool periodSpecFlag = false)
        {
            return _menuSettingsHistoryManager.GetPastMaintenanceLog(deviceId, periodSpecFlag);
        }
        #endregion

        #region 機器制御
        /// <summary>
        /// 機器制御を要求する
        /// </summary>
        public ErrorId RequestDeviceControl(List<ControlRequestData> reqList, out Guid requestId)
        {
            // The request list goes to the device control manager, and requestId comes back from
            // it.
            return _deviceControlManager.RequestDeviceControl(reqList, out requestId);
        }
        #endregion

        #region メンテナンス
        /// <summary>
        /// メンテナンス設定を取得する
        /// </summary>
        public ErrorId GetMaintenanceSetting(Guid deviceId, out MaintenanceSetting setting)
        {
            // A null setting for the device maps to CfMaintenanceNotFound; any non-null setting is
            // OK.
            setting = _maintenanceSettingManager.GetSetting(deviceId);
            return (null != setting) ? ErrorId.OK : ErrorId.CfMaintenanceNotFound;
        }

        /// <summary>
        /// デフォルトのメンテナンス設定を取得する
        /// </summary>
        public ErrorId GetDefaultMaintenanceSetting(string modelName, out MaintenanceSetting setting, out ModelInfo modelInfo)
        {
            // modelInfo is handed back even when null, and the default setting is looked up from
            // it; a null setting is reported as DfModelInfoNotFound whatever the cause.
            modelInfo = TALTEREL.Definition.DefinitionManager.Instance.GetModelInfo(modelName);
            setting = _maintenanceSettingManager.GetDefaultSetting(modelInfo);
            return (null != setting) ? ErrorId.OK : ErrorId.DfModelInfoNotFound;
        }

        /// <summary>
        /// メンテナンス検出項目定義を取得する
        /// </summary>
        public ErrorId GetSelfCheckBitDefinition(string modelName, Int32 errorID, out SelfCheckBitDefinition selfCheckBitDefinition)
        {
            // Stays DfModelInfoNotFound in three cases: unknown model, no bit with that number, or
            // any exception during the lookup.
            ErrorId ret = ErrorId.DfModelInfoNotFound;
            selfCheckBitDefinition = null;
            try
            {
                ModelInfo modelInfo = TALTEREL.Definition.DefinitionManager.Instance.GetModelInfo(modelName);
                if (null != modelInfo)
                {
                    // Find returns the first entry whose BitNumber equals errorID, or null when
                    // none matches.
                    selfCheckBitDefinition = modelInfo.SelfCheckBitInfo.BitList.Find(n => n.BitNumber == errorID);
                    if (null != selfCheckBitDefinition)
                    {
                        ret = ErrorId.OK;
                    }
                }
            }
            catch
            { }
            // Exceptions were swallowed above, so a failure looks the same to the caller as a
            // missing definition.
            return ret;
        }
        #endregion

        #region DIO

        /// <summary>
        /// DIO作動結果を取得する。
        /// </summary>
        /// <param name="deviceId">機器ID</param>
        public DioResult GetDioResult(Guid deviceId, Guid networkCameraId)
        {
            // Current result for a device and network camera pair.
            return _dioManager.GetDioResult(deviceId, networkCameraId);
        }

        /// <summary>
        /// DIO作動結果履歴を取得する。
        /// </summary>
        /// <param name="resultId">標準作動監視結果ID</param>
        public DioResult GetDioResultHistory(Guid resultId)
        {
            // History is looked up by result id through the history singleton, not through
            // _dioManager.
            return DioResultHistoryManager.Instance.GetDioResult(resultId);
        }

        /// <summary>
        /// DIOポップアップ作動結果を取得する。
        /// </summary>
        /// <param name="deviceId">機器ID</param>
        public DioResult GetDioPopupResult(Guid deviceId, Guid networkCameraId)
        {
            // Popup results are kept apart from standard results in the DIO manager.
            return _dioManager.GetDioPopupResult(deviceId, networkCameraId);
        }

        /// <summary>
        /// DIOポップアップ作動結果履歴を取得する。
        /// </summary>
        /// <param name="resultId">標準作動監視結果ID</param>
        public DioResult GetDioPopupResultHistory(Guid resultId)
        {
            return DioResultHistoryManager.Instance.GetDioPopupResult(resultId);
        }

        #endregion

        #region PjLink
        /// <summary>
        /// 機種定義に定義されているPjLinkカテゴリー番号を返す
        /// （機種定義読み込まれていない時は１）
        /// </summary>
        public int GetPjLinkCategoryNumber()
        {
            // The PjLink model's definition is looked up by its fixed model name.
            ModelInfo modelInfo = TALTEREL.Definition.DefinitionManager.Instance.GetModelInfo(PjLinkModel.ModelName);
            if (null != modelInfo)
            {
                // Category number from the definition whenever one is loaded.
                return modelInfo.Category.Number;
            }
            else
            {
                return 1;   // 機種定義未読み込みなら１固定
            }
        }
        #endregion

        #region 自己通知通信
        public ErrorId UpdateSelfNotificationSetting()
        {
            // Reapplies UDP settings on the running listener and reports OK every time.
            _selfNotificationManager.UpdateUdpSetting();

            return ErrorId.OK;
        }
        #endregion

        #region Pushnotification
        public ErrorId GetPushNotificationStatus(out List<Guid> deviceIdList)
        {
            // Device ids currently recorded as notified by the push notification manager; the
            // result is always OK.
            deviceIdList = _pushNotificationManager.GetNotifiedDeviceList();

            return ErrorId.OK;
        }
        #endregion

        #region ZIPファイル管理

        #region Cuk調整情報
        /// <summary>
        /// Cuk調整履歴情報を取得する
        /// </summary>
        /// <param name="historyList">調整履歴情報</param>
        /// <returns>エラーコード</returns>
        public ErrorId GetCukAdjustmentHistory(out List<CukAdjustmentResultHistory> historyList)
        {
            ErrorId err = ErrorId.OK;
            // Reads through the singleton directly; the result is always OK.
            historyList = CukAdjustmentResultHistoryManager.Instance.GetHistory();

            return err;
        }

        /// <summary>
        /// Cuk調整履歴情報を設定する
        /// </summary>
        /// <param name="history">調整履歴情報</param>
        /// <returns>エラーコード</returns>
        public ErrorId SetCukAdjustmentHistory(CukAdjustmentResultHistory history )
        {
            ErrorId err = ErrorId.OK;
            // Add changes only the in-memory history; SaveCukAdjustmentHistory writes it out.
            CukAdjustmentResultHistoryManager.Instance.Add(history);
            return err;
        }

        /// <summary>
        /// Cuk調整履歴を保存する
        /// </summary>
        /// <returns>エラーコード</returns>
        public ErrorId SaveCukAdjustmentHistory()
        {
            ErrorId err = ErrorId.OK;
            // Save's ErrorId is not looked at; OK is returned in every case.
            CukAdjustmentResultHistoryManager.Instance.Save();
            return err;
        }
        #endregion

        #region スケジュール情報
        /// <summary>
        /// スケジュール情報を保存する
        /// </summary>
        /// <returns>エラーコード</returns>
        public ErrorId SaveIxritecScheduleInfo()
        {
            ErrorId err = ErrorId.OK;
            // As with CUK history, OK is returned whatever Save reports.
            IxritecScheduleInfoManager.Instance.Save();
            return err;
        }

        /// <summary>
        /// Update用CS_IXRITEC_SETスケジュール情報プッシュ通知
        /// </summary>
        /// <returns>エラーコード</returns>
        public ErrorId NotifyUpdateCommandScheduleToIxritecScheduler()
        {
            // The push call's ErrorId is returned unchanged.
            return PushNotificationToIXRITECScheduler.PushNotifyRequestScheduleSet();
        }

        /// <summary>
        /// Set用CS_IXRITEC_SETスケジュール情報プッシュ通知
        /// </summary>
        /// <returns>エラーコード</returns>
        public ErrorId NotifySetCommandScheduleToIxritecScheduler()
        {
            // Also returns the push call's ErrorId unchanged.
            return PushNotificationToIXRITECScheduler.PushNotifyScheduleUpdated();
        }
        #endregion

        /// <summary>
        /// Cuk調整結果を設定する
        /// </summary>
        /// <param name="resultInfo">Cuk調整結果</param>
        public void SetCukAdjustmentResult(CukAdjustmentResultInfo resultInfo)
        {
            // Stored in the CUK result monitor; GetCukErrorStatus reads its errors back by id.
            _cukAdjusResultMonitor.SetCukAdjustmentResult(resultInfo);
        }

        /// <summary>
        /// Cuk調整エラー情報取得
        /// </summary>
        /// <param name="Id">Cukエラー情報ID</param>
        /// <returns>Cuk調整エラー情報</returns>
        public List<ErrorStatus> GetCukErrorStatus(Guid Id)
        {
            // Returns the monitor's list for the given id.
            return _cukAdjusResultMonitor.GetCukErrorStatus(Id);
        }

        #region LS情報
        /// <summary>
        /// Ls情報を取得
        /// </summary>
        /// <returns>Ls情報</returns>
        public bool GetLsStateInfo()
        {
            // The answer comes from IsSwa740txtExists on the download manager.
            return _downloadDataManager.IsSwa740txtExists();
        }

        /// <summary>
        /// Ls機器保存ファイルのzipファイルリストを与えられたパスから取得する
        /// </summary>
        /// <returns>Zipファイルリスト</returns>
        public List<string> GetLsBackUpDirectoryFileList(out string backupDir)
        {
            // Starts empty and stays empty unless a storage path is configured, its Backup folder
            // exists and that folder holds at least one zip.
            List<string> lsBackUpFileName = new List<string>();

            // backupDir is handed back even when empty or when the folder is missing, so callers
            // see the path that was checked.
            backupDir = _downloadDataManager.GetLsStoragePathFromText();
            if (!String.IsNullOrEmpty(backupDir))
            {
                // Backup files are looked for in a Backup subfolder of the configured storage
                // path.
                backupDir = Path.Combine(backupDir, "Backup");
                if (Directory.Exists(backupDir))
                {
                    //ディレクトリ作成のみで、ファイルが生成されていない場合は、返却値を空にする
                    DirectoryInfo dir = new DirectoryInfo(backupDir);
                    // Subfolders are searched too, but only bare file names are kept, so a name
                    // found in two subfolders appears twice.
                    FileInfo[] backupFiles = dir.GetFiles("*.zip", SearchOption.AllDirectories);
                    if (backupFiles.Length != 0)
                    {
                        foreach (FileInfo f in backupFiles)
                        {
                            lsBackUpFileName.Add(f.Name);
                        }
                    }
                }
            }
            // Never null; an empty list means no zip was found or no path is configured.
            return lsBackUpFileName;
        }

        /// <summary>
        /// Lsバックアップファイルリストを取得する
        /// </summary>
        /// <returns></returns>
        public List<string> GetLsBackupFileList()
        {
            // Unlike the method above, this list comes entirely from the download manager.
            return _downloadDataManager.GetLsBackupFileList();
        }

        /// <summary>
        /// バックアップファイルのZIPファイル作成
        /// ダウンロードする際のZIPファイル作成開始を指示
        /// </summary>
        /// <returns>エラーコード</returns>
        /// <param name="downloadFile">ダウンロード対象のファイル名リスト</param>
        /// <param name="id">作成中ダウンロードデータID</param>
        /// <param name="fileName">作成対象のZIPファイル名</param>
        /// <param name="interval">進捗取得間隔[秒]</param>
        public ErrorId CreateBackupDataFile(List<string> downloadFile, out Guid id, out string fileName, out int interval)
        {
            // Starts ZIP creation and returns at once with an id, the zip name and a polling
            // interval in seconds; progress is then polled with GetCreateBackupDataFileProgress,
            // and the id is closed with PostProcessBackupDataDownload.
            return _downloadDataManager.CreateBackupDataFile(downloadFile, out id, out fileName, out interval);
        }

        /// <summary>
        /// バックアップファイルのZIPファイル作成進捗取得
        /// </summary>
        /// <param name="id">作成中ダウンロードデータID</param>
        /// <param name="progress">ダウンロードファイルの作成進捗</param>
        /// <returns>エラーコード</returns>
        public ErrorId GetCreateBackupDataFileProgress(Guid id, out int progress)
        {
            // id must be one returned by CreateBackupDataFile.
            return _downloadDataManager.GetCreateBackupDataFileProgress(id, out progress);
        }


        /// <summary>
        /// バックアップファイルダウンロード後の事後処理
        /// </summary>
        /// <returns>エラーコード</returns>
        /// <param name="id">作成中ダウンロードデータID</param>
        /// <param name="isCompleted">ダウンロードの完了(true)/中止(false)</param>
        public ErrorId PostProcessBackupDataDownload(Guid id, bool isCompleted)
        {
            // isCompleted tells a finished download from an aborted one; what happens to the file
            // is left to the download manager.
            return _downloadDataManager.PostProcessBackupDataDownload(id, isCompleted);
        }

        /// <summary>
        /// LS累積データZIPファイル作成
        /// 起動時点のバックアップデータのZIPを作成する
        /// </summary>
        /// <returns>エラーコード</returns>
        /// <param name="id">作成中ダウンロードデータID</param>
        /// <param name="fileName">作成対象のZIPファイル名</param>
        /// <param name="interval">進捗取得間隔[秒]</param>
        public ErrorId CreateLsAccumulateData(out Guid id, out string fileName, out int interval)
        {
            // Same start, poll and post-process sequence as the backup ZIP, using the two LS
            // accumulated-data methods below.
            return _downloadDataManager.CreateLsAccumulateData(out id, out fileName, out interval);
        }

        /// <summary>
        /// LS累積データのZIPファイル作成進捗取得
        /// </summary>
        /// <returns>エラーコード</returns>
        /// <param name="id">作成中ダウンロードデータID</param>
        /// <param name="progress">ダウンロードファイルの作成進捗</param>
        public ErrorId GetCreateLsAccumulateDataProgress(Guid id, out int progress)
        {
            // id must come from CreateLsAccumulateData.
            return _downloadDataManager.GetCreateLsAccumulateDataProgress(id, out progress);
        }

        /// <summary>
        /// LS累積データダウンロード後の事後処理
        /// </summary>
        /// <returns>エラーコード</returns>
        /// <param name="id">作成中ダウンロードデータID</param>
        /// <param name="isCompleted">ダウンロードの完了(true)/中止(false)</param>
        public ErrorId PostProcessLsAccumulateDataDownload(Guid id, bool isCompleted)
        {
            // Closes the id obtained from CreateLsAccumulateData.
            return _downloadDataManager.PostProcessLsAccumulateDataDownload(id, isCompleted);
        }
        #endregion

        #region メンテナンス情報

        /// <summary>
        /// 管理情報ファイルのZIPファイル作成処理開始
        /// 管理情報ファイルのダウンロード要求がきたら本メソッドを呼べばよい。
        /// </summary>
        /// <returns>エラーコード</returns>
        /// <param name="id">ZIPファイル作成IDの取得</param>
        /// <param name="fileName">作成対象のZIPファイル名</param>
        public ErrorId CreateMaintenanceInfoFile(
            out Guid id,
            out string fileName)
        {
            //ZIPファイル作成処理
            ErrorId ret = _maintenanceInfoFileManager.CreateMaintenanceInfoFileData(
                out id,
                out fileName);

            // The id and file name come straight from the maintenance info manager; progress is
            // then polled with GetCreateMaintenanceInfoFileProgress, and the id is closed with
            // PostProcessMaintenanceInfoFileDownload.
            return ret;
        }

        /// <summary>
        /// 管理情報ファイルのZIPファイル作成状況取得処理
        /// </summary>
        /// <returns>エラーコード</returns>
        /// <param name="id">ZIPファイル作成IDの取得</param>
        /// <param name="progress">ダウンロードファイルの作成進捗</param>
        /// <param name="zipFileName">作成したZIPファイル名</param>
        public ErrorId GetCreateMaintenanceInfoFileProgress(
            Guid id,
            out int progress,
            out string zipFileName)
        {
            // zipFileName is filled by the manager alongside progress.
            return _maintenanceInfoFileManager.GetCreateMaintenanceInfoFileProgress(
                id,
                out progress,
                out zipFileName);
        }

        /// <summary>
        /// ダウンロード完了後の事後処理
        /// </summary>
        /// <returns>エラーコード</returns>
        /// <param name="id">ZIPファイル作成IDの取得</param>
        /// <param name="isCompleted">True:ダウンロード完了 False:ダウンロード中止</param>
        public ErrorId PostProcessMaintenanceInfoFileDownload(
            Guid id,
            bool isCompleted)
        {
            // isCompleted is passed on as given: true for a finished download, false for an
            // aborted one.
            return _maintenanceInfoFileManager.PostProcessMaintenanceInfoFileDownload(
            id,
            isCompleted);
        }
        #endregion
        #endregion

        #region バッチファイル常表機能
        /// <summary>
        /// 技術情報取得対象日判定
        /// </summary>
        /// <returns>true:取得対象    false:取得対象外</returns>
        /// <param name="proc">取得モード 1:分割基準日以降     2:分割基準日より前</param>
        /// <param name="dtSeparationDate">分割基準日</param>
        /// <param name="dtLogDate">取得対象日</param>
        public bool IsLogDate(int proc, DateTime dtSeparationDate, DateTime dtLogDate)
        {
            // Comparisons use .Date only, so the time of day is ignored: with separation at 18:00
            // and a log at 09:00 on the same day, mode 1 returns true and mode 2 false.
            bool ret = false;
            if (proc == HISTRY_READ_TODAY)
            {
                if (dtSeparationDate.Date <= dtLogDate.Date)
                {
                    ret = true;
                }
            }
            else if (proc == HISTRY_READ_BEFORE)
            {
                if (dtSeparationDate.Date > dtLogDate.Date)
                {
                    ret = true;
                }
            }
            else
            {
                // HISTRY_READ_ALL and any unlisted mode accept every date.
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// ファイル出力日付フォーマット取得
        /// </summary>
        /// <returns>日付フォーマット</returns>
        public string getJPCSVFileDateFormat()
        {
            // Exposes the constant so callers format CSV timestamps in the layout that
            // ConvertUSLog expects.
            return SystemManager._TEMPAC_FILEDATA_DATE_FORMAT_JP;
        }

        /// <summary>
        /// 技術情報取得文言変換
        /// </summary>
        /// <returns>true:変換を行った    false:特に変換していない</returns>
        /// <param name="logList">変換対象文言のリスト</param>
        public bool ConvertUSLog(ref List<String> logList)
        {
            bool ret = false;
            // Only English output is rewritten; for any other language the list is left untouched
            // and false is returned.
            if (ResourceManager.Instance.ResourceInfo.GetLanguage() == LanguageKind.English)
            {
                ret = true;
                for (var i = 0; i < logList.Count; i++)
                {
                    var item = logList[i];
                    // Each line must have at least 10 characters; a shorter line makes Substring
                    // throw ArgumentOutOfRangeException.
                    var date = item.Substring(0, 10);
                    // From a yyyy/MM/dd prefix, characters 8-9 give dd, 4-7 give /MM/ and 0-3 give
                    // yyyy, producing dd/MM/yyyy.
                    var usDate = date.Substring(8, 2) + date.Substring(4, 4) + date.Substring(0, 4);
                    // Replace changes every occurrence of that date text in the line, not only the
                    // leading one.
                    logList[i] = logList[i].Replace(date, usDate);
                }
            }
            return ret;
        }
        #endregion


        #region DB登録系
        /// <summary>
        /// 登録データをDB(PJAWService)へ登録する
        /// </summary>
        /// <param name="deviceId">対象のデバイスＩｄ(default指定で全機器)</param>
        /// <param name="IsDeleteRequested">削除要求有無true:有　false:無</param>
        /// <param name="skipProjectorData">機器データの登録を省略するか</param>
        public void UploadDatabaseSyncRegistrationData(Guid deviceId = new Guid(), bool IsDeleteRequested = false,bool skipProjectorData = false)
        {
            // Projector list and tree are uploaded on every call, even when skipProjectorData is
            // true.
            PJAWDBUpload.UploadDatabaseProjectorList();
            PJAWDBUpload.UploadDatabaseProjectorTree();
            if (!skipProjectorData)
            {
                // new Guid() equals Guid.Empty, the default argument, so an omitted deviceId
                // uploads all devices and IsDeleteRequested is not used.
                if (deviceId == new Guid())
                {
                    PJAWDBUpload.UploadDatabaseAllProjectorData();
                }
                else
                {
                    // The single-device path passes the delete request along with the id.
                    PJAWDBUpload.UploadDatabaseUpdateProjectorData(deviceId, IsDeleteRequested);
                }
            }

        }
        #endregion

        #region IRISへの通信要求

        /// <summary>
        /// GeoCUK自動調整の結果をＳＷＡ７００に通知する
        /// </summary>
        public void NotifyGeoCukAdjustResultToSwa700()
        {
            // The push notification goes out before the GeoCUK data upload.
            PushNotificationToGateway.PushNotifyGeoCukAdjustResult();
            PJAWDBUpload.UploadDatabaseGeoCukData();
        }

        /// <summary>
        /// ログ取得完了をＳＷＡ７００に通知する
        /// </summary>
        public void NotifyLogUpdateToSwa700()
        {
            // A push only; no database upload goes with it.
            PushNotificationToGateway.PushNotifyDeviceLogGetCompleted();
        }

        /// <summary>
        /// 遠隔プレビュー取得完了をＳＷＡ７００に通知する
        /// </summary>
        public void NotifyRemotePreviewToSwa700()
        {
            PushNotificationToGateway.PushNotifyRemotePreviewGetCompleted();
        }
        /// <summary>
        /// スケジュール登録通知をＳＷＡ７００に送信する
        /// </summary>
        public void NotifySetCommandScheduleToSwa700()
        {
            // The schedule is uploaded first, then the push announces the update.
            PJAWDBUpload.UploadDatabaseSchedule();
            PushNotificationToGateway.PushNotifyScheduleUpdated();
        }

        #endregion

        #endregion

        #endregion

        #region ActivationExpired関係
        /// <summary>
        /// アクティベート失効 イベント処理
        /// </summary>
        private void _activationMonitor_ActivationExpired(object sender, ActivationEventArgs e)
        {
            try
            {
                // The new info is copied into the projector monitor, the EWS limit and the field;
                // the finally block raises the public event even if one of these throws, and the
                // exception still propagates afterwards.
                _projectorMonitor.Activation = e.Info;
                _projectorManager.RegisterableEwsProjectors = e.Info.RegistaerableDeviceNum;
                _activationInfo = e.Info;
            }
            finally
            {
                OnActivationExpired(sender, e);
            }
        }

        /// <summary>
        /// アクティベート有効 イベント処理
        /// </summary>
        private void _activationMonitor_ActivationActive(object sender, ActivationEventArgs e)
        {
            try
            {
                // Same three updates as the expiry handler, with the same guarantee that
                // ActivationActive is raised.
                _projectorMonitor.Activation = e.Info;
                _projectorManager.RegisterableEwsProjectors = e.Info.RegistaerableDeviceNum;
                _activationInfo = e.Info;
            }
            finally
            {
                OnActivationActive(sender, e);
            }
        }

        /// <summary>
        /// ライセンス失効 イベント処理
        /// </summary>
        private void _activationMonitor_LicenseExpired(object sender, LicenseEventArgs e)
        {
            try
            {
                // Licence info replaces the monitor's copy and the field; Gateway mode falls back
                // to Service, and any other mode is left as it is. Exceptions are swallowed and no
                // public event is raised.
                _projectorMonitor.License = e.Info;
                _licenseInfo = e.Info;
                // SWA700へ切り替え
                if (ApplicationInfo.Mode == ApplicationMode.Gateway)
                {
                   ApplicationInfo.Mode = ApplicationMode.Service;
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// ライセンス有効 イベント処理
        /// </summary>
        private void _activationMonitor_LicenseActive(object sender, LicenseEventArgs e)
        {
            try
            {
                // Mirrors the expiry handler: Service becomes Gateway, after which SaveAll saves
                // CUK history again.
                _projectorMonitor.License = e.Info;
                _licenseInfo = e.Info;
                // RM-IAへ切り替え
                if (ApplicationInfo.Mode == ApplicationMode.Service)
                {
                    ApplicationInfo.Mode = ApplicationMode.Gateway;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// ライセンス失効イベントを発報する
        /// </summary>
        protected void OnActivationExpired(object sender, ActivationEventArgs e)
        {
            // Checks for subscribers first, because invoking a null delegate would throw
            // NullReferenceException.
            if (ActivationExpired != null)
            {
                ActivationExpired(sender, e);
            }
        }

        /// <summary>
        /// アクティベーション有効イベントを発報する
        /// </summary>
        protected void OnActivationActive(object sender, ActivationEventArgs e)
        {
            // Same subscriber check for ActivationActive.
            if (ActivationActive != null)
            {
                ActivationActive(sender, e);
            }
        }


        /// <summary>
        /// プロジェクター全機器状態取得処理開始イベント処理
        /// </summary>
        private void pjMonitor_AllProjectorUpdateStarted(object sender, EventArgs e)
        {
            // The RMIA account file is read again at the start of every full update, so an edited
            // file takes effect on the next cycle; its ErrorId is ignored.
            LoadRmiaAccountSettingFile();
            _projectorManager.PjMonitor_AllProjectorUpdateStarted(sender, e);
        }

        /// <summary>
        /// プロジェクター全機器状態取得処理完了イベント処理
        /// </summary>
        private void pjMonitor_AllProjectorUpdateFinished(object sender, EventArgs e)
        {
            // Completion is handed to the projector manager only; no upload happens here.
            _projectorManager.PjMonitor_AllProjectorUpdateFinished(sender, e);
        }

        /// <summary>
        /// プロジェクター機器状態取得処理完了イベント処理
        /// </summary>
        private void pjMonitor_ProjectorUpdateFinished(object sender, ProjectorUpdateFinishedEventArgs e)
        {
            // Every single-projector completion triggers a full database upload.
            PJAWDBUpload.UploadDatabaseAll();
        }

        /// <summary>
        /// 自己通知メッセージ受信イベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void selfNotificationManager_NotificationReceived(object sender, SelfNotificationReceivedEventArgs e)
        {
            // Pass-through to the projector manager with the original sender and arguments.
            _projectorManager.SelfNotificationManager_NotificationReceived(sender, e);
        }

        /// <summary>
        /// プッシュ通知受信イベント処理
        /// </summary>
        private void _selfNotificationManager_PushNotificationReceived(object sender, PushNotificationReceivedEventArgs e)
        {
            try
            {
                // Each command is matched to a registered node by its IP address; unknown
                // addresses and nodes that are not DeviceInfoBase are skipped.
                foreach (PushNotifyCommandInfo cmdInfo in e.CommandInfos)
                {
                    DeviceInfoBase device = _projectorManager.GetNode(cmdInfo.IpAddress) as DeviceInfoBase;
                    if (device != null)
                    {
                        // The lock on the push notification manager is shared with
                        // _updateStatusFinished, so the updating check, the queued re-notification
                        // and the state change form one step against a completion arriving at the
                        // same time.
                        lock (_pushNotificationManager)
                        {
                            // この機器が機器状態取得処理中かを確認
                            if (this._pushNotificationManager.IsUpdating(device.Id))
                            {
                                // 機器状態取得処理中なら通知を保持して後で再通知する
                                this._pushNotificationManager.AddRenotifyCommand(device.Id, cmdInfo);
                            }
                            else
                            {
                                // 機器状態取得処理中でないなら状態取得処理を行う
                                this._pushNotificationManager.AddNotifyDevice(device.Id);

                                // 機器状態取得要求受付中か確認
                                if (this._pushNotificationManager.IsWaitForUpdate(device.Id))
                                {
                                    // 機器状態取得処理を開始し、成功したら状態変更
                                    if (_projectorManager.UpdateStatus(device.Id, _updateStatusFinished) == ErrorId.OK)
                                    {
                                        // The device is marked updating only when UpdateStatus
                                        // accepted the request; _updateStatusFinished, passed as
                                        // the callback, later clears this state with Ready.
                                        this._pushNotificationManager.SetUpdating(device.Id);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged with ErrorId.UnknowTypeOfNotification; commands after the failing one in
                // this event are not handled.
                Logger.Instance.WriteErrorTrace(ex.Message, ErrorId.UnknowTypeOfNotification);
            }
        }

        /// <summary>
        /// 該当機器の状態更新処理完了イベント
        /// </summary>
        private void _updateStatusFinished(object sender, EventArgs e)
        {
            // Declared outside the try so the finally block can detach the handler.
            UpdateInfoProcess process = null;
            try
            {
                lock (this._pushNotificationManager)
                {
                    // If sender is not an UpdateInfoProcess, process is null, the next line
                    // throws, the exception is logged and the finally block skips detaching.
                    process = sender as UpdateInfoProcess;

                    // 機器状態取得済みにして状態を解除
                    this._pushNotificationManager.Ready(process.Projector.Id);

                    // キャッシュしておいた通知をEventRaiserへ渡す
                    PushNotifyCommandInfo cmdInfo = this._pushNotificationManager.GetRenotifyCommand(process.Projector.Id);
                    // At most one cached command is replayed per completion, by queueing it again
                    // on PushNotifyCommandEventRaiser.
                    if (cmdInfo != null)
                    {
                        PushNotifyCommandEventRaiser.Instance.AddRecvCommand(cmdInfo);
                    }

                }

                // The upload runs after the lock is released, so it does not hold up push
                // notification handling.
                PJAWDBUpload.UploadDatabaseAll();
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteErrorTrace(ex.Message, ErrorId.UnknowTypeOfNotification);
            }
            finally
            {
                if (process != null)
                {
                    // Detaching prevents this handler from running again for the same process
                    // object.
                    process.Finished -= this._updateStatusFinished;
                }
            }
        }

        #endregion

        /// <summary>
        /// Runs whenever the definition manager raises OnDefinitionDataUpdated, from the
        /// constructor's subscription until Dispose.
        /// </summary>
        private void OnDefinitionDataUpdated()
        {
            try
            {
                // Upload failures are logged and swallowed, so they do not reach the definition
                // manager that raised the event.
                PJAWDBUpload.UploadDatabaseDefinitionData();
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace("An exception occurred while uploading the definition data to the Database service.", ex);
            }
        }
    }
}
