using System;
using System.Collections.Generic;
using System.IO;
using TALTEREL;
using TALTEREL.DataAccesser;
using TALTEREL.ModelInformation;
using TALTEREL.ProjectorInformation;
using Xunit;

namespace Model.Tests
{
    /// <summary>The device tree: groups and devices, kept in a file through XmlFileAccess.</summary>
    public class DeviceTreeTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "ModelTests-" + Guid.NewGuid().ToString("N"));

        public DeviceTreeTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        private static ProjectorInfo createProjector(string name, string ip)
        {
            var projector = new ProjectorInfo(ip, "admin1", "pass1", "pjlink1") { Name = name, ModelName = "MODEL-A", SerialNumber = "SN" + name };
            projector.InternalDataList.Add(new ProjectorInternalData(InternalDataId.PowerStatus) { Value = "1", IsValueValid = true });
            projector.InternalDataList.Add(new PreWarningPartsData(InternalDataId.Lamp1UsedTime, "LAMP1", PartsType.Replace, 2000, true) { Value = 150.0, IsValueValid = true });
            projector.AroundDeviceInfos.AddDevice(new NetworkCameraInfo("127.0.0.1", "camera", "secret", null, Guid.NewGuid()));
            return projector;
        }

        [Fact]
        public void TreeSavedAndLoadedKeepsGroupsDevicesAndTheirData()
        {
            var root = new RootGroup();
            var hall = new GroupInfo("Hall", "first floor", false);
            root.Add(hall);
            hall.Add(createProjector("PJ1", "127.0.0.1"));
            root.Add(createProjector("PJ2", "127.0.0.2"));

            string file = Path.Combine(_folder, "ProjectorTree.xml");
            using (var access = new XmlFileAccess<RootGroup>(file, autoCreate: false, useBackup: true))
            {
                Assert.True(access.SetData(root));
            }

            RootGroup loaded;
            using (var access = new XmlFileAccess<RootGroup>(file, autoCreate: false, useBackup: true))
            {
                Assert.True(access.GetData(out loaded));
            }

            Assert.Equal(2, loaded.AllProjectorCount);
            Assert.Single(loaded.AllGroupList);
            GroupInfo loadedHall = loaded.GroupList[0];
            Assert.Equal("first floor", loadedHall.Memo);
            var pj1 = (ProjectorInfo)loadedHall.ProjectorList[0];
            Assert.Equal(hall.Id, pj1.ParentId);
            Assert.Equal("127.0.0.1", pj1.IpAddress);
            Assert.Equal("pjlink1", pj1.PJLinkPassword);
            Assert.Same(pj1, loaded.Find(pj1.Id));
            Assert.Equal("1", pj1.GetData(InternalDataId.PowerStatus).ToValueString());
            Assert.Equal(150, pj1.Lamp1UsedTime.ToIntValue());
            Assert.Equal("camera", ((NetworkCameraInfo)pj1.AroundDeviceInfos.GetDeviceList(AroundDeviceType.NetworkCamera)[0]).UserName);
        }
    }
}
