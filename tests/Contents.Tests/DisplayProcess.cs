using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Contents.Tests
{
    /// <summary>The display stand-in, started as its README command starts it, on a free port of 127.0.0.1.</summary>
    internal sealed class DisplayProcess : IDisposable
    {
        public const string User = "admin";
        public const string Password = "display-pass";

        private readonly Process _process;
        public readonly int Port;

        public DisplayProcess()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!Directory.Exists(Path.Combine(dir.FullName, "stubs")))
            {
                dir = dir.Parent;
            }
            var psi = new ProcessStartInfo("mono", string.Format("\"{0}\" {1} {2} {3}", Path.Combine(dir.FullName, "build", "DisplaySimulator.exe"), Port, User, Password))
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            _process = Process.Start(psi);
            // The stand-in prints its address once it listens.
            if (_process.StandardOutput.ReadLine() == null)
            {
                throw new InvalidOperationException("display stand-in did not start");
            }
        }

        /// <summary>The address the GUI builds from the display's IP setting, pointed at this machine.</summary>
        public string Uri(string path)
        {
            return string.Format("http://127.0.0.1:{0}/{1}", Port, path);
        }

        public void Dispose()
        {
            _process.StandardInput.WriteLine();
            if (!_process.WaitForExit(5000))
            {
                _process.Kill();
            }
            _process.Dispose();
        }
    }
}
