/*
 * Restarts the monitor process. It kills every running process named after RmLMMonitor.exe, waits
 * RESTART_INTERVAL milliseconds, then launches the executable again. Each step is logged through
 * EventLogger. An exception from the stop or start step is logged and swallowed, so the program
 * still ends normally.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;

namespace RmLMMonitorStarter
{
	class Program
	{
		/// <summary>
		/// 3 × 1000 gives 3000 milliseconds, the pause Thread.Sleep takes between kill and start.
		/// </summary>
		private const int RESTART_INTERVAL = 3 * 1000;
		const string MONITOR_EXE_NAME = "RmLMMonitor.exe";
		const string STARTER_NAME = "RmLMMonitorStarter";

		static void Main(string[] args)
		{
			EventLogger.Instance.WriteInfoTrace(STARTER_NAME + " " + MethodBase.GetCurrentMethod().Name + " start");

			try
			{
				//LMMonitorを強制終了する
				StopLMMonitor();
				//数秒間待ってからスタート
				Thread.Sleep(RESTART_INTERVAL);
				//LMMonitorを起動する
				StartLMMonitor();
			}
			catch (Exception ex)
			{
				EventLogger.Instance.WriteErrorTrace("Failed Start RmLMMonitor \n", ex);
			}

			EventLogger.Instance.WriteInfoTrace(STARTER_NAME + " " + MethodBase.GetCurrentMethod().Name + " end");
		}

		static void StartLMMonitor()
		{
			EventLogger.Instance.WriteInfoTrace(STARTER_NAME + " " + MethodBase.GetCurrentMethod().Name + " start");

			ProcessStartInfo startInfo = new ProcessStartInfo(MONITOR_EXE_NAME);
			startInfo.UseShellExecute = false;
			startInfo.ErrorDialog = false;
			// A launch failure throws here, and Main logs it.
			Process.Start(startInfo);

			EventLogger.Instance.WriteInfoTrace(STARTER_NAME + " " + MethodBase.GetCurrentMethod().Name + " end");
		}

		static void StopLMMonitor()
		{
			EventLogger.Instance.WriteInfoTrace(STARTER_NAME + " " + MethodBase.GetCurrentMethod().Name + " start");

			//起動中プロセスを取得する
			Process[] processes = Process.GetProcessesByName(Path.GetFileNameWithoutExtension(MONITOR_EXE_NAME));

			//プロセスがなければ終了する
			if (processes == null || processes.Length == 0)
			{
				// GetProcessesByName needs the name without ".exe", so "RmLMMonitor.exe" is
				// searched as "RmLMMonitor". With nothing running, no kill is attempted and the
				// restart still follows.
				EventLogger.Instance.WriteInfoTrace(STARTER_NAME + " " + MethodBase.GetCurrentMethod().Name + " Process Nothing");
				return;
			}

			foreach (var p in processes)
			{
				try
				{
					// Kill returns without waiting for the process to exit, and the sleep in Main
					// gives it time. A failure on one process is logged and the loop moves on to
					// the rest.
					p.Kill();
				}
				catch (Exception ex)
				{
					EventLogger.Instance.WriteErrorTrace("Failed " + STARTER_NAME + " " + MethodBase.GetCurrentMethod().Name + " \n", ex);
				}
			}

			EventLogger.Instance.WriteInfoTrace(STARTER_NAME + " " + MethodBase.GetCurrentMethod().Name + " end");
		}
	}
}
