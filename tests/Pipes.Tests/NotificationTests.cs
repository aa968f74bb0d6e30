using PipeNotificationCommunicator;
using Xunit;

namespace Pipes.Tests
{
    public class NotificationTests
    {
        [Fact]
        public void ServerGetsTheClientsAnswerToANotification()
        {
            PipeNotificationServerManager.Instance.AddServer(PipeConnection.EWS_Gateway);
            PipeNotificationServerManager.Instance.StartAll();
            var client = new GenericPipeNotificationClient(PipeConnection.EWS_Gateway);
            NotifyData seen = null;
            client.NotifyExecute += (s, e) =>
            {
                seen = e.ReceiveNotifyData;
                e.IsSuccess = true;
                e.Payload = "done:" + e.ReceiveNotifyData.Payload;
            };
            client.Start();
            try
            {
                var server = PipeNotificationServerManager.Instance.GetServerByConnection(PipeConnection.EWS_Gateway);

                var result = server.SendToClient<string>(new NotifyData { NotificationId = NotificationID.NOTIFY_SCHEDULE_UPDATED, Payload = "s1" });

                Assert.True(result.IsSuccess);
                Assert.Equal("done:s1", result._Payload);
                Assert.Equal(NotificationID.NOTIFY_SCHEDULE_UPDATED, seen.NotificationId);
            }
            finally
            {
                client.Stop();
                PipeNotificationServerManager.Instance.RemoveServer(PipeConnection.EWS_Gateway);
            }
        }

        [Fact]
        public void AReplysPayloadIsMadeOnlyOfMscorlibOrTheProductsTypes()
        {
            var reply = PipeNotificationUtility.Serialize(new NotifyResponse { Payload = NotificationID.NOTIFY_SCHEDULE_SET });
            Assert.Equal(NotificationID.NOTIFY_SCHEDULE_SET, PipeNotificationUtility.Deserialize<NotifyResponse>(reply, reply.Length).Payload);

            reply = PipeNotificationUtility.Serialize(new NotifyResponse { Payload = new System.Drawing.Point(1, 2) });
            Assert.Throws<System.InvalidOperationException>(() => PipeNotificationUtility.Deserialize<NotifyResponse>(reply, reply.Length));
        }
    }
}
