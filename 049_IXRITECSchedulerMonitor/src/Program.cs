using System;
using System.Windows.Forms;

namespace IXRITECSchedulerMonitor
{
    static class Program
    {
        private static IXRITECSchedulerManager _manager = IXRITECSchedulerManager.Instance;

        /// <summary>
        /// Watches IXRITECScheduler and starts it again whenever it is not running; stays resident
        /// until the application exits.
        /// </summary>
        static void Main()
        {
            Application.ApplicationExit += new EventHandler(Application_ApplicationExit);

            _manager.StartWorker();
            Application.Run();
        }

        private static void Application_ApplicationExit(object sender, EventArgs e)
        {
            _manager.StopWorker();
        }
    }
}
