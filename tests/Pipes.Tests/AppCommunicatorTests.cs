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
            // Other programs on this machine may push their own status on the same pipe: wait for ours.
            Action<bool, string> handler = (s, t) => { if (s && t == "7") pushed.Set(); };
            BRIROREN.AppCommunicator.AppCommReciever.Instance.OnRecieveGwConStatus += handler;
            try
            {
                PJAWRmAppCommunicator.AppCommSender.Instance.SendConnectStatus(true, "7");

                Assert.True(pushed.Wait(20000));
            }
            finally
            {
                BRIROREN.AppCommunicator.AppCommReciever.Instance.OnRecieveGwConStatus -= handler;
            }
        }
    }
}
