using System;
using System.Threading;
using Xunit;

namespace Pipes.Tests
{
    public class AppCommunicatorTests
    {
        [Fact]
        public void GuiReceiverGetsTheGatewayStatusThatTheGatewayPushes()
        {
            var pushed = new ManualResetEventSlim();
            bool status = false;
            string type = null;
            Action<bool, string> handler = (s, t) => { status = s; type = t; pushed.Set(); };
            BRIROREN.AppCommunicator.AppCommReciever.Instance.OnRecieveGwConStatus += handler;
            try
            {
                PJAWRmAppCommunicator.AppCommSender.Instance.SendConnectStatus(true, "1");

                Assert.True(pushed.Wait(20000));
                Assert.True(status);
                Assert.Equal("1", type);

                // Once pushed, the cached status answers without asking the gateway.
                BRIROREN.AppCommunicator.AppCommReciever.Instance.GetGwConnectStatus(out bool cached, out string cachedType);
                Assert.True(cached);
                Assert.Equal("1", cachedType);
            }
            finally
            {
                BRIROREN.AppCommunicator.AppCommReciever.Instance.OnRecieveGwConStatus -= handler;
            }
        }
    }
}
