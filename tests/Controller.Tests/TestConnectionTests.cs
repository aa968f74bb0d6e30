using System;
using System.Threading;
using TALTEREL;
using TALTEREL.Controller;
using TALTEREL.ProjectorInformation;
using TestConnectionFinishedEventArgs = TALTEREL.ProjectorInformation.TestConnectionFinishedEventArgs;
using TestConnectionFinishedEventHandler = TALTEREL.ProjectorInformation.TestConnectionFinishedEventHandler;
using Xunit;

namespace Controller.Tests
{
    /// <summary>001: a connection test to an address where nothing answers is reported as failed.</summary>
    [Collection("Controller")]
    public class TestConnectionTests
    {
        public TestConnectionTests(ControllerFixture fixture)
        {
            fixture.ClearTree();
        }

        [Fact]
        public void ConnectionTestToASilentAddress_ReportsAFailureAndRegistersNothing()
        {
            var finished = new ManualResetEvent(false);
            TestConnectionFinishedEventArgs report = null;
            TestConnectionFinishedEventHandler handler = (sender, e) => { report = e; finished.Set(); };
            ProjectorManager.Instance.TestConnectionFinished += handler;
            try
            {
                DeviceInfoBase device;
                Assert.Equal(ErrorId.OK, ProjectorManager.Instance.TestConnection("127.0.0.78", "admin1", "simpass", string.Empty, Guid.Empty, out device));
                Assert.Equal("127.0.0.78", device.IpAddress);

                Assert.True(finished.WaitOne(TimeSpan.FromSeconds(60)), "no connection test result");
                Assert.NotEqual(ErrorId.OK, report.Result);
                Assert.Equal("127.0.0.78", report.Projector.IpAddress);
                Assert.Equal(0, ProjectorManager.Instance.RegisteredProjectorCount);
            }
            finally
            {
                ProjectorManager.Instance.TestConnectionFinished -= handler;
            }
        }
    }
}
