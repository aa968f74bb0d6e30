using System.Collections.Generic;
using Privatra.Comm.Projector;
using ValroLor;
using CommResult = Privatra.Comm.Projector.CommResult;
using Xunit;
using Nt = Privatra.Comm.Projector.NtControl;
using PjHttp = Privatra.Comm.Projector.PjHttp;
using PjLink = Privatra.Comm.Projector.PjLink;

namespace Protocols.Tests
{
    /// <summary>NTCONTROL through 063 (as the controller sends it) and 053 ValroLor (as the GUI does); 063's PJLink.</summary>
    public class NtControlTests
    {
        private static ProjectorCommunication communication(RunningSimulator sim, string password = RunningSimulator.Password, string pjLinkPassword = null)
        {
            return new ProjectorCommunication("127.0.0.1", RunningSimulator.User, password, pjLinkPassword, (uint)sim.Simulator.NtControlPort, RunningSimulator.Model);
        }

        [Fact]
        public void Comm_NtControlQueries_AndPowerOnReadBack()
        {
            using (var sim = new RunningSimulator())
            using (var comm = communication(sim))
            {
                var model = new Nt.ModelInfoQuery();
                var power = new Nt.PowerInfoQuery();
                var input = new Nt.InputSignalInfoQuery();
                Assert.Equal(CommResult.SUCCESS, comm.SendCommands(new List<CommandBase> { model, power, input }));
                Assert.True(model.Valid && power.Valid && input.Valid);
                Assert.Equal(RunningSimulator.Model, model.Model);
                Assert.Equal(PjHttp.PowerInfoQuery.PowerStates.Standby, power.PowerState);
                Assert.Equal("HDMI1", input.InputChannel);
                Assert.Equal("1080/60p", input.RegisterSignalName);

                var on = new Nt.PowerOnQuery();
                var after = new Nt.PowerInfoQuery();
                Assert.Equal(CommResult.SUCCESS, comm.SendCommands(new List<CommandBase> { on, after }));
                Assert.Equal("PON", on.Response);
                Assert.Equal(PjHttp.PowerInfoQuery.PowerStates.ON, after.PowerState);
            }
        }

        [Fact]
        public void Comm_DeviceRefusal_MarksTheCommand_WrongLoginFailsTheSend()
        {
            using (var sim = new RunningSimulator())
            {
                using (var comm = communication(sim))
                {
                    var refused = new Nt.DigitalLinkChannelInputListQuery();
                    Assert.Equal(CommResult.SUCCESS, comm.SendCommands(new List<CommandBase> { refused }));
                    Assert.True(refused.IsError);
                    Assert.False(refused.Valid);
                }
                using (var comm = communication(sim, "wrong"))
                {
                    CommBase failed;
                    var query = new Nt.PowerInfoQuery();
                    Assert.Equal(CommResult.CommErrorLogin, comm.SendCommands(new List<CommandBase> { query }, out failed));
                    Assert.IsType<NtControlCommunication>(failed);
                    Assert.False(query.Valid);
                }
            }
        }

        [Fact]
        public void Comm_PjLinkCommands_WithPassword()
        {
            using (var sim = new RunningSimulator(o => { o.PjLinkPassword = "secret"; o.Errors = "000020"; o.LampHours = 300; }))
            {
                using (var comm = communication(sim, pjLinkPassword: "secret"))
                {
                    var power = new PjLink.PowerInfoCommand();
                    var lamp = new PjLink.LampInfoCommand();
                    var errors = new PjLink.ErrorInfoCommand();
                    var mute = new PjLink.AvMuteInfoCommand();
                    Assert.Equal(CommResult.SUCCESS, comm.SendCommands(new List<CommandBase> { power, lamp, errors, mute }));
                    Assert.Equal(PjLink.PowerInfoCommand.PowerStates.OFF, power.PowerState);
                    Assert.Equal(1, lamp.Number);
                    Assert.Equal("300", lamp.Status[0].Time);
                    Assert.Equal("000020", errors.ErrInfo);
                    Assert.Equal(PjLink.AvMuteInfoCommand.AvMuteStates.AvMuteOff, mute.AvMuteState);
                }
                using (var comm = communication(sim, pjLinkPassword: "wrong"))
                {
                    CommBase failed;
                    Assert.Equal(CommResult.ERR_RESP_HEAD, comm.SendCommands(new List<CommandBase> { new PjLink.PowerInfoCommand() }, out failed));
                    Assert.IsType<PjLinkCommunication>(failed);
                }
            }
        }

        [Fact]
        public void ValroLor_QueriesAndPowerOn_OnTheConfiguredPort()
        {
            using (var sim = new RunningSimulator())
            {
                // As the GUI does at start: the port from its setting.
                new tcpcomm().PortNumber = sim.Simulator.NtControlPort;
                var valroLor = new ValroLor.ValroLor();
                var fpInfo = new ClsNTControlFPInfo { IPAddress = "127.0.0.1", User = RunningSimulator.User, Password = RunningSimulator.Password, ModelName = RunningSimulator.Model };
                object handle = null;
                string hashcode, errcount;
                Assert.Equal(ClsNTControlErrorCode.SUCCESS, valroLor.Connect(ref handle, fpInfo, true, out hashcode, out errcount));

                string model = string.Empty, input = string.Empty, reply = string.Empty, power = string.Empty;
                Assert.Equal(ClsNTControlErrorCode.SUCCESS, valroLor.GetModelIDInfo(handle, hashcode, ref model));
                Assert.Equal("00" + RunningSimulator.Model, model);
                Assert.Equal(ClsNTControlErrorCode.SUCCESS, valroLor.GetInputInfo(handle, hashcode, ref input));
                Assert.StartsWith("01", input);
                Assert.Equal("HDMI1", valroLor.BytesToString(System.Text.Encoding.Unicode.GetBytes(input), 10, 20));
                Assert.Equal(ClsNTControlErrorCode.SUCCESS, valroLor.SetNTControlCommand(handle, hashcode, EnuNTControlCommand.POWER_ON, ref reply));
                Assert.Equal(ClsNTControlErrorCode.SUCCESS, valroLor.GetNTControlInfoString(handle, hashcode, "00QPW\r", ref power, 0));
                Assert.Equal("00001", power);
                valroLor.Disconnect(ref handle);

                fpInfo.ModelName = "OTHER";
                Assert.Equal(ClsNTControlErrorCode.ERROR_MODEL_DIFFERENT, valroLor.Connect(ref handle, fpInfo, true, out hashcode, out errcount));
                fpInfo.ModelName = RunningSimulator.Model;
                fpInfo.Password = "wrong";
                Assert.Equal(ClsNTControlErrorCode.ERROR_PASSWORD, valroLor.Connect(ref handle, fpInfo, true, out hashcode, out errcount));
            }
        }
    }
}
