using System.Reflection;
using NamedPipe.Client;
using PJAWDataList;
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
            // The controller's uploader writes, the readers ask, each on its own pipe name.
            var writer = new PipeClient(PipeClient.Name.Controller);
            var reader = new PipeClient(PipeClient.Name.PJ_AW);

            reader.SendData("CheckExistData", out object[] exist);
            Assert.Equal(new object[] { false }, exist);

            var config = new GwConfigData { ApplicationVersion = "9.1", IntervalOfGettingStatus = 30, AllowSendImage = true, UnlockPassword = "pw" };
            writer.SendData("SetGwConfigData", out object[] stored, config);
            Assert.Equal(new object[] { true }, stored);

            reader.SendData("GetGwConfigData", out object[] read);
            var got = Assert.IsType<GwConfigData>(read[0]);
            Assert.Equal("9.1", got.ApplicationVersion);
            Assert.Equal(30, got.IntervalOfGettingStatus);
            Assert.True(got.AllowSendImage);
            Assert.Equal("pw", got.UnlockPassword);

            // Only the upload's closing SetComplete marks the store as loaded.
            writer.SendData("SetComplete", out stored);
            Assert.Equal(new object[] { true }, stored);
            reader.SendData("CheckExistData", out exist);
            Assert.Equal(new object[] { true }, exist);
        }
    }
}
