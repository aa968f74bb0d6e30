/*
 * Installer component that, during the Commit and Uninstall steps, ends every running process of
 * the monitor executable before handing control to the base installer. Processes are located by
 * name, and all errors are swallowed, so these steps never fail because of this code.
 */
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;

namespace IXRITECSchedulerMonitor
{
    /// <summary>
    /// いろんな機会に呼ばれる可能性あり
    /// </summary>
    [RunInstaller(true)]
    public class IXRITECSchedulerMonitorInstaller : System.Configuration.Install.Installer
    {
        #region 定数
        /// <summary> アプリケーションのファイル名 </summary>
        private const string MONITOR_EXE_NAME = "IXRITECSchedulerMonitor.exe";
        #endregion

        #region 変数
        /// <summary> 必要なデザイナー変数です。 </summary>
        private System.ComponentModel.IContainer components;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IXRITECSchedulerMonitorInstaller()
        {
            InitializeComponent();
        }
        #endregion

        #region 開始時に処理
        /// <summary>
        /// Running monitor processes are ended first, and only then does the base class finish the
        /// commit.
        /// </summary>
        public override void Commit(IDictionary mySavedState)
        {
            KillProcess();
            base.Commit(mySavedState);
        }

        public override void Uninstall(IDictionary savedState)
        {
            // Same order as Commit: running copies are ended before the base uninstall runs.
            KillProcess();
            base.Uninstall(savedState);
        }
        #endregion

        #region アンインストールで呼ばれる
        /// <summary>
        /// プロセスを終了させる
        /// </summary>
        private void KillProcess()
        {
            try
            {
                // GetProcessesByName expects a name without extension, here
                // "IXRITECSchedulerMonitor". If nothing is running, the array is empty and the
                // loop does nothing.
                Process[] processList = Process.GetProcessesByName(Path.GetFileNameWithoutExtension(MONITOR_EXE_NAME));

                foreach (Process process in processList)
                {
                    // 他のプロセスが起動しているケースもある
                    try
                    {
                        // Each Kill has its own try block, so one process that has already exited
                        // or cannot be ended does not stop the others from being killed.
                        process.Kill();
                    }
                    catch
                    {
                        // 分からないので、何も処理しない
                    }
                }
            }
            catch
            {
                // 分からないので、何も処理しない
            }
        }
        #endregion

        #region Component Designerで使われるコード
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing"> マネージ リソースが破棄される場合は true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // The container only exists after InitializeComponent has run, and it is released only
            // on an explicit dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

    }
}
