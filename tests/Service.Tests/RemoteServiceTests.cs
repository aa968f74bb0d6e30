using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Ionic.Zip;
using TALTEREL;
using TALTEREL.RemoteInterface.Data;
using TALTEREL.UserList;
using Xunit;

namespace Service.Tests
{
    [Collection("Service")]
    public class RemoteServiceTests
    {
        private readonly ServiceFixture _fixture;
        private readonly TALTEREL.RemoteClient.AwsRemoteClient _client;
        private static readonly Guid Session = ServiceFixture.Session;

        public RemoteServiceTests(ServiceFixture fixture)
        {
            _fixture = fixture;
            _client = fixture.Client;
        }

        [Fact]
        public void LogIn_WithTheUsersPassword_GivesItsRights()
        {
            Assert.Equal(ErrorId.Succeed, _client.IsExistUser(Session, ServiceFixture.UserName, ServiceFixture.UserPassword, out UserAuth auth, out Guid deviceId));
            Assert.Equal(UserAuth.User, auth);
        }

        [Fact]
        public void LogIn_WithAWrongPassword_IsRefused_AndGrantsNoRights()
        {
            Assert.Equal(ErrorId.ErrorForMissingUser, _client.IsExistUser(Session, ServiceFixture.UserName, "not-the-password", out UserAuth auth, out Guid deviceId));
            Assert.NotEqual(UserAuth.User, auth);
            Assert.NotEqual(UserAuth.Administrator, auth);
            // The right password still logs in (and clears the failed count).
            Assert.Equal(ErrorId.Succeed, _client.IsExistUser(Session, ServiceFixture.UserName, ServiceFixture.UserPassword, out auth, out deviceId));
        }

        [Fact]
        public void AnOrdinarySession_IsStoppedByTheLicenceGate()
        {
            // No licence is set up here: the service reports none, and the client refuses the calls
            // it guards (the user list here) for any session but the special ones.
            Assert.Equal(ErrorId.ELicense, _client.GetUserList(Guid.NewGuid(), ServiceFixture.UserName, UserAuth.User, out List<UserInfo> list));
            Assert.Null(list);
            Assert.Equal(ErrorId.ErrorNone, _client.GetUserList(Session, ServiceFixture.UserName, UserAuth.User, out list));
        }

        [Fact]
        public void UserList_SendsNoPasswords()
        {
            Assert.Equal(ErrorId.ErrorNone, _client.GetUserList(Session, ServiceFixture.UserName, UserAuth.User, out List<UserInfo> list));
            Assert.Contains(list, user => user.user == ServiceFixture.UserName);
            Assert.All(list, user => Assert.Equal(string.Empty, user.password));
        }

        [Fact]
        public void AddedProjector_IsListed_StandsInTheTree_AndIsInTheAssetReport()
        {
            Assert.Equal(ErrorId.OK, _client.GetProjectorTree(Session, out RemoteTreeNode root));
            Assert.Equal(ErrorId.OK, _client.AddProjector(Session, root.Id, false, "127.0.0.1",
                ServiceFixture.ProjectorUser, ServiceFixture.ProjectorPassword, string.Empty, "memo-1", "memo-2", null));
            QueryStateInfo state = waitFinished(QueryStateRequestType.SETDEVICE);
            Assert.Equal(ErrorId.OK, state.Result);

            Assert.Equal(ErrorId.OK, _client.GetProjectorList(Session, out List<ProjectorListInfo> list));
            ProjectorListInfo added = list.Single(item => item.IpAddress == "127.0.0.1");
            try
            {
                Assert.Equal(ErrorId.OK, _client.GetProjectorTree(Session, out root));
                Assert.Contains(flatten(root), node => node.Id == added.DeviceId && !node.IsGroup);

                FileResponse report = _client.CreateAssetReportFile(Session, Path.GetTempPath());
                Assert.Equal(ErrorId.OK, report.Result);
                // The client has the report written into its own folder (temp\astreport beside it) and gets the file's name.
                string reportFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "temp", "astreport", report.FileName);
                Assert.True(File.Exists(reportFile), reportFile);
                using (var zip = ZipFile.Read(reportFile))
                using (var reader = new StreamReader(zip.Entries.First(e => e.FileName.EndsWith(".csv", StringComparison.OrdinalIgnoreCase)).OpenReader()))
                {
                    Assert.Contains("127.0.0.1", reader.ReadToEnd());
                }
            }
            finally
            {
                // A device still communicating (ERR_REMOVE_NEGATIVE) is refused, and would stay in the service's saved
                // tree for the next run: asked again until it goes.
                ErrorId deleted;
                var watch = Stopwatch.StartNew();
                while ((deleted = _client.DeleteNode(Session, added.DeviceId)) == ErrorId.ERR_REMOVE_NEGATIVE && watch.Elapsed < TimeSpan.FromSeconds(120))
                {
                    Thread.Sleep(500);
                }
                Assert.Equal(ErrorId.OK, deleted);
            }
        }

        [Fact]
        public void QueryState_OfAKindNeverRequested_ReadsNotAccepted()
        {
            // No request of this kind was queued for the session: the wait loops must end, not wait.
            Assert.Equal(ErrorId.OK, _client.QueryState(Session, QueryStateRequestType.CHANGEDIGITALLINKSWITCHER, out QueryStateInfo info));
            Assert.Equal(InvokeState.NOT_ACCEPTED, info.State);
        }

        [Fact]
        public void SmtpServerSetting_IsSaved_AndReadBack()
        {
            Assert.Equal(ErrorId.OK, _client.GetMailSetting(Session, out MailSetting before));
            Assert.Equal(ErrorId.OK, _client.GetMailSetting(Session, out MailSetting changed));
            changed.Host = "smtp.service-test.local";
            changed.Port = 2525;
            Assert.Equal(ErrorId.OK, _client.SetMailSetting(Session, before, changed));
            try
            {
                Assert.Equal(ErrorId.OK, _client.GetMailSetting(Session, out MailSetting read));
                Assert.Equal("smtp.service-test.local", read.Host);
                Assert.Equal(2525, read.Port);
            }
            finally
            {
                _client.SetMailSetting(Session, changed, before);
            }
        }

        private QueryStateInfo waitFinished(QueryStateRequestType type)
        {
            var watch = Stopwatch.StartNew();
            while (true)
            {
                Assert.Equal(ErrorId.OK, _client.QueryState(Session, type, out QueryStateInfo info));
                if (info.State == InvokeState.Finished || info.State == InvokeState.Failed || watch.Elapsed > TimeSpan.FromMinutes(2))
                {
                    return info;
                }
                Thread.Sleep(500);
            }
        }

        private static IEnumerable<RemoteTreeNode> flatten(RemoteTreeNode node)
        {
            yield return node;
            foreach (RemoteTreeNode sub in node.Sub_node ?? new List<RemoteTreeNode>())
            {
                foreach (RemoteTreeNode item in flatten(sub))
                {
                    yield return item;
                }
            }
        }
    }
}
