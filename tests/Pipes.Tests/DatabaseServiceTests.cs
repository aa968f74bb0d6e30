using System;
using System.Reflection;
using System.Threading;
using NamedPipe.Client;
using PJAWDataList;
using TALTEREL.AppCommunicator;
using TALTEREL.DatabaseService;
using Xunit;

namespace Pipes.Tests
{
    public class DatabaseServiceTests
    {
        private static void StartService()
        {
            // What the service control manager calls once MeldaNo runs.
            typeof(MeldaNo).GetMethod("OnStart", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(new MeldaNo(), new object[] { new string[0] });
        }

        [Fact]
        public void StoreAnswersAReadOfWhatTheControllerSet()
        {
            StartService();
            // The controller's uploader writes on its pipe, the readers ask through the sender.
            var writer = new PipeClient(PipeClient.Name.Controller);

            PJAWDatabaseSender.GetCheckExistData(out bool exist);
            Assert.False(exist);

            var config = new GwConfigData { ApplicationVersion = "9.1", IntervalOfGettingStatus = 30, AllowSendImage = true, UnlockPassword = "pw" };
            writer.SendData("SetGwConfigData", out object[] stored, config);
            Assert.Equal(new object[] { true }, stored);

            PJAWDatabaseSender.GetGwConfigData(out GwConfigData got);
            Assert.NotNull(got);
            Assert.Equal("9.1", got.ApplicationVersion);
            Assert.Equal(30, got.IntervalOfGettingStatus);
            Assert.True(got.AllowSendImage);
            Assert.Equal("pw", got.UnlockPassword);

            // Only the upload's closing SetComplete marks the store as loaded.
            writer.SendData("SetComplete", out stored);
            Assert.Equal(new object[] { true }, stored);
            PJAWDatabaseSender.GetCheckExistData(out exist);
            Assert.True(exist);
        }

        [Fact]
        public void MonitorReceivesTheServicesHeartbeat()
        {
            var beat = new ManualResetEventSlim();
            IxvaNor.HeartBeatReceiver.Instance.HeartBeatReceived += (s, e) => beat.Set();
            IxvaNor.HeartBeatReceiver.Instance.Start();
            var sender = new HeartBeatSender(TimeSpan.FromMilliseconds(300));
            sender.Start();
            try
            {
                Assert.True(beat.Wait(20000));
            }
            finally
            {
                sender.Stop();
            }
        }
    }
}
