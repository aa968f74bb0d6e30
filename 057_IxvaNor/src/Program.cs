/*
 * Starts the MeldaNo manager's worker, then runs a Windows Forms message loop with no form. When
 * the application exits, the exit handler stops the worker.
 */
using System;
using System.Windows.Forms;

namespace IxvaNor
{
    internal class Program
    {
        private static MeldaNoManager _monitor = MeldaNoManager.Instance;

        static void Main(string[] args)
        {
            Application.ApplicationExit += Application_ApplicationExit;

            _monitor.StartWorker();

            Application.Run(); 
        }

        private static void Application_ApplicationExit(object sender, EventArgs e)
        {
            _monitor.StopWorker();
        }
    }
}
