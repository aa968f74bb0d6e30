/*
 * Restarts the monitor process: it kills every running VelraTro process, waits three seconds, and
 * starts VelraTro.exe again. Each step is traced to the event log. An exception from finding
 * processes or from starting the new one is caught in Main and logged, and an error during
 * stopping skips the start.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;

namespace VelraTroStarter
{
    class Program
    {
        /// <summary>
        /// In milliseconds; Kill only requests termination, so this pause gives killed processes
        /// time to exit before the new one starts.
        /// </summary>
        private const int    RESTART_INTERVAL  = 3000;
        private const string MONITOR_EXE_NAME = "VelraTro.exe";

        static void Main(string[] args)
        {
            EventLogger.Instance.WriteInfoTrace("VelraTroStarter " + MethodBase.GetCurrentMethod().Name + " start");
            try
            {
                StopPJAWRmMonitor();

                Thread.Sleep(RESTART_INTERVAL);

                StartPJAWRmMonitor();
            }
            catch (Exception e)
            {
                EventLogger.Instance.WriteErrorTrace("Failed StartVelraTro \n", e);
            }
            EventLogger.Instance.WriteInfoTrace("VelraTroStarter " + MethodBase.GetCurrentMethod().Name + " end");
        }

        private static void StartPJAWRmMonitor()
        {
            EventLogger.Instance.WriteInfoTrace("VelraTroStarter " + MethodBase.GetCurrentMethod().Name + " start");

            // Only a bare file name is given, so which VelraTro.exe starts depends on the process
            // search from the working directory and path.
            ProcessStartInfo psInfo = new ProcessStartInfo(MONITOR_EXE_NAME);
            psInfo.UseShellExecute = false;
            // With no error dialog, a failed start throws instead, which Main catches and logs.
            psInfo.ErrorDialog = false;

            Process.Start(psInfo);

            EventLogger.Instance.WriteInfoTrace("VelraTroStarter " + MethodBase.GetCurrentMethod().Name + " end");
        }

        private static void StopPJAWRmMonitor()
        {
            EventLogger.Instance.WriteInfoTrace("VelraTroStarter " + MethodBase.GetCurrentMethod().Name + " start");

            // GetProcessesByName matches names without the extension, so ".exe" is stripped first.
            Process[] ichostProcesses = Process.GetProcessesByName(Path.GetFileNameWithoutExtension(MONITOR_EXE_NAME));
            if (ichostProcesses == null || ichostProcesses.Length == 0)
            {
                EventLogger.Instance.WriteInfoTrace("VelraTroStarter " + MethodBase.GetCurrentMethod().Name + " Process Nothing");
                return;
            }

            foreach (Process p in ichostProcesses)
            {
                // Each kill has its own try so one process that cannot be killed does not stop the
                // others from being killed.
                try
                {
                    p.Kill();
                }
                catch (Exception e)
                {
                    EventLogger.Instance.WriteErrorTrace("Failed VelraTroStarter " + MethodBase.GetCurrentMethod().Name + " \n", e);
                }
            }

            EventLogger.Instance.WriteInfoTrace("VelraTroStarter " + MethodBase.GetCurrentMethod().Name + " end");
        }
    }
}
