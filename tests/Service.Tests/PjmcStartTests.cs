using System;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Text;
using System.Threading;
using Xunit;

namespace Service.Tests
{
    /// <summary>
    /// PJMC.exe started as the program runs (mono, MONO_IOMAP=all, the test host's X display) against
    /// the fixture's PJAWService and MeldaNo (started here under mono-service), with the install-time
    /// activation history placed in the data folder as the README's step places it. Its main form's Load
    /// runs to its end (the push-notification pipe, which Load opens last, answers), and the program stays
    /// up through its worker thread's first update.
    /// </summary>
    [Collection("Service")]
    public class PjmcStartTests
    {
        private static readonly TimeSpan StartTimeout = TimeSpan.FromMinutes(3);
        private static readonly TimeSpan RunTime = TimeSpan.FromSeconds(30);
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
        public void Pjmc_StartsAgainstTheServices_AndItsMainWindowStaysUp()
        {
            // PJMC keeps its data under CommonApplicationData: the folder there is set aside for the run
            // (a first start) and put back after; its user settings go to a folder of the test's own.
            string advanceWarning = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Lorvolin", "Advance Warning");
            string dataFolder = Path.Combine(advanceWarning, "PJMC");
            string activationHistory = Path.Combine(advanceWarning, "PJAW.ac");
            bool placed = !File.Exists(activationHistory);
            string setAside = dataFolder + ".tests." + Guid.NewGuid().ToString("N");
            string settings = Path.Combine(Path.GetTempPath(), "PjmcStartTests-" + Guid.NewGuid().ToString("N"));
            string meldaNoLock = Path.Combine(Path.GetTempPath(), "MeldaNo.tests." + Guid.NewGuid().ToString("N") + ".lock");
            if (Directory.Exists(dataFolder))
            {
                Directory.Move(dataFolder, setAside);
            }
            if (placed)
            {
                File.Copy(Path.Combine(_buildFolder, "PJAW.ac"), activationHistory);
            }
            var output = new StringBuilder();
            Process pjmc = null;
            try
            {
                startMeldaNo(meldaNoLock);
                pjmc = startPjmc(settings, output);

                var watch = Stopwatch.StartNew();
                while (!pushReceiverAnswers())
                {
                    Assert.False(pjmc.HasExited, "PJMC.exe ended before its main window came up:" + Environment.NewLine + read(output));
                    Assert.True(watch.Elapsed < StartTimeout, "PJMC.exe's main window did not come up within " + StartTimeout + ":" + Environment.NewLine + read(output));
                    Thread.Sleep(1000);
                }
                Thread.Sleep(RunTime);

                Assert.False(pjmc.HasExited, "PJMC.exe ended after its start:" + Environment.NewLine + read(output));
                Assert.DoesNotContain("Unhandled Exception", read(output));
            }
            finally
            {
                if (pjmc != null)
                {
                    if (!pjmc.HasExited)
                    {
                        pjmc.Kill();
                    }
                    pjmc.WaitForExit();
                    pjmc.Dispose();
                }
                stopMeldaNo(meldaNoLock);
                if (placed && File.Exists(activationHistory))
                {
                    File.Delete(activationHistory);
                }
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

        /// <summary>Starts PJMC.exe; what it prints is gathered in output.</summary>
        private Process startPjmc(string settingsFolder, StringBuilder output)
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
            var process = new Process { StartInfo = info };
            process.OutputDataReceived += (s, e) => { lock (output) { output.AppendLine(e.Data); } };
            process.ErrorDataReceived += (s, e) => { lock (output) { output.AppendLine(e.Data); } };
            process.Start();
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            return process;
        }

        private static string read(StringBuilder output)
        {
            lock (output)
            {
                return output.ToString();
            }
        }

        /// <summary>True once PJMC's push-notification pipe (opened at the end of the main form's Load) takes a connection.</summary>
        private static bool pushReceiverAnswers()
        {
            try
            {
                using (var client = new NamedPipeClientStream(".", "NamedPipeToIxritec1", PipeDirection.InOut))
                {
                    client.Connect(500);
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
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
