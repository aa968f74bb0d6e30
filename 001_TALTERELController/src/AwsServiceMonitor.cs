/*
 * Polls the Windows service named PJAWService on a timer whose interval comes from the
 * configuration, and raises ServiceStopped once a configured number of consecutive checks find it
 * not running. Execute does nothing in NoService mode; otherwise it asks ServiceController for the
 * status. On a failed check it resolves where the service executable should be, by filtering the
 * Uninstall registry entries on the product-name constant and asking Windows Installer for a
 * component's path. If no path is found, it falls back to a fixed default. A missing executable is
 * logged once until the service is seen running again, and it resets the failure count. The
 * counter and the log-once flag persist between ticks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Text;
using Microsoft.Win32;

namespace TALTEREL.Controller
{
    /// <summary>
    /// PJAWServiceأ£ïَ§ًˆُاج
    /// </summary>
    internal class AwsServiceMonitor : SingleThreadTimerWorkerBase
    {
        /// <summary>
        /// د¦‚’عdussععtso—لڈً
        /// </summary>
        public const int DEFAULT_AWS_SERVICE_MONITOR_INTERVAL = 60000;

        // 0326Mod_AddSvStopCount
        /// <summary>
        /// PJAWService‚ھ‹~Ž~ڈَ‘آ‚ھ”­گ¶‚µ‚½ڈêچ‡‚ج”­گ¶‰ٌگ”
        /// </summary>
        public const int DEFAULT_AWS_SERVICE_STOPPPED_COUNT = 5;

        /// <summary>
        /// PJAWService‚جƒTپ[ƒrƒXƒtƒ@ƒCƒ‹”ها
        /// </summary>
        public const string PJAW_SERVICE_TARGET_FILE = "PJAWService.exe";

        /// <summary>
        /// ƒfƒtƒHƒ‹ƒgƒCƒ“ƒXƒgپ[ƒ‹ڈêڈٹƒpƒX
        /// </summary>
        public const string DEFAULT_APP_INSTALL_PATH = @"C:\Program Files (x86)\Panasonic\Early Warning Software";

        /// <summary>
        /// IXRITEC‚جƒvƒچƒ_ƒNƒg–¼
        /// </summary>
        private const string _IXRITECProductName = "Multi Monitoring and Control Software";

        /// <summary>
        /// IXRITEC‚جƒRƒ“ƒ|[ƒlƒ“ƒg”عٹ‡ƒqƒ…[ƒYƒpƒX
        /// </summary>
        private const string _IXRITECProductComponentId = "{8316FE37-81F7-357D-348C-5364D3E054F2}";    // MmmcsWrapper.dll

        /// <summary>
        /// PJAWService‚Μ’âژ~Œں’m‰ٌگ”
        /// </summary>
        private int _numPjawServiceStopDetection = 0;

        public const string GROUP_ROOT_INDEX = "20000";

        public const string KEYWORD_ROOT_INDEX = "30000";

        public const string BRIGHTNESSCONTROL_ROOT_INDEX = "40000";

        /// <summary>
        /// Raised through OnServiceStopped from Execute on every tick where the consecutive failure
        /// count has reached the configured threshold.
        /// </summary>
        public event ServiceStoppedEventHandler ServiceStopped;

        /// <summary>
        /// “–ƒNƒ‰ƒX‚ج–¾ژَ“I‚بƒCƒxƒ“ƒg”­گ؟ڈˆ—‌.
        /// </summary>
        /// <param name="e"></param>
        protected void OnServiceStopped(EventArgs e)
        {
            // With no subscribers the stop is only logged and nothing else happens.
            if (ServiceStopped != null)
            {
                ServiceStopped(this, e);
            }
        }

        /// <summary>
        /// ƒCƒ“ƒXƒgپ[ƒ‹ƒpƒX‚جƒtƒ@ƒCƒ‹‚ھ–³‚¢‚³‚و‚¤“ٌ‚آ‚º‚آƒƒOڈoڈ—شپ¨‚·‚é‚½‚ك‚ج‚à‚ج
        /// </summary>
        private bool _targetFileExistFlag = true;

        /// <summary>
        /// One Uninstall registry entry. Any value missing in the registry is filled with the
        /// entry's subkey name instead.
        /// </summary>
        public struct AppliInfo
        {
            public string name;
            public string version;
            public string installPath;
        }


        #region [Public method]
        /// <summary>
        /// أ¥â¾â¤â£(â«â®سقâجâة¥âîطâٌم)
        /// </summary>
        public AwsServiceMonitor()
            : base(AppConfigManager.Instance.Config.AwsServiceMonitorInterval)
        {

        }

        /// <summary>
        /// çأœâ€q
        /// </summary>
        protected override void Execute()
        {
            // ‹~ژ~ڈَ‘آ‚ج—ھ‚ح.NET/DCOM‚ج‚جڈêچ‡‚حژہژ{‚µ‚ب‚¢پB

            if (ApplicationMode.NoService == ApplicationInfo.Mode)
            {
                // Leaves the failure counter and the log-once flag untouched, so they resume from
                // their previous values if the mode changes.
                return;
            }

            // 0326Mod_AddSvStopCountDetectBranch   
            if (isAlivePjawService())
            {
                // PJAWService‚ھگ³ڈي‚ح‘S‚ؤگ³ڈي‚ة–ك‚·
                _numPjawServiceStopDetection = 0;
                // PJAWService‚ھگ³ڈي‚ب‚ç‘O‰٣ڈoڈ—نvƒtƒ‰ƒO‚ھ—§ ‚ؤ‚é‚ج‚ھگ³ڈي‚ب‚ج‚إƒŠƒZƒbƒg‚·‚é
                _targetFileExistFlag = true;
            }
            else
            {
                // ‹~ژ~ڈَ‘آ‚ً‚rƒ۶‚·
                _numPjawServiceStopDetection++;

                // PJAWService‚ھ‹~ژ~‚µ‚ؤ‚¢‚é‚ج‚إƒCƒ“ƒXƒgپ[ƒ‹ƒfƒBƒŒƒNƒgƒŠ‚ج‘¶چف‚ًڈo‚·
                string installedPath = GetInstallPath();

                // 0326Mod_AddErrorCode_9003
                if (!File.Exists(installedPath))
                {
                    // 1“xگ³ڈي‚إ‚ج‚دپA‚©‚آPJAWService.exe‚ھ‚ب‚¤ڈêچ‡‚حڈoڈ—‚·‚é
                    if (_targetFileExistFlag)
                    {
                        // Logged only while the flag is still set, so a path that stays missing
                        // produces one warning, not one per tick, until a successful check sets
                        // the flag again.
                        StringBuilder sb = new StringBuilder();
                        sb.AppendFormat(string.Format("PJAWService file is not exist. [{0}]", installedPath), ErrorId.AwsServiceStoppedError);
                        Logger.Instance.WriteWarningTrace(sb.ToString(), ErrorId.AwsServiceStoppedError);
                        // 1“xڈo—‚µ‚½‚ç‚à‚¤ڈo—‚µ‚ب‚¢‚و‚¤‚ة‚·‚é
                        _targetFileExistFlag = false;
                    }
                    // Keeps a missing executable from counting toward the stop threshold. With a
                    // positive configured count, no stop event is raised while the file is absent.
                    _numPjawServiceStopDetection = 0;
                }
                // 0326Mod_AddErrorCode_9003

                if (AppConfigManager.Instance.Config.AwsServiceStoppedCount <= _numPjawServiceStopDetection)
                {
                    // The counter is not cleared here. With a count of 5, failed ticks 5, 6, 7 and
                    // so on each log and raise the event until a check succeeds or the file goes
                    // missing.
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat(string.Format("PJAWService is not alive: {0}/{1}", _numPjawServiceStopDetection, AppConfigManager.Instance.Config.AwsServiceStoppedCount), ErrorId.AwsServiceStoppedError);

                    sb.AppendLine();
                    sb.AppendLine("PJAWService stop event occurs.");

                    Logger.Instance.WriteWarningTrace(sb.ToString(), ErrorId.AwsServiceStoppedError);
                    // Raised after the warning is written, so the log always precedes any
                    // subscriber's reaction.
                    OnServiceStopped(new EventArgs());

                }
            }
        }

        #region “{’BچXگ³

        /// <summary>
        /// ژہچsƒtƒ@ƒCƒ‹‚جƒpƒX‚ًژو“¾‚·‚é
        /// </summary>
        /// <returns></returns>
        private string GetInstallPath()
        {
            // EWS‚ح32bitƒAƒvƒٹ‚ھ‘خڈغ
            string retPJAWServicePath = @"C:\Program Files (x86)\Panasonic\Early Warning Software\PJAWService.exe";
            string uninstPath = string.Empty;

            // Only entries whose display name contains the product-name constant are returned,
            // with duplicate names removed.
            List<AppliInfo> applilist = GetUninstallList();
            foreach (AppliInfo data in applilist)
            {
                // Cleared per entry so a failed lookup does not carry over the previous entry's
                // path.
                uninstPath = string.Empty;
                string installComponentId = string.Empty;
                if (data.name.IndexOf(_IXRITECProductName) >= 0)
                {
                    installComponentId = _IXRITECProductComponentId;
                    if (installComponentId != string.Empty)
                    {
                        string installfilepath = FindFromComponentId(installComponentId);
                        if (installfilepath != null)
                        {
                            // The executable is expected in the same folder as the file the
                            // component resolves to.
                            uninstPath = Path.GetDirectoryName(installfilepath) + @"\PJAWService.exe";
                            // Each successful match overwrites the previous one, so the last
                            // resolvable entry in the list wins.
                            retPJAWServicePath = uninstPath;
                        }
                    }
                }

            }
            // This is the hard-coded default whenever the list is empty or no component path
            // resolves.
            return retPJAWServicePath;
        }

        /// <summary>
        /// UNINSTALL—“Œذ‚©‚çƒAƒvƒٹ–¼, ‚¨‚و‚رƒAƒvƒٹƒpƒX‚ًژو“¾‚·‚é
        /// </summary>
        /// <returns></returns>
        private List<AppliInfo> GetUninstallList()
        {
            List<AppliInfo> applilist = new List<AppliInfo>();

            //•ہ–¼”إ
            string wowregpass = @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall";
            // OpenSubKey returns null when the key is absent, in which case this registry view is
            // skipped entirely.
            Microsoft.Win32.RegistryKey wowkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(wowregpass);
            if (wowkey != null)
            {
                foreach (string name in wowkey.GetSubKeyNames())
                {
                    AppliInfo info = new AppliInfo();
                    Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(wowregpass + "\\" + name);

                    // When a DisplayName value is present it is used; otherwise the subkey name
                    // stands in, so info.name is never null for the IndexOf filter below.
                    if (key.GetValue("DisplayName") != null)
                    {
                        info.name = key.GetValue("DisplayName").ToString();
                    }
                    else
                    {
                        info.name = name;
                    }

                    if (key.GetValue("DisplayVersion") != null)
                    {
                        info.version = key.GetValue("DisplayVersion").ToString();
                    }
                    else
                    {
                        info.version = name;
                    }

                    if (key.GetValue("InstallLocation") != null)
                    {
                        info.installPath = key.GetValue("InstallLocation").ToString();

                    }
                    else
                    {
                        info.installPath = name;
                    }

                    // Entries are kept only if the name contains the product-name constant. The
                    // comparison is ordinal and case-sensitive.
                    if (info.name.IndexOf(_IXRITECProductName) >= 0)
                    {
                        // “¯‚¶–¼‘O‚جƒvƒچƒOƒ‰ƒ€‚ھ“ü‚ء‚½‚ço˜^‚µ‚ب‚¢
                        // IXRITEC(64BIT).msi=IXRITEC(32BIT).msi+"(64-BIT)"
                        // IXRITEC(64BIT).msi‚و‚èMMCS(64BIT).msi‚ھڈ‡”شپA
                        // IXRITEC(32BIT).msi‚و‚èMMCS(32BIT).msi‚ھ‚إ‚«‚é‚و‚¤‚ة‚·‚é
                        bool exist = false;
                        // The first entry with a given exact name wins. Because the WOW6432Node
                        // view is read first, its entries take precedence over same-named entries
                        // from the native view.
                        foreach (AppliInfo listInfo in applilist)
                        {
                            if (listInfo.name == info.name)
                            {
                                exist = true;
                                break;
                            }
                        }
                        if (!exist)
                        {
                            applilist.Add(info);
                        }
                    }
                }
            }

            //–¢•ہ–¼
            string regpass = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
            // This is the native Uninstall view, read second. Its entries are added only if no
            // entry of the same name came from the first view.
            Microsoft.Win32.RegistryKey key2 = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(regpass);
            if (key2 != null)
            {
                foreach (string name in key2.GetSubKeyNames())
                {
                    AppliInfo info = new AppliInfo();
                    Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(regpass + "\\" + name);
                    if (key.GetValue("DisplayName") != null)
                    {
                        info.name = key.GetValue("DisplayName").ToString();
                    }
                    else
                    {
                        info.name = name;
                    }

                    if (key.GetValue("DisplayVersion") != null)
                    {
                        info.version = key.GetValue("DisplayVersion").ToString();
                    }
                    else
                    {
                        info.version = name;
                    }

                    if (key.GetValue("InstallLocation") != null)
                    {
                        info.installPath = key.GetValue("InstallLocation").ToString();
                    }
                    else
                    {
                        info.installPath = name;
                    }

                    if (info.name.IndexOf(_IXRITECProductName) >= 0)
                    {
                        // “¯‚¶–¼‘O‚جƒvƒچƒOƒ‰ƒ€‚ھ“ü‚ء‚½‚ço˜^‚µ‚ب‚¢
                        bool exist = false;
                        foreach (AppliInfo listInfo in applilist)
                        {
                            if (listInfo.name == info.name)
                            {
                                exist = true;
                                break;
                            }
                        }
                        if (!exist)
                        {
                            applilist.Add(info);
                        }
                    }

                }
            }

            // Returns an empty list when neither key exists or nothing matches, which makes
            // GetInstallPath use its default.
            return applilist;
        }

        /// <summary>
        /// ƒRƒ“ƒ|[ƒlƒ“ƒgID‚©‚çƒpƒX‚ًŒں چُ
        /// </summary>
        /// <param name="component">Bƒٹƒuƒ‰ƒٹ•¶ژڑ—ٌ•\Œ»‚جƒRƒ“ƒ|[ƒlƒ“ƒgه”ص‚جژو“¾‚µ‚½IDپB</param>
        /// <returns></returns>
        public static string FindFromComponentId(string component)
        {
            // A product code is a braced GUID of 38 characters, so 64 leaves room for the
            // terminator. Any nonzero return is an error and yields null.
            StringBuilder sbProduct = new StringBuilder(64);
            if (MsiGetProductCode(component, sbProduct) != 0)
            {
                return null;
            }
            // The path buffer starts at 2048 characters. A result is accepted only when the
            // reported length is below the buffer size; otherwise the size doubles (2048, then
            // 4096, and so on) and the call repeats.
            uint pathLength = 2048;
            while (true)
            {
                uint bufLength = pathLength;
                StringBuilder sbPath = new StringBuilder((int)pathLength);
                // bufLength is reset to the current capacity before every call because the API
                // overwrites it with the path length.
                int ret = MsiGetComponentPath(sbProduct.ToString(), component, sbPath, ref bufLength);
                if (ret <= 0)
                {
                    // This function can return a failure status code if Windows Installer is installing.
                    return null;
                }
                else if (bufLength < pathLength)
                {
                    return sbPath.ToString();
                }
                pathLength *= 2;
            }
        }

        /// <summary>
        /// Windows Installer enumeration of component codes by index.
        /// </summary>
        [DllImport("msi.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern uint MsiEnumComponents(uint iComponentIndex, StringBuilder lpComponentBuf);

        /// <summary>
        /// Maps a component code to the code of the product that installed it; returns 0 on
        /// success.
        /// </summary>
        [DllImport("msi.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern uint MsiGetProductCode(string szComponent, StringBuilder lpProductBuf);

        /// <summary>
        /// Returns an install state and writes the component's key path. pcchBuf is an in/out
        /// character count.
        /// </summary>
        [DllImport("msi.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int MsiGetComponentPath(string szProduct, string szComponent, StringBuilder lpPathBuf, ref uint pcchBuf);

        private const string MSI_DLL = "msi.dll";

        #endregion

        /// <summary>
        /// PJAWServiceمƒ‚eƒ‹پ@‚ً’âژ~‚µ‚½ŒمپAƒƒOForce“آ“IڈI—¹‚µ‚½ڈêچ‡
        /// </summary>
        /// <returns>true:’âژ~@false:‹N“®’†</returns>
        private bool isAlivePjawService()
        {
            // Starts as false, so an exception while querying is counted as a failed check, just
            // like a stopped service.
            bool retStatus = false;
            try
            {
                // A new controller is created and disposed on each check, so no handle is held
                // between ticks.
                using (ServiceController sc = new ServiceController())
                {
                    sc.ServiceName = "PJAWService";
                    ServiceControllerStatus status = sc.Status;

                    // Only Running counts as alive. Pending, paused and stopped states all add to
                    // the failure count.
                    retStatus = (ServiceControllerStatus.Running == status);
                }
            }
            catch (Exception e)
            {
                Logger.Instance.WriteTrace("Failed to check status of PJAWService.", e);
            }
            return retStatus;
        }

        #endregion
    }
}
