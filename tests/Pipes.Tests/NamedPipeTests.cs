using System;
using NamedPipe.Client;
using NamedPipe.Server;
using Xunit;

namespace Pipes.Tests
{
    public class NamedPipeTests
    {
        [Fact]
        public void TwoWayRequestGetsTheHandlersValuesBackWithTheirTypes()
        {
            // The scheduler's request pipe, under the names the receiver and the controller use.
            var server = new PipeServer(PipeServer.Name.IXRITECScheduler, 5);
            server.OnReceiveTwoway += (method, args) =>
            {
                if (method == "Point") return new object[] { new System.Drawing.Point(1, 2) };
                if (method != "Echo") throw new InvalidOperationException("unknown " + method);
                return new object[] { (Guid)args[0], ((string)args[1]).ToUpperInvariant(), DayOfWeek.Friday, null };
            };
            try
            {
                var client = new PipeClient(PipeClient.Name.MMCSSCHEDULER);
                var id = Guid.NewGuid();

                client.SendData("Echo", out object[] output, id, "abc");
                Assert.Equal(new object[] { id, "ABC", DayOfWeek.Friday, null }, output);

                // A handler's exception comes back as the message, with no values.
                string message = client.SendData("Other", out output);
                Assert.Null(output);
                Assert.Equal("unknown Other", message);

                // A value of a framework type outside mscorlib is not made from the type name that
                // comes with it.
                client.SendData("Point", out output);
                Assert.Null(output);
            }
            finally
            {
                server.StopServer();
            }
        }

        [Fact]
        public void OneWayMessageReachesTheServerWithItsArguments()
        {
            var received = new System.Collections.Concurrent.BlockingCollection<Tuple<string, object[]>>();
            var server = new PipeServer(PipeServer.Name.PushNotificationReceiver, 5);
            server.OnReceiveOneway += (method, args) => received.Add(Tuple.Create(method, args));
            try
            {
                new PipeClient(PipeClient.Name.IXRITEC).SendData("RequestLogDisplay", out object[] output, "log", 3);

                Assert.True(received.TryTake(out var got, 15000));
                Assert.Equal("RequestLogDisplay", got.Item1);
                Assert.Equal(new object[] { "log", 3 }, got.Item2);
            }
            finally
            {
                server.StopServer();
            }
        }
    }
}
