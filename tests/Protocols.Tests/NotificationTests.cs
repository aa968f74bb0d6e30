using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Privatra.Comm.Projector.PushNotityComm;
using Privatra.Comm.Projector.PushNotityComm.ErrorCommand;
using Privatra.Comm.Projector.SelfNotify;
using Xunit;

namespace Protocols.Tests
{
    /// <summary>Notifications that devices send by UDP, received by 063's listener as the controller starts it.</summary>
    public class NotificationTests
    {
        [Fact]
        public void Listener_RaisesSelfAndPushNotifications()
        {
            int port;
            using (var probe = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                port = ((IPEndPoint)probe.Client.LocalEndPoint).Port;
            }
            var listener = new SelfNotifyCommandListener();
            SelfNotifyCommandReceivedEventArgs self = null;
            PushNotifyCommandReceivedEventArgs push = null;
            var selfReceived = new ManualResetEvent(false);
            var pushReceived = new ManualResetEvent(false);
            listener.SelfNotifyCommandReceived += (s, e) => { self = e; selfReceived.Set(); };
            listener.PushNotifyCommandReceived += (s, e) => { push = e; pushReceived.Set(); };
            listener.Start(port);
            try
            {
                using (var device = new UdpClient())
                {
                    byte[] sos = Encoding.ASCII.GetBytes("NVX:ESTI1=+0012");
                    device.Send(sos, sos.Length, "127.0.0.1", port);
                    Assert.True(selfReceived.WaitOne(5000));
                    byte[] json = Encoding.UTF8.GetBytes("{\"error\":\"lamp\"}");
                    device.Send(json, json.Length, "127.0.0.1", port);
                    Assert.True(pushReceived.WaitOne(5000));
                }
            }
            finally
            {
                listener.Stop();
            }

            Assert.Equal("127.0.0.1", self.IPAddress);
            Assert.Equal("0012", Assert.IsType<FPSosCommand>(self.Command).ErrorNo);
            PushNotifyCommandInfo info = Assert.Single(push.CommandInfos);
            Assert.Equal("127.0.0.1", info.IpAddress);
            Assert.IsType<PushNotifyErrorCommand>(info.Command);
        }
    }
}
