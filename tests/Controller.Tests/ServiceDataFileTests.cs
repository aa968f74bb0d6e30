using System.Collections.Generic;
using System.IO;
using TALTEREL;
using TALTEREL.Controller;
using Xunit;

namespace Controller.Tests
{
    /// <summary>
    /// 001: the service data files checked at the service's start, and their restore from the backup zips.
    /// </summary>
    [Collection("Controller")]
    public class ServiceDataFileTests
    {
        public ServiceDataFileTests(ControllerFixture fixture)
        {
        }

        [Fact]
        public void AnUnreadableFileWithNoBackupZip_LeavesTheReadableFilesInPlace()
        {
            string backupFolder = Path.Combine(ApplicationInfo.DataFolderPath, "ServiceDataFiles");
            string asideFolder = backupFolder + ".aside";
            var kept = new Dictionary<string, byte[]>();
            foreach (string file in new[] { ApplicationInfo.ActivationSettingFile, ApplicationInfo.ConnectionConfigFile, ApplicationInfo.DeviceIdListFile,
                ApplicationInfo.UserListFile, ApplicationInfo.ProjectorTreeFile, ApplicationInfo.PjawConfigFile })
            {
                foreach (string copy in new[] { file, file + ".bak" })
                {
                    kept[copy] = File.Exists(copy) ? File.ReadAllBytes(copy) : null;
                }
            }
            if (Directory.Exists(backupFolder))
            {
                Directory.Move(backupFolder, asideFolder);
            }
            try
            {
                Assert.True(ConfigManager.Instance.SaveAdvanceWarningConfig());
                byte[] config = File.ReadAllBytes(ApplicationInfo.PjawConfigFile);
                File.WriteAllText(ApplicationInfo.DeviceIdListFile, "not a device id list");
                File.Delete(ApplicationInfo.DeviceIdListFile + ".bak");

                Assert.Equal(ErrorId.E_SYS_RESTORE_FAILED, SystemManager.Instance.ValidateAndRestoreAllFiles());

                Assert.Equal(config, File.ReadAllBytes(ApplicationInfo.PjawConfigFile));
            }
            finally
            {
                foreach (KeyValuePair<string, byte[]> copy in kept)
                {
                    if (copy.Value == null)
                    {
                        File.Delete(copy.Key);
                    }
                    else
                    {
                        File.WriteAllBytes(copy.Key, copy.Value);
                    }
                }
                if (Directory.Exists(asideFolder))
                {
                    Directory.Move(asideFolder, backupFolder);
                }
            }
        }
    }
}
