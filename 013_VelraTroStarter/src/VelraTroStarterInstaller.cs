/*
 * Runs as an installer component: on commit it registers a scheduled task that runs
 * VelraTroStarter.exe from the install directory, using the task XML shipped beside it, and on
 * uninstall it deletes that task. The install directory comes from the "dir" context parameter.
 */
using System.ComponentModel;
using System.Configuration.Install;
using System.IO;

namespace VelraTroStarter
{
    /// <summary>
    /// RunInstaller(true) lets installer tools discover and run this class.
    /// </summary>
    [RunInstaller(true)]
    public class VelraTroStarterInstaller : Installer
    {
        private const string TASK_SCHEDULER_XML_FILE_NAME = "VelraTroStarter.xml";
        private const string MONITOR_EXE_STARTER_EXE_NAME = "VelraTroStarter.exe";

        private System.ComponentModel.IContainer components;

        public VelraTroStarterInstaller()
        {
            InitializeComponent();
        }

        public override void Commit(System.Collections.IDictionary mySavedState)
        {
            // The "dir" parameter must be passed by the installer; if it is missing, Path.Combine
            // throws on null and the commit fails.
            string installPath = Context.Parameters["dir"];
            string xmlFilePath = Path.Combine(installPath, TASK_SCHEDULER_XML_FILE_NAME);
            // Both Commit and Uninstall derive the task name "VelraTroStarter" the
            // same way, so they address the same task.
            string taskName = Path.GetFileNameWithoutExtension(MONITOR_EXE_STARTER_EXE_NAME);
            string exePath = Path.Combine(installPath, MONITOR_EXE_STARTER_EXE_NAME);

            // Regist logs and swallows most failures, so the commit usually completes even if the
            // task was not registered.
            Controller.Regist(xmlFilePath, taskName, exePath);

            base.Commit(mySavedState);
        }

        public override void Uninstall(System.Collections.IDictionary savedState)
        {
            string installPath = Context.Parameters["dir"];
            string taskName = Path.GetFileNameWithoutExtension(MONITOR_EXE_STARTER_EXE_NAME);

            // A task that is already gone only produces a logged error, so uninstall continues.
            Controller.Delete(taskName);

            base.Uninstall(savedState);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the container that Dispose releases when disposing is true.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
