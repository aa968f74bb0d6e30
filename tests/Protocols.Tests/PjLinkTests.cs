using SyvaLin;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Protocols.Tests
{
    /// <summary>PJLink through 031 SyvaLin.</summary>
    public class PjLinkTests
    {
        private static ClsPJLinkProjInfo projInfo(string password, string model = RunningSimulator.Model)
        {
            return new ClsPJLinkProjInfo { IPAddress = "127.0.0.1", Password = password, ModelName = model };
        }

        [Fact]
        public void Query_PowerInputLampAndErrors()
        {
            using (new RunningSimulator(o => { o.LampHours = 1500; o.Errors = "002000"; }))
            {
                var pjLink = new SyvaLin.SyvaLin();
                object handle = null;
                var info = projInfo(string.Empty);
                Assert.Equal(ClsPJLinkErrInfo.PJLINK_OK, pjLink.Connect(ref handle, info, true, false));

                string power = null, input = null, lamp = null, errors = null;
                Assert.Equal(ClsPJLinkErrInfo.PJLINK_OK, pjLink.GetPowerInfo(handle, ref power));
                Assert.Equal(ClsPJLinkErrInfo.PJLINK_OK, pjLink.GetInputInfo(handle, ref input));
                Assert.Equal(ClsPJLinkErrInfo.PJLINK_OK, pjLink.GetLampInfo(handle, ref lamp));
                Assert.Equal(ClsPJLinkErrInfo.PJLINK_OK, pjLink.GetErrorInfo(handle, ref errors));
                pjLink.GetLampStatus(handle, info, lamp);
                pjLink.Disconnect(ref handle);

                Assert.Equal("0", power);
                Assert.Equal("31", input);
                Assert.Equal("002000", errors);
                Assert.Equal(1, info.LampInfo.Count);
                Assert.Equal("1500", info.LampInfo.GetLampStatus(0).Time);
                Assert.Equal("0", info.LampInfo.GetLampStatus(0).Status);
            }
        }

        [Fact]
        public void PowerOnAndOff_AreReadBack_AndInputWaitsForPower()
        {
            using (new RunningSimulator())
            {
                var pjLink = new SyvaLin.SyvaLin();
                object handle = null;
                Assert.Equal(ClsPJLinkErrInfo.PJLINK_OK, pjLink.Connect(ref handle, projInfo(string.Empty), false, false));
                string power = null, input = null, lamp = null;

                // In standby the device refuses an input change (ERR3).
                Assert.Equal(ClsPJLinkErrInfo.PJLINK_ERR_TIMEOUT, pjLink.SetInput(handle, EnuPJLinkCommand.INPUT_RGB, "1", null, false, false));

                Assert.Equal(ClsPJLinkErrInfo.PJLINK_OK, pjLink.SetPower(handle, EnuPJLinkCommand.POWER_ON));
                pjLink.GetPowerInfo(handle, ref power);
                Assert.Equal("1", power);
                Assert.Equal(ClsPJLinkErrInfo.PJLINK_OK, pjLink.SetInput(handle, EnuPJLinkCommand.INPUT_RGB, "1", null, false, false));
                pjLink.GetInputInfo(handle, ref input);
                Assert.Equal("11", input);
                pjLink.GetLampInfo(handle, ref lamp);
                Assert.EndsWith(" 1", lamp);

                Assert.Equal(ClsPJLinkErrInfo.PJLINK_OK, pjLink.SetPower(handle, EnuPJLinkCommand.POWER_OFF));
                pjLink.GetPowerInfo(handle, ref power);
                Assert.Equal("0", power);
                pjLink.Disconnect(ref handle);
            }
        }

        [Fact]
        public void Connect_ChecksPasswordAndModel()
        {
            var pjLink = new SyvaLin.SyvaLin();
            object handle = null;
            using (new RunningSimulator(o => o.PjLinkPassword = "secret"))
            {
                Assert.Equal(ClsPJLinkErrInfo.PJLINK_ERR_PASSWORD, pjLink.Connect(ref handle, projInfo("wrong"), true, false));
                Assert.Null(handle);
                Assert.Equal(ClsPJLinkErrInfo.PJLINK_ERR_MODEL_DIFFERENT, pjLink.Connect(ref handle, projInfo("secret", "OTHER"), true, false));
                Assert.Equal(ClsPJLinkErrInfo.PJLINK_OK, pjLink.Connect(ref handle, projInfo("secret"), true, false));
                pjLink.Disconnect(ref handle);
            }
            using (new RunningSimulator())
            {
                // A password set for a device that asks for none is a mismatch too.
                object other = null;
                Assert.Equal(ClsPJLinkErrInfo.PJLINK_ERR_PASSWORD, pjLink.Connect(ref other, projInfo("secret"), true, false));
            }
        }

        [Fact]
        public void Connect_WithPasswordNeverSet_ToDeviceWithoutPassword()
        {
            using (new RunningSimulator())
            {
                var pjLink = new SyvaLin.SyvaLin();
                object handle = null;
                Assert.Equal(ClsPJLinkErrInfo.PJLINK_OK, pjLink.Connect(ref handle, projInfo(null), true, false));
                pjLink.Disconnect(ref handle);
            }
        }
    }
}
