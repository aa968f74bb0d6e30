using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.ServiceProcess;

namespace WindowsFunctionEnabler {
    internal class DosCommandBase {
        /// <summary>
        /// In milliseconds: 90000 ms is 90 seconds for each process started here.
        /// </summary>
        private const int MAX_WAIT_TIME = 90000;
        private int _error;

        private ProcessStartInfo _psi = new ProcessStartInfo();
        private string _results = string.Empty;

        /// <summary>
        ///     Constructor
        /// </summary>
        protected DosCommandBase() {
            // UseShellExecute must be false for CreateNoWindow to take effect.
            _psi.UseShellExecute = false;
            _psi.CreateNoWindow = true;
        }

        /// <summary>
        ///     Command to execute
        /// </summary>
        public string Command {
            get => _psi.FileName;
            set => _psi.FileName = value;
        }

        /// <summary>
        ///     The arguments to pass to the command to
        ///     execute. 
        /// </summary>
        public string Arguments {
            get => _psi.Arguments;
            set => _psi.Arguments = value;
        }

        /// <summary>
        ///     Get/set the working directory where the
        ///     executed program well run.
        /// </summary>
        public string WorkingDirectory {
            get => _psi.WorkingDirectory;
            set => _psi.WorkingDirectory = value;
        }

        /// <summary>
        ///     The output after the process has exited
        /// </summary>
        public string Results => _results;

        /// <summary>
        ///     The process's return value after the process has exited
        /// </summary>
        public int Error => _error;

        /// <summary>
        ///     Method to actually run the process.
        /// </summary>
        /// <returns>Returns errorlevel of executed command</returns>
        public int Execute() {
            // Start the process...
            var localProcess = Process.Start(_psi);

            // Wait until our process has exited (or our MAX_WAIT_TIME is hit)
            localProcess.WaitForExit(MAX_WAIT_TIME);

            // A process that outlived the wait is killed, and the re-registration below still runs
            // afterwards.
            if (!localProcess.HasExited) {
                // Kill the process just to be sure.
                localProcess.Kill();
                localProcess.WaitForExit();
            }
            _error = localProcess.ExitCode;

            // Do post process - it repair command_pool.
            repair_command_pool();

            // Return the Error
            return Error;
        }

        protected virtual void postProcess() {
        }

        /// <summary>
        /// This runs after every Execute, whatever dism returned.
        /// </summary>
        protected void repair_command_pool() {
            var osver = Environment.OSVersion;
            var version = osver.Version;

            // Windows Server 2012 does not require them.
            if (version.Major == 6 && version.Minor == 2) {
                return;
            }

            // Keep away CommandPool in IIS that conflicted the system.
            var windir = Environment.GetEnvironmentVariable("SystemRoot");

            // Start the process...
            var psi = new ProcessStartInfo();
            // On a 64-bit OS the 64-bit Framework copy is chosen, so registration targets the
            // 64-bit ASP.NET.
            if (Environment.Is64BitOperatingSystem) {
                psi.FileName = windir + @"\Microsoft.NET\Framework64\v4.0.30319\aspnet_regiis.exe";
            }
            else {
                psi.FileName = windir + @"\Microsoft.NET\Framework\v4.0.30319\aspnet_regiis.exe";
            }
            psi.UseShellExecute = false;
            psi.CreateNoWindow = true;
            // -ir installs this ASP.NET version without switching existing applications over to
            // it.
            psi.Arguments = " -ir";
            var localProcess = Process.Start(psi);

            // Wait until our process has exited (or our MAX_WAIT_TIME is hit)
            localProcess.WaitForExit(MAX_WAIT_TIME);

            // Same 90-second limit as the main command; an unfinished registration is killed.
            if (!localProcess.HasExited) {
                localProcess.Kill();
            }
        }

        private bool IsServiceExist() {
            var searchService = new List<string> { "IISADMIN", "W3SVC" };
            // True only when both names are found; the match is on exact, case-sensitive service
            // names.
            return ServiceController.GetServices().Count(x => searchService.Contains(x.ServiceName)) == searchService.Count;
        }
    }
}
