/*
 * Runs during installation: Commit builds the XML and executable paths from the "dir" installer
 * parameter and registers the task through Controller.Regist, and Uninstall deletes the same task
 * by name through Controller.Delete before calling the base installer.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration.Install;
using System.IO;

namespace RalraRa {
    [RunInstaller(true)]
    public class RalraRaInstaller : Installer {
        /// <summary>
        /// XmlファイルPath
        /// </summary>
        private const string TASK_SCHEDULER_XML_FILE_NAME = @"RalraRa.xml";

        /// <summary>
        /// RalraRa.exe Path
        /// </summary>
        private const string MONITOR_EXE_STARTER_EXE_NAME = @"RalraRa.exe";

        // インストールディレクトリ
        private const string INSTALL_DIRECTORY = @"dir";
        private System.ComponentModel.IContainer components;

        public RalraRaInstaller() {
            InitializeComponent();
        }

        public override void Commit(IDictionary mySavedState) {
            // パラメータの取得
            var installDirectory = this.Context.Parameters[INSTALL_DIRECTORY];

            // タスクスケジューラー登録
            var xmlPath = Path.Combine(installDirectory, TASK_SCHEDULER_XML_FILE_NAME);
            // Task name "RalraRa" is derived from the exe name. Uninstall derives it the same way,
            // so both must stay in step.
            var taskName = Path.GetFileNameWithoutExtension(MONITOR_EXE_STARTER_EXE_NAME);
            // If the "dir" parameter is missing, installDirectory is null and Path.Combine throws
            // ArgumentNullException, aborting the commit.
            var exePath = Path.Combine(installDirectory, MONITOR_EXE_STARTER_EXE_NAME);
            // Regist logs and swallows registration errors, so Commit continues to base.Commit
            // even if no task was created; only a failure to connect to the scheduler aborts the
            // commit.
            Controller.Regist(xmlPath, taskName, exePath);

            // 実行
            base.Commit(mySavedState);
        }

        public override void Uninstall(IDictionary savedState) {
            // パラメータの取得
            var installDirectory = this.Context.Parameters[INSTALL_DIRECTORY];

            // タスクスケジューラー登録解除
            var taskName = Path.GetFileNameWithoutExtension(MONITOR_EXE_STARTER_EXE_NAME);
            // Deletion failures are only logged, so uninstall proceeds whether or not the task
            // existed.
            Controller.Delete(taskName);

            // 実行
            base.Uninstall(savedState);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        void InitializeComponent() {
        }
        #endregion
    }
}
