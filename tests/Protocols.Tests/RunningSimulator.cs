using System;
using ProjectorSimulator;

namespace Protocols.Tests
{
    /// <summary>
    /// The projector stand-in, started in-process: PJLink on 4352 (the port 031 and 063 call),
    /// NTCONTROL and HTTP on free ports.
    /// </summary>
    internal sealed class RunningSimulator : IDisposable
    {
        public const string User = "admin1";
        public const string Password = "simpass";
        public const string Model = "SIM-PJ100";

        public Simulator Simulator { get; private set; }

        public RunningSimulator(Action<SimulatorOptions> configure = null)
        {
            var options = new SimulatorOptions { NtControlPort = 0, HttpPort = 0, User = User, Password = Password, Model = Model };
            configure?.Invoke(options);
            Simulator = new Simulator(options);
            Simulator.Start();
        }

        public string HttpAddress { get { return "127.0.0.1:" + Simulator.HttpPort; } }

        public void Dispose()
        {
            Simulator.Stop();
        }
    }
}
