using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.WebSockets;
using System.Threading;
using System.Threading.Tasks;
using RennoTo.Config;
using RmWebService;
using Xunit;

namespace RennoTo.Tests
{
    [Collection("Gateway")]
    public class RennoToTests
    {
        private readonly GatewayFixture _gateway;

        public RennoToTests(GatewayFixture gateway)
        {
            _gateway = gateway;
            ServerInfoCache.Update();
            SettingsCache.Update();
            CommSettingCache.Update();
        }

        [Fact]
        public async Task Monitoring_UploadsTheDeviceDataToTheServer()
        {
            // What RennoTo does once the database service has its data and the settings are complete.
            MonitorController.Instance.StartMonitoring(new AwsRemoteClientForRm());
            try
            {
                Upload upload = await _gateway.Server.WaitForUploadAsync("InitialSend", TimeSpan.FromSeconds(60));

                Assert.NotNull(upload);
                Assert.True(File.Exists(upload.FilePath));
                Assert.Contains(GatewayFixture.DeviceId.ToString("B"), upload.BodyText, StringComparison.OrdinalIgnoreCase);
                Assert.Contains("PROJECTOR-01", upload.BodyText);
                Assert.True(await GatewayFixture.WaitForUploadLogAsync("[InitialSend: 200 OK]"));
            }
            finally
            {
                MonitorController.Instance.StopMonitoring();
            }
        }

        [Fact]
        public async Task Monitoring_StoppedForIncompleteSettings_ResumesWhenTheyAreCompleteAgain()
        {
            // The settings turn incomplete (monitoring stops), then complete again with the same server.
            var client = new AwsRemoteClientForRm();
            int sent = InitialSendCount();
            MonitorController.Instance.StartMonitoring(client);
            Assert.True(await WaitForMoreInitialSendsAsync(sent));
            MonitorController.Instance.StopMonitoring();
            sent = InitialSendCount();
            try
            {
                MonitorController.Instance.ReStartMonitoring(client);

                Assert.True(await WaitForMoreInitialSendsAsync(sent));
            }
            finally
            {
                MonitorController.Instance.StopMonitoring();
            }
        }

        private int InitialSendCount() => _gateway.Server.Uploads.Count(u => u.Command == "InitialSend");

        private async Task<bool> WaitForMoreInitialSendsAsync(int count)
        {
            for (int i = 0; i < 300; i++)
            {
                if (InitialSendCount() > count)
                {
                    return true;
                }
                await Task.Delay(200);
            }
            return false;
        }

        [Fact]
        public async Task PowerOnCommand_ReachesTheControllerAndIsAnswered()
        {
            WebSocketConnectionMonitor.Instance.Start(new AwsRemoteClientForRm());
            Assert.True(await _gateway.Server.WaitForGatewayAsync(TimeSpan.FromSeconds(60)));

            string deviceId = GatewayFixture.DeviceId.ToString("D");
            byte[] reply = await _gateway.Server.SendCommandAsync("PWR1", new[] { deviceId }, TimeSpan.FromSeconds(60));

            var request = Assert.Single(_gateway.ControlRequests);
            Assert.Equal(GatewayFixture.DeviceId, request.TargetId);
            Assert.Equal("PowerOn", request.Control);
            Assert.NotNull(reply);
            Assert.Equal($"PWR1 OK 1 NG 0 [{deviceId}:0]", GatewayFrames.Describe(reply));
        }

        [Fact]
        public async Task Close_WhileTheReceiveLoopWaits_ClosesGracefully()
        {
            WebSocketConnectionMonitor.Instance.Start(new AwsRemoteClientForRm());
            Assert.True(await _gateway.Server.WaitForGatewayAsync(TimeSpan.FromSeconds(60)));
            var disconnected = new TaskCompletionSource<bool>();
            _gateway.Server.Log += line => { if (line.EndsWith("[WebSocket] disconnected")) disconnected.TrySetResult(true); };

            Assert.True(await ClsWebSocketClient.Instance.Close());

            Assert.Equal(WebSocketState.Closed, ClsWebSocketClient.Instance.CommStatus);
            Assert.True(await Task.WhenAny(disconnected.Task, Task.Delay(10000)) == disconnected.Task);
        }

        [Fact]
        public async Task ConnectWithTheSelfSignedSetting_KeepsTheProcessCertificateCheck()
        {
            // The WebSocket monitor another test started sets the process-wide callback when it reconnects.
            WebSocketConnectionMonitor.Instance.Stop();
            var serverInfo = ServerInfoCache.GetData();
            ServicePointManager.ServerCertificateValidationCallback = null;
            using (var comm = new Comm(serverInfo.ServerAdress, serverInfo.Port, serverInfo.UserName, serverInfo.Password))
            {
                Assert.Equal(HttpStatusCode.OK, (await comm.Connect(CommSettingCache.GetData())).StatusCode);
            }
            Assert.Null(ServicePointManager.ServerCertificateValidationCallback);
        }

        [Fact]
        public void UploadToARefusingServer_FailsAndIsLogged()
        {
            using (RmWebServer refusing = GatewayFixture.StartServer(refuse: true))
            {
                var serverInfo = ServerInfoCache.GetData();
                var refusingServer = new ServerInfo(serverInfo.LocationId, serverInfo.LocationInfo, serverInfo.ServerAdress, refusing.Port.ToString(),
                    serverInfo.UserName, serverInfo.Password, serverInfo.DestinationType, serverInfo.LsTxtOrXml, serverInfo.LsDataSaveFolder);
                var sender = new DataSender();
                sender.Start(refusingServer, CommSettingCache.GetData());
                try
                {
                    bool sent = InitialSend.Instance.Send(sender, new AwsRemoteClientForRm());

                    Assert.False(sent);
                    Assert.Empty(refusing.Uploads);
                    string log = File.ReadAllText(GatewayFixture.UploadLogPath);
                    Assert.Contains("[InitialSend: 503 ServiceUnavailable]", log);
                    Assert.Contains("[ConnectionStatus: Disconnected] DataSend_send", log);
                }
                finally
                {
                    sender.Stop();
                }
            }
        }
    }
}
