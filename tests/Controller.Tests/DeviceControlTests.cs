using System;
using System.Collections.Generic;
using System.Threading;
using TALTEREL;
using TALTEREL.Control;
using TALTEREL.Controller;
using Xunit;

namespace Controller.Tests
{
    /// <summary>001 DeviceControlManager: a control request is answered for every device it names.</summary>
    [Collection("Controller")]
    public class DeviceControlTests
    {
        public DeviceControlTests(ControllerFixture fixture)
        {
            fixture.ClearTree();
        }

        [Fact]
        public void PowerOnForADeviceThatIsNotRegistered_CompletesWithAFailureForIt()
        {
            var completed = new ManualResetEvent(false);
            ControlResultDataList results = null;
            ControlCompletedEventHandler handler = (sender, e) => { results = e.ControlResultDataList; completed.Set(); };
            DeviceControlManager.Instance.ControlCompleted += handler;
            try
            {
                Guid missing = Guid.NewGuid();
                Guid requestId;
                var request = new List<ControlRequestData> { new ControlRequestData(missing, "PJ-X", new List<string> { "PowerOn" }) };

                Assert.Equal(ErrorId.NONE, DeviceControlManager.Instance.RequestDeviceControl(request, out requestId));

                Assert.True(completed.WaitOne(TimeSpan.FromSeconds(10)), "no control result");
                Assert.Equal(requestId, results.RequestId);
                var result = Assert.Single(results.ResultList);
                Assert.Equal(missing, result.TargetId);
                Assert.True(result.IsValid);
                Assert.NotEqual(ErrorId.OK, Assert.Single(result.OperationResultList).Result);
                Assert.Equal(ErrorId.CTRL902, DeviceControlManager.Instance.RequestDeviceControl(new List<ControlRequestData>(), out requestId));
            }
            finally
            {
                DeviceControlManager.Instance.ControlCompleted -= handler;
            }
        }
    }
}
