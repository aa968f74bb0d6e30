using System;
using System.Collections.Generic;
using System.IO;
using TALTEREL;
using TALTEREL.RemoteInterface.Data;
using Xunit;

namespace Importer.Tests
{
    public class ImporterTests : IDisposable
    {
        private readonly string _folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "imp" + Guid.NewGuid().ToString("N"))).FullName;
        private readonly string _installed;

        public ImporterTests()
        {
            // The definitions the service says it runs on.
            _installed = Directory.CreateDirectory(Path.Combine(_folder, "Definitions")).FullName;
            File.WriteAllText(Path.Combine(_installed, "SetA.def"), "installed");
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        private DefinitionInfo Installed(string version)
        {
            return new DefinitionInfo { Version = new Version(version), Files = new List<string> { Path.Combine(_installed, "SetA.def") } };
        }

        [Fact]
        public void Import_WithoutTheService_StopsAtTheVersionCheck_AndLeavesTheInstalledFiles()
        {
            string pack = DefinitionPack.Make(_folder, new Version(2, 5, 10), "SetA", "SetB");

            Assert.Equal(ErrorId.DefinitionsImport_GetDefinitionsVersion_Error, DefinitionPack.Import(pack));
            Assert.Equal(new[] { Path.Combine(_installed, "SetA.def") }, Directory.GetFiles(_installed));
            Assert.Equal("installed", File.ReadAllText(Path.Combine(_installed, "SetA.def")));
        }

        [Theory]
        [InlineData("2.5.10", ErrorId.DefinitionsImport_OlderVersion_Error)]       // same build
        [InlineData("1.5.3", ErrorId.DefinitionsImport_NewerMajorVersion_Error)]
        [InlineData("3.5.3", ErrorId.DefinitionsImport_OlderMajorVersion_Error)]
        [InlineData("2.4.3", ErrorId.DefinitionsImport_NewerMinorVersion_Error)]
        [InlineData("2.6.3", ErrorId.DefinitionsImport_OlderMinorVersion_Error)]
        // A build past the check goes on to validate the unpacked sets; these hold no definitions.
        [InlineData("2.5.9", ErrorId.DefinitionsImport_ReadDefinitions_Error)]
        [InlineData("2.5.1000", ErrorId.DefinitionsImport_ReadDefinitions_Error)]  // special build installed
        public void Import_ComparesThePackWithTheInstalledVersion_BeforeTouchingAnything(string installed, ErrorId expected)
        {
            string pack = DefinitionPack.Make(_folder, new Version(2, 5, 10), "SetA");

            using (new InstalledDefinitions(Installed(installed)))
            {
                Assert.Equal(expected, DefinitionPack.Import(pack));
            }
            Assert.Equal("installed", File.ReadAllText(Path.Combine(_installed, "SetA.def")));
        }

        [Fact]
        public void Import_OfASpecialBuildPack_PassesTheCheckOverANewerInstalledBuild()
        {
            string pack = DefinitionPack.Make(_folder, new Version(2, 5, 1000), "SetA");

            using (new InstalledDefinitions(Installed("2.5.20")))
            {
                Assert.Equal(ErrorId.DefinitionsImport_ReadDefinitions_Error, DefinitionPack.Import(pack));
            }
        }

        [Fact]
        public void Import_OfAFileThatIsNoPack_FailsBeforeAskingTheService()
        {
            string notPack = Path.Combine(_folder, "broken.UPD");
            File.WriteAllText(notPack, "not a library");

            using (new InstalledDefinitions(Installed("2.5.1")))
            {
                Assert.Equal(ErrorId.FAIL_TO_DECOMPLESS_DEFFILE, DefinitionPack.Import(notPack));
            }
        }
    }
}
