/*
 * Picks a set of optional Windows features based on the running OS version, has dism.exe enable
 * them, and returns the tool's exit code as the program's exit code. Main chooses one of three
 * name lists and hands it to WindowsFunctionEnabler.Function, which builds the command line, then
 * calls Execute. On version 6.2 it also calls GetVersionEx with the OSVERSIONINFOEX struct to
 * choose between the two 6.2 lists.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace WindowsFunctionEnabler {
    internal class Program {
        /// <summary>
        ///     To get info of Windows Version. Used on Windows Server 2012 to check if it is Desktop version or CORE version.
        ///     Please refer to https://msdn.microsoft.com/en-us/library/windows/desktop/ms724429(v=vs.85).aspx
        /// </summary>
        /// <param name="osvi">information structure</param>
        /// <returns>True means success</returns>
        [DllImport("kernel32", EntryPoint = "GetVersionEx")]
        public static extern bool GetVersionEx(ref OSVERSIONINFOEX osvi);

        /// <summary>
        /// Any version other than 6.1 or 6.2 leaves Function unset, so dism.exe is started with no
        /// arguments.
        /// </summary>
        private static int Main(string[] args) {
            var os = Environment.OSVersion;
            var version = os.Version;

            // Windows 7 SP1 / Windows Server 2008 R2 SP1
            var arg6_1 = new[] {
                "NetFx3",
                "IIS-WebServerRole",
                "IIS-HttpRedirect",
                "IIS-NetFxExtensibility",
                "IIS-ISAPIFilter",
                "IIS-ISAPIExtensions",
                "IIS-ASPNET",
                "IIS-ServerSideIncludes",
                "IIS-IIS6ManagementCompatibility",
                "IIS-Metabase",
                "IIS-WMICompatibility",
                "WAS-WindowsActivationService",
                "WAS-NetFxEnvironment",
                "WAS-ConfigurationAPI",
                "WCF-HTTP-Activation",
                "WCF-NonHTTP-Activation"
            };

            // Windows 8.1 / Windows Server 2012 R2 （Desktop Experience)
            var arg6_3_server = new[] {
                "NetFx4-AdvSrvs",
                "NetFx4Extended-ASPNET45",
                "IIS-WebServerRole",
                "IIS-HttpRedirect",
                "IIS-NetFxExtensibility45",
                "IIS-ISAPIFilter",
                "IIS-ISAPIExtensions",
                "IIS-ASPNET45",
                "IIS-ServerSideIncludes",
                "IIS-IIS6ManagementCompatibility",
                "IIS-Metabase",
                "IIS-WMICompatibility",
                "WAS-WindowsActivationService",
                "WAS-ConfigurationAPI",
                "WCF-HTTP-Activation45"
            };

            // Windows 8.1 / Windows Server 2012 R2 (CORE)
            var arg6_3_core = new[] {
                "NetFx4Extended-ASPNET45",
                "IIS-WebServerRole",
                "IIS-HttpRedirect",
                "IIS-NetFxExtensibility45",
                "IIS-ISAPIFilter",
                "IIS-ISAPIExtensions",
                "IIS-ASPNET45",
                "IIS-ServerSideIncludes",
                "IIS-IIS6ManagementCompatibility",
                "IIS-Metabase",
                "IIS-WMICompatibility",
                "WAS-WindowsActivationService",
                "WAS-ConfigurationAPI",
                "WCF-HTTP-Activation45"
            };

            var ds = new WindowsFunctionEnabler();
            if (version.Major == 6 && version.Minor == 1) {
                ds.Function = new List<string>(arg6_1);
            }
            else if (version.Major == 6 && version.Minor == 2) {
                // Windows Server 2012 R2 / Windows 8.1
                var osvi = new OSVERSIONINFOEX();
                // The size field must be filled in before the call, because GetVersionEx reads it
                // to learn which structure layout it was given.
                osvi.dwOSVersionInfoSize = (uint)Marshal.SizeOf(osvi);
                // The return value is not checked: if the call fails, wProductType stays 0 and the
                // Desktop Experience list below is chosen.
                GetVersionEx(ref osvi);

                if (osvi.wProductType == 3) {
                    ds.Function = new List<string>(arg6_3_core);
                    // This is appended only after Function is set, because setting Function
                    // rebuilds Arguments and would drop anything added earlier.
                    ds.Arguments += " /all";
                }
                else {
                    ds.Function = new List<string>(arg6_3_server);
                    ds.Arguments += " /all";
                }
            }

            return ds.Execute();
        }

        /// <summary>
        /// Field order and widths follow the native structure, since it is marshaled by reference
        /// in sequential layout; reordering or resizing fields would shift wProductType to the
        /// wrong offset.
        /// </summary>
        public struct OSVERSIONINFOEX {
            public uint dwOSVersionInfoSize;
            public uint dwMajorVersion;
            public uint dwMinorVersion;
            public uint dwBuildNumber;
            public uint dwPlatformId;

            /// <summary>
            /// Marshaled as an inline buffer of 128 characters, matching the fixed-size array in
            /// the native structure.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string szCSDVersion;

            public short wServicePackMajor;
            public short wServicePackMinor;
            public short wSuiteMask;
            public byte wProductType;
            public byte wReserved;
        }
    }
}
