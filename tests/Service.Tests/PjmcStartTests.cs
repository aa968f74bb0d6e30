using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using Xunit;

namespace Service.Tests
{
    /// <summary>
    /// PJMC.exe started as the program runs (mono, MONO_IOMAP=all, the test host's X display) against
    /// the fixture's PJAWService and MeldaNo (started here under mono-service). No activation is made,
    /// so the start ends at the main form's activation check, after the service and database reads.
    /// </summary>
    [Collection("Service")]
    public class PjmcStartTests
    {
        private static readonly TimeSpan RunTimeout = TimeSpan.FromMinutes(3);
        private readonly string _buildFolder = Path.GetDirectoryName(typeof(PjmcStartTests).Assembly.Location);

        public PjmcStartTests(ServiceFixture fixture)
        {
            // The fixture runs PJAWService; PJMC.exe and MeldaNo.exe stand beside it in build/.
            for (var dir = new DirectoryInfo(_buildFolder); dir != null; dir = dir.Parent)
            {
                if (File.Exists(Path.Combine(dir.FullName, "build", "PJMC.exe")))
                {
                    _buildFolder = Path.Combine(dir.FullName, "build");
                    return;
                }
            }
            throw new FileNotFoundException("build/PJMC.exe not found");
        }

        [Fact]
        public void Pjmc_StartsAgainstTheServices_AndStopsAtTheActivationCheck()
        {
            // PJMC keeps its data under CommonApplicationData: the folder there is set aside for the run
            // (a first start) and put back after; its user settings go to a folder of the test's own.
            string dataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Lorvolin", "Advance Warning", "PJMC");
            string setAside = dataFolder + ".tests." + Guid.NewGuid().ToString("N");
            string settings = Path.Combine(Path.GetTempPath(), "PjmcStartTests-" + Guid.NewGuid().ToString("N"));
            string meldaNoLock = Path.Combine(Path.GetTempPath(), "MeldaNo.tests." + Guid.NewGuid().ToString("N") + ".lock");
            if (Directory.Exists(dataFolder))
            {
                Directory.Move(dataFolder, setAside);
            }
            try
            {
                startMeldaNo(meldaNoLock);
                string output = runPjmc(settings);

                Assert.Contains("FAILED_LOAD_ACTIVATION_INFO_2", output);
                Assert.Contains("FrmBRIRORENMain_Load", output);
                Assert.DoesNotContain("CommunicationError", output);
            }
            finally
            {
                stopMeldaNo(meldaNoLock);
                if (Directory.Exists(dataFolder))
                {
                    Directory.Delete(dataFolder, true);
                }
                if (Directory.Exists(setAside))
                {
                    Directory.Move(setAside, dataFolder);
                }
                if (Directory.Exists(settings))
                {
                    Directory.Delete(settings, true);
                }
            }
        }

        /// <summary>Runs PJMC.exe to its end and gives what it printed; killed and failed after the timeout.</summary>
        private string runPjmc(string settingsFolder)
        {
            var info = new ProcessStartInfo("mono", "PJMC.exe")
            {
                UseShellExecute = false,
                WorkingDirectory = _buildFolder,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            info.EnvironmentVariables["XDG_DATA_HOME"] = settingsFolder;
            var output = new StringBuilder();
            using (Process process = new Process { StartInfo = info })
            {
                process.OutputDataReceived += (s, e) => { lock (output) { output.AppendLine(e.Data); } };
                process.ErrorDataReceived += (s, e) => { lock (output) { output.AppendLine(e.Data); } };
                process.Start();
                process.BeginOutputReadLine();
                process.BeginErrorReadLine();
                if (!process.WaitForExit((int)RunTimeout.TotalMilliseconds))
                {
                    process.Kill();
                    process.WaitForExit();
                    lock (output)
                    {
                        Assert.Fail("PJMC.exe did not end within " + RunTimeout + ":" + Environment.NewLine + output);
                    }
                }
                process.WaitForExit();
            }
            lock (output)
            {
                return output.ToString();
            }
        }

        /// <summary>MeldaNo under mono-service (it goes to the background), as the README starts it; waits for its lock file.</summary>
        private void startMeldaNo(string lockFile)
        {
            var info = new ProcessStartInfo("mono-service", string.Format("\"-l:{0}\" \"-d:{1}\" -m:MeldaNo MeldaNo.exe", lockFile, _buildFolder))
            {
                UseShellExecute = false,
                WorkingDirectory = _buildFolder,
            };
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process launcher = Process.Start(info))
            {
                launcher.WaitForExit();
            }
            var watch = Stopwatch.StartNew();
            while (!File.Exists(lockFile))
            {
                Assert.True(watch.Elapsed < TimeSpan.FromMinutes(1), "MeldaNo did not start");
                Thread.Sleep(200);
            }
        }

        /// <summary>SIGTERM to the pid in MeldaNo's lock file, then waits until it has gone.</summary>
        private static void stopMeldaNo(string lockFile)
        {
            if (!File.Exists(lockFile) || !int.TryParse(File.ReadAllText(lockFile).Trim(), out int pid))
            {
                return;
            }
            using (Process kill = Process.Start(new ProcessStartInfo("kill", "-TERM " + pid) { UseShellExecute = false }))
            {
                kill.WaitForExit();
            }
            var watch = Stopwatch.StartNew();
            while (Directory.Exists("/proc/" + pid) && watch.Elapsed < TimeSpan.FromMinutes(1))
            {
                Thread.Sleep(200);
            }
            File.Delete(lockFile);
        }
    }
}
