using System;
using System.IO;
using System.Xml.Linq;
using PJAWRmConfigAccessor;
using PJAWRmConfigAccessor.MergeProcess;
using RennoTo.Config;
using Xunit;

namespace RennoTo.Tests
{
    /// <summary>059: the repositories over the encrypted settings files, and the merge of an older file with the template.</summary>
    [Collection("Gateway")]
    public class ConfigAccessorTests : IDisposable
    {
        private readonly string _directory = Path.Combine(Path.GetTempPath(), "RennoTo.Tests.Config", Guid.NewGuid().ToString("N"));

        public ConfigAccessorTests()
        {
            Directory.CreateDirectory(_directory);
        }

        public void Dispose()
        {
            Directory.Delete(_directory, true);
        }

        private string Template(string name) => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);

        [Fact]
        public void Repositories_SaveAndLoadTheirSections()
        {
            string path = Path.Combine(_directory, "RennoToConfig.xml");
            GatewayFixture.SaveEncrypted(XDocument.Load(Template("RennoToConfig.xml")), path);

            var serverInfo = new ServerInfoRepository(path);
            serverInfo.Save(new ServerInfoEntity("https://rm.example", "443", GatewayFixture.LocationId, "Site", "user", "pw", "0", false, "ignored"));
            var readServer = serverInfo.GetData();
            Assert.Equal(("https://rm.example", "443", GatewayFixture.LocationId, "Site", "user", "pw", "0"),
                (readServer.ServerAddress, readServer.Port, readServer.LocationID, readServer.LocationInfo, readServer.Username, readServer.Password, readServer.DestinationType));
            // Save leaves the storage settings as they are in the file.
            Assert.True(readServer.LsTxtOrXml);

            var settings = new SettingRepository(path);
            settings.Save(new SettingEntity("5", "2", "False", "7", "ignored", "9", "True"));
            var readSettings = settings.GetData();
            Assert.Equal(("5", "2", "False", "7"), (readSettings.Interval, readSettings.KeepAliveInterval, readSettings.AllowControl, readSettings.GatewayDataSendTime));
            Assert.Equal("11", readSettings.InitialSendTime);

            var ews = new SettingForEwsRepository(path);
            ews.Save(new SettingForEwsEntity("6.1"));
            Assert.Equal("6.1", ews.GetData().SupportedEwsVersion);

            string rmConfig = Path.Combine(_directory, "PJAWRmConfig.xml");
            GatewayFixture.SaveEncrypted(XDocument.Load(Template("PJAWRmConfig.xml")), rmConfig);
            var unlock = new UnlockPasswordRepository(rmConfig);
            unlock.Save(new UnlockPasswordEntity("unlock-1"));
            Assert.Equal("unlock-1", unlock.GetData().UnlockPassword);

            // CommSettings and TestSettings are read from the configured file (RennoTo's own).
            byte[] original = File.ReadAllBytes(ConfigManager.ConfigFilePath);
            try
            {
                var comm = new CommSettingRepository();
                comm.Save(new CommSettingEntity(true, false, true, "client.pfx", "cert-pw", "http://proxy.example:8080/"));
                var readComm = comm.GetData();
                Assert.Equal((true, false, true, "client.pfx", "cert-pw", "http://proxy.example:8080/"),
                    (readComm.IsUseSelfSignedCertificate, readComm.IsUseProxyServer, readComm.IsUseUnregisteredCertificate, readComm.CertificationName, readComm.CertificationPassword, readComm.ProxyServer));

                var test = new TestSettingRepository().GetData();
                Assert.False(test.IsOutputSendDataLog);
            }
            finally
            {
                File.WriteAllBytes(ConfigManager.ConfigFilePath, original);
            }
        }

        [Fact]
        public void Merge_AddsTheTemplatesNewElementsAndMovesAnHttpServerToLocalStorage()
        {
            string path = Path.Combine(_directory, "RennoToConfig.xml");
            GatewayFixture.SaveEncrypted(XDocument.Load(Template("RennoToConfig.xml")), path + ".template");
            // A file from an older version: no InitialSendTime or AllowSendImage, no TestSettings, and a plain http server.
            var old = XDocument.Load(Template("RennoToConfig.xml"));
            old.Root.Element("TestSettings").Remove();
            old.Root.Element("Settings").Element("InitialSendTime").Remove();
            old.Root.Element("Settings").Element("AllowSendImage").Remove();
            old.Root.Element("Settings").Element("IntervalOfGettingStatus").Value = "5";
            old.Root.Element("ServerInfo").Element("ServerAdress").Value = "http://rm.example";
            old.Root.Element("ServerInfo").Element("Port").Value = "8080";
            GatewayFixture.SaveEncrypted(old, path);

            var merge = ConfigMergeFactory.Create("RennoToConfig.xml", _directory);
            merge.Initialize();
            merge.Execute();
            merge.Terminate();

            var merged = GatewayFixture.LoadEncrypted(path).Root;
            Assert.Equal("5", merged.Element("Settings").Element("IntervalOfGettingStatus").Value);
            Assert.Equal("11", merged.Element("Settings").Element("InitialSendTime").Value);
            Assert.Equal("False", merged.Element("TestSettings").Element("IsOutputSendDataLog").Value);
            var serverInfo = new ServerInfoRepository(path).GetData();
            Assert.Equal((string.Empty, "8080", DestinationType.LocalStorage.ToString()), (serverInfo.ServerAddress, serverInfo.Port, serverInfo.DestinationType));
            Assert.Equal("http://localhost", SharedConfigurationData.GetActualServerAddress(serverInfo));
            Assert.False(File.Exists(path + ".temp"));
        }

        [Fact]
        public void Merge_TurnsAnOldPasswordOnlyRmConfigIntoTheConfigLayout()
        {
            string path = Path.Combine(_directory, "PJAWRmConfig.xml");
            GatewayFixture.SaveEncrypted(XDocument.Load(Template("PJAWRmConfig.xml")), path + ".template");
            GatewayFixture.SaveEncrypted(new XDocument(new XElement("string", "old-unlock")), path);

            var merge = ConfigMergeFactory.Create("PJAWRmConfig.xml", _directory);
            merge.Initialize();
            merge.Execute();
            merge.Terminate();

            var merged = GatewayFixture.LoadEncrypted(path).Root;
            Assert.Equal("Config", merged.Name.LocalName);
            Assert.Equal("old-unlock", new UnlockPasswordRepository(path).GetData().UnlockPassword);
        }
    }
}
