using System;
using System.Net.Sockets;
using ProjectorSimulator;
using TALTEREL.RemoteClient;
using TALTEREL.UserList;
using Xunit;

namespace Service.Tests
{
    /// <summary>
    /// The controller service for the tests: the running one (mono-service) when port 50300 answers,
    /// else PJAWService's start run in-process; a projector stand-in on 127.0.0.1; a user to log in.
    /// Calls go in with the scheduler's special session id, as 055's senders do (the licence gate
    /// passes only those while no licence is set up).
    /// </summary>
    public sealed class ServiceFixture : IDisposable
    {
        public const string UserName = "svctest";
        public const string UserPassword = "svctest-pass1";
        public const string ProjectorUser = "admin1";
        public const string ProjectorPassword = "panasonic";

        public static readonly Guid Session = SpecialSessionIdDefinition.IXRITEC_SESSION_ID;

        private readonly TALTEREL.PJAWService.PJAWService _service;
        private readonly Simulator _projector;

        public AwsRemoteClient Client { get; } = new AwsRemoteClient();

        public ServiceFixture()
        {
            _projector = new Simulator(new SimulatorOptions { User = ProjectorUser, Password = ProjectorPassword });
            _projector.Start();
            if (!isListening(50300))
            {
                _service = new TALTEREL.PJAWService.PJAWService();
                _service.StartServer();
            }
            Client.AddUser(Session, UserName, UserPassword, UserAuth.User);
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
            Client.DeleteUser(Session, UserName);
            _service?.StopServer();
            _projector.Stop();
        }
    }

    [CollectionDefinition("Service")]
    public class ServiceCollection : ICollectionFixture<ServiceFixture> { }
}
