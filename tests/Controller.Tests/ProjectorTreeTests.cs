using System;
using System.Linq;
using TALTEREL;
using TALTEREL.Controller;
using TALTEREL.ProjectorInformation;
using Xunit;

namespace Controller.Tests
{
    /// <summary>001 ProjectorManager: registering devices and groups in the device tree.</summary>
    [Collection("Controller")]
    public class ProjectorTreeTests : IDisposable
    {
        private readonly ControllerFixture _fixture;

        public ProjectorTreeTests(ControllerFixture fixture)
        {
            _fixture = fixture;
            _fixture.ClearTree();
        }

        public void Dispose()
        {
            _fixture.ClearTree();
        }

        private static ProjectorInfo device(string ip, string name)
        {
            return new ProjectorInfo(ip, "admin1", "simpass", string.Empty) { Name = name, ClientType = ClientSoftwareType.Ixritec };
        }

        [Fact]
        public void RegisteredDevicesAndGroupsAreSavedAndLoadedBack()
        {
            ProjectorManager pm = ProjectorManager.Instance;
            Guid root = pm.ProjectorTree.Id;

            GroupInfo hall;
            Assert.Equal(ErrorId.OK, pm.CreateGroupInfo("Hall", "first floor", false, out hall));
            Assert.Equal(ErrorId.OK, pm.AddInfo(root, hall));
            var first = device("127.0.0.1", "PJ-A");
            var second = device("127.0.0.2", "PJ-B");
            Assert.Equal(ErrorId.OK, pm.AddInfo(hall.Id, first));
            Assert.Equal(ErrorId.OK, pm.AddInfo(root, second));

            Assert.Equal(2, pm.RegisteredProjectorCount);
            Assert.Equal(ErrorId.OK, pm.Load());

            Assert.Equal(2, pm.RegisteredProjectorCount);
            var loaded = pm.GetNode(first.Id) as DeviceInfoBase;
            Assert.NotNull(loaded);
            Assert.Equal("127.0.0.1", loaded.IpAddress);
            Assert.Equal(hall.Id, loaded.ParentId);
            Assert.Same(loaded, pm.GetNode("127.0.0.1"));
            Assert.Equal(new[] { "PJ-A", "PJ-B" }, pm.RegisteredProjectors.Select(item => item.Name).OrderBy(item => item).ToArray());
        }

        [Fact]
        public void TreeRulesRefuseDuplicateAddressesBusyGroupsAndMovesIntoItself()
        {
            ProjectorManager pm = ProjectorManager.Instance;
            Guid root = pm.ProjectorTree.Id;
            GroupInfo outer, inner;
            pm.CreateGroupInfo("Outer", string.Empty, false, out outer);
            pm.CreateGroupInfo("Inner", string.Empty, false, out inner);
            Assert.Equal(ErrorId.OK, pm.AddInfo(root, outer));
            Assert.Equal(ErrorId.OK, pm.AddInfo(outer.Id, inner));
            var pj = device("127.0.0.3", "PJ-C");
            Assert.Equal(ErrorId.OK, pm.AddInfo(inner.Id, pj));

            Assert.Equal(ErrorId.DuplicateIpAddress, pm.AddInfo(root, device("127.0.0.3", "PJ-D")));
            Assert.Equal(ErrorId.ParentNotFound, pm.AddInfo(Guid.NewGuid(), device("127.0.0.4", "PJ-E")));
            Assert.Equal(ErrorId.CannotDeleteInfo, pm.DeleteInfo(inner.Id));
            Assert.Equal(ErrorId.CannotMoveInfo, pm.MoveInfo(inner.Id, outer.Id));

            Assert.Equal(ErrorId.OK, pm.MoveInfo(root, pj.Id));
            Assert.Equal(root, pm.GetNode(pj.Id).ParentId);
            Assert.Equal(ErrorId.OK, pm.DeleteInfo(inner.Id));
            Assert.Null(pm.GetNode(inner.Id));
        }
    }
}
