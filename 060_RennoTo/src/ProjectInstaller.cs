/*
 * Install-time hooks for the RennoTo service. Install grants users access to the shared
 * application-data folder and initializes the config merge. Commit restores a backed-up
 * RennoToConfig.xml and runs the merge. Rollback stops the service and rolls the merge back.
 * Uninstall stops the service and deletes its data folders. Failures in the stop, delete, commit
 * and rollback steps are swallowed, so the remaining installer actions still run.
 */
using PJAWRmConfigAccessor.MergeProcess;
using RennoTo.Helper;
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.ServiceProcess;

namespace RennoTo
{
    [RunInstaller(true)]
    public partial class ProjectInstaller : Installer
    {
        /// <summary>
        /// The same file name drives every ConfigMergeFactory.Create call and the backup restore.
        /// </summary>
        private static readonly string _configFileName = "RennoToConfig.xml";
        private const string SERVICE_NAME = "RennoTo";
        /// <summary>
        /// These fragments are appended to the CommonApplicationData folder, e.g. "C:\ProgramData"
        /// plus APPDATA_DIR gives "C:\ProgramData\Lorvolin\IXRITEC IoT Software Gateway".
        /// </summary>
        private const string APPDATA_DIR = "\\Lorvolin\\IXRITEC IoT Software Gateway";
        private const string CONFIG_DIR = "\\Rm\\Config";
        private const string CONFIG_BAKDIR = "\\Lorvolin\\Advance Warning\\RennoTo";

        /// <summary>
        /// Constructor
        /// </summary>
        public ProjectInstaller()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Install
        /// </summary>
        /// <param name="stateSaver"></param>
        public override void Install(IDictionary stateSaver)
        {
            try
            {
                // A failure in the base install is swallowed, so the permission change and the
                // merge initialization below still run.
                base.Install(stateSaver);
            }
            catch { }

            FileSecurityHelper.AddUsersToFolder(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) +
                APPDATA_DIR);

            var configMerge = ConfigMergeFactory.Create(_configFileName, "");
            configMerge.Initialize();
        }

        /// <summary>
        /// Commit
        /// </summary>
        /// <param name="mySavedState"></param>
        public override void Commit(IDictionary mySavedState)
        {
            try
            {
                base.Commit(mySavedState);
                // The backup, if any, is copied into place before the merge runs; Terminate
                // follows Execute. If base.Commit throws, neither happens and the exception is
                // swallowed.
                RestoreConfig();

                ConfigFileMerge configMerge = ConfigMergeFactory.Create(_configFileName, "");
                configMerge.Execute();

                configMerge.Terminate();
            }
            catch { }
        }

        /// <summary>
        /// Uninstall
        /// </summary>
        /// <param name="savedState"></param>
        public override void Uninstall(IDictionary savedState)
        {
            try
            {
                // The service is stopped before its folders are deleted. Errors from either step
                // are swallowed, so base.Uninstall still removes the service registration.
                stopRennoTo();
                DeleteDataFolderAtUninstall();
            }
            catch { }
            base.Uninstall(savedState);
        }

        /// <summary>
        /// Rollback
        /// </summary>
        /// <param name="savedState"></param>
        public override void Rollback(IDictionary savedState)
        {
            try
            {
                // Stopping happens first, then the merge is rolled back; base.Rollback runs even
                // if either step fails.
                stopRennoTo();

                var configMerge = ConfigMergeFactory.Create(_configFileName, "");
                configMerge.Rollback();
            }
            catch { }
            base.Rollback(savedState);
        }

        /// <summary>
        /// StartRennoTo
        /// </summary>
        private void startRennoTo()
        {
            try
            {
                using (var serviceController = new ServiceController())
                {
                    serviceController.ServiceName = SERVICE_NAME;
                    serviceController.Start();
                    serviceController.WaitForStatus(
                        ServiceControllerStatus.Running,
                        new TimeSpan(0, 15, 0));
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// DeleteDataFolderAtUninstall
        /// </summary>
        private void DeleteDataFolderAtUninstall()
        {
            var Destpath = string.Empty;

            // "assemblypath" is the installed executable; the "Rm" folder beside it is deleted
            // recursively, e.g. "C:\App\RennoTo.exe" leads to deleting "C:\App\Rm".
            FileInfo fileInf = new FileInfo(Context.Parameters["assemblypath"]);
            
            if (fileInf != null)
            {
                DirectoryInfo destDir = new DirectoryInfo(fileInf.DirectoryName + "\\Rm");
                if (destDir.Exists)
                {
                    destDir.Delete(true);
                }
            }

            Destpath = (Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData))
                + APPDATA_DIR;

            FileInfo fileInf2 = new FileInfo(Destpath);
            if (fileInf2 != null)
            {
                // Access to the application-data folder is set for the current user before the
                // recursive delete.
                FileSecurityHelper.SetAccessControl(Destpath, Environment.UserName);

                DirectoryInfo destDir2 = new DirectoryInfo(Destpath);
                if (destDir2.Exists)
                {
                    destDir2.Delete(true);
                }
            }
        }

        /// <summary>
        /// StopRennoTo
        /// </summary>
        private void stopRennoTo()
        {
            // Stop throws when the service is not running or not installed, and that error is
            // swallowed. WaitForStatus here has no timeout, so it waits until the service reports
            // Stopped.
            try
            {
                using (var serviceController = new ServiceController())
                {
                    serviceController.ServiceName = SERVICE_NAME;
                    serviceController.Stop();
                    serviceController.WaitForStatus(ServiceControllerStatus.Stopped);
                }
            }
            catch { }
        }

        /// <summary>
        /// Overwrites RennoToConfig.xml under the application-data Rm\Config folder with the copy
        /// kept under CONFIG_BAKDIR, and does nothing when that copy does not exist.
        /// </summary>
        private void RestoreConfig()
        {

            //////////////////////////////////////////
            // config 復元(アップデートインストールの場合のみ）
            //////////////////////////////////////////
            var destPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            var copyToPath = destPath
                + APPDATA_DIR
                + CONFIG_DIR
                + "\\" + _configFileName;

            var copyBackPath = destPath
                + CONFIG_BAKDIR
                + "\\" + _configFileName;

            if (File.Exists(copyBackPath))
            {
                File.Copy(copyBackPath, copyToPath, true);
            }
        }

        [Conditional("DEBUG")]
        private void DebuggingProcess()
        {
            System.Diagnostics.Debugger.Launch();
        }
    }
}
