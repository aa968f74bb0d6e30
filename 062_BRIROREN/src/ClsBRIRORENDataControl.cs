/*
 * Acts as the program's single shared data hub: it builds the data folder paths under the common
 * application data folder, creates the data managers, reads stored data with a backup fallback,
 * and reports installed companion applications and license state. GetInstance creates the one
 * instance and runs Initialize. Initialize sets folder paths first, then creates the managers and
 * gives each one its folder, then loads files. After that it probes running services and the MSI
 * component registry, and finally queries the license manager. Callers then read the results
 * through properties and getters. All of this state is filled once at creation, except the license
 * lists, which GetCurrentLicenseInfo and GetOtherLicenseInfo can refresh later.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using BRIROREN.Data;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using Microsoft.Win32;
using System.Runtime.Serialization.Json;
using System.Security.Principal;
using LicenseStatusInfo = BRIROREN.License.LicenseStatusInfo;
using LicenseType = BRIROREN.License.LicenseType;
using LicenseData = BRIROREN.License.InterfaceDllWrapper.LicenseData;
using RMLicense = BRIROREN.License.InterfaceDllWrapper.RMSLicense;
using LicenseSettingInfo = BRIROREN.License.InterfaceDllWrapper.LicenseSettingInfo;
using LicenseOtherData = BRIROREN.License.InterfaceDllWrapper.LicenseOtherData;
using RMLocationInfo = TALTEREL.RemoteInterface.Data.RMLocationInfo;

namespace BRIROREN
{
    //---------------------------------------------------------------------------
    //
    /// <summary>
    /// データ保持、取得クラスです。
    /// </summary>
    /// <remarks></remarks>
    //
    //---------------------------------------------------------------------------
    public partial class ClsBRIRORENDataControl
    {
        #region インストールアプリケーション対応識別情報定義
        /// <summary>Geometry ManagerのコンポーネントID</summary>
        private const string _geometryManagerComponentId      = "{987BB7C8-694A-C703-5921-320C3825C445}";
        /// <summary>Geometry Manager ProのコンポーネントID</summary>
        private const string _geometryManager2ComponentId      = "{EAE00C10-1E82-A8FC-A433-3DFF7C7327DE}";
        /// <summary>Video Wall ManagerのコンポーネントID</summary>
        private const string _videoWallManagerComponentId     = "{1CBC2F95-15D9-8BC6-1FFC-104A7EC40C0A}";
        /// <summary>Geometry Managerのプロダクト名</summary>
        private const string _geometryManagerProductName      = "Geometry Manager Pro";
        /// <summary>Geometry Manager Proのプロダクト名</summary>
        private const string _geometryManager2ProductName      = "Geometry Manager Pro 2";
        /// <summary>RMIA_GeoProのプロダクト名</summary>
        private const string _geometryManagerRMIAProductName      = "RMIA_GeoPro";
        /// <summary>Auto Screen Adjustmentのプロダクト名</summary>
        private const string _geometryManager2AutoScreenProductName      = "Auto Screen Adjustment";
        /// <summary>Video Wall Managerのプロダクト名</summary>
        private const string _videoWallManagerProductName     = "Video Wall Manager";
        /// <summary>Geometry Managerの起動実行ファイル名</summary>
        private const string _geometryManagerExeName          = "\\GeometryGUI.exe";        
        /// <summary>Geometry Manager Proの起動実行ファイル名</summary>
        private const string _geometryManager2ExeName          = "\\GeometryGUI2.exe";
        /// <summary>Video Wall Managerの起動実行ファイル名</summary>
        private const string _videoWallManagerExeName         = "\\VideoWallManager.exe";
        /// <summary>Geometry Managerの基準バージョン</summary>
        private const string _geometryVersionRef              = "6.0.0";
        /// <summary>Geometry Manager Proの基準バージョン</summary>
        private const string _geometry2VersionRef              = "0.1.0";
        /// <summary>Video Wall Managerの基準バージョン</summary>
        private const string _videoWallVersionRef             = "1.13"; //BeUsedVersion.txt示のVideo Wall Manager for PJMCのバージョン
        /// <summary>Geometry Manager Pro Serviceアプリケーション名</summary>
        private const string _geometryManaperProServiceName  = "GMPService";
        /// <summary>License Manager Serviceアプリケーション名</summary>
        private const string _licenseManaperServiceName = "RmLMService";
        /// <summary>
        /// Library name shared by the three DllImport declarations below, so the MSI entry points
        /// all bind to the same Windows Installer DLL.
        /// </summary>
        private const string MSI_DLL = "msi.dll";

		#endregion  /* インストールアプリケーション対応識別情報定義 */

        /// <summary>
        /// constant number
        /// </summary>
        public const string GROUP_ROOT_INDEX = "20000";
        public const string KEYWORD_ROOT_INDEX = "30000";
        public const string BRIGHTNESSCONTROL_ROOT_INDEX = "40000";
        public const int PROJECTOR_COUNT_MAX = 2048;
        public const int GROUP_COUNT_MAX = 100;
        public const int KEYWORD_COUNT_MAX = 1024;
        public const int BRIGHTNESSCONTROL_COUNT_MAX = 1024;
        public const int DEFAULT_TIME_STORED_ERROR_LOG = 30;
        public const int DEFAULT_LIMIT_STORED_ERROR_LOG = 2000;
        public const int DEFAULT_LIMIT_STORED_COMMAND_LOG = 10000;
        private const int PROJ_DETAIL_INFO_COUNT = 45;
        private const int PROJ_MONITOR_INFO_COUNT = 12;

        /// <summary>
        /// 故障プロジェクタ検知状態（EWSサーバー設定）
        ///   Enable:監視有効
        ///   Disable:監視無効
        /// </summary>
        public enum EnuErrorProjectorDetect
        {
            /// <summary>
            /// 監視有効
            /// </summary>
            Enable = 0,
            /// <summary>
            /// 監視無効
            /// </summary>
            Disable = 1
        }
        /// <summary>
        /// Starts as an empty, non-null list. The setter replaces the whole list object, so a
        /// caller still holding the old reference will not see entries added to the new one.
        /// </summary>
        public List<ClsProjInfoDisplay> ProjDetailDispList
        {
            get { return _ProjDetailDispList; }
            set { _ProjDetailDispList = value; }
        }
        private List<ClsProjInfoDisplay> _ProjDetailDispList = new List<ClsProjInfoDisplay>();

        /// <summary>
        /// readonly file name
        /// </summary>
        private const string RESOURCE_STRING = "ClsBRIRORENDataControl.";
        /// <summary>
        /// Initialize places this relative path under CommonApplicationData.
        /// LORVOLIN_OLD_FOLDERNAME is its first segment, so the old data folder is the parent of
        /// the current one.
        /// </summary>
        private const string LORVOLIN_FOLDERNAME = "Lorvolin\\Advance Warning";
        private const string LORVOLIN_OLD_FOLDERNAME = "Lorvolin";
        /// <summary>
        /// These names are joined under _pjmcFolderPath in Initialize.
        /// SERVER_CONNECTINFO_FOLDERNAME is the exception: GetServerConnectFileInfo joins it
        /// directly under _lorvolinFolderPath.
        /// </summary>
        private const string PJMC_FOLDERNAME = "PJMC";
        private const string TEMP_FOLDERNAME = "Temp";
        private const string IMGDIST_FOLDERNAME = "ImgDist";
        private const string SIGNAGE_FOLDERNAME = "Signage";
        private const string FLATCONTENTS_FOLDERNAME = "FPContents";        
        private const string TELOP_FOLDERNAME = "Telop";
        private const string SERVER_CONNECTINFO_FOLDERNAME = "ConnectInfo";
        public readonly string[] LORVOLIN_MAKER_NAMES = { "Lorvolin", "SECO" };

        /// <summary>
        /// variable
        /// </summary>
        private BRIROREN.Data.ModelInfoManager  _modelInfoManager = new BRIROREN.Data.ModelInfoManager();
        /// <summary>
        /// Every manager added here receives _pjmcFolderPath through SetBrirorenXmlFolderPath in
        /// Initialize and is exposed through DataManagerList. The image distribution, power log,
        /// signage and the two folder-based content managers are never added, so that loop does not
        /// give them a folder.
        /// </summary>
        private List<BRIROREN.Data.BRIRORENDataManager> _dataManagerList = new List<BRIROREN.Data.BRIRORENDataManager>();
        /// <summary>
        /// Holds only _projectorInfoOldDataManager, which Initialize points at _pjmcOldFolderPath
        /// instead of the current folder.
        /// </summary>
        private List<BRIROREN.Data.BRIRORENDataManager> _dataManagerOldList = new List<BRIROREN.Data.BRIRORENDataManager>();
        private ProjectorInfoDataManager _projectorInfoDataManager      = null;
        private ScheduleDataManager _scheduleDataManager                = null;
        private ErrorInfoDataManager _errorInfoDataManager              = null;
        private KeyRelationDataManager _keyRelationDataManager          = null;
        private BrightnessRelationDataManager _brigtnessRelationDataManager = null;
        private ImageDistDataManager _imageDistDataManager              = null;
        private ElectricPowerLogDataManager _electricPowerLogDataManager = null;

        /// <summary>
        /// Built in Initialize from _signageDataFolderPath alone rather than from this object, and
        /// kept outside _dataManagerList.
        /// </summary>
        private SignageDataManager.SignageDataManager _signageDataManager = null;               // シグナージュデータ

        private FlatContentsListInfo _flatContentDataManager = null;                            // FPコンテンツ
        /// <summary>
        /// The FlatContentsListInfo above takes this object and joins _dataManagerList. This
        /// manager instead takes _flatContentsDataFolderPath in its constructor. The telop pair
        /// below is split the same way.
        /// </summary>
        private FlatContentsDataManager.FlatContentsDataManager _flatContentDataManagerList = null;	// FPコンテンツ

        private TelopListInfo _telopDataManager = null;                                         // テロップ情報
        private TelopDataManager.TelopDataManager _telopDataManagerList = null;					// テロップ情報

        private LogDataInfoManager _logDataInfoManager                  = null;
        private LightIDInfoManager _lightIDInfoManager                  = null;
        /// <summary>
        /// These three flag objects are created here with the instance. The public setters can
        /// replace them at any time, so a reader that cached an old reference keeps seeing the old
        /// flags.
        /// </summary>
        private ClsPJLinkExecuteFlags _PJLinkFlags = new ClsPJLinkExecuteFlags();
        private ClsHttpExecuteFlags _HttpFlags = new ClsHttpExecuteFlags();
        private ClsNTControlExecuteFlags _NTControlFlags = new ClsNTControlExecuteFlags();
        private DirectorySecurity _dirSec = new DirectorySecurity();
        private string _AESKeyInputData = string.Empty;
        private string _executeFolderPath = string.Empty;
        private string _lorvolinFolderPath = string.Empty;
        private string _pjmcFolderPath = string.Empty;
        private string _tempFolderPath = string.Empty;
        private string _imgDistFolderPath = string.Empty;
        private string _signageDataFolderPath = string.Empty;
        private string _flatContentsDataFolderPath = string.Empty;
        private string _telopFolderPath = string.Empty;
        private string _lorvolinOldFolderPath = string.Empty;
        private string _pjmcOldFolderPath = string.Empty;
        /// <summary>
        /// Created in Initialize alongside the current projector manager and read by
        /// ReadBRIRORENOldFile from the old folder.
        /// </summary>
        private ProjectorInfoDataManager _projectorInfoOldDataManager   = null;
        public BRIROREN.EnuErrorProjectorDetect _errorProjectorDetect;
        private int _schedulePJLinkButtonNo = 0;
        private string _schedulePJLinkButtonName = string.Empty;
        private bool _bShutdownReq                                      = false;
        private bool _bXMLSavingFlag = false;
        /// <summary>
        /// Set once in GetInstallApplicationInfo from whether a process with the service name is
        /// running at that moment. They are not re-checked later.
        /// </summary>
        private bool _validGeometryManagerService;
        private bool _validLicenseManagerService;
        #region static method
        /// <summary>
        /// Set while GetLicenseManagerInfo runs, so that a second call arriving during that time
        /// returns 1 immediately instead of clearing lists the first call is filling.
        /// </summary>
        private bool _bGetLicenseProccessingFlag;

        /// <summary>
        /// コンストラクタです。<br />
        /// </summary>
        /// <remarks></remarks>
        private ClsBRIRORENDataControl()
        {
            // DES暗号化、ComDll暗号化の鍵を取得
            MakeA(ref _DataA);
            // Both values are filled before Initialize runs. This order matters because Initialize
            // hands _DataA and _DataB to the model info manager as DesKey and DesIV before that
            // manager initializes.
            MakeB(ref _DataB);
        }

        /// <summary>
        /// インスタンス生成クラスです。<br />
        /// </summary>
        /// <returns>インスタンス（初期化失敗時はnull）</returns>
        /// <remarks></remarks>
        public static ClsBRIRORENDataControl GetInstance()
        {
            // Lazy creation: only the first call, or a call after a failed creation, builds an
            // instance. Once creation succeeds, every later call returns the same object without
            // re-reading any data.
            if (_myInstance == null)
            {
                _myInstance = new ClsBRIRORENDataControl();
                // The instance is stored before Initialize runs. If a manager created during
                // Initialize calls GetInstance, it gets this partly built object rather than
                // starting a second creation. If Initialize fails, the field is reset to null, so
                // the next GetInstance call runs the constructor and Initialize from scratch.
                if (!_myInstance.Initialize())
                {
                    _myInstance = null;
                }
            }

            // Callers must check for null: a failed Initialize, for example when the model info,
            // the power log or both the main and backup data files cannot be read, makes this
            // return null.
            return _myInstance;
        }

        #endregion// static method

        #region static variable
        /// <summary>
        /// Windows Installer call that enumerates registered component codes by zero-based index
        /// into the buffer. It returns 0 on success and 259 once the index passes the last
        /// component.
        /// </summary>
        [DllImport(MSI_DLL, EntryPoint = "MsiEnumComponents", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern uint MsiEnumComponents(
		uint iComponentIndex,
		StringBuilder lpComponentBuf);

		/// <summary>
		/// Writes the product code that owns the given component into the buffer. A nonzero return
		/// means the component was not resolved, which FindFromComponentId treats as not found.
		/// </summary>
		[DllImport(MSI_DLL, EntryPoint = "MsiGetProductCode", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern uint MsiGetProductCode(
		string szComponent,
		StringBuilder lpProductBuf);

		/// <summary>
		/// Returns the component's install state as an int and writes its path into the buffer.
		/// pcchBuf goes in as the buffer size in characters and comes back as the path length.
		/// </summary>
		[DllImport(MSI_DLL, EntryPoint = "MsiGetComponentPath", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern int MsiGetComponentPath(
		string szProduct,
		string szComponent,
		StringBuilder lpPathBuf,
		ref uint pcchBuf);
        #endregion// static variable

        /// <summary>
        /// インストール済みアプリケーションの実行ファイルパス
        /// </summary>
        private string _installedGeometryManagerProPath = string.Empty;
        /// <summary>
        /// Each of the three paths stays empty until GetInstallApplicationInfo finds a matching
        /// uninstall entry with a high enough version and a resolved install folder. The value is
        /// then that folder plus the matching executable name.
        /// </summary>
        private string _installedGeometryManagerPro2Path = string.Empty;
        private string _installedVideoWallManagerPath = string.Empty;
        #region プロパティ
        /// <summary>
        /// 機種情報
        /// </summary>
        public BRIROREN.Data.ModelInfoManager ModelInfo
        {
            get { return _modelInfoManager; }
        }

        /// <summary>
        /// データリストを取得します。<br />
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public List<BRIROREN.Data.BRIRORENDataManager> DataManagerList
        {
            // Returns the live list, so code that adds or removes entries changes the set of
            // managers used by anything that walks it later.
            get { return _dataManagerList; }
        }

        /// <summary>
        /// プロジェクタ情報保持クラスを取得します。<br />
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public BRIROREN.Data.ProjectorInfoDataManager ProjectorInfo
        {
            // Null only before Initialize has run. Because GetInstance hands out only fully
            // initialized instances, callers that obtain the object through it always see this
            // set.
            get { return _projectorInfoDataManager; }
        }

        /// <summary>
        /// スケジュールデータ情報保持クラスを返します。<br />
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public BRIROREN.Data.ScheduleDataManager Schedule
        {
            get { return _scheduleDataManager; }
        }

        /// <summary>
        /// エラー情報データ情報保持クラスを返します。<br />
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public BRIROREN.Data.ErrorInfoDataManager ErrorInfo
        {
            get { return _errorInfoDataManager; }
        }

        /// <summary>
        /// キー関連情報保持クラスを取得します。<br />
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public BRIROREN.Data.KeyRelationDataManager KeyRelation
        {
            get { return _keyRelationDataManager; }
        }

        public BRIROREN.Data.BrightnessRelationDataManager BrightnessRelation
        {
            // Backed by _brigtnessRelationDataManager, which Initialize creates and adds to
            // _dataManagerList right after the key relation manager.
            get { return _brigtnessRelationDataManager; }
        }
        /// <summary>
        /// 画像投影保存情報
        /// </summary>
        public BRIROREN.Data.ImageDistDataManager ImageDist
        {
            // This manager is created in Initialize but never added to _dataManagerList, so the
            // folder-path loop there does not reach it.
            get { return _imageDistDataManager; }
        }

        /// <summary>
        /// 消費電力量デウー情報保持クラスを返します。<br />
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public BRIROREN.Data.ElectricPowerLogDataManager ElectricPowerLog
        {
            // Kept outside _dataManagerList. Initialize gives it _pjmcFolderPath and runs its own
            // Initialize separately, and a failure there makes GetInstance return null.
            get { return _electricPowerLogDataManager; }
        }


        /// <summary>
        /// シグナージュ情報保持クラスを返します。<br />
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public SignageDataManager.SignageDataManager Signage
        {
            // Constructed with _signageDataFolderPath only. Initialize does not create that
            // folder, so the manager sees whatever already exists on disk.
            get { return _signageDataManager; }
        }

        /// <summary>
        /// PJLink実行判定情報
        /// </summary>
        public ClsPJLinkExecuteFlags PJLinkFlags
        {
            get { return _PJLinkFlags; }
            // Replacing the object swaps every PJLink flag at once. The NTControl and Http setters
            // below behave the same way.
            set { _PJLinkFlags = value; }
        }

        /// <summary>
        /// Http通信実行判定情報
        /// </summary>
        public ClsHttpExecuteFlags HttpFlags
        {
            get { return _HttpFlags; }
            set { _HttpFlags = value; }
        }

        /// <summary>
        /// ネットワークコントロール実行判定情報
        /// </summary>
        public ClsNTControlExecuteFlags NTControlFlags
        {
            get { return _NTControlFlags; }
            set { _NTControlFlags = value; }
        }


        /// <summary>
        /// FPコンテンツ情報保持クラスを取得する
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public BRIROREN.Data.FlatContentsListInfo FPContentsInfo
        {
            // List-info object that takes this instance and is in _dataManagerList. Initialize
            // fills it with MakeContentsListInfo and then MakeDeviceListInfo.
            get { return _flatContentDataManager; }
        }

        /// <summary>
        /// FPコンテンツ情報保持クラスを取得する
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public FlatContentsDataManager.FlatContentsDataManager FPContents
        {
            // Folder-based content manager built from _flatContentsDataFolderPath. It is separate
            // from the list-info object returned by FPContentsInfo.
            get { return _flatContentDataManagerList; }
        }

        public BRIROREN.Data.TelopListInfo FPTelopInfo
        {
            // Telop list-info object, built and filled the same way as FPContentsInfo, including
            // MakeContentsListInfo and then MakeDeviceListInfo during Initialize.
            get { return _telopDataManager; }
        }

        public TelopDataManager.TelopDataManager TelopContents
        {
            get { return _telopDataManagerList; }
        }

        /// <summary>
        /// ログ情報保持クラスを返します。<br />
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public BRIROREN.Data.LogDataInfoManager LogDataInfo
        {
            get { return _logDataInfoManager; }
        }
        public BRIROREN.Data.LightIDInfoManager LightIDInfo
        {
            get { return _lightIDInfoManager; }
        }
        /// <summary>
        /// Folder that holds the running executable. Initialize uses it as the source of the Xml
        /// template folder and as the model info source directory.
        /// </summary>
        public string ExecuteFolderPath
        {
            get { return _executeFolderPath; }
        }
        /// <summary>
        /// CommonApplicationData joined with LORVOLIN_FOLDERNAME. The remote and activation marker
        /// files and the ConnectInfo folder are looked up here.
        /// </summary>
        public string LorvolinFolderPath
        {
            get { return _lorvolinFolderPath; }
        }
        public string PjmcFolderPath
        {
            get { return _pjmcFolderPath; }
        }
        public string TempFolderPath
        {
            // Only _pjmcFolderPath and _imgDistFolderPath are created in Initialize. This Temp
            // folder and the other sub-folders may not exist when read.
            get { return _tempFolderPath; }
        }
        public string ImgDistFolderPath
        {
            get { return _imgDistFolderPath; }
        }
        /// <summary>
        /// FPコンテンツ情報フォルダパス取得
        /// </summary>
        public string FPContentFolderPath
        {
            get { return _flatContentsDataFolderPath; }
        }



        public string TelopFolderPath
        {
            get { return _telopFolderPath; }
        }

        /// <summary>
        /// シグナージュ情報フォルダパス取得
        /// </summary>
        public string SignageDataFolderPath
        {
            get { return _signageDataFolderPath; }
        }


        /// <summary>
        /// Removes the ErrorInfoData backup folder under _pjmcFolderPath. It first deletes every
        /// file directly inside it and then the folder itself. If the folder is absent, the method
        /// does nothing.
        /// </summary>
        public void ClearBackupSystemHistory()
        {
            // string.Format with no arguments returns the literal unchanged, so the folder name is
            // always "ErrorInfoData".
            string errorInfoFolderName = string.Format("ErrorInfoData");
            string errorInfoBackupFolderName = Path.Combine(_pjmcFolderPath, errorInfoFolderName);
            if (Directory.Exists(errorInfoBackupFolderName))
            {
                string[] files = Directory.GetFiles(errorInfoBackupFolderName);
                foreach (string dirname in files)
                {
                    // Resets attributes to Normal first because File.Delete throws on a read-only
                    // file.
                    System.IO.File.SetAttributes(dirname, System.IO.FileAttributes.Normal);
                    File.Delete(dirname);
                }
                // Non-recursive Directory.Delete throws if any subfolder remains, since only
                // top-level files were removed. Nothing in this method catches that exception.
                Directory.Delete(errorInfoBackupFolderName);
            }
        }
        #endregion // プロパティ

        #region Method

        #region public method
        /// <summary>
        /// Returns the executable path found by GetInstallApplicationInfo, or an empty string when
        /// no qualifying install was found. The Pro2 and video wall variants below work the same
        /// way.
        /// </summary>
        public string IsInstalledGeometryManagerPro()
        {
            return _installedGeometryManagerProPath;
        }

        public string IsInstalledGeometryManagerPro2()
        {
            return _installedGeometryManagerPro2Path;
        }

        public string IsInstalledVideoWallManager()
        {
            return _installedVideoWallManagerPath;
        }

        /// <summary>
        /// Reports the process snapshot taken during Initialize, not a live check.
        /// </summary>
        public bool IsGeometryManagerProService()
        {
            return _validGeometryManagerService;
        }

        public bool IsLicenseManagerService()
        {
            return _validLicenseManagerService;
        }

        /// <summary>
        /// インストール済みのアプリケーション名とパスを格納します。<br />
        /// </summary>
        /// <remarks></remarks>
        private void GetInstallApplicationInfo()
        {
            // Reset to empty for every uninstall entry inside the loop, so an unresolved entry
            // cannot reuse a folder found for the previous one.
            string installComponentPath = string.Empty;

            // GetProcessesByName matches the process name without its .exe extension. A single
            // running process is enough to set the flag.
            if (Process.GetProcessesByName(_geometryManaperProServiceName).Length > 0)
            {
                _validGeometryManagerService = true;
            }
            else
            {
                _validGeometryManagerService = false;
            }

            if (Process.GetProcessesByName(_licenseManaperServiceName).Length > 0)
            {
                _validLicenseManagerService = true;
            }
            else
            {
                _validLicenseManagerService = false;
            }

            // Walks the uninstall entries from GetUninstallList. Each entry is first mapped to a
            // product name and a component code, then resolved to an install folder, then checked
            // against that product's minimum version.
            foreach (AppliInfo appInfo in GetUninstallList())
            {
                string targetAppliName = string.Empty;
                string targetComponentId = string.Empty;
                installComponentPath = string.Empty;

                /* アプリケーション名チェック */
                if (appInfo.name.IndexOf(_geometryManagerProductName) >= 0 && appInfo.name.IndexOf(_geometryManager2AutoScreenProductName) < 0)
                {
                    targetAppliName = _geometryManagerProductName;
                    targetComponentId = _geometryManagerComponentId;
                }
                else if ((appInfo.name.IndexOf(_geometryManagerRMIAProductName) >= 0 &&
                        appInfo.name.IndexOf(_geometryManager2AutoScreenProductName) >= 0 ) ||
                    appInfo.name.IndexOf(_geometryManagerRMIAProductName) >= 0 )
                {
                    targetAppliName = _geometryManager2ProductName;
                    targetComponentId = _geometryManager2ComponentId;
                }
                else if (appInfo.name.IndexOf(_videoWallManagerProductName) >= 0)
                {
                    targetAppliName = _videoWallManagerProductName;
                    targetComponentId = _videoWallManagerComponentId;
                }
                else
                {
                    continue;
                }


                /* インストールパスチェック */
                if (targetComponentId != string.Empty)
                {
                    // FindFromComponentId returns the full path of the component's key file or
                    // folder, or null. The path is used only if the product name appears somewhere
                    // in it.
                    string componentPath = FindFromComponentId(targetComponentId);
                    if (componentPath != null && componentPath.IndexOf(targetAppliName) >= 0)
                    {
                        // The path is cut right after the first occurrence of the product name.
                        // For example, D:\Apps\Video Wall Manager\bin\x.dll becomes D:\Apps\Video
                        // Wall Manager, which then gets the executable name appended.
                        int installPath = componentPath.IndexOf(targetAppliName) + targetAppliName.Length;
                        installComponentPath = componentPath.Substring(0, installPath);
                    }
                }
                // 上記の条件で見つからない場合の処理
                // 本来は必要ないものですが、PJMC、Geometry Manager、Video Wall Manager、License Managerの共存を可能と
                // するために追加
                else
                {
                    StringBuilder retvalBuffer = new StringBuilder(64);
                    for (int i = 0; MsiEnumComponents(
                        (uint)i, retvalBuffer) != (uint)259/*No more data*/; i++)
                    {
                        string componentPath = FindFromComponentId(retvalBuffer.ToString());
                        if (componentPath != null && componentPath.IndexOf(targetAppliName) >= 0)
                        {
                            int installPath = componentPath.IndexOf(targetAppliName) + targetAppliName.Length;
                            installComponentPath = componentPath.Substring(0, installPath);
                            break;
                        }
                    }
                }


                /* バージョンチェック */
                if (targetAppliName == _geometryManagerProductName)
                {
                    Version version = new Version(_geometryVersionRef);
                    // appInfo.version must be a string System.Version can parse. For example,
                    // "6.1.2" compared with the reference "6.0.0" passes the minimum check.
                    Version retVersion = new Version(appInfo.version);
                    if (_installedGeometryManagerProPath == string.Empty)
                    {
                        // Both conditions are required: version at least the reference and a
                        // resolved install folder. Otherwise the field stays empty and a later
                        // entry for the same product can still fill it.
                        if (version <= retVersion && installComponentPath != string.Empty)
                        {
                            _installedGeometryManagerProPath = installComponentPath + _geometryManagerExeName;
                        }
                        else
                        {
                            _installedGeometryManagerProPath = string.Empty;
                        }
                    }
                }
                else if (targetAppliName == _geometryManager2ProductName)
                {
                    Version version = new Version(_geometry2VersionRef);
                    Version retVersion = new Version(appInfo.version);
                    if (_installedGeometryManagerPro2Path == string.Empty)
                    {
                        if (version <= retVersion && installComponentPath != string.Empty)
                        {
                            _installedGeometryManagerPro2Path = installComponentPath + _geometryManager2ExeName;
                        }
                        else
                        {
                            _installedGeometryManagerPro2Path = string.Empty;
                        }
                    }
                }
                else if (targetAppliName == _videoWallManagerProductName)
                {
                    // Version compares each part as an integer. A reported "1.9" therefore fails
                    // against the reference "1.13", because 9 is less than 13, while "1.13.2"
                    // passes.
                    Version version = new Version(_videoWallVersionRef);
                    Version retVersion = new Version(appInfo.version);
                    if (_installedVideoWallManagerPath == string.Empty)
                    {
                        if (version <= retVersion && installComponentPath != string.Empty)
                        {
                            _installedVideoWallManagerPath = installComponentPath + _videoWallManagerExeName;
                        }
                        else
                        {
                            _installedVideoWallManagerPath = string.Empty;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resolves a component code to its installed path in two MSI calls: first the owning
        /// product code, then the path for that product and component. It returns null when either
        /// step fails.
        /// </summary>
        public static string FindFromComponentId(string component)
        {
            StringBuilder retvalBuffer = new StringBuilder(64);
            // A nonzero result means no owning product was found, so the component cannot be
            // resolved and null is returned before any path lookup.
            if (MsiGetProductCode(component, retvalBuffer) != 0)

                return null;

            // StringBuilder capacity and pcchBuf both count characters here, so the starting
            // buffer holds 2048 characters.
            uint pathBufferSize = 2048;  // 2048-byte buffer

            // Loop until we exit the function or we break out, to insure
            // that the buffer is large enough.

            while (true)
            {
                // Reset on every pass because MsiGetComponentPath overwrites it with the path
                // length it reports.
                uint ret_size = pathBufferSize;
                StringBuilder retvalBuffer2 = new
                   StringBuilder((int)pathBufferSize);
                int retval = MsiGetComponentPath
                    (retvalBuffer.ToString(), component, retvalBuffer2, ref ret_size);
                if (retval <= 0)
                    // Zero or negative means we can't find the component, so return
                    // null.
                    return null;
                else if (ret_size < pathBufferSize)
                    // Component install path found in buffer.
                    return retvalBuffer2.ToString();
                else
                    // The path wasn't large enough. Loop and try again.
                    pathBufferSize = pathBufferSize * 2;
            }
        }

        // 0.0.1.1開発前対応 START
        // 遠隔・活性化検知機能
        private bool _bRemoteMainteFlag;
        /// <summary>
        /// Both marker files are looked up directly in _lorvolinFolderPath. Only whether they exist
        /// matters; their contents are never read.
        /// </summary>
        private const string _remotoMainteFile = "RM.ews";
        private const string _activeEWSFile = "Active.ews";
        private bool _bActiveEWSFlag;
        // 0.0.1.1開発前対応 END
        private int _typeID;
        /// <summary>
        /// 遠隔ファイル存在チェック<br />
        /// </summary>
        /// <remarks></remarks>
        private void GetRemoteMainteFlagCheck()
        {
            // Gives the first value of _bRemoteMainteFlag during Initialize. GetLicenseManagerInfo
            // runs next and overwrites it whenever the license manager returns at least one status
            // entry.
            if (File.Exists(System.IO.Path.Combine(_lorvolinFolderPath, _remotoMainteFile)))
            {
                _bRemoteMainteFlag = true;
                return;
            }
            _bRemoteMainteFlag = false;
        }

        /// <summary>
        /// 活性化ファイル存在チェック<br />
        /// </summary>
        /// <remarks></remarks>
        private void GetActiveEWSFlagCheck()
        {
            // Only the file's existence sets the flag. It is checked once, at the end of
            // Initialize.
            if (File.Exists(System.IO.Path.Combine(_lorvolinFolderPath, _activeEWSFile)))
            {
                _bActiveEWSFlag = true;
                return;
            }
            _bActiveEWSFlag = false;
        }

        /// <summary>リモートメンテ対応接続可否情報フラグを取得</summary>
        public bool IsRemoteMaintenance
        {
            get
            {
                // Returns the last value set by the marker-file check or by a license refresh,
                // whichever ran last.
                return _bRemoteMainteFlag;
            }
        }

        // 0.0.1.1開発前対応 START
        /// <summary>活性化対応情報フラグを取得</summary>
        public bool IsActiveEWS
        {
            get
            {
                return _bActiveEWSFlag;
            }
        }
        // 0.0.1.1開発前対応 END
        /// <summary>
        /// License Manager情報
        /// </summary>
         private LicenseManagerWrapper _licenseManagerWrapper = new LicenseManagerWrapper();
        /// <summary>
        /// These lists are created once and then cleared and refilled in place by the two license
        /// methods. Anyone holding a reference sees each refresh as it happens.
        /// </summary>
        private List<LicenseType> _lstLicenseType             = new List<LicenseType>();
        private List<LicenseStatusInfo> _lstLicenseStatusInfo = new List<LicenseStatusInfo>();
        private List<LicenseType> _lstLicenseOtherType        = new List<LicenseType>();
        private List<LicenseStatusInfo> _lstLicenseOtherStatusInfo = new List<LicenseStatusInfo>();
        /// <summary>
        /// Holds at most one location entry, taken from the SWA750 part of the other-license
        /// response.
        /// </summary>
        private List<RMLocationInfo> _lstLocationInfo         = new List<RMLocationInfo>();

        /// <summary>
        /// ライセンスマネージャからライセンス情報を取得します。
        /// </summary>
        /// <returns>1:取得成功（または取得処理中）  0:遠隔メンテナンスライセンス無効  -1:取得不可</returns>
        private int GetLicenseManagerInfo()
        {
            // A call made while a query is in progress returns 1 and changes nothing, so callers
            // cannot tell it apart from a completed successful query.
            if (this._bGetLicenseProccessingFlag)
            {
                return 1;
            }
            this._bGetLicenseProccessingFlag = true;

            int returnValue = -1;
            // Cleared up front, so a failed or not-found query leaves both lists empty. In that
            // case the remote flag keeps its earlier value, because the decision below only runs
            // when status entries exist.
            this._lstLicenseType.Clear();
            this._lstLicenseStatusInfo.Clear();
            
            try
            {
                List<string> list = new List<string>() 
                { 
                    "Version", //バージョン情報を取得：API追加対応
                    "License",
                    "RequestCode",
                };

                // Builds a JSON array of the requested keys by hand. With the three keys below the
                // request becomes ["Version","License","RequestCode"], which is 36 characters
                // passed along with the string.
                string temp = "[\"";
                for (int i = 0; i < list.Count; i++)
                {
                    if (i > 0)
                    {
                        temp += ",\"";
                    }
                    temp += list[i];
                    temp += "\"";
                }
                temp += "]";

                // Asks the wrapper for the reply length first and adds one character of room
                // before allocating the buffer for the real call.
                int length = this._licenseManagerWrapper.getLicenseInfoLength(temp, temp.Length) + 1;
                StringBuilder licInfoBuffer = new StringBuilder(length);

                // Empties the buffer while keeping the capacity allocated from the length query.
                licInfoBuffer.Length = 0;
                licInfoBuffer.Clear();

                // A status of 0 means the reply was written to licInfoBuffer. Any other status
                // except NotFound leaves returnValue at -1 and both lists empty.
                int status = this._licenseManagerWrapper.getLicenseInfo(temp, temp.Length, licInfoBuffer, length);
                if (status == 0)
                {
                    // ライセンスデータ（Version、ライセンス、リクエストコード）を取得した場合は、ライセンス情報を取得できたと判定する。
                    returnValue = 1;

                    this._lstLicenseStatusInfo.Clear();

                    // The reply is read as UTF-8 JSON into LicenseData with
                    // DataContractJsonSerializer. If the result is null, returnValue stays 1 with
                    // no entries.
                    using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(licInfoBuffer.ToString())))
                    {
                        var serializer = new DataContractJsonSerializer(typeof(LicenseData));
                        var data = serializer.ReadObject(ms) as LicenseData;
                        if (data != null)
                        {
                            string reqCode = data.RequestCode;
                            this._lstLicenseType.Clear();

                            // Reads the License object's LicenseInfo0 and then LicenseInfo1 by
                            // reflection. It stops at the first property that is missing or holds
                            // no LicenseSettingInfo, so zero, one or two types are recorded.
                            for (int i = 0; i < 2; i++)
                            {
                                PropertyInfo info = typeof(RMLicense).GetProperty("LicenseInfo" + i);
                                if (info == null)
                                {
                                    break;
                                }

                                LicenseSettingInfo settingInfo = info.GetValue(data.License) as LicenseSettingInfo;
                                if (settingInfo == null)
                                {
                                    break;
                                }

                                // The type id is the LicenseInfoN index, so the first setting
                                // always gets id 0. The remote-maintenance check below relies on
                                // that.
                                LicenseType type = new LicenseType(i, settingInfo.TypeName);
                                this._lstLicenseType.Add(type);

                                // Only the setting whose index equals _typeID gets a status
                                // record, so _lstLicenseStatusInfo holds at most one entry.
                                if (i == this._typeID)
                                {
                                    LicenseStatusInfo info2 = new LicenseStatusInfo
                                    {
                                        LicenseType = type,
                                        Status = settingInfo.Status == (int)Data.GMPLicenseStatus.Active ? LicenseStatus.Active
                                                                                               : settingInfo.Status == (int)Data.GMPLicenseStatus.Stopping ? LicenseStatus.Stopping
                                                                                               : settingInfo.Status == (int)Data.GMPLicenseStatus.PreUse ? LicenseStatus.PreUse
                                                                                               : LicenseStatus.None,
                                        StartDate = DateTime.ParseExact(settingInfo.StartDate, "yyyyMMddHHmmss", null),
                                        EndDate = DateTime.ParseExact(settingInfo.EndDate, "yyyyMMddHHmmss", null),
                                    };

                                    this._lstLicenseStatusInfo.Add(info2);
                                }
                            }
                        }

                    }
                }
                else if (status == (int) Maintenance.RMLicenseStatus.NotFound)//258)
                {
                    returnValue = -1;
                    this._lstLicenseType.Clear();
                    this._lstLicenseStatusInfo.Clear();
                }
            }
            catch
            {
            }


            // 取得したライセンスが遠隔メンテナンス機能で、かつ、有効な場合のみ遠隔メンテナンス機能を有効とする。

            try
            {
                    // Runs even after the first block failed, but acts only when a status entry
                    // exists. With an empty list neither the flag nor returnValue changes here.
                    if (this._lstLicenseStatusInfo.Count > 0)
                {
                    // An entry with id 0, from LicenseInfo0, turns remote maintenance on when its
                    // status is Active or PreUse. Stopping or None turns it off and returns 0. An
                    // entry with any other id also turns it off with 0.
                    if (this._lstLicenseStatusInfo[0].LicenseType.Id == 0)
                    {
                        if (this._lstLicenseStatusInfo[0].Status == LicenseStatus.Active || this._lstLicenseStatusInfo[0].Status == LicenseStatus.PreUse)
                        {
                            this._bRemoteMainteFlag = true;
                        }
                        else
                        {
                            this._bRemoteMainteFlag = false;
                            returnValue = 0; //Expierd
                        }
                        
                    }
                    else
                    {
                        // ライセンスに遠隔メンテナンス機能が含まれない場合は無効と判断する。
                        this._bRemoteMainteFlag = false;
                        returnValue = 0;
                    }
                }
            }
            catch
            {
            }

            // Reached on every path through this method because both try blocks catch everything,
            // so the processing flag is always released.
            this._bGetLicenseProccessingFlag = false;
            return returnValue;
        }

        /// <summary>
        /// ライセンスマネージャからPro2以外のライセンス情報を取得する
        /// </summary>
        /// <returns>0:ライセンス倉庫情報あり 1:成功 -1:取得不可</returns>
        private int GetLicenseManagerOtherInfo()
        {
            // Fills the other-type, other-status and location lists from a second license query.
            // The return value is -1 when nothing was obtained, 1 when the reply was read, and 0
            // when it included warehouse entries.
            int returnValue = -1;
            this._lstLicenseOtherType.Clear();
            this._lstLicenseOtherStatusInfo.Clear();
            this._lstLocationInfo.Clear();
            
            try
            {
                // Serialized the same way as in GetLicenseManagerInfo, giving
                // ["LicenseWarehouse","SWA750"].
                List<string> list = new List<string>() 
                { 
                    "LicenseWarehouse",
                    "SWA750"
                };

                string temp = "[\"";
                for (int i = 0; i < list.Count; i++)
                {
                    if (i > 0)
                    {
                        temp += ",\"";
                    }
                    temp += list[i];
                    temp += "\"";
                }
                temp += "]";

                int length = this._licenseManagerWrapper.getLicenseInfoLength(temp, temp.Length) + 1;
                StringBuilder licInfoBuffer = new StringBuilder(length);

                licInfoBuffer.Length = 0;
                licInfoBuffer.Clear();

                int status = this._licenseManagerWrapper.getLicenseInfo(temp, temp.Length, licInfoBuffer, length);
                if (status == 0)
                {
                    // Set to 1 once the reply arrives. It is lowered to 0 below whenever the reply
                    // contains a LicenseWarehouse section.
                    returnValue = 1;

                    this._lstLicenseOtherStatusInfo.Clear();

                    using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(licInfoBuffer.ToString())))
                    {
                        var serializer = new DataContractJsonSerializer(typeof(LicenseOtherData));
                        var data = serializer.ReadObject(ms) as LicenseOtherData;
                            if (data != null)
                            {
                                this._lstLicenseOtherType.Clear();

                                // The reflection lookup on RMLicense only decides whether the loop
                                // continues. The entries themselves come from
                                // data.LicenseWarehouse.LicenseInfo0, and each one is tagged with
                                // the outer index i.
                                for (int i = 0; i < 2; i++)
                                {
                                    PropertyInfo info = typeof(RMLicense).GetProperty("LicenseInfo" + i);
                                    if (info == null)
                                    {
                                        break;
                                    }

                                    if(data.LicenseWarehouse != null)
                                    {
                                        // Walks the warehouse list in order and stops at the first
                                        // null entry. Entries after a null are not read.
                                        for (int j = 0; j < data.LicenseWarehouse.LicenseInfo0.Count; j++)
                                        {
                                        LicenseSettingInfo settingInfo =  data.LicenseWarehouse.LicenseInfo0[j];
                                        if (settingInfo == null)
                                        {
                                            break;
                                        }

                                        LicenseType type = new LicenseType(i, settingInfo.TypeName);
                                        this._lstLicenseOtherType.Add(type);

                                        // As in GetLicenseManagerInfo, a status record is added
                                        // only while the outer index equals _typeID.
                                        if (i == this._typeID)
                                        {
                                            LicenseStatusInfo info2 = new LicenseStatusInfo
                                            {
                                                LicenseType = type,
                                                Status = settingInfo.Status == (int)Data.GMPLicenseStatus.Active ? LicenseStatus.Active
                                                                                                       : settingInfo.Status == (int)Data.GMPLicenseStatus.Stopping ? LicenseStatus.Stopping
                                                                                                       : settingInfo.Status == (int)Data.GMPLicenseStatus.PreUse ? LicenseStatus.PreUse
                                                                                                       : LicenseStatus.None,
                                                StartDate = DateTime.ParseExact(settingInfo.StartDate, "yyyyMMddHHmmss", null),
                                                EndDate = DateTime.ParseExact(settingInfo.EndDate, "yyyyMMddHHmmss", null),
                                            };

                                            this._lstLicenseOtherStatusInfo.Add(info2);
                                        }
                                    }

                                        returnValue = 0;
                                    }

                                    // Without an SWA750 section the loop ends here, after the
                                    // warehouse entries for this pass have already been stored.
                                    var info3 = data.SWA750;
                                    if (info3 == null)
                                    {
                                        break;
                                    }

                                    //無通信ライセンス追加対応-S
                                    RMLocationInfo locationInfo = new RMLocationInfo()
                                                                                                    {
                                                                                                        LocationID = info3.LocationID,
                                                                                                        UserName = info3.UserName,
                                                                                                        Password = info3.Password
                                                                                                    };


                                    // A LocationID equal to the string form of Guid.Empty clears
                                    // the location list instead of adding a record.
                                    if (locationInfo.LocationID != Guid.Empty.ToString())
                                    {
                                        this._lstLocationInfo.Add(locationInfo);
                                    }
                                    else
                                    {
                                        this._lstLocationInfo.Clear();
                                    }



                                }
                            }
                    }
                }
                else if (status == (int)Maintenance.RMLicenseStatus.NotFound/*キーなし */)//258)
                {
                    returnValue = -1;
                    this._lstLicenseOtherType.Clear();
                    this._lstLicenseOtherStatusInfo.Clear();
                    this._lstLocationInfo.Clear();
                }
            }
            catch
            {
            }

            // Exceptions are swallowed, so a parse failure partway through returns whatever
            // returnValue held at that point, with the lists partly filled.
            return returnValue;
        }
        #endregion

        #region private method

        /// <summary>
        /// 初期化処理です。<br />
        /// </summary>
        /// <returns>成功失敗（True:成功、False:失敗）</returns>
        /// <remarks></remarks>
        private bool Initialize()
        {
            // 言語
            ClsBRIRORENMisc.GetActiveLanguage();
            // フォルダパス
            //フォルダ構成変更
            //元々exeファイルと同階層に存在したフォルダが各ユーザーのapplication dataの配下に移動されているので、
            //フォルダ構成の変更を一時的に修正
            _executeFolderPath = Path.GetDirectoryName(Application.ExecutablePath);
            // Shared data lives under CommonApplicationData, not beside the executable. The old
            // Lorvolin paths are kept only so older stored data can still be read.
            _lorvolinFolderPath = Path.Combine(System.Environment.GetFolderPath(
                                Environment.SpecialFolder.CommonApplicationData), LORVOLIN_FOLDERNAME);
            // The old paths are set before any manager is built because
            // _projectorInfoOldDataManager is pointed at _pjmcOldFolderPath a few steps later.
            _lorvolinOldFolderPath = Path.Combine(System.Environment.GetFolderPath(
                                Environment.SpecialFolder.CommonApplicationData), LORVOLIN_OLD_FOLDERNAME);
            // Every data sub-folder hangs off this one. For example, with common data at
            // C:\ProgramData the result is C:\ProgramData\Lorvolin\Advance Warning\PJMC, and Temp,
            // ImgDist and the rest sit beneath it.
            _pjmcFolderPath = Path.Combine(_lorvolinFolderPath, PJMC_FOLDERNAME);
            _pjmcOldFolderPath = Path.Combine(_lorvolinOldFolderPath, PJMC_FOLDERNAME);
            _tempFolderPath = Path.Combine(_pjmcFolderPath, TEMP_FOLDERNAME);
            _imgDistFolderPath = Path.Combine(_pjmcFolderPath, IMGDIST_FOLDERNAME);
            _signageDataFolderPath = Path.Combine(_pjmcFolderPath, SIGNAGE_FOLDERNAME);
            _flatContentsDataFolderPath = Path.Combine(_pjmcFolderPath, FLATCONTENTS_FOLDERNAME);
            _telopFolderPath = Path.Combine(_pjmcFolderPath, TELOP_FOLDERNAME);

            // プロジェクタ情報取得クラスのメモリ確保
            _projectorInfoDataManager = new ProjectorInfoDataManager(this);
            // The order of adds sets the order in which later code that walks _dataManagerList
            // visits the managers. The projector manager comes first.
            _dataManagerList.Add(_projectorInfoDataManager);

            // プロジェクタ情報取得クラスのメモリ確保
            _projectorInfoOldDataManager = new ProjectorInfoDataManager(this);
            _dataManagerOldList.Add(_projectorInfoOldDataManager);

            // スケジュール情報取得クラスのメモリ確保
            _scheduleDataManager = new ScheduleDataManager(this);
            _dataManagerList.Add(_scheduleDataManager);

            // エラー情報取得クラスのメモリ確保
            _errorInfoDataManager = new ErrorInfoDataManager(this);
            _dataManagerList.Add(_errorInfoDataManager);

            // キー情報取得クラスのメモリ確保
            _keyRelationDataManager = new KeyRelationDataManager(this);
            _dataManagerList.Add(_keyRelationDataManager);

            // Brightnessキー情報取得クラスのメモリ確保
            _brigtnessRelationDataManager = new BrightnessRelationDataManager(this);
            _dataManagerList.Add(_brigtnessRelationDataManager);

            // Created but not added to _dataManagerList, so it gets no folder path from the loop
            // below.
            _imageDistDataManager = new ImageDistDataManager(this);

            // 消費電力情報取得クラスのメモリ確保
            _electricPowerLogDataManager = new ElectricPowerLogDataManager(this);

            // シグナージュ画像取得クラスのメモリ確保
            _signageDataManager = new SignageDataManager.SignageDataManager(this._signageDataFolderPath);

            // FPコンテンツ画像取得クラスのメモリ確保
            _flatContentDataManagerList = new FlatContentsDataManager.FlatContentsDataManager(this._flatContentsDataFolderPath);
            // The content manager must exist first because it is built from the folder path, while
            // this list-info object is built from this instance and joins the list.
            _flatContentDataManager = new FlatContentsListInfo(this);
            _dataManagerList.Add(_flatContentDataManager);

            // ログ情報取得クラスのメモリ確保
            _logDataInfoManager = new LogDataInfoManager(this);
            _dataManagerList.Add(_logDataInfoManager);

            // LightIDモデル対応 send_id15 start
            // 投影状態取得クラスのメモリ確保
            _lightIDInfoManager = new LightIDInfoManager(this);
            _dataManagerList.Add(_lightIDInfoManager);
            // LightIDモデル対応 send_id15 End

            // テロップ情報取得クラスのメモリ確保
            _telopDataManagerList = new TelopDataManager.TelopDataManager(this._telopFolderPath);
            _telopDataManager = new TelopListInfo(this);
            _dataManagerList.Add(_telopDataManager);


            // PCT情報を保持しているクラスに、AdAppData保存フォルダパスを設定する
            foreach (BRIROREN.Data.BRIRORENDataManager dataMng in _dataManagerList)
            {
                // This must run after all the adds above, because any manager added later would
                // miss its folder path.
                dataMng.SetBrirorenXmlFolderPath(this._pjmcFolderPath);
            }

            // PCT情報を保持しているクラスに、旧AdAppData保存フォルダパスを設定する
            foreach (BRIROREN.Data.BRIRORENDataManager dataMng in _dataManagerOldList)
            {
                dataMng.SetBrirorenXmlFolderPath(this._pjmcOldFolderPath);
            }

            // 初回起動：データフォルダ（と画像配信フォルダ）を作り、ないデータファイルを実行フォルダのXmlからコピーする
            Directory.CreateDirectory(this._pjmcFolderPath);
            Directory.CreateDirectory(this._imgDistFolderPath);
            MakeBRIRORENXmlEnviroment(Path.Combine(this._executeFolderPath, "Xml"));

            // PCT機種情報保持クラスの設定
            this._modelInfoManager.DistinationDirectoryPath = this._pjmcFolderPath;
            this._modelInfoManager.SourceDirectoryPath = this._executeFolderPath;
            this._modelInfoManager.DesKey = _DataA;
            this._modelInfoManager.DesIV = _DataB;
            // Model info must initialize before the BRIROREN files are read. A failure here aborts the
            // whole singleton creation.
            if (!this._modelInfoManager.Initialize())
            {
                return false;
            }

            // Set separately because this manager is not in _dataManagerList. Its Initialize
            // failing aborts creation just like the model info step.
            this._electricPowerLogDataManager.SetBrirorenXmlFolderPath(this._pjmcFolderPath);
            if (!this._electricPowerLogDataManager.Initialize())
            {
                return false;
            }

            // xmlファイル読み込み処理
            if (!ReadBRIRORENFile())
            {
                // バックアップファイル読み込み処理
                if (ReadBackupBRIRORENFile())
                {
                    ClsBRIRORENMisc.ShowMessage("Msg.ClsBRIRORENDataControl.BackupXmlData",
                        "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    return false;
                }
            }

            // Its result is ignored, so missing or unreadable old data never stops startup.
            ReadBRIRORENOldFile();

            // デバイス情報保持ファイル存在チェック
            if (CheckDeviceFile() < 0)
            {
                return false;
            }

            // EWSサーバー設定情報をクラスで保持
            ClsAppConfig.EWSServerSetting = true;
            ClsAppConfig.SaveConfig();

            //デバイス設定-カメラ情報取得関数
            CheckCameraDevice();

            //EWS対応機器情報の格納
            CheckEWSSupport();

            // アプリケーション情報とプロジェクタ情報のみは、Initialize時に読み込みする。それ以外の情報はFormShowイベントで読み込みする。
            // アプリケーション情報更新
            // 情報取得
            _projectorInfoDataManager.UpdateApplicationInfomation();
            // These reads run in a fixed order on the projector manager, after the files were
            // loaded above. They include the projector, group, keyword and brightness lists, then
            // the server, command, history and service information.
            _projectorInfoDataManager.GetProjectorList();
            _projectorInfoDataManager.GetGroupList();
            _projectorInfoDataManager.GetKeywordList();
            _projectorInfoDataManager.GetBrightnessControlList();
            _projectorInfoDataManager.GetEWSServerInfo();
            _projectorInfoDataManager.GetCommandFuncInfo();
            // コマンド履歴MMF
            _projectorInfoDataManager.GetCommandHistoryInfo();
            _projectorInfoDataManager.GetGMPServiceInfo();
            // エラー履歴管理追加対応Phase2
            GetSystemHistoryData(this._pjmcFolderPath);


            // Key and brightness relation lists and the schedule list are built after the
            // projector lists they come after in this sequence.
            _keyRelationDataManager.GetKeyRelationList();
            _brigtnessRelationDataManager.GetBrightnessControlRelationList();
            _scheduleDataManager.MakeScheduleList();

            _flatContentDataManager.MakeContentsListInfo();
            _flatContentDataManager.MakeDeviceListInfo();

            _telopDataManager.MakeContentsListInfo();
            _telopDataManager.MakeDeviceListInfo();

            _logDataInfoManager.GetLogDataInfoList();

            // 複数選択対応 ADD-START
            GetProjDetailList();
            // 複数選択対応 ADD-END

            ClsBRIRORENMisc.GetPJLinkFlags();
            ClsBRIRORENMisc.GetHttpFlags();
            ClsBRIRORENMisc.GetNTControlFlags();

            // Runs after all data loading, so the service flags and installed paths reflect the
            // moment startup finished.
            GetInstallApplicationInfo();

            // The marker-file check runs before the license query on purpose. Any status entry
            // returned by GetLicenseManagerInfo then overrides the file-based remote flag, and
            // both license results are otherwise ignored here.
            GetRemoteMainteFlagCheck();
            GetLicenseManagerInfo();
            GetLicenseManagerOtherInfo();

            // 0.0.1.1開発前対応 START
            GetActiveEWSFlagCheck();
            // 0.0.1.1開発前対応 END

            return true;
        }

        #endregion

        #endregion

        #region スケジュールパラメータ参照/設定関数

        /// <summary>
        /// Plain storage for the schedule's PJLink button number and name. The setters below accept
        /// any value without validation.
        /// </summary>
        public int GetSchedulePJLinkButtonNo()
        {
            return this._schedulePJLinkButtonNo;
        }
        public string GetSchedulePJLinkButtonName()
        {
            return this._schedulePJLinkButtonName;
        }

        public void SetSchedulePJLinkButtonNo(int schedulePJLinkButtonNo)
        {
            this._schedulePJLinkButtonNo = schedulePJLinkButtonNo;
        }
        public void SetSchedulePJLinkButtonName(string schedulePJLinkButtonName)
        {
            this._schedulePJLinkButtonName = schedulePJLinkButtonName;
        }

        #endregion スケジュールパラメータ参照/設定関数

        List<Guid> addGroupRegistID = new List<Guid>();

        #region サーバー設定情報保持用XMLファイル

        /// <summary>
        /// LorvolinのConnectInfoパスを取得
        /// </summary>
        /// <returns></returns>
        public string GetServerConnectFileInfo()
        {
            // Returns the path of the first file in the ConnectInfo folder under
            // _lorvolinFolderPath, or an empty string when the folder is missing or empty.
            string filepath = string.Empty;

            // Lorvolinフォルダの絶対パスを取得する
            string connectInfoPath = Path.Combine(_lorvolinFolderPath, SERVER_CONNECTINFO_FOLDERNAME);
            if (Directory.Exists(connectInfoPath))
            {
                string[] files = Directory.GetFiles(connectInfoPath);
                if (files.Length > 0)
                {
                    // Directory.GetFiles makes no ordering promise, so with several files present
                    // which one is returned depends on the file system.
                    filepath = files[0];
                }
            }
            return filepath;
        }
        #endregion
        // 0.0.1.2 MOD-S
        /// <summary>
        /// ライセンス状態情報を取得する。
        /// </summary>
        /// <returns></returns>
        public List<LicenseStatusInfo> GetLicenseStatusInfo()
        {
            // Returns the live list, not a copy. A later GetCurrentLicenseInfo clears and refills
            // this same object while callers may be holding it.
            return this._lstLicenseStatusInfo;
        }
        // 0.0.1.2 MOD-S

        /// <summary>
        /// 現在契約のRMライセンスをAPI経由で取得する。
        /// </summary>
        public void GetCurrentLicenseInfo() //0.0.1.2 リモートメンテ契約内容確認機能対応
        {
            // The status code is discarded. Callers read the outcome through GetLicenseStatusInfo
            // and IsRemoteMaintenance, which this call may update.
            this.GetLicenseManagerInfo();
        }


        /// <summary>
        /// 現在以外の契約RMライセンスをAPI経由で取得する。
        /// </summary>
        public void GetOtherLicenseInfo()
        {   
            // Refreshes the other-license type, status and location lists in place and discards
            // the status code, so an empty result is the only sign of failure.
            this.GetLicenseManagerOtherInfo();
        }
    }//end class

}//end namespace
