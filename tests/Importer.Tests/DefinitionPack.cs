using System;
using System.IO;
using System.ServiceModel;
using System.Threading;
using Privatra.Crypt;
using TALTEREL;
using TALTEREL.Definition;
using TALTEREL.RemoteInterface.Data;
using DefinitionsFileImporter;

namespace Importer.Tests
{
    /// <summary>
    /// A device profile library (.UPD) as 006 reads it: a packed folder with the version file and
    /// the definition sets (*.def, each an encrypted packed folder).
    /// </summary>
    internal static class DefinitionPack
    {
        public static string Make(string folder, Version version, params string[] sets)
        {
            string lib = Directory.CreateDirectory(Path.Combine(folder, "lib" + Guid.NewGuid().ToString("N"))).FullName;
            foreach (string set in sets)
            {
                string src = Directory.CreateDirectory(Path.Combine(folder, set)).FullName;
                File.WriteAllText(Path.Combine(src, "model.txt"), set);
                Assert(Compress.CompressFolder(src, Path.Combine(lib, set + ".def"), true));
            }
            Assert(DeviceProfileLibrary.CreateVersionFile(Path.Combine(lib, DeviceProfileLibrary.VersionFileName),
                new DeviceProfileLibVersion { Version = version }));
            string file = Path.Combine(folder, "DeviceProfileLibrary_Ver" + version + DeviceProfileLibrary.LIBRARY_FILE_EXTENTION);
            Assert(Compress.CompressFolder(lib, file, false));
            return file;
        }

        private static void Assert(bool ok)
        {
            if (!ok) { throw new IOException("pack not written"); }
        }

        /// <summary>Runs the import as Controller does: the start handler blocks until the end.</summary>
        public static ErrorId Import(string file)
        {
            var importer = new DefinitionsFileImporter.Importer();
            var ended = new ManualResetEvent(false);
            importer.ImportStarted += (s, e) => ended.WaitOne(TimeSpan.FromMinutes(2));
            importer.ProgressChanged += (s, e) => { };
            importer.ImportEnded += (s, e) => ended.Set();
            return importer.Execute(file);
        }
    }

    /// <summary>
    /// Stand-in for the controller service's answer to 065's GetDefinitionInfo (the same WCF
    /// contract name and operation on http://localhost:50300/AwsRemoteInterface).
    /// </summary>
    [ServiceContract(Name = "AwsRemoteInterface")]
    public interface IDefinitionInfoService
    {
        [OperationContract]
        ErrorId GetDefinitionInfo(Guid session_id, out DefinitionInfo info);
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public sealed class InstalledDefinitions : IDefinitionInfoService, IDisposable
    {
        private readonly ServiceHost _host;
        private readonly DefinitionInfo _info;

        public InstalledDefinitions(DefinitionInfo info)
        {
            _info = info;
            _host = new ServiceHost(this);
            _host.AddServiceEndpoint(typeof(IDefinitionInfoService), new BasicHttpBinding(), "http://localhost:50300/AwsRemoteInterface");
            _host.Open();
        }

        public ErrorId GetDefinitionInfo(Guid session_id, out DefinitionInfo info)
        {
            info = _info;
            return ErrorId.NoError;
        }

        public void Dispose()
        {
            _host.Close();
        }
    }
}
