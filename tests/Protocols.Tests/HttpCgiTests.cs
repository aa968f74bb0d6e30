using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using Privatra.Comm.Projector;
using SydaLin;
using Xunit;
using PjHttp = Privatra.Comm.Projector.PjHttp;

namespace Protocols.Tests
{
    /// <summary>The projector's web CGI through 052 SydaLin and 063's HTTP commands.</summary>
    public class HttpCgiTests
    {
        [Fact]
        public void SydaLin_ImageCondition_FollowsPowerSetOverHttp()
        {
            using (var sim = new RunningSimulator())
            {
                var sydaLin = new SydaLin.SydaLin();
                var info = new ClsHttpProjInfo { IPAddress = sim.HttpAddress, User = RunningSimulator.User, Password = RunningSimulator.Password };
                int ver = -1, state = -1;
                Assert.True(sydaLin.GetImgCondition(info, ref ver, ref state));
                Assert.Equal(1, ver);
                Assert.Equal(0, state);

                using (var comm = new ProjectorCommunication(sim.HttpAddress, RunningSimulator.User, RunningSimulator.Password, null, 0, RunningSimulator.Model))
                {
                    var on = new PjHttp.PowerOnQuery();
                    Assert.Equal(CommResult.SUCCESS, comm.SendCommands(new List<CommandBase> { on }));
                    Assert.True(on.Valid);
                }
                Assert.True(sydaLin.GetImgCondition(info, ref ver, ref state));
                Assert.Equal(1, state);

                info.Password = "wrong";
                Assert.False(sydaLin.GetImgCondition(info, ref ver, ref state));
            }
        }

        [Fact]
        public void SydaLin_HttpsFallback_KeepsTheProcessCertificateCheck()
        {
            // A projector that answers neither HTTP nor HTTPS: the command falls back to HTTPS and fails.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            ServicePointManager.ServerCertificateValidationCallback = null;
            var info = new ClsHttpProjInfo { IPAddress = "127.0.0.1:" + port, User = RunningSimulator.User, Password = RunningSimulator.Password };
            int ver = -1, state = -1;

            Assert.False(new SydaLin.SydaLin().GetImgCondition(info, ref ver, ref state));
            Assert.Null(ServicePointManager.ServerCertificateValidationCallback);
        }

        [Fact]
        public void Comm_HttpBinaryAndTextQueries_AndRefusedLogin()
        {
            using (var sim = new RunningSimulator(o => o.LampHours = 250))
            {
                using (var comm = new ProjectorCommunication(sim.HttpAddress, RunningSimulator.User, RunningSimulator.Password, null, 0, RunningSimulator.Model))
                {
                    var used = new PjHttp.UsedTimeQuery();
                    var power = new PjHttp.PowerInfoQuery();
                    var eco = new PjHttp.EcoSettingLevelQuery();
                    var refused = new PjHttp.DigitalLinkChannelInputListQuery();
                    Assert.Equal(CommResult.SUCCESS, comm.SendCommands(new List<CommandBase> { used, power, eco, refused }));
                    Assert.Equal(250u, used.Lamp1Time);
                    Assert.Equal(PjHttp.PowerInfoQuery.PowerStates.OFF, power.PowerState);
                    Assert.Equal(100, eco.Percent);
                    Assert.True(refused.IsError);
                    Assert.False(refused.Valid);
                }
                using (var comm = new ProjectorCommunication(sim.HttpAddress, RunningSimulator.User, "wrong", null, 0, RunningSimulator.Model))
                {
                    CommBase failed;
                    Assert.Equal(CommResult.ERR_RESP_HEAD, comm.SendCommands(new List<CommandBase> { new PjHttp.PowerInfoQuery() }, out failed));
                    Assert.IsType<PjHttpCommunication>(failed);
                }
            }
        }
    }
}
