/*
 * Installs the MeldaNo service so it runs under LocalSystem and starts automatically, then drives
 * the service through the setup steps. Install stops the service, Commit starts it, and Uninstall
 * and Rollback stop it before undoing their work. The setup-step overrides all swallow exceptions,
 * so a failed start or stop never fails the setup run itself. StopService also ignores its own
 * errors, and StartService passes its errors up to Commit, which drops them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

namespace TALTEREL.DatabaseService
{
    [RunInstaller(true)]
    public partial class ProjectInstaller : Installer
    {
        #region const string

        /// <summary>
        /// サービス名
        /// </summary>
        private const string SERVICE_NAME = "MeldaNo";

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ProjectInstaller()
        {
            // Registers SERVICE_NAME, which must equal the ServiceName set in MeldaNo, or
            // StartService and StopService address no service.
            InitializeComponent();
        }

        /// <summary>
        /// インストール処理
        /// </summary>
        /// <param name="stateSaver"></param>
        public override void Install(IDictionary stateSaver)
        {
            try
            {
                // If base.Install throws, the catch below retries once after a stop and an
                // uninstall.
                base.Install(stateSaver);
                // StopService ignores its own errors, so a service that is not running does not
                // send control to the recovery branch.
                StopService();
            }
            catch
            {
                //インストール中にエラー発生で install が失敗した場合 stateSaver が残り
                //それが再びエラーの元となってインストールできなくなる
                //この場合稀に変なレジストリが残るかもしれないのですがエラーにならない方が優先と考え処理
                try
                {
                    // The retry order is stop, then uninstall, then reinstall into the same
                    // stateSaver. A second failure is ignored.
                    StopService();
                    base.Uninstall(stateSaver);
                    base.Install(stateSaver);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// インストールアップデート時
        /// </summary>
        /// <param name="mySavedState"></param>
        public override void Commit(IDictionary mySavedState)
        {
            try
            {
                base.Commit(mySavedState);
                // Runs only after base.Commit succeeds. It can block for up to 15 minutes while
                // the service reaches Running.
                StartService();
            }
            catch
            {
            }
        }

        /// <summary>
        /// アンインストール時
        /// </summary>
        /// <param name="savedState"></param>
        public override void Uninstall(IDictionary savedState)
        {
            try
            {
                // The service is stopped first so that base.Uninstall does not remove a service
                // that is still running.
                StopService();
                base.Uninstall(savedState);
            }
            catch
            {
            }
        }

        /// <summary>
        /// ロールバック
        /// </summary>
        /// <param name="savedState"></param>
        public override void Rollback(IDictionary savedState)
        {
            try
            {
                // Stopping before base.Rollback matches the order Uninstall uses.
                StopService();
                base.Rollback(savedState);
            }
            catch
            {
            }
        }

        /// <summary>
        /// サービスの開始
        /// </summary>
        private void StartService()
        {
            // Exceptions from Start or from the wait timing out are rethrown to the caller. Only
            // Commit calls this method, and Commit discards them.
            try
            {
                //サービスコントローラ
                using (ServiceController sc = new ServiceController())
                {
                    //サービス名称
                    sc.ServiceName = SERVICE_NAME;
                    //サービス開始
                    sc.Start();
                    //ステータスが Running となるまで 15分待機
                    sc.WaitForStatus(ServiceControllerStatus.Running, new TimeSpan(0, 15, 0));
                }
            }
            // EXCEPTION ///////////
            catch (Exception e) { throw e; } //////////////////////
        }

        /// <summary>
        /// サービスの停止処理
        /// </summary>
        private void StopService()
        {
            // ServiceController.Stop throws when the service is not running or cannot be stopped.
            // The empty catch turns that into a no-op. WaitForStatus has no timeout here, so it
            // waits until the service reports Stopped.
            try
            {
                //サービスコントローラ
                using (ServiceController sc = new ServiceController())
                {
                    //サービス名称
                    sc.ServiceName = SERVICE_NAME;
                    //サービス停止
                    sc.Stop();
                    //ステータスが Stopped となるまで待機
                    sc.WaitForStatus(ServiceControllerStatus.Stopped);
                }
            }
            catch
            {
            }
        }
    }
}
