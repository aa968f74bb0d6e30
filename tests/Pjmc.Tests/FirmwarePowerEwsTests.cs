using System;
using System.Collections;
using System.Data;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using BRIROREN;
using BRIROREN.Data;
using BRIROREN.Proc;
using BRIROREN.View;
using BRIROREN.Window;
using Xunit;

namespace Pjmc.Tests
{
    /// <summary>
    /// PJMC's firmware and upgrade-kit, power-monitor and early-warning screens, through the classes
    /// behind them.
    /// </summary>
    public class FirmwarePowerEwsTests
    {
        [Fact]
        public void UpgradeKit_ThatCannotBeRead_IsABrokenFile()
        {
            var importer = new UpGradeKitImporter(null);
            string kit = Path.Combine(Path.GetTempPath(), "PjmcTests-" + Guid.NewGuid().ToString("N") + ".ugk");
            File.WriteAllBytes(kit, new byte[] { 0x55, 0x47, 0x4B, 0x01, 0x02 });
            try
            {
                Assert.Equal(UpGradeKitImporter.EnuUpGradeKitImportResult.FailDec, importer.ImportFile(kit, null, 10));
                Assert.Empty(importer.GetImporterList);
            }
            finally
            {
                File.Delete(kit);
            }
            Assert.Equal(UpGradeKitImporter.EnuUpGradeKitImportResult.FileNotFound, importer.ImportFile(kit, null, 10));
        }

        [Fact]
        public void PowerMonitorEcoLevel_DayReadRightAfterAReset_ShowsTheEmptyGauge()
        {
            var table = new DataTable();
            table.Columns.Add("Date", typeof(string));
            table.Columns.Add("IsValid", typeof(string));
            table.Columns.Add("EcoLevel", typeof(int));
            table.Columns.Add("UsedTime", typeof(int));
            table.Rows.Add("2026/12/18", "True", 0, 0);
            table.Rows.Add("2026/12/19", "False", 7, 3);
            table.Rows.Add("2026/12/20", "True", 4, 5);

            using (var view = new ElectricPowerEcoLevelView())
            {
                view.ElectricPowerLogDataView = table.DefaultView;
            }

            // The gauge's last image (of leaves 0 to 10 and the empty one) marks a day read right after a reset.
            Assert.Equal(11, table.Rows[0]["EcoLevel"]);
            Assert.Equal(-1, table.Rows[1]["EcoLevel"]);
            Assert.Equal(4, table.Rows[2]["EcoLevel"]);
        }

        [Fact]
        public void SavedInformation_HasOneLinePerItem()
        {
            string path = Path.Combine(Path.GetTempPath(), "PjmcTests-" + Guid.NewGuid().ToString("N") + ".csv");
            using (var done = new ManualResetEventSlim())
            using (var outputer = new FileOutputer())
            {
                FileOutputCompletedEventArgs result = null;
                outputer.FileOutputCompleted += (sender, e) => { result = e; done.Set(); };
                Assert.True(outputer.Execute(new OutputFileInfo(path, new[] { "Name,Model", string.Empty, "PROJECTOR1,SIM-PJ100", "[EOF]" })));
                Assert.True(done.Wait(TimeSpan.FromSeconds(30)));
                Assert.Equal(FileOutputCompletedEventArgs.Results.Complete, result.Result);
            }
            try
            {
                Assert.Equal(new[] { "Name,Model", string.Empty, "PROJECTOR1,SIM-PJ100", "[EOF]" }, File.ReadAllLines(path));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void FirmwareUpdateHelper_EndingBeforeItsReplyIsComplete_GivesNoReply()
        {
            string name = "PjmcTests-" + Guid.NewGuid().ToString("N");
            using (var helper = new NamedPipeServerStream(name, PipeDirection.InOut))
            using (var pipe = new NamedPipeClientStream(".", name, PipeDirection.InOut))
            {
                Task accepted = helper.WaitForConnectionAsync();
                pipe.Connect(10000);
                accepted.Wait();
                byte[] part = Encoding.UTF8.GetBytes("<PPC><RES>OK</RES>");
                helper.Write(part, 0, part.Length);
                helper.Dispose();

                string reply = null;
                var receive = Task.Run(() => new BRIROREN.Proc.FirmwareUpdateProcess.PipeCommCliant_c(pipe).ReceiveCommand(out reply));
                Assert.True(receive.Wait(TimeSpan.FromSeconds(10)));
                Assert.Equal(-1, receive.Result);
                Assert.Equal(string.Empty, reply);
            }
        }

        [Fact]
        public void NetworkDiagnosis_TracedHop_IsNamedByItsOwnAddress()
        {
            // The route trace uses none of the view's state, so the view is left unbuilt (no data control, no command).
            object view = FormatterServices.GetUninitializedObject(typeof(NetworkDiagView));
            GC.SuppressFinalize(view);
            var hops = (IEnumerable)typeof(NetworkDiagView).GetMethod("Tracert", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { "127.0.0.1", 1, 1000 });

            TracertEntry hop = hops.Cast<TracertEntry>().Single();
            Assert.Equal("127.0.0.1", hop.Address);
            Assert.Equal(Dns.GetHostEntry(IPAddress.Loopback).HostName, hop.Hostname);
            Assert.Equal("127.0.0.1", hop.HostIP);
        }

        [Fact]
        public void GatewaySettings_EveryMessage_HasItsText()
        {
            using (var form = new GwSettingForm())
            {
                // The form reads its messages through PJMC's own string table class (BRIROREN.ClsZendaRa).
                MethodInfo getString = typeof(GwSettingForm).Assembly.GetType("BRIROREN.ClsZendaRa").GetMethod("GetString", BindingFlags.Public | BindingFlags.Static);
                var keys = (string[])typeof(GwSettingForm).GetField("MSGID", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                Assert.NotEmpty(keys);
                foreach (string key in keys)
                {
                    Assert.True(((string)getString.Invoke(null, new object[] { key })).Length > 0, key);
                }
            }
        }
    }
}
