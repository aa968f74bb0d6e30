/*
 * Starts the monitor manager's worker, then runs a Windows Forms message loop with no form,
 * stopping the worker when the application exits.
 */
using System;
using System.Windows.Forms;

namespace RmLMMonitor
{
    class Program
    {
		private static RmLMMonitorManager _monitor = RmLMMonitorManager.Instance;
	
        static void Main(string[] args)
        {
			Application.ApplicationExit += new EventHandler(Application_ApplicationExit);
		
			_monitor.StartWorker();
			Application.Run();
        }

		private static void Application_ApplicationExit(object sender, EventArgs e)
		{
			_monitor.StopWorker();
		}
	}
}
