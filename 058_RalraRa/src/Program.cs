/*
 * Restarts the IxvaNor monitor process: Main kills every running process named IxvaNor, waits
 * RESTART_INTERVAL milliseconds, then launches IxvaNor.exe, logging each step through EventLogger.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;

namespace RalraRa {
    class Program {
        /// <summary> 再起動間隔(ms) </summary>
        const int RESTART_INTERVAL = 3000;
        /// <summary> IxvaNor.exe </summary>
        private const string MONITOR_EXE_NAME = "IxvaNor.exe";
        static void Main(string[] args) {
            EventLogger.Instance.WriteInfoTrace("RalraRa " + MethodBase.GetCurrentMethod().Name + " start");
            try {
                StopIxvaNor();
                // Kill does not wait for the process to exit, so the 3000 ms pause gives old
                // instances time to end before the new one starts.
                Thread.Sleep(RESTART_INTERVAL);
                // Any exception from StartIxvaNor, such as the executable not being found, is
                // caught and logged below; a failed kill of a single process is handled inside
                // StopIxvaNor and does not stop the restart.
                StartIxvaNor();
            } catch (Exception ex) {
                EventLogger.Instance.WriteErrorTrace("Failed StartIxvaNor \n", ex);
            }
            EventLogger.Instance.WriteInfoTrace("RalraRa " + MethodBase.GetCurrentMethod().Name + " end");
        }

        /// <summary>
        /// 監視プロセス起動
        /// </summary>
        private static void StartIxvaNor() {
            EventLogger.Instance.WriteInfoTrace("RalraRa " + MethodBase.GetCurrentMethod().Name + " start");
            ProcessStartInfo psi = new ProcessStartInfo(MONITOR_EXE_NAME);
            // Without the shell, the bare file name is resolved by process creation rather than by
            // shell associations, and ErrorDialog false means no dialog is shown on failure.
            psi.UseShellExecute = false;
            psi.ErrorDialog = false;
            Process.Start(psi);
            EventLogger.Instance.WriteInfoTrace("RalraRa " + MethodBase.GetCurrentMethod().Name + " end");
        }

        /// <summary>
        /// 監視プロセス停止
        /// </summary>
        private static void StopIxvaNor() {
            EventLogger.Instance.WriteInfoTrace("RalraRa " + MethodBase.GetCurrentMethod().Name + " start");
            // The lookup takes the name without ".exe", here "IxvaNor".
            var processArr = Process.GetProcessesByName(Path.GetFileNameWithoutExtension(MONITOR_EXE_NAME));
            if (processArr == null || processArr.Length == 0) {
                EventLogger.Instance.WriteInfoTrace("RalraRa " + MethodBase.GetCurrentMethod().Name + " Process Nothing");
                return;
            }
            foreach (var chkProcess in processArr) {
                try {
                    chkProcess.Kill();
                } catch (Exception ex) {
                    EventLogger.Instance.WriteErrorTrace("Failed RalraRa " + MethodBase.GetCurrentMethod().Name + " \n", ex);
                }
            }
            EventLogger.Instance.WriteInfoTrace("RalraRa " + MethodBase.GetCurrentMethod().Name + " end");
        }
    }
}
