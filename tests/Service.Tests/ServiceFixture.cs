using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ProjectorSimulator;
using TALTEREL.RemoteClient;
using TALTEREL.UserList;
using Xunit;

namespace Service.Tests
{
    /// <summary>
    /// The controller service for the tests, run as the program runs: build/PJAWService.exe under
    /// mono-service (MONO_IOMAP=all), stopped at the end by the pid in its lock file; a projector
    /// stand-in on 127.0.0.1; a user to log in. Calls go in with the scheduler's special session id,
    /// as 055's senders do (the licence gate passes only those while no licence is set up).
    /// </summary>
    public sealed class ServiceFixture : IDisposable
    {
        public const string UserName = "svctest";
        public const string UserPassword = "svctest-pass1";
        public const string ProjectorUser = "svcadmin";
        public const string ProjectorPassword = "svcadmin-pass1";
        public const string ProjectorModel = "SIM-PJ100";

        private const int RemotePort = 50300;
        private const string RemoteUri = "http://localhost:50300/AwsRemoteInterface";
        private static readonly TimeSpan StartTimeout = TimeSpan.FromMinutes(2);

        public static readonly Guid Session = SpecialSessionIdDefinition.IXRITEC_SESSION_ID;

        private readonly Simulator _projector;
        private DefinitionPack _pack;
        private readonly string _lockFile = Path.Combine(Path.GetTempPath(), "PJAWService.tests." + Guid.NewGuid().ToString("N") + ".lock");

        public AwsRemoteClient Client { get; } = new AwsRemoteClient();

        public ServiceFixture()
        {
            if (isListening(RemotePort))
            {
                throw new InvalidOperationException("Port " + RemotePort + " is already in use (a running PJAWService or another test run): stop it first.");
            }
            _projector = new Simulator(new SimulatorOptions { User = ProjectorUser, Password = ProjectorPassword, Model = ProjectorModel });
            _projector.Start();
            try
            {
                string buildFolder = findBuildFolder();
                // The model definitions the service reads at its start (the projector stand-in's, written here).
                _pack = new DefinitionPack(buildFolder, Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                    "Lorvolin", "Advance Warning", "Definitions"));
                _pack.Write(ProjectorModel);
                startService(buildFolder);
                Client.AddUser(Session, UserName, UserPassword, UserAuth.User);
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        private void startService(string buildFolder)
        {
            var info = new ProcessStartInfo("mono-service",
                string.Format("\"-l:{0}\" \"-d:{1}\" PJAWService.exe", _lockFile, buildFolder))
            {
                UseShellExecute = false,
                WorkingDirectory = buildFolder,
            };
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process launcher = Process.Start(info))
            {
                launcher.WaitForExit((int)StartTimeout.TotalMilliseconds);
            }
            var watch = Stopwatch.StartNew();
            while (!answers())
            {
                if (watch.Elapsed > StartTimeout)
                {
                    throw new TimeoutException("PJAWService did not answer at " + RemoteUri + " within " + StartTimeout + ".");
                }
                Thread.Sleep(500);
            }
        }

        /// <summary>The folder holding PJAWService.exe (build/ at the repository root).</summary>
        private static string findBuildFolder()
        {
            for (var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string candidate = Path.Combine(dir.FullName, "build");
                if (File.Exists(Path.Combine(candidate, "PJAWService.exe")))
                {
                    return candidate;
                }
            }
            throw new FileNotFoundException("build/PJAWService.exe not found above " + AppDomain.CurrentDomain.BaseDirectory);
        }

        /// <summary>True once the remote interface gives any HTTP answer.</summary>
        private static bool answers()
        {
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(RemoteUri);
                request.Timeout = 2000;
                using (request.GetResponse())
                {
                    return true;
                }
            }
            catch (WebException ex)
            {
                ex.Response?.Dispose();
                return ex.Response != null;
            }
        }

        private static bool isListening(int port)
        {
            try
            {
                using (var client = new TcpClient())
                {
                    client.Connect("127.0.0.1", port);
                    return true;
                }
            }
            catch (SocketException)
            {
                return false;
            }
        }

        public void Dispose()
        {
            try
            {
                Client.DeleteUser(Session, UserName);
            }
            finally
            {
                bool ended = stopService();
                _pack?.Remove();
                _projector?.Stop();
                // A transaction has run (a projector was added): its loop must not keep the service alive.
                Assert.True(ended, "PJAWService did not end after its stop.");
            }
        }

        /// <summary>SIGTERM to the pid in the lock file (mono-service runs OnStop), then waits for it to end; false if it had to be killed.</summary>
        private bool stopService()
        {
            if (!File.Exists(_lockFile) || !int.TryParse(File.ReadAllText(_lockFile).Trim(), out int pid))
            {
                return true;
            }
            signal("-TERM", pid);
            // Mono tells no exit of a process that is not its child: the pid is polled until it is gone.
            var watch = Stopwatch.StartNew();
            while (isRunning(pid))
            {
                if (watch.Elapsed > StartTimeout)
                {
                    signal("-KILL", pid);
                    File.Delete(_lockFile);
                    return false;
                }
                Thread.Sleep(200);
            }
            File.Delete(_lockFile);
            return true;
        }

        private static void signal(string name, int pid)
        {
            using (Process kill = Process.Start(new ProcessStartInfo("kill", name + " " + pid) { UseShellExecute = false }))
            {
                kill.WaitForExit();
            }
        }

        /// <summary>
        /// Whether the process runs: an ended one that its new parent (init) has not reaped yet stands as a zombie
        /// (state Z in /proc/PID/stat), which Mono's Process.GetProcessById still finds.
        /// </summary>
        private static bool isRunning(int pid)
        {
            try
            {
                string stat = File.ReadAllText("/proc/" + pid + "/stat");
                return stat[stat.LastIndexOf(')') + 2] != 'Z';
            }
            catch (IOException)
            {
                return false;
            }
        }
    }

    [CollectionDefinition("Service")]
    public class ServiceCollection : ICollectionFixture<ServiceFixture> { }
}
