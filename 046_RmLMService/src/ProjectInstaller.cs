/*
 * Customizes installation of the RmLMService Windows service. Install retries once by stopping,
 * uninstalling and reinstalling if the first attempt throws, then grants the built-in Users group
 * modify rights on the shared data folder; Commit starts the service; Uninstall stops it and
 * deletes the data folder before unregistering it; Rollback stops it first. Each installer
 * override swallows its own errors, and StopService swallows its own too.
 */
using Microsoft.Win32;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.ServiceProcess;

namespace RmLMService
{
    [System.ComponentModel.RunInstallerAttribute(true)]
    public partial class ProjectInstaller : Installer
    {
        // サービス名
        private const string SERVICE_NAME = "RmLMService";

        // データディレクトリのパス
        private const string APPDATA_DIR = @"\Lorvolin\RmLicenseManager";

        public ProjectInstaller()
        {
            InitializeComponent();
        }

        /// <summary>
        /// サービスのインストール
        /// </summary>
        public override void Install(IDictionary stateSaver)
        {
            try
            {
                base.Install(stateSaver);
                // The service is stopped right after registration; Commit starts it later.
                StopService();
            }
            catch
            {
                // インストール失敗時はアンインストールしてリトライ
                try
                {
                    StopService();
                    base.Uninstall(stateSaver);
                    base.Install(stateSaver);
                }
                catch
                {
                    //二回失敗したら諦める
                }
            }

            // Runs whatever the install outcome was; plain concatenation works because APPDATA_DIR
            // begins with a backslash, e.g. C:\ProgramData followed by APPDATA_DIR. A false
            // result, for example when the folder does not exist yet, is ignored.
            AddUsersToFolder(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + APPDATA_DIR);
        }

        /// <summary>
        /// サービスの起動
        /// </summary>
        public override void Commit(IDictionary mySavedState)
        {
            try
            {
                base.Commit(mySavedState);
                // Waits up to 15 minutes for Running; a start failure or timeout comes out of
                // StartService and is dropped by this catch.
                StartService();
            }
            catch
            {
            }
        }

        /// <summary>
        /// サービスのアンインストール
        /// </summary>
        public override void Uninstall(IDictionary savedState)
        {
            try
            {
                // サービスのアンインストール前にサービスの停止をしておく
                // (※)サービスのアンインストール時の標準処理では、サービス停止までは行われない。
                StopService();

                //データフォルダの削除
                try
                {
                    // A failed deletion is ignored so the service is still unregistered.
                    DeleteDataFolderAtUninstall();
                }
                catch
                {
                }

                base.Uninstall(savedState);
            }
            catch
            {
            }
        }

        /// <summary>
        /// ロールバック
        /// </summary>
        public override void Rollback(IDictionary savedState)
        {
            try
            {
                StopService();
                base.Rollback(savedState);
            }
            catch
            {
            }
        }

        /// <summary>
        /// サービスの起動
        /// </summary>
        private void StartService()
        {
            try
            {
                // サービスの起動
                using (var service = new ServiceController())
                {
                    service.ServiceName = SERVICE_NAME;
                    service.Start();
                    service.WaitForStatus(ServiceControllerStatus.Running, new TimeSpan(0, 15, 0));
                }
            }
            catch (Exception ex)
            {
                // Passed on to the caller; Commit catches it.
                throw ex;
            }
        }

        /// <summary>
        /// サービスの停止
        /// </summary>
        private void StopService()
        {
            try
            {
                using (var service = new ServiceController())
                {
                    service.ServiceName = SERVICE_NAME;
                    // Stop throws when, for example, the service is not installed; the empty catch
                    // absorbs this so install and uninstall carry on.
                    service.Stop(); // 停止を指示
                    // No timeout is given, so this waits until the service reports Stopped.
                    service.WaitForStatus(ServiceControllerStatus.Stopped); // 停止するまで待機
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// データフォルダの削除
        /// </summary>
        private void DeleteDataFolderAtUninstall()
        {
            string dataDir = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                APPDATA_DIR.TrimStart('\\'));

            if (Directory.Exists(dataDir))
            {
                // Recursive delete removes all files and subfolders as well.
                Directory.Delete(dataDir, true);
            }
        }

        /// <summary>
        /// デバッグの処理
        /// </summary>
        [Conditional("DEBUG")]
        private void DebuggingProcess()
        {
            // The Conditional attribute removes calls to this method unless DEBUG is defined.
            Debugger.Launch();
        }

        /// <summary>
        /// フォルダに Users の変更権限を追加
        /// (PJMC, run by ordinary users, sets up the licence through the same licence library)
        /// </summary>
        public static bool AddUsersToFolder(string path)
        {
            // The rule allows Modify for the built-in Users SID and, through both inheritance
            // flags, applies it to the folder, its files and its subfolders.
            System.Security.AccessControl.FileSystemAccessRule accessRule = new System.Security.AccessControl.FileSystemAccessRule(
                new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.BuiltinUsersSid, null),
                    System.Security.AccessControl.FileSystemRights.Modify,
                    System.Security.AccessControl.InheritanceFlags.ObjectInherit |
                    System.Security.AccessControl.InheritanceFlags.ContainerInherit,
                    System.Security.AccessControl.PropagationFlags.None,
                    System.Security.AccessControl.AccessControlType.Allow);

            try
            {
                System.Security.AccessControl.DirectorySecurity security = System.IO.Directory.GetAccessControl(path);
                security.SetAccessRule(accessRule);
                System.IO.Directory.SetAccessControl(path, security);
                return true;
            }
            catch
            {
                // Any failure, such as a missing folder or insufficient rights, yields false
                // instead of an exception.
                return false;
            }
        }
    }
}
