using System;
using System.Linq;
using System.Reflection;
using Service.Tests;
using TALTEREL;
using TALTEREL.AppCommunicator;
using TALTEREL.DatabaseService;
using TALTEREL.RemoteInterface.Data;
using Xunit;

namespace Pjmc.Tests
{
    /// <summary>
    /// Registering groups (issue 21, part 1): what the service gives back for a group PJMC adds, and
    /// the database tree PJMC reads after it (the service from build/ by Service.Tests' fixture).
    /// </summary>
    public class RegistrationTests
    {
        private static readonly Guid RootGroup = new Guid("c481a02c-47bf-4581-8e29-60167a1a9d65");

        [Fact]
        public void GroupAddedToTheService_ComesBackWithTheIdItHasInTheTree()
        {
            using (var service = new ServiceFixture())
            {
                Guid id;
                Assert.Equal(ErrorId.Success, service.Client.AddGroup(ServiceFixture.Session, RootGroup, "HALL-A", string.Empty, false, out id));
                RemoteTreeNode tree;
                service.Client.GetProjectorTree(ServiceFixture.Session, out tree);
                Assert.Equal("HALL-A", tree.Sub_node.Single(node => node.Id == id).Name);
            }
        }

        [Fact]
        public void GroupAddedToTheService_IsInTheDatabaseTreeTheGuiReads()
        {
            // The database service, started in the test host as its service control starts it.
            typeof(MeldaNo).GetMethod("OnStart", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new MeldaNo(), new object[] { new string[0] });
            using (var service = new ServiceFixture())
            {
                Guid id;
                Assert.Equal(ErrorId.Success, service.Client.AddGroup(ServiceFixture.Session, RootGroup, "HALL-B", string.Empty, false, out id));
                RemoteTreeNode tree;
                PJAWDatabaseSender.GetProjectorTree(out tree);
                Assert.Contains(tree.Sub_node, node => node.Id == id);
            }
        }
    }
}
