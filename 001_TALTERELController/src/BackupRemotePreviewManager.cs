/*
 * Copies a device's current remote preview image, RemotePreview\<deviceId>\Now.jpg under the data
 * folder, into a shared backup folder. Each copy is named by the image's last write time and the
 * device id. ClearFile empties that backup folder. A single instance is built on first use, and
 * its constructor fixes both folder paths and creates the backup folder. Backups run one at a time
 * under a static lock, and the copy itself also holds the object that Lock.Instance returns for
 * the source path.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using TALTEREL.DataAccesser;
using TALTEREL.ProjectorInformation;
using TALTEREL.Controller;

namespace TALTEREL.Controller
{
    class BackupRemotePreviewManager
    {
        public const string DEFAULT_REMOTE_PREVIEW_FOLDER = "RemotePreview";
        private const string DEFAULT_SWA700_PREVIEW_IMAGE = "_Now.jpg";
        /// <summary>
        /// Relative to ApplicationInfo.DataFolderPath. ClearFile rebuilds this path from the
        /// constant instead of reading _backupImageFolder.
        /// </summary>
        public const string DEFAULT_PREVIEW_IMAGE_FOLDER = @"ForSwa700Logsend\RemotePreview";

        /// <summary>
        /// インスタンス
        /// </summary>
        public static BackupRemotePreviewManager Instance
        {
            get { return _instance; }
        }

        private string _previewImageFolder = string.Empty;
        private string _backupImageFolder = string.Empty;

        private static object lockSWA700RemotePreview = new object();

        private static BackupRemotePreviewManager _instance = new BackupRemotePreviewManager();


        private BackupRemotePreviewManager()
        {
            setFolder();
        }

        private void setFolder()
        {
            // Both paths are computed once, in the constructor, so later calls keep using them.
            _previewImageFolder = Path.Combine(ApplicationInfo.DataFolderPath, DEFAULT_REMOTE_PREVIEW_FOLDER);
            _backupImageFolder = Path.Combine(ApplicationInfo.DataFolderPath, DEFAULT_PREVIEW_IMAGE_FOLDER);

            Utility.CreateDirectory(_backupImageFolder);
        }

        public bool SaveRemotePreviewForSWA700(Guid deviceid)
        {
            bool ret = true;
            // The lock is static, so concurrent backups for any devices run one after another.
            lock (lockSWA700RemotePreview)
            {
                // This is false only when the copy throws. A device with no Now.jpg gives true and
                // nothing is copied.
                ret = BackupRemotePreviewImage(deviceid);
            }
            return ret;
        }

        private bool BackupRemotePreviewImage(Guid deviceid)
        {
            bool ret = true;
            try
            {
                string nowImgFullPath = Path.Combine(_previewImageFolder, deviceid.ToString(), "Now.jpg");

                if (File.Exists(nowImgFullPath))
                {
                    Utility.CreateDirectory(_backupImageFolder);
                    DateTime wt = File.GetLastWriteTime(nowImgFullPath);
                    // For a device D whose image was last written at time T, the name is T
                    // formatted as yyyyMMddhhmmss, then "_", then D, then "_Now.jpg".
                    string backupFile = Path.Combine(_backupImageFolder,
                        wt.ToString("yyyyMMddhhmmss") + "_" + deviceid.ToString() + DEFAULT_SWA700_PREVIEW_IMAGE); //同時5分で複数リモートプレビューできてしまうので、デバイスIDでユニークにする
                    try
                    {
                        lock (Lock.Instance[nowImgFullPath])
                        {
                            Utility.CopyFile(nowImgFullPath, backupFile);
                        }
                    }
                    finally
                    {
                        // Runs whether or not the copy throws, so the entry for this path is
                        // removed from Lock.Instance on every exit.
                        Lock.Instance.Remove(nowImgFullPath);
                    }
                }

            }
            catch (Exception exp)
            {
                // Any exception, including one from the copy, is logged and turned into false.
                ret = false;
                Logger.Instance.WriteTrace(exp);
            }

            return ret;
        }


        public void ClearFile()
        {
            try
            {
                string folderPath = Path.Combine(ApplicationInfo.DataFolderPath, DEFAULT_PREVIEW_IMAGE_FOLDER);

                if (Directory.Exists(folderPath) == false)
                {
                    return;
                }

                // Only top-level files are listed, so subfolders stay. An exception from any
                // delete ends the loop and is silently ignored, leaving the remaining files.
                string[] files = Directory.GetFiles(folderPath);
                foreach (string file in files)
                {
                    File.Delete(file);
                }

            }
            catch
            {
            }
        }


    }

}
