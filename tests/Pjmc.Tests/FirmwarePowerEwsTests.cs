using System;
using System.Collections;
using System.Collections.Generic;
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
using System.Windows.Forms;
using BRIROREN;
using BRIROREN.Data;
using BRIROREN.Proc;
using BRIROREN.View;
using BRIROREN.Window;
using ProjectorSimulator;
using TALTEREL.Gui.Window;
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
        public void NetworkDiagnosis_ProjectorPageUpdate_ShowsWhatItFetched()
        {
            // A projector stand-in of its own: the page's requests go to port 80 of its address.
            var sim = new Simulator(new SimulatorOptions { Address = "127.0.0.52", PjLinkPort = 0, NtControlPort = 0, HttpPort = 80, CloningPort = 0 });
            sim.Start();
            try
            {
                withDiagView(view =>
                {
                    view.SetProjectorListInfo(new List<ClsProjectorInfo> { new ClsProjectorInfo { IPAddress = IPAddress.Parse("127.0.0.52"), User = "admin1", Password = "simpass" } });
                    // Its window made, as on screen: the view's load fetches and makes the projector's page, and the
                    // fetches' calls come back to this thread.
                    Assert.NotEqual(IntPtr.Zero, view.Handle);
                    pumpUntilDone(view, "_thread");
                    var tabs = (TabControl)typeof(NetworkDiagView).GetField("TabControl_NetworkDiag", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
                    var sessions = (DataGridView)tabs.TabPages[1].Controls["PJInfo"];
                    Assert.Equal("---", sessions[1, 2].Value);

                    // A PJLink session opened after the load (its greeting read, so the stand-in counts it), then the page's Update.
                    using (var client = new System.Net.Sockets.TcpClient("127.0.0.52", sim.PjLinkPort))
                    {
                        client.GetStream().Read(new byte[64], 0, 64);
                        tabs.SelectedIndex = 1;
                        typeof(NetworkDiagView).GetMethod("btnPJUpdate_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { null, EventArgs.Empty });
                        pumpUntilDone(view, "_pjDatathread");

                        Assert.Equal(client.Client.LocalEndPoint + "/ESTABLISHED", sessions[1, 2].Value);
                    }
                });
            }
            finally
            {
                sim.Stop();
            }
        }

        [Fact]
        public void NetworkDiagnosis_SavedProjectorWithOneLan_HasEveryTxRow()
        {
            var counters = new NetworkDiagPacketCount { packets = "7", errors = "7", dropped = "7", overruns = "7", frame = "7", carrier = "7" };
            var lan = new NetworkDiagLanStatus { packets_info = new NetworkDiagPacketsInfo { RX = counters, TX = counters } };
            string[] rows = { "Packets(TX)", "Errors(TX)", "Dropped(TX)", "Overruns(TX)", "Carrier(TX)" };

            Assert.Equal(rows.Select(row => row + ",7,---"), savedProjectorPage(new NetworkDiagSessionResponse(), lan, null).Where(line => line.Contains("(TX)")));
            Assert.Equal(rows.Select(row => row + ",---,7"), savedProjectorPage(new NetworkDiagSessionResponse(), null, lan).Where(line => line.Contains("(TX)")));
        }

        [Fact]
        public void NetworkDiagnosis_SavedProjectorWithoutSessionList_IsWrittenWhole()
        {
            var session = new NetworkDiagSessionResponse { PJLink = new NetworkDiagSessionInfo { port_no = "4352" }, MIS = new NetworkDiagSessionInfo { port_no = "1024" } };
            string[] lines = savedProjectorPage(session, null, null);

            Assert.Contains("Connection,---,---", lines);
            Assert.Equal("---,---,---,---,---,---", lines.Last());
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

        /// <summary>
        /// Saves a projector page's data as its Save button does: the file named in the save dialog (Mono's, a form
        /// that holds the dialog), the message after it closed.
        /// </summary>
        private static string[] savedProjectorPage(NetworkDiagSessionResponse session, NetworkDiagLanStatus wired, NetworkDiagLanStatus wireless)
        {
            string path = Path.Combine(Path.GetTempPath(), "PjmcTests-" + Guid.NewGuid().ToString("N") + ".csv");
            withDiagView(view =>
            {
                var status = new NetworkDiagPJStatus
                {
                    TargetPJIPAddress = "127.0.0.52", SessionInfo = session, PortStateInfo = new NetworkDiagPortStateResponse(), PacketLogInfo = new NetworkDiagPacketLogResponse(),
                    WiredStatus = new NetworkDiagWiredStatusResponse { wired_lan = wired }, WirelessStatus = new NetworkDiagWirelessStatusResponse { wireless_lan = wireless },
                };
                typeof(NetworkDiagView).GetField("_lstNetworkDiagPJStatusInfo", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(view, new List<NetworkDiagPJStatus> { status });
                using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    timer.Tick += (sender, e) =>
                    {
                        foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                        {
                            object dialog = form.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form);
                            if (dialog is SaveFileDialog)
                            {
                                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).Text = path;
                                ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).PerformClick();
                            }
                            else if (form is AwsMessageBox)
                            {
                                form.DialogResult = DialogResult.OK;
                            }
                        }
                    };
                    timer.Start();
                    view.SavePJDataInfo(status.TargetPJIPAddress);
                }
            });
            try
            {
                return File.ReadAllLines(path);
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>Handles this thread's messages until the view's fetch thread in the field has ended.</summary>
        private static void pumpUntilDone(NetworkDiagView view, string thread)
        {
            var fetch = (Thread)typeof(NetworkDiagView).GetField(thread, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
            while (!fetch.Join(50))
            {
                Application.DoEvents();
            }
        }

        /// <summary>Runs a test on a network diagnosis view built on the data control as it stands before its start.</summary>
        private static void withDiagView(Action<NetworkDiagView> test)
        {
            FieldInfo instance = typeof(ClsBRIRORENDataControl).GetField("_myInstance", BindingFlags.NonPublic | BindingFlags.Static);
            var data = (ClsBRIRORENDataControl)Activator.CreateInstance(typeof(ClsBRIRORENDataControl), true);
            instance.SetValue(null, data);
            try
            {
                using (var view = new NetworkDiagView())
                {
                    test(view);
                }
            }
            finally
            {
                if (instance.GetValue(null) == data)
                {
                    instance.SetValue(null, null);
                }
            }
        }
    }
}
