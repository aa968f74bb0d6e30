/*
 * Restarts the monitor by killing every running process named TALTERELMonitor, waiting three
 * seconds, and then launching the executable at ApplicationInfo.MonitorExe. Main runs stop, wait
 * and start in that order. An exception that escapes stop or start is logged, and the program then
 * ends without retrying.
 */
using System;
using System.IO;
using System.Threading;
using System.Diagnostics;
using TALTEREL;

namespace AwsMonitorStarter
{
    internal static class Program
    {
        /// <summary>
        /// This is the pause in milliseconds between kill and relaunch (3000 = 3 s). Kill returns
        /// without waiting for the process to exit, so the pause gives old instances time to end.
        /// </summary>
        private const int RESTART_INTERVAL = 3000;

        [STAThread]
        static void Main()
        {
            Logger.Instance.WriteInfoTrace("AwsMonitorStarter Main start");
            try
            {
                stopTALTERELMonitor();
                Thread.Sleep(RESTART_INTERVAL);
                startTALTERELMonitor();
            }
            catch (Exception ex)
            {
                // Kill errors are caught inside stopTALTERELMonitor, so this mostly catches a
                // failed launch.
                Logger.Instance.WriteTrace("Failed AwsMonitorStarter \n", ex);
            }
            Logger.Instance.WriteInfoTrace("AwsMonitorStarter Main end");
        }
        /// <summary>
        /// TALTERELMonitorの起動
        /// </summary>
        static void startTALTERELMonitor()
        {
            Logger.Instance.WriteInfoTrace("AwsMonitorStarter startTALTERELMonitor start");
            // With UseShellExecute false, the path is run directly as an executable. With
            // ErrorDialog false, a failed start throws to Main instead of showing a dialog.
            var executeInfo = new ProcessStartInfo(ApplicationInfo.MonitorExe)
            {
                UseShellExecute = false,
                ErrorDialog = false
            };
            Process.Start(executeInfo);
            Logger.Instance.WriteInfoTrace("AwsMonitorStarter startTALTERELMonitor end");
        }
        /// <summary>
        /// TALTERELMonitorの停止
        /// </summary>
        static void stopTALTERELMonitor()
        {
            Logger.Instance.WriteInfoTrace("AwsMonitorStarter stopTALTERELMonitor start");
            // GetProcessesByName takes the name without extension, so "TALTERELMonitor.exe" becomes
            // "TALTERELMonitor".
            Process[] processList = Process.GetProcessesByName(Path.GetFileNameWithoutExtension("TALTERELMonitor.exe"));
            // No matching process means there is nothing to stop. Main still waits and starts the
            // monitor.
            if ((processList == null) || (processList.Length == 0))
            {
                Logger.Instance.WriteInfoTrace("AwsMonitorStarter stopTALTERELMonitor Process Nothing");
                return;
            }
            foreach (Process tg in processList)
            {
                // Each Kill is guarded separately, so one process that cannot be killed or has
                // already exited is logged and the rest are still killed.
                try
                {
                    tg.Kill();
                }
                catch (Exception ex)
                {
                    Logger.Instance.WriteTrace("Failed AwsMonitorStarter stopTALTERELMonitor \n", ex);
                }
            }
            Logger.Instance.WriteInfoTrace("AwsMonitorStarter stopTALTERELMonitor end");
        }
    }
}
