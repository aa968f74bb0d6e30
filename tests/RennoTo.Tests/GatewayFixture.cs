using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using NamedPipe.Server;
using PJAWDataList;
using Privatra.Crypt;
using RennoTo.Config;
using RmWebService;
using TALTEREL;
using TALTEREL.RemoteInterface.Data;

namespace RennoTo.Tests
{
    /// <summary>
    /// One gateway set-up for the RennoTo tests: the server stand-in on 127.0.0.1 (HTTPS, self-signed), RennoTo's
    /// encrypted settings pointing at it, and the two pipe ends RennoTo calls: the database service (device list) and
    /// the controller service (firmware state, device control, progress, results).
    /// </summary>
    public sealed class GatewayFixture : IDisposable
    {
        public const string LocationId = "{5F0B7E0A-3C1D-4C53-9D55-0F5E1B2A7C11}";
        public const string UserName = "gateway01";
        public const string Password = "rm-secret";
        public static readonly Guid DeviceId = new Guid("8A4C2F10-6B7E-4E0D-A1C3-2D9F5B6E7A01");

        private readonly PipeServer _database;
        private readonly PipeServer _controller;

        /// <summary>
        /// Mono's WebSocket client, and its HTTP client with a handler's validation callback, check the server certificate
        /// against Mono's own store only (not the program's validation callback), so the stand-in's certificate is trusted
        /// there for the run, under its subject hash.
        /// </summary>
        private static readonly string TrustedCertificatePath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ".mono", "new-certs", "Trust", "39f6f1e4.0");

        private readonly bool _trustAdded;

        public GatewayFixture()
        {
            if (!File.Exists(TrustedCertificatePath))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(TrustedCertificatePath));
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RmWebService.crt"), TrustedCertificatePath);
                _trustAdded = true;
            }

            Server = StartServer(refuse: false);

            // The pipe ends below stand for two other programs; on Mono each waiting pipe instance holds a pool thread,
            // so the pool starts with enough threads for them and for RennoTo's own workers.
            ThreadPool.SetMinThreads(64, 64);
            _database = new PipeServer(PipeServer.Name.Database, 4);
            _database.OnReceiveTwoway += (method, input) =>
            {
                switch (method)
                {
                    case "CheckExistData": return new object[] { true };
                    case "GetDeviceList": return new object[] { DeviceList() };
                    default: return new object[] { null };
                }
            };

            _controller = new PipeServer(PipeServer.Name.AWS_REQUEST_PIPENAME, 4);
            _controller.OnReceiveTwoway += (method, input) =>
            {
                switch (method)
                {
                    case "RequestDeviceControl":
                        lock (ControlRequests)
                        {
                            ControlRequests.AddRange((List<ControlRequest>)input[1]);
                        }
                        return new object[] { ErrorId.None };
                    case "QueryState":
                        return new object[] { ErrorId.None, new QueryStateInfo { State = InvokeState.Finished, Result = ErrorId.None } };
                    case "GetDeviceControlResult":
                        List<ControlResponse> results;
                        lock (ControlRequests)
                        {
                            results = ControlRequests.Select(r => new ControlResponse
                            {
                                TargetId = r.TargetId,
                                ControlResult = new ControlCommandResponse { Control = r.Control, Result = ErrorId.None },
                            }).ToList();
                        }
                        return new object[] { ErrorId.None, results };
                    default:
                        return new object[] { ErrorId.NotCommunicate, null };
                }
            };

            WriteConfig(ConfigManager.ConfigFilePath, Server.Port);
        }

        public RmWebServer Server { get; }

        /// <summary>Device controls that reached the controller service's pipe.</summary>
        public List<ControlRequest> ControlRequests { get; } = new List<ControlRequest>();

        public static string UploadLogPath => Path.Combine(ConfigManager.AppDataPath + @"\Rm\Log\dataUploadLog", $"UploadLog_{DateTime.Now:yyyyMMdd}.log");

        /// <summary>Waits until the upload log holds the text (RennoTo writes it after the server has answered).</summary>
        public static async System.Threading.Tasks.Task<bool> WaitForUploadLogAsync(string text)
        {
            for (int i = 0; i < 100; i++)
            {
                if (File.Exists(UploadLogPath) && File.ReadAllText(UploadLogPath).Contains(text))
                {
                    return true;
                }
                await System.Threading.Tasks.Task.Delay(100);
            }
            return false;
        }

        public static RmWebServer StartServer(bool refuse)
        {
            string dataDirectory = Path.Combine(Path.GetTempPath(), "RmWebService.Tests", Guid.NewGuid().ToString("N"));
            var server = new RmWebServer(0, dataDirectory, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RmWebService.pfx"), "RmWebService")
            {
                UserName = UserName,
                Password = Password,
                LocationId = LocationId,
                Refuse = refuse,
            };
            server.Start();
            return server;
        }

        /// <summary>
        /// RennoTo's settings from the shipped template: upload to https://127.0.0.1:{port} (destination 0), control allowed,
        /// the stand-in's self-signed certificate accepted; written encrypted as RennoTo reads it.
        /// </summary>
        public static void WriteConfig(string path, int port)
        {
            var config = XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RennoToConfig.xml"));
            var serverInfo = config.Root.Element("ServerInfo");
            serverInfo.Element("ServerAdress").Value = "https://127.0.0.1";
            serverInfo.Element("Port").Value = port.ToString();
            serverInfo.Element("LocationId").Value = LocationId;
            serverInfo.Element("LocationInfo").Value = "Test site";
            serverInfo.Element("Username").Value = UserName;
            serverInfo.Element("Password").Value = Password;
            serverInfo.Element("DestinationType").Value = "0";
            config.Root.Element("CommSettings").Element("IsUseSelfSignedCertificate").Value = "True";
            SaveEncrypted(config, path);
        }

        public static void SaveEncrypted(XDocument document, string path)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var stream = new MemoryStream())
            {
                document.Save(stream);
                Crypt.SaveEncryptFile(stream, path);
            }
        }

        public static XDocument LoadEncrypted(string path)
        {
            using (var stream = Crypt.GetDecryptStream(path))
            {
                return XDocument.Load(stream);
            }
        }

        private static Dictionary<Guid, DeviceInfo> DeviceList()
        {
            var device = new DeviceInfo();
            device.Common.Name = "PROJECTOR-01";
            device.Common.ParentName = "Hall A";
            device.Tree.ModelName = "PT-SIM100";
            device.DeviceBaseData.LastUpdateDate = DateTime.Now;
            device.DeviceBaseData.ModelName = "PT-SIM100";
            device.DeviceBaseData.SerialNumber = "SN000123";
            device.DeviceBaseData.IpAddress = "127.0.0.1";
            device.DeviceBaseData.MainVersion = "1.00";
            device.DeviceBaseData.SubVersion = "1.00";
            device.DeviceBaseData.NetworkVersion = "1.00";
            device.DeviceBaseData.Memo1 = string.Empty;
            device.DeviceBaseData.Memo2 = string.Empty;
            device.DeviceBaseData.Manufacturer = "SIM";
            // The controller fills these parts for every registered device.
            device.InSignal.SignalInput = new SignalInput { InputSelect = "HDMI1", InputSignal = "1080/60p", SignalFreq = new SignalFreqInfo() };
            device.AcIn.AcInput = new AcInput { InputVoltage = "100" };
            device.AroundDevice.NetworkCameraInfo = new AroundDeviceInfo { IpAddr = string.Empty };
            device.AroundDevice.DigitalLinkSwitcherInfo = new AroundDeviceInfo { IpAddr = string.Empty };
            return new Dictionary<Guid, DeviceInfo> { [DeviceId] = device };
        }

        public void Dispose()
        {
            WebSocketConnectionMonitor.Instance.Stop();
            Server.Dispose();
            _database.StopServer();
            _controller.StopServer();
            if (_trustAdded)
            {
                File.Delete(TrustedCertificatePath);
            }
        }
    }

    [Xunit.CollectionDefinition("Gateway")]
    public sealed class GatewayCollection : Xunit.ICollectionFixture<GatewayFixture>
    {
    }
}
