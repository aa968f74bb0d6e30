using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using BRIROREN;
using IXRITECScheduler;
using Service.Tests;
using TALTEREL;
using TALTEREL.DatabaseService;
using TALTEREL.RemoteInterface.Data;
using Xunit;

namespace Tools.Tests
{
    /// <summary>
    /// 048 runs a schedule PJMC saved, at its minute, on the projector stand-in and logs it; 049 starts 048
    /// again when it ends. The schedule run needs what 048 needs at its start: the controller service
    /// (build/PJAWService.exe, Service.Tests' fixture, with the stand-in on 127.0.0.1) and its database
    /// (MeldaNo, started in the test host as its service control starts it).
    /// </summary>
    public class SchedulerTests
    {
        private static readonly string DataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
            "Lorvolin", "Advance Warning", "PJMC");

        [Fact]
        public void ScheduleSavedByPjmc_IsSentToTheProjectorAtItsMinute_AndLogged()
        {
            // PJMC's data as it stands is kept aside; the run starts from PJMC's seed files (no device, no schedule),
            // which PJMC's first start puts there.
            string kept = Path.Combine(Path.GetTempPath(), "ToolsTests-PJMC-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(kept);
            Directory.CreateDirectory(DataFolder);
            foreach (string file in Directory.GetFiles(DataFolder))
            {
                File.Copy(file, Path.Combine(kept, Path.GetFileName(file)));
            }
            foreach (string seed in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Xml")))
            {
                string name = Path.GetFileNameWithoutExtension(seed);
                bool empty = name == "BRIRORENData" || name == "Schedule";
                foreach (string target in new[] { name + ".xml", name + "_bak.xml" })
                {
                    if (empty || !File.Exists(Path.Combine(DataFolder, target)))
                    {
                        File.Copy(seed, Path.Combine(DataFolder, target), true);
                    }
                }
            }
            // PJMC's data control reads its model information base files beside the program: here beside the
            // test host, where they are put for the run.
            var placed = new List<string>();
            foreach (string name in new[] { "BRIRORENModelInfo8.txt", "PMTErrCode8.txt" })
            {
                string target = Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), name);
                if (!File.Exists(target))
                {
                    File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name), target);
                    placed.Add(target);
                }
            }
            typeof(MeldaNo).GetMethod("OnStart", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new MeldaNo(), new object[] { new string[0] });
            using (var service = new ServiceFixture())
            {
                try
                {
                    Assert.Equal("0", askPower());
                    // 048 starts (with PJMC's data control, which reads PJMC's data and the service's settings).
                    ClsScheduleAgent agent = ClsScheduleAgent.GetInstance();
                    Assert.NotNull(agent);
                    agent.StartWorker();

                    // PJMC registers the projector stand-in in its data ...
                    ClsBRIRORENDataControl data = ClsBRIRORENDataControl.GetInstance();
                    var projector = new ClsProjectorInfo
                    {
                        Index = data.ProjectorInfo.GetUnusedProjIndex(),
                        ParentGroupIndex = ClsBRIRORENDataControl.GROUP_ROOT_INDEX,
                        IPAddress = System.Net.IPAddress.Loopback,
                        Name = "SCHEDULED",
                        ModelName = ServiceFixture.ProjectorModel,
                        PJLinkPassword = string.Empty,
                    };
                    data.ProjectorInfo.ProjectorList.Add(projector);
                    data.ProjectorInfo.CreateProjectorInfo(projector);
                    data.ProjectorInfo.SaveBRIRORENData();

                    // ... and saves a daily power-on for it at the coming minute; the service tells the scheduler.
                    if (DateTime.Now.Second > 45)
                    {
                        Thread.Sleep((61 - DateTime.Now.Second) * 1000);
                    }
                    var schedule = new ScheduleInfo { ScheduleIndex = data.Schedule.GetNewIndex(), RepeatIndex = "1", SettingIndex = projector.Index };
                    schedule.Time = DateTime.Today.AddHours(DateTime.Now.Hour).AddMinutes(DateTime.Now.Minute + 1);
                    schedule.CommandInfos[0].CmdStr = ((int)SyvaLin.EnuPJLinkCommand.POWER_ON).ToString();
                    data.Schedule.AddScheduleInfo(schedule);
                    try
                    {
                        Assert.Equal(ErrorId.Success, TALTEREL.AppCommunicator.PJAWServiceSender.NotifySetCommandScheduleToIxritecScheduler());

                        ClsLogDataInfo entry = null;
                        var watch = Stopwatch.StartNew();
                        while (entry == null && watch.Elapsed < TimeSpan.FromSeconds(100))
                        {
                            Thread.Sleep(1000);
                            lock (agent.LogDataList)
                            {
                                entry = agent.LogDataList.FirstOrDefault(item => item.DeviceName == projector.Name);
                            }
                        }
                        Assert.True(entry != null, "048's log: " + string.Join(" | ", agent.LogDataList.Select(item => item.DeviceName + " " + item.Command + " " + item.Result + " " + item.Message)));
                        Assert.Equal("True", entry.Result);
                        Assert.Equal("1", askPower());
                    }
                    finally
                    {
                        data.Schedule.DeleteByScheduleIndex(schedule.ScheduleIndex);
                    }
                }
                finally
                {
                    foreach (string file in Directory.GetFiles(DataFolder))
                    {
                        string before = Path.Combine(kept, Path.GetFileName(file));
                        if (File.Exists(before))
                        {
                            File.Copy(before, file, true);
                        }
                        else
                        {
                            File.Delete(file);
                        }
                    }
                    Directory.Delete(kept, true);
                    placed.ForEach(File.Delete);
                }
            }
        }

        [Fact]
        public void Monitor_StartsTheScheduler_SeesItRunning_AndStartsItAgainAfterItEnds()
        {
            // As the README starts it: from build/, where the scheduler it starts stands.
            var info = new ProcessStartInfo("mono", "IXRITECSchedulerMonitor.exe")
            {
                UseShellExecute = false,
                WorkingDirectory = Path.Combine(MonoProgram.RepoRoot, "build"),
            };
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process monitor = Process.Start(info))
            {
                try
                {
                    int first = waitForScheduler(monitor.Id, 0);
                    // Checked every 10 s: a running scheduler is seen, no second one is started.
                    Thread.Sleep(15000);
                    Assert.Equal(new[] { first }, schedulersStartedBy(monitor.Id));

                    Process.GetProcessById(first).Kill();
                    int second = waitForScheduler(monitor.Id, first);
                    Assert.Equal(new[] { second }, schedulersStartedBy(monitor.Id));
                }
                finally
                {
                    // Taken before the monitor ends: its children then get another parent.
                    int[] started = schedulersStartedBy(monitor.Id);
                    monitor.Kill();
                    foreach (int pid in started)
                    {
                        Process.GetProcessById(pid).Kill();
                    }
                }
            }
        }

        /// <summary>The pid of a scheduler the monitor started, other than the one given.</summary>
        private static int waitForScheduler(int monitor, int other)
        {
            var watch = Stopwatch.StartNew();
            while (watch.Elapsed < TimeSpan.FromSeconds(40))
            {
                int found = schedulersStartedBy(monitor).FirstOrDefault(pid => pid != other);
                if (found != 0)
                {
                    return found;
                }
                Thread.Sleep(500);
            }
            throw new TimeoutException("The monitor started no scheduler.");
        }

        /// <summary>Running IXRITECScheduler.exe processes whose parent is the monitor (from /proc).</summary>
        private static int[] schedulersStartedBy(int monitor)
        {
            var found = new List<int>();
            foreach (string dir in Directory.GetDirectories("/proc"))
            {
                try
                {
                    // stat: "pid (name) state ppid ..."
                    string stat = File.ReadAllText(Path.Combine(dir, "stat"));
                    string[] fields = stat.Substring(stat.LastIndexOf(')') + 2).Split(' ');
                    if (fields[0] != "Z" && fields[1] == monitor.ToString()
                        && File.ReadAllText(Path.Combine(dir, "cmdline")).Contains("IXRITECScheduler.exe"))
                    {
                        found.Add(int.Parse(Path.GetFileName(dir)));
                    }
                }
                catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is FormatException)
                {
                    // Not a process, or one that ended.
                }
            }
            return found.ToArray();
        }

        /// <summary>The stand-in's power state, asked over PJLink.</summary>
        private static string askPower()
        {
            using (var client = new TcpClient("127.0.0.1", 4352))
            using (var stream = client.GetStream())
            {
                var reader = new StreamReader(stream, Encoding.ASCII);
                readLine(reader);
                byte[] query = Encoding.ASCII.GetBytes("%1POWR ?\r");
                stream.Write(query, 0, query.Length);
                return readLine(reader).Substring("%1POWR=".Length);
            }
        }

        private static string readLine(StreamReader reader)
        {
            var line = new StringBuilder();
            for (int c = reader.Read(); c != -1 && c != '\r'; c = reader.Read())
            {
                line.Append((char)c);
            }
            return line.ToString();
        }
    }
}
