using System;
using System.Collections.Generic;
using TALTEREL;
using TALTEREL.Controller;
using TALTEREL.FirmwareUpdate;
using Xunit;

namespace Controller.Tests
{
    /// <summary>001 FirmwareUpdateManager: a firmware update request is answered for every device it names.</summary>
    [Collection("Controller")]
    public class FirmwareUpdateTests
    {
        public FirmwareUpdateTests(ControllerFixture fixture)
        {
            fixture.ClearTree();
        }

        [Fact]
        public void AnUpdateOfADeviceThatIsNotRegistered_IsRefusedForItAndLeavesTheManagerFree()
        {
            Guid missing = Guid.NewGuid();

            FirmwareUpdateRequestResult result = FirmwareUpdateManager.Instance.RequestUpdate(
                new Dictionary<Guid, FirmwareUpdateInfo> { { missing, new FirmwareUpdateInfo() } });

            Assert.Equal(ErrorId.DeviceNotFound, result.NgList[missing]);
            Assert.Empty(result.OkList);
            // The next request is not refused as one already running.
            Assert.False(FirmwareUpdateManager.Instance.IsFirmwareUpdating);
        }
    }
}
