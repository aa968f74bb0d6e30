/*
 * Adds and removes a Task Scheduler task for EvraNix.exe during a .NET installer run. Commit
 * builds the task XML path, task name and exe path from the install directory and passes them to
 * TaskSchedulerController.Controller.Regist. Uninstall deletes the task by the same name. Each
 * override calls its base method last.
 */
using System.Collections;
using System.Configuration.Install;
using System.IO;
using System.ComponentModel;

namespace TALTEREL
{
    /// <summary>
    /// EvraNixをタスクスケジューラに登録するためのクラス
    /// </summary>
    [RunInstaller(true)]
    public class AwsMonitorStarterInstaller : Installer
    {
        private System.ComponentModel.IContainer components;

        public AwsMonitorStarterInstaller()
        {
            InitializeComponent();
        }

        public override void Commit(IDictionary mySavedState)
        {
            // "dir" comes from the installer context. If it is absent, the value is null and
            // Path.Combine throws.
            string installPath = Context.Parameters["dir"];
            string xmlFileName = Path.Combine(installPath, "EvraNix.xml");
            // The task name is the exe name without extension, "EvraNix.exe" becoming "EvraNix".
            // Uninstall derives it the same way, so Delete finds the task created here.
            string taskName = Path.GetFileNameWithoutExtension("EvraNix.exe");
            string executePath = Path.Combine(installPath, "EvraNix.exe");

            // If Regist throws, base.Commit is skipped and the commit fails.
            TaskSchedulerController.Controller.Regist(xmlFileName, taskName, executePath);

            base.Commit(mySavedState);
        }

        public override void Uninstall(IDictionary savedState)
        {
            string installPath = Context.Parameters["dir"];
            string taskName = Path.GetFileNameWithoutExtension("EvraNix.exe");

            TaskSchedulerController.Controller.Delete(taskName);

            base.Uninstall(savedState);
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is created in InitializeComponent and is released only on
            // an explicit dispose.
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
