using System;
using System.Diagnostics;
using System.IO;
using IXRITECScheduler;

namespace IXRITECSchedulerMonitor
{
    /// <summary>
    /// プロセスの監視クラス: raises ProcessStopped on each check that finds IXRITECScheduler not running.
    /// </summary>
    public class Monitor : TimerWorkerBase
    {
        /// <summary> 監視間隔（ミリ秒） </summary>
        private const int PROCESS_MONITOR_INTERVAL = 1000 * 10;
        /// <summary> 監視対象アプリケーションのファイル名 </summary>
        private const string PROCESS_EXE_NAME = "IXRITECScheduler.exe";

        public delegate void ProcessStoppedEventHandler(object sender, EventArgs e);

        /// <summary> 監視対象のプロセスが見つからなかったときに発生します。 </summary>
        public event ProcessStoppedEventHandler ProcessStopped;

        public Monitor() : base(PROCESS_MONITOR_INTERVAL)
        {
        }

        protected override void Execute()
        {
            if (Process.GetProcessesByName(Path.GetFileNameWithoutExtension(PROCESS_EXE_NAME)).Length != 0 || IsRunningInMono())
            {
                return;
            }

            EventLogger.Instance.WriteWarningTrace(Path.GetFileNameWithoutExtension(PROCESS_EXE_NAME) + " is not running.");
            ProcessStopped?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Mono runs a managed program as a process named "mono", which GetProcessesByName does not
        /// find by the program's name; the program's file stands among that process's modules.
        /// </summary>
        private static bool IsRunningInMono()
        {
            foreach (Process process in Process.GetProcesses())
            {
                try
                {
                    if (process.ProcessName.StartsWith("mono", StringComparison.Ordinal))
                    {
                        foreach (ProcessModule module in process.Modules)
                        {
                            if (string.Equals(module.ModuleName, PROCESS_EXE_NAME, StringComparison.OrdinalIgnoreCase))
                            {
                                return true;
                            }
                        }
                    }
                }
                catch
                {
                    // A process that ended or can't be read is not the one looked for.
                }
            }
            return false;
        }
    }
}
