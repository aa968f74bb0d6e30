using System;
using System.Reflection;
using System.Management;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using System.Linq;

namespace TALTEREL
{
/// <summary>
/// Application information
/// </summary>
public static class ApplicationInfo
{
    #region Define

    /// <summary>
    /// The EXE file name without extension(.exe).
    /// </summary>
    public const string EXE_NAME = "PJAW";

    /// <summary>
    /// The service name.
    /// </summary>
    public const string SERVICE_NAME = "PJAWService";

    /// <summary>
    /// The exe file name for monitor.exe
    /// </summary>
    public const string MONITOR_EXE_NAME = "PJAWMonitor.exe";

    /// <summary>
    /// The exe file name for PJAWMonitorStarter.exe
    /// </summary>
    public const string MONITOR_EXE_STARTER_EXE_NAME = "PJAWMonitorStarter.exe";

    /// <summary>
    /// The xml file name for MONITOR_EXE_STARTER_EXE
    /// </summary>
    public const string TASK_SCHEDULER_XML_FILE_NAME = "PJAWMonitorStarter.xml";

    /// <summary>
    /// The definitions file folder name.
    /// </summary>
    public const string DEFAULT_DEFINITIONS_FOLDER_NAME = "Definitions";

    /// <summary>
    /// The definitions file folder name.
    /// </summary>
    public const string DEFAULT_INSTALL_DEFINITIONS_FOLDER_NAME = "InstallDefinitions";

    /// <summary>
    /// The file folder name for initial setting.
    /// </summary>
    public const string DEFAULT_INIT_SETTING_FOLDER_NAME = "InitSettingFile";

    /// <summary>
    /// The temporary file folder.
    /// </summary>
    public const string DEFAULT_TEMPORARY_FOLDER_NAME = "Temporary";

    /// <summary>
    /// The folder name for the Management File backup files.
    /// </summary>
    public const string MANAGEMENT_FILE_BACKUP_FOLDER_NAME = "ServiceDataFiles";

    /// <summary>
    /// The drive for obtaining volume information.
    /// </summary>
    public const string SERIAL_VOLUME_DRIVE = "C";

    /// <summary>
    /// The data folder name.
    /// </summary>
    private const string DATA_FOLDER_NAME = @"Lorvolin\Advance Warning";
    /// <summary>
    /// Parent of DATA_FOLDER_NAME, which must begin with this value for DataFolderParentPath to
    /// contain DataFolderPath.
    /// </summary>
    private const string DATA_FOLDER_PARENT_NAME = @"Lorvolin";

    #region file name

    /// <summary>
    /// The activation setting file of PJAW
    /// </summary>
    private const string ACTIVATION_SETTING_FILENAME = "PJAW.as";

    /// <summary>
    /// The activation code file of PJAW
    /// </summary>
    private const string DEFAULT_ACTIVATION_CODE_FILE_NAME = "PJAW.ac";

    /// <summary>
    /// The secret key of PJAW
    /// </summary>
    private const string KEY_FILE_NAME = "PJAW.sk";

    /// <summary>
    /// The connection config file name.
    /// </summary>
    private const string CONNECT_CONFIG_FILE_NAME = "PJAW_connection_config.xml";

    /// <summary>
    /// The user list file name.
    /// </summary>
    private const string USER_LIST_FILE_NAME = "PJAW_userlist.xml";

    /// <summary>
    /// The device ID list file name.
    /// </summary>
    private const string DEVICE_ID_LIST_FILE_NAME = "PJAW_deviceidlist.xml";

    /// <summary>
    /// The projector tree file name.
    /// </summary>
    private const string PROJECTOR_TREE_FILE_NAME = "projector_tree.xml";

    /// <summary>
    /// The initial setting file name.
    /// </summary>
    private const string PJAW_CONFIG_FILE_NAME = "PJAWconfig.xml";

    #endregion

    #region EWS

    /// <summary>
    /// EWS web folder.
    /// </summary>
    private const string WEB_FOLDER_NAME = "EWS";

    /// <summary>
    /// The temp folder name.
    /// </summary>
    private const string WEB_TEMP_FOLDER_NAME = "temp";

    /// <summary>
    /// Demo mode flag filename
    /// </summary>
    private const string DEMOMODE_FILE_NAME = "demo.ews";

    /// <summary>
    /// Make mode flag filename
    /// </summary>
    private const string MAKEMODE_FILE_NAME = "make.ews";

    /// <summary>
    /// User Special Mode flag filename
    /// </summary>
    private const string D_SPECIALMODE_FILE_NAME = "RM.ews";

    #endregion  //EWS

    #endregion

    #region property

    /// <summary>
    /// The full path of the demo mode file.
    /// </summary>
    public static string DemoModeFile
    {
        // Each of these mode-flag paths sits directly in the shared data folder under the common
        // application data folder.
        get { return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), DATA_FOLDER_NAME), DEMOMODE_FILE_NAME); }
    }
    public static string MakeModeFile
    {
        get { return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), DATA_FOLDER_NAME), MAKEMODE_FILE_NAME); }
    }
    public static string D_SpecialModeFile
    {
        get { return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), DATA_FOLDER_NAME), D_SPECIALMODE_FILE_NAME); }
    }

    /// <summary>
    /// The folder path of data
    /// </summary>
    public static string DataFolderPath
    {
        get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), DATA_FOLDER_NAME); }
    }

    /// <summary>
    /// The parent folder path of data
    /// </summary>
    public static string DataFolderParentPath
    {
        get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), DATA_FOLDER_PARENT_NAME); }
    }

    /// <summary>
    /// The folder path of installation
    /// </summary>
    public static string InstallFolderPath
    {
        get
        {
            // GetEntryAssembly is null when the code is hosted from unmanaged code, so the Windows
            // Forms executable path is used instead.
            if (Assembly.GetEntryAssembly() != null)
            {
                return Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            }
            else
            {
                // For ITG projects.
                return Path.GetDirectoryName(Application.ExecutablePath);
            }
        }
    }

    /// <summary>
    /// The folder path of definitions file
    /// </summary>
    public static string DefinitionsFileFolder
    {
        // Definitions live in the shared data folder, while InstallDefinitionsFileFolder lives
        // beside the executable, and the deleter compares the two trees.
        get { return Path.Combine(ApplicationInfo.DataFolderPath, DEFAULT_DEFINITIONS_FOLDER_NAME); }
    }

    /// <summary>
    /// The folder path of definitions file for installation
    /// </summary>
    public static string InstallDefinitionsFileFolder
    {
        get { return Path.Combine(InstallFolderPath, DEFAULT_INSTALL_DEFINITIONS_FOLDER_NAME); }
    }

    /// <summary>
    /// The folder path of temporary files
    /// </summary>
    public static string TemporaryFolderPath
    {
        get { return Path.Combine(ApplicationInfo.DataFolderPath, DEFAULT_TEMPORARY_FOLDER_NAME); }
    }

    /// <summary>
    /// The full path of setting file
    /// </summary>
    public static string ActivationSettingFile
    {   
        get { return Path.Combine(ApplicationInfo.DataFolderPath, ACTIVATION_SETTING_FILENAME); }
    }

    /// <summary>
    /// The full path of activation file
    /// </summary>
    public static string ActivationCodeFile
    {
        get { return Path.Combine(ApplicationInfo.DataFolderPath, DEFAULT_ACTIVATION_CODE_FILE_NAME); }
    }

    /// <summary>
    /// The full path of secret key file
    /// </summary>
    public static string KeyFile
    {
        // Unlike the other data files, the key file is read from the install folder rather than
        // the data folder.
        get { return Path.Combine(ApplicationInfo.InstallFolderPath, KEY_FILE_NAME); }
    }

    /// <summary>
    /// The folder path of initial setting file
    /// </summary>
    public static string InitSettingFileFolder
    {
        get { return Path.Combine(ApplicationInfo.DataFolderPath, DEFAULT_INIT_SETTING_FOLDER_NAME); }
    }

    /// <summary>
    /// The exe path of monitor.exe
    /// </summary>
    public static string MonitorExe
    {
        get { return Path.Combine(InstallFolderPath, MONITOR_EXE_NAME); }
    }

    /// <summary>
    /// The connection config file path
    /// </summary>
    public static string ConnectionConfigFile
    {
        get { return Path.Combine(DataFolderPath, CONNECT_CONFIG_FILE_NAME); }
    }

    /// <summary>
    /// The user list file path
    /// </summary>
    public static string UserListFile
    {
        get { return Path.Combine(DataFolderPath, USER_LIST_FILE_NAME); }
    }

    /// <summary>
    /// The device ID list file path
    /// </summary>
    public static string DeviceIdListFile
    {
        get { return Path.Combine(DataFolderPath, DEVICE_ID_LIST_FILE_NAME); }
    }
    /// <summary>
    /// The projector tree file path
    /// </summary>
    public static string ProjectorTreeFile
    {
        get { return Path.Combine(ApplicationInfo.DataFolderPath, PROJECTOR_TREE_FILE_NAME); }
    }

    /// <summary>
    /// The PJAW config file path
    /// </summary>
    public static string PjawConfigFile
    {
        get { return Path.Combine(DataFolderPath, PJAW_CONFIG_FILE_NAME); }
    }

    /// <summary>
    /// The EWS web folder path
    ///
    /// NOTE
    /// 1. The EWS web folder is subfolder of the HTTP default folder.
    /// </summary>
    public static string WebFolderPath
    {
        // Looks up the physical path of the root virtual directory of the /EWS application in the
        // IIS site named Default Web Site.
        get
        {
            string path = string.Empty;
            try
            {
                using (var iisMan = new Microsoft.Web.Administration.ServerManager())
                {
                    // Each Single call throws when the site, the application or the root directory
                    // is missing or appears more than once, which sends control to the catch.
                    path = new DirectoryInfo(
                    Environment.ExpandEnvironmentVariables(
                    iisMan.Sites
                   .Where(s => s.Name == "Default Web Site")
                   .Single()
                   .Applications
                   .Where(v => v.Path == string.Format(@"/{0}", WEB_FOLDER_NAME))
                   .Single()
                   .VirtualDirectories
                   .Where(v => v.Path == "/")
                   .Single()
                   .PhysicalPath)).FullName;
                }
            }
            catch
            {
                // An empty result means IIS lookup failed; callers combining paths with it then
                // get a path relative to the current directory.
                path = string.Empty;
            }
            return path;
        }
    }

    /// <summary>
    /// The EWS web temp folder path
    /// </summary>
    public static string WebTempFolderPath
    {
        // Inherits the empty-path case from WebFolderPath, which yields just "temp".
        get { return Path.Combine(WebFolderPath, WEB_TEMP_FOLDER_NAME); }
    }

    /// <summary>
    /// The EWS web ixritec_ews folder path
    /// </summary>
    public static string WebMmcsewsFolderPath
    {
        get { return Path.Combine(WebFolderPath, "ixritec_ews"); }
    }

    #endregion

    #region public method

    /// <summary>
    /// Gets an application name
    /// </summary>
    /// <returns>the application name</returns>
    public static string GetAppName()
    {
        // The cast result is null when the entry assembly has no product attribute, and reading
        // Product then throws.
        AssemblyProductAttribute Attr = (AssemblyProductAttribute)Attribute.GetCustomAttribute(
          Assembly.GetEntryAssembly(),
          typeof(AssemblyProductAttribute));

        // Demo mode is flagged in the displayed name.
        if (ApplicationMode.Demo == Mode)
        {
            return Attr.Product + " (Demo)";
        }

        return Attr.Product;
    }

    /// <summary>
    /// Get an application copyright
    /// </summary>
    /// <returns>copyright</returns>
    public static string GetAppCopyright()
    {
        AssemblyCopyrightAttribute Attr = (AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(
          Assembly.GetEntryAssembly(),
          typeof(AssemblyCopyrightAttribute));

        return Attr.Copyright;

    }

    /// <summary>
    /// Get a version
    /// </summary>
    /// <returns>application version</returns>
    public static Version GetVersion()
    {
        // Throws when there is no entry assembly.
        return Assembly.GetEntryAssembly().GetName().Version;
    }

    /// <summary>
    /// Get a version string
    /// </summary>
    /// <returns>application version string</returns>
    public const string VERSION_FORMAT = @"Ver. {0}.{1}.{2}";

    public static string GetVersionString()
    {
        var ver = GetVersion();

        if (ApplicationMode.Demo == Mode)
        {
            // Suffixes mark the mode; for version 2.1.5 this gives "Ver. 2.1.5.D" in Demo and
            // "Ver. 2.1.5RM" in D_Special.
            return string.Format(@"Ver. {0}.{1}.{2}.D", ver.Major, ver.Minor, ver.Build);
        }
        else if (ApplicationMode.D_Special == Mode)
        {
            return string.Format(@"Ver. {0}.{1}.{2}RM", ver.Major, ver.Minor, ver.Build);
        }

        return string.Format(VERSION_FORMAT, ver.Major, ver.Minor, ver.Build);
    }

    /// <summary>
    /// Gets the application's running time.
    /// </summary>
    /// <returns>the running time</returns>
    public static TimeSpan GetUpTime()
    {
        try
        {
            // Reading the start time can fail for the current process under some permissions, so a
            // zero span is returned then.
            return DateTime.Now - Process.GetCurrentProcess().StartTime;
        }
        catch
        {
            return new TimeSpan(0);
        }
    }

    #endregion

    #region public property

    private static ApplicationMode _appMode;
    /// <summary>
    /// The property of application mode.
    /// </summary>
    public static ApplicationMode Mode
    {
        get { return _appMode; }
        // Every assignment is logged, even when the value does not change.
        set
        {
            _appMode = value;
            Logger.Instance.WriteInfoTrace("Application Mode has been changed.\r\n -> " + _appMode + " mode.");
        }
    }

    private static int _demoModeUpdateCount;
    /// <summary>
    /// The property of count of update for Demo mode.
    /// </summary>
    public static int DemoModeUpdateCount
    {
        get { return _demoModeUpdateCount; }
        // The assigned value is ignored; any assignment adds one to the count.
        set { _demoModeUpdateCount++; }
    }
    #endregion
}

}
