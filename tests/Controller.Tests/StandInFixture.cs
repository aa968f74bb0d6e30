using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using ProjectorSimulator;
using TALTEREL;
using TALTEREL.Controller;

namespace Controller.Tests
{
    /// <summary>
    /// Two projector stand-ins (127.0.0.1 and 127.0.0.2, the second with a cover error) and the model
    /// definitions for their model, loaded into the controller as the service loads them at its start.
    /// The program finds its command definitions and the projector communicator (ProjectorComm.dll, loaded
    /// by name for the command classes) beside itself: here beside the test host, where they are put for
    /// the run and taken away after.
    /// </summary>
    public sealed class StandInFixture : IDisposable
    {
        public const string User = "ctladmin";
        public const string Password = "ctladmin-pass1";
        public const string Model = "SIM-PJ100";

        private readonly DefinitionPack _pack = new DefinitionPack(ApplicationInfo.InstallFolderPath, ApplicationInfo.DefinitionsFileFolder);

        private readonly string _communicator = Path.Combine(ApplicationInfo.InstallFolderPath, "ProjectorComm.dll");
        private readonly bool _communicatorCopied;

        public Simulator First { get; }
        public Simulator Second { get; }

        public StandInFixture()
        {
            First = start("127.0.0.1", "SN0000001", "000000");
            Second = start("127.0.0.2", "SN0000002", "000200");
            _pack.Write(Model);
            if (!File.Exists(_communicator))
            {
                File.Copy(typeof(Privatra.Comm.Projector.CommandBase).Assembly.Location, _communicator);
                _communicatorCopied = true;
            }
            SystemManager.Instance.LoadModelDefinition(ApplicationInfo.DefinitionsFileFolder);
        }

        /// <summary>Starts a stand-in; while another test run holds its PJLink port, waits and tries again.</summary>
        private static Simulator start(string address, string serial, string errors)
        {
            for (int attempt = 0; ; attempt++)
            {
                var simulator = new Simulator(new SimulatorOptions { Address = address, User = User, Password = Password, Model = Model, Serial = serial, Errors = errors });
                try
                {
                    simulator.Start();
                    return simulator;
                }
                catch (SocketException) when (attempt < 60)
                {
                    simulator.Stop();
                    Thread.Sleep(5000);
                }
            }
        }

        public void Dispose()
        {
            First?.Stop();
            Second?.Stop();
            _pack.Remove();
            if (_communicatorCopied)
            {
                File.Delete(_communicator);
            }
        }
    }
}
