using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Ionic.Zip;
using TALTEREL;
using TALTEREL.RemoteServer;
using TALTEREL.RemoteServer.Command;
using Xunit;

namespace Controller.Tests
{
    /// <summary>067's synchronous commands and report export, run in the test host over 004's interface.</summary>
    [Collection("Controller")]
    public class RemoteServerTests
    {
        /// <summary>A command whose completion event never comes.</summary>
        private class Unanswered : SyncCommand
        {
            public Unanswered() : base(100) { }
        }

        [Fact]
        public void SyncCommands_ReturnTheirResult_AndATimeoutAsAFailure()
        {
            var group = new SyncAddGroup(AdvanceWarningInterface.Instance.GetProjectorTree().Id, new string('g', 129), string.Empty, false);
            Assert.Equal(ErrorId.E3005_MAX_LENGTH, group.Execute());

            var unread = new SyncGetNumberUnreadErrorLog();
            Assert.Equal(ErrorId.ERR_NONE, unread.Execute());

            var unanswered = new Unanswered();
            Assert.Equal(ErrorId.ERR_TIMEOUT, unanswered.Execute());
            Assert.Equal(TALTEREL.RemoteInterface.Data.InvokeState.Fail, unanswered.State);
        }

        [Fact]
        public void ReportExports_ZipTheBareCsv_AndLeaveTheCurrentDirectoryAlone()
        {
            string folder = Path.Combine(Path.GetTempPath(), "asset-" + Guid.NewGuid().ToString("N"));
            string current = Directory.GetCurrentDirectory();
            var seen = new HashSet<string>();
            string file = null, history = null;
            Task export = Task.Run(() =>
            {
                for (int i = 0; i < 10; i++)
                {
                    var report = new AwsRemoteServer().CreateAssetReportFile(Guid.Empty, ClientSoftwareType.None, folder);
                    Assert.Equal(ErrorId.NORMAL, report.Result);
                    file = report.FileName;
                    var system = new AwsRemoteServer().CreateSystemHistoryFile(Guid.Empty, folder, false);
                    Assert.Equal(ErrorId.NoError, system.Result);
                    history = system.FileName;
                }
            });
            while (!export.IsCompleted)
            {
                seen.Add(Directory.GetCurrentDirectory());
            }
            try
            {
                export.Wait();
                foreach (string name in new[] { file, history })
                {
                    using (ZipFile zip = ZipFile.Read(Path.Combine(folder, name)))
                    {
                        Assert.Equal(Path.GetFileNameWithoutExtension(name) + ".csv", zip.Entries.Single().FileName);
                    }
                }
                Assert.Equal(new[] { current }, seen);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
