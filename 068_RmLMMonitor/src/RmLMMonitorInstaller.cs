/*
 * Installer picked up by the .NET installation tools that, on commit and on uninstall, ends each
 * running process named after the monitor executable, then hands off to the base Installer. In
 * DEBUG builds both steps first offer to attach a debugger. Errors while listing or killing
 * processes are swallowed, so they never abort the install or uninstall.
 */
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;

namespace RmLMMonitor
{
    [RunInstaller(true)]
    public class RmLMMonitorInstaller : Installer
    {
        private const string MONITOR_EXE_NAME = "RmLMMonitor.exe";

        private IContainer components;

        public RmLMMonitorInstaller()
        {
            InitializeComponent();
        }

        public override void Commit(IDictionary mySavedState)
        {
            DebuggingProcess();
            KillProcess();
            base.Commit(mySavedState);
        }

        public override void Uninstall(IDictionary savedState)
        {
            DebuggingProcess();
            KillProcess();
            base.Uninstall(savedState);
        }

        private void KillProcess()
        {
            try
            {
                // GetProcessesByName expects a name without the extension, so "RmLMMonitor.exe"
                // becomes "RmLMMonitor". Each match is killed in its own try, so one failure does
                // not skip the rest.
                foreach (var p in Process.GetProcessesByName(Path.GetFileNameWithoutExtension(MONITOR_EXE_NAME)))
                {
                    try
                    {
                        p.Kill();
                    }
                    catch
                    {
                        // ignore
                    }
                }
            }
            catch
            {
                // ignore
            }
        }

        /// <summary>
        /// Because of Conditional("DEBUG"), builds without the DEBUG symbol drop every call to this
        /// method, so they never prompt for a debugger.
        /// </summary>
        [Conditional("DEBUG")]
        private void DebuggingProcess()
        {
            Debugger.Launch();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
