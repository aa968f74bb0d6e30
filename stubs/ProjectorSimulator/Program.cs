// Stand-in for a projector: command line start. Listens until Enter is pressed (or, without a
// console, until the process is stopped).
using System;
using System.Threading;

namespace ProjectorSimulator
{
    public static class Program
    {
        private const string USAGE =
            "ProjectorSimulator [--address 127.0.0.1] [--pjlink-port 4352] [--ntcontrol-port 1024] [--http-port 8080]\n" +
            "                   [--cloning-port 20001]\n" +
            "                   [--pjlink-password PW] [--user admin1] [--password simpass] [--model SIM-PJ100]\n" +
            "                   [--name PROJECTOR1] [--serial SN0000001] [--lamp-hours 120] [--errors 000000]\n" +
            "ProjectorSimulator --write-definitions PROGRAM_FOLDER DATA_DEFINITIONS_FOLDER";

        public static int Main(string[] args)
        {
            var options = new SimulatorOptions();
            if (args.Length == 3 && args[0] == "--write-definitions")
            {
                // The stand-in models' definitions (the projector's and the flat panel's), placed where the service
                // reads them before it starts.
                foreach (string model in new[] { options.Model, ModelProfile.FlatPanelModel })
                {
                    new DefinitionPack(args[1], args[2]).Write(model);
                    Console.WriteLine("Definitions of {0} written to {1} and {2}", model, args[1], args[2]);
                }
                return 0;
            }
            try
            {
                for (int i = 0; i < args.Length; i++)
                {
                    string value = i + 1 < args.Length ? args[i + 1] : null;
                    switch (args[i])
                    {
                        case "--address": options.Address = value; break;
                        case "--pjlink-port": options.PjLinkPort = int.Parse(value); break;
                        case "--ntcontrol-port": options.NtControlPort = int.Parse(value); break;
                        case "--http-port": options.HttpPort = int.Parse(value); break;
                        case "--cloning-port": options.CloningPort = int.Parse(value); break;
                        case "--pjlink-password": options.PjLinkPassword = value; break;
                        case "--user": options.User = value; break;
                        case "--password": options.Password = value; break;
                        case "--model": options.Model = value; break;
                        case "--name": options.Name = value; break;
                        case "--serial": options.Serial = value; break;
                        case "--lamp-hours": options.LampHours = int.Parse(value); break;
                        case "--errors": options.Errors = value; break;
                        default: Console.Error.WriteLine(USAGE); return 1;
                    }
                    i++;
                }
            }
            catch (Exception)
            {
                Console.Error.WriteLine(USAGE);
                return 1;
            }

            var simulator = new Simulator(options);
            simulator.State.CommandReceived += command => Console.WriteLine("received: " + command);
            simulator.Start();
            Console.WriteLine("Projector simulator on {0}: PJLink {1}{2}, NTCONTROL {3}, HTTP {4}",
                options.Address, simulator.PjLinkPort, options.PjLinkPassword.Length > 0 ? " (password)" : string.Empty,
                simulator.NtControlPort, simulator.HttpPort);
            Console.WriteLine("Press Enter to stop.");
            if (Console.In.ReadLine() == null)
            {
                Thread.Sleep(Timeout.Infinite);
            }
            simulator.Stop();
            return 0;
        }
    }
}
