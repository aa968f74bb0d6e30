/*
 * Makes sure the controller software is installed and its PJAWService Windows service is running
 * before the host service goes on. Execute first searches the uninstall registry entries under
 * WOW6432Node for the product by display name, checks its version against a configured minimum,
 * and finds the service executable among the installer assembly keys; if any step fails it throws
 * NotInstalledIxritecExecption. It then polls the service status until it reports Running or the
 * configured number of minutes passes, and throws IxritecTimeoutException on timeout. Both limits
 * come from appSettings and are read once, when the checker is constructed.
 */
using System;
using System.Configuration;
using System.Linq;
using System.ServiceProcess;
using RennoTo.Exceptions;

namespace RennoTo
{
    internal sealed class IXRITECChecker
    {
        /// <summary>
        /// A missing key gives 0, since Convert.ToInt32 of a null string returns 0; the do-while in
        /// Execute still checks the service at least once.
        /// </summary>
        private readonly int _timeoutMinute = Convert.ToInt32(ConfigurationManager.AppSettings["IxritecBootTimeoutMinute"]);
        /// <summary>
        /// Compared against the two-digit number that CheckPJAWInstall builds from DisplayVersion.
        /// </summary>
        private readonly int _acceptableIXRITECVersion = Convert.ToInt32(ConfigurationManager.AppSettings["AcceptableIXRITECVersion"]);

        internal void Execute()
        {
            string installedPath;
            string installedVer;
            // The path and version found so far, possibly empty, go into the exception message
            // data.
            if (CheckPJAWInstall(out installedPath, out installedVer) == false)
            {
                throw new NotInstalledIxritecExecption(installedPath, installedVer);
            }

            var sw = new System.Diagnostics.Stopwatch();
            sw.Start();
            // Polls back to back until the service reports Running; elapsed time is checked only
            // after each attempt.
            do
            {
                if (CheckPJAWService(out string resultText))
                {
                    return;
                }
            } while (sw.Elapsed <= TimeSpan.FromMinutes(_timeoutMinute));

            throw new IxritecTimeoutException();

        }

        /// <summary>
        /// Returns true only when PJAWService reports Running. result receives the status name, or
        /// "NOT Installed." when no service has that name. On Mono, where the service list is not
        /// implemented, the check reports Running.
        /// </summary>
        private bool CheckPJAWService(out string result)
        {
            result = string.Empty;
            bool bResult = false;

            ServiceController[] sc;
            try
            {
                sc = ServiceController.GetServices();
            }
            catch (NotImplementedException)
            {
                // Mono has no service list (ServiceController is not implemented there): the controller
                // service, started by mono-service, can't be looked up and is taken as running.
                result = "Running";
                return true;
            }
            if (sc != null)
            {
                // The match is ordinal and case-sensitive, and the first match is used.
                var services = sc.Where(s => s.ServiceName.Equals("PJAWService"));
                if (services.ToArray().Length != 0)
                {
                    ServiceControllerStatus status = services.First().Status;
                    if (status == ServiceControllerStatus.Running)
                    {
                        bResult = true;
                    }
                    switch (status)
                    {
                        case ServiceControllerStatus.ContinuePending:
                            result = "ContinuePending";
                            break;
                        case ServiceControllerStatus.Paused:
                            result = "Paused";
                            break;
                        case ServiceControllerStatus.PausePending:
                            result = "PausePending";
                            break;
                        case ServiceControllerStatus.Running:
                            result = "Running";
                            break;
                        case ServiceControllerStatus.StartPending:
                            result = "StartPending";
                            break;
                        case ServiceControllerStatus.Stopped:
                            result = "Stopped";
                            break;
                        case ServiceControllerStatus.StopPending:
                            result = "StopPending";
                            break;
                        default:
                            result = "Failed get status.";
                            break;
                    }
                }
                else
                {
                    bResult = false;
                    result = "NOT Installed.";
                }
            }
            return bResult;
        }

        /// <summary>
        /// Returns true only when a matching product entry at an acceptable version is found and a
        /// PJAWService.exe assembly key yields a non-empty path. appVer is set even when the
        /// version turns out too low.
        /// </summary>
        private bool CheckPJAWInstall(out string appPath, out string appVer)
        {
            bool bResult = false;
            appPath = string.Empty;
            appVer = string.Empty;

            Microsoft.Win32.RegistryKey UninstallKey =
                Microsoft.Win32.Registry.LocalMachine.OpenSubKey(
                    "SOFTWARE\\\\WOW6432Node" +
                    "\\\\Microsoft" +
                    "\\\\Windows" +
                    "\\\\CurrentVersion" +
                    "\\\\Uninstall" +
                    "\\\\");
            if (UninstallKey != null)
            {
                string[] keys = UninstallKey.GetSubKeyNames();
                bResult = false;
                foreach (string key in keys)
                {
                    Microsoft.Win32.RegistryKey pjawKey = UninstallKey.OpenSubKey(key);
                    if (pjawKey != null)
                    {
                        if (pjawKey.ValueCount > 0)
                        {
                            object appName = pjawKey.GetValue("DisplayName");
                            if (appName != null && appName.ToString().Equals("Multi Monitoring and Control Software"))
                            {
                                string appVersion = (string)pjawKey.GetValue("DisplayVersion");
                                if (appVersion != null)
                                {
                                    appVer = appVersion;
                                    // Takes the first and third characters of the version: "2.3.1"
                                    // gives "23", compared numerically with the minimum. A version
                                    // shorter than three characters, or with non-digits in those
                                    // places, throws.
                                    if (int.Parse(appVersion.Substring(0, 1) + appVersion.Substring(2, 1))
                                        >= _acceptableIXRITECVersion)
                                    {
                                        Microsoft.Win32.RegistryKey AssemblieKey
                                            = Microsoft.Win32.Registry.LocalMachine
                                            .OpenSubKey("SOFTWARE\\Classes\\Installer\\Assemblies\\\\");

                                        // Without the installer assemblies key the search stops
                                        // and the method returns false.
                                        if (AssemblieKey == null)
                                        {
                                            pjawKey.Close();
                                            break;
                                        }
                                        // Key names are matched as the registry treats them, without regard to case (Mono's registry keeps them in lower case).
                                        var ixritecAsmKey = AssemblieKey.GetSubKeyNames().Where(x => x.IndexOf("PJAWService.exe", StringComparison.OrdinalIgnoreCase) >= 0);
                                        if (ixritecAsmKey.ToArray().Length != 0)
                                        {
                                            // The key name uses "|" in place of "\"; after
                                            // swapping them and removing the executable name, the
                                            // remainder of the first matching name becomes
                                            // appPath.
                                            string keyvalue = ixritecAsmKey.First();
                                            keyvalue = keyvalue.Replace("|", "\\");
                                            appPath = keyvalue.Replace("PJAWService.exe", "");
                                        }
                                        AssemblieKey.Close();

                                        bResult = (appPath != "");

                                        pjawKey.Close();
                                        // Only an entry that passes the version check ends the
                                        // loop; an entry below the minimum is closed and the
                                        // search continues with later entries.
                                        break;
                                    }
                                }
                            }
                        }
                        pjawKey.Close();
                    }
                }
                UninstallKey.Close();
            }
            return bResult;
        }
    }
}
