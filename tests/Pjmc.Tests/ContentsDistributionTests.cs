using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BRIROREN;
using BRIROREN.Data;
using BRIROREN.Proc.FlatContentProcess.Actor;
using BRIROREN.Proc.FlatContentProcess.Data;
using BRIROREN.Proc.SignageProcess;
using BRIROREN.Proc.SignageProcess.Actor;
using BRIROREN.Proc.SignageProcess.Data;
using Contents.Tests;
using FlatContentsDataManager;
using Xunit;

namespace Pjmc.Tests
{
    /// <summary>
    /// The jobs behind the content screens (flat-panel contents list delivery, signage, image distribution) through
    /// PJMC's own classes; the display stand-in as the device, in the test host under Mono with MONO_IOMAP=all.
    /// </summary>
    public class ContentsDistributionTests
    {
        [Fact]
        public void FlatPanelDelivery_StatusCheck_PassesWhenTheDisplaysMemoryIsReady()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".jpg");
            File.WriteAllBytes(file, new byte[3000]);
            try
            {
                using (var display = new DisplayProcess())
                {
                    var list = new FlatContentDeliveryInfoList { new FlatContentsFileInfo { FilePath = file, FileSeparatePath = file } };
                    // The address the delivery builds its URLs from (http://<ip>/...): here the stand-in's port.
                    FlatContentExecuteActorDataBase data = new FlatContentExecuteSendContentActorData("127.0.0.1:" + display.Port, DisplayProcess.User, DisplayProcess.Password);
                    string msg;
                    Assert.True(new FlatContentLoginActor(list).PrepareStart(ref data, out msg), msg);

                    Assert.True(new FlatContentStatusCheckActor(list).PrepareStart(ref data, out msg), msg);
                    Assert.Equal(string.Empty, msg);
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void TelopList_EntryWithAFile_KeepsItsFileWhenReloadedFromTheSavedFile()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                // The data control's file methods (its keys), without its start.
                var dataControl = (ClsBRIRORENDataControl)Activator.CreateInstance(typeof(ClsBRIRORENDataControl), true);
                var saved = new TelopListInfo(dataControl);
                saved.SetBrirorenXmlFolderPath(folder);
                saved.XmlDocument.LoadXml("<BRIROREN/>");
                saved.AddContentsListInfo(new TelopInfo { ContentNo = 0, FilePath = @"C:\Telop\notice.txt" });

                var reloaded = new TelopListInfo(dataControl);
                reloaded.SetBrirorenXmlFolderPath(folder);
                Assert.True(dataControl.LoadBRIRORENFile(reloaded.XmlDocument, reloaded.XmlFilePath, true));
                reloaded.MakeContentsListInfo();
                Assert.Equal(@"C:\Telop\notice.txt", reloaded.GetContentsListInfo().Single().FilePath);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void SignageCancel_ActorThatStopsAtTheFirstCancel_EndsTheScheduleAsCancelled()
        {
            // A schedule's start step with two actors: the first waits on the device until it is cancelled, the second
            // takes a while to cancel.
            var started = new ManualResetEventSlim();
            var stop = new ManualResetEventSlim();
            var ended = new ManualResetEventSlim();
            var data = new ExecuteActorDataBase("127.0.0.1", "admin1", "simpass");
            data.ActorList = new List<SignageExecuteActorBase>
            {
                new Actor(() => { started.Set(); stop.Wait(); return false; }, stop.Set),
                new Actor(() => true, () => ended.Wait(500)),
            };
            var state = new InitState(data);
            Task<SignageExecuteStateBase> run = Task.Run(() => { try { return state.Execute(); } finally { ended.Set(); } });
            Assert.True(started.Wait(5000));

            state.Cancel();

            Assert.IsType<CancelState>(run.Result);
        }

        private class Actor : SignageExecuteActorBase
        {
            private readonly Func<bool> _init;
            private readonly Action _cancel;

            public Actor(Func<bool> init, Action cancel)
            {
                _init = init;
                _cancel = cancel;
            }

            public override bool Init()
            {
                return _init();
            }

            public override bool Cancel()
            {
                _cancel();
                return true;
            }
        }

        [Fact]
        public void ImageDistribution_BaseImagesSavedInTheDataFolder_AreReadBack()
        {
            // The data folder's path carries a Windows separator ("Lorvolin\Advance Warning").
            string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            string folder = root + "\\PJMC";
            Directory.CreateDirectory(folder);
            try
            {
                var files = new ImageDistFileManager(folder);
                using (var norm = new Bitmap(40, 30))
                using (var wide = new Bitmap(64, 30))
                {
                    files.Save("Man", norm, wide);
                }

                Image normRead, wideRead;
                files.Load("Man", out normRead, out wideRead);
                Assert.NotNull(normRead);
                Assert.NotNull(wideRead);
                Assert.Equal(64, wideRead.Width);
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void ImageDistribution_FirstTime_WithNoSavedSetting_OpensWithTheDefaultSetting()
        {
            // The data control's file methods, without its start (which reads the installed data folder): its data
            // folder path stays empty, so the last setting is looked for as "LastMan.xml" in the test's folder.
            var dataControl = (ClsBRIRORENDataControl)Activator.CreateInstance(typeof(ClsBRIRORENDataControl), true);
            Assert.False(File.Exists("LastMan.xml"));

            ImageDistSetting setting;
            Image norm, wide;
            new ImageDistDataManager(dataControl).LoadManual(out setting, out norm, out wide);

            Assert.NotNull(setting);
            Assert.Null(norm);
            Assert.Null(wide);
        }
    }
}
