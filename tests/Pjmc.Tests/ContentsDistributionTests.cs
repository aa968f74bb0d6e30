using System;
using System.IO;
using BRIROREN.Proc.FlatContentProcess.Actor;
using BRIROREN.Proc.FlatContentProcess.Data;
using Contents.Tests;
using FlatContentsDataManager;
using Xunit;

namespace Pjmc.Tests
{
    /// <summary>
    /// The jobs behind the content screens (flat-panel contents list delivery) through PJMC's
    /// own classes; the display stand-in as the device, in the test host under Mono with MONO_IOMAP=all.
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
    }
}
