using System;
using System.Linq;
using System.Threading;
using TALTEREL;
using TALTEREL.Controller;
using TALTEREL.ProjectorInformation;
using TestConnectionFinishedEventArgs = TALTEREL.TestConnectionFinishedEventArgs;
using TestConnectionFinishedEventHandler = TALTEREL.TestConnectionFinishedEventHandler;
using Xunit;

namespace Controller.Tests
{
    /// <summary>004 AdvanceWarningInterface over 001: projectors registered on the stand-ins, polled, and controlled.</summary>
    [Collection("Controller")]
    public class ProjectorPollTests : IClassFixture<StandInFixture>, IDisposable
    {
        private readonly ControllerFixture _fixture;
        private readonly AdvanceWarningInterface _aw = AdvanceWarningInterface.Instance;

        public ProjectorPollTests(ControllerFixture fixture, StandInFixture standIns)
        {
            _fixture = fixture;
            _fixture.ClearTree();
        }

        public void Dispose()
        {
            _fixture.ClearTree();
        }

        /// <summary>Tests the connection to the address and adds the device it found under the root, as the remote server does.</summary>
        private DeviceInfoBase register(string ip)
        {
            var finished = new ManualResetEvent(false);
            TestConnectionFinishedEventArgs report = null;
            TestConnectionFinishedEventHandler handler = (sender, e) => { if (e.Projector.IpAddress == ip) { report = e; finished.Set(); } };
            _aw.TestConnectionFinished += handler;
            try
            {
                DeviceInfoBase found;
                Assert.Equal(ErrorId.OK, _aw.TestConnection(ip, StandInFixture.User, StandInFixture.Password, string.Empty, out found));
                Assert.True(finished.WaitOne(TimeSpan.FromSeconds(60)), "no connection test result for " + ip);
            }
            finally
            {
                _aw.TestConnectionFinished -= handler;
            }
            Assert.True(ErrorId.OK == report.Result, "connection test: " + (int)report.Result);
            report.Projector.ClientType = ClientSoftwareType.Ixritec;
            Assert.Equal(ErrorId.OK, _aw.AddProjecter(_aw.GetProjectorTree().Id, report.Projector));
            return report.Projector;
        }

        private static void poll(DeviceInfoBase device)
        {
            var finished = new ManualResetEvent(false);
            Assert.Equal(ErrorId.OK, ProjectorManager.Instance.UpdateStatus(device.Id, (sender, e) => finished.Set()));
            Assert.True(finished.WaitOne(TimeSpan.FromSeconds(60)), "no poll result for " + device.IpAddress);
        }

        [Fact]
        public void TwoRegisteredProjectors_ArePolled_AndTheirStatusAndErrorsReadBack()
        {
            DeviceInfoBase first = register("127.0.0.1");
            DeviceInfoBase second = register("127.0.0.2");
            poll(first);
            poll(second);

            foreach (DeviceInfoBase device in new[] { first, second })
            {
                var polled = (DeviceInfoBase)_aw.GetNode(device.Id);
                Assert.Equal(StandInFixture.Model, polled.ModelName);
                Assert.Equal(ProjectorConnectStatus.Normal, polled.ConnectStatus);
                Assert.Equal(ProjectorPowerStatus.Off, polled.PowerStatus);
            }
            // The errors each stand-in reports come back in the self-diagnosis read: none from the first,
            // the cover error (one bit) from the second.
            Assert.Equal("0000000000000000", ((DeviceInfoBase)_aw.GetNode(first.Id)).SelfDiagDataString);
            Assert.Equal("0000000200000000", ((DeviceInfoBase)_aw.GetNode(second.Id)).SelfDiagDataString);
        }
    }
}
