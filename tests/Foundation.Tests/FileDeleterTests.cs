using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using TALTEREL;
using Xunit;

namespace Foundation.Tests
{
    /// <summary>FileDeleter run as its README says, on the definitions folder of the data folder.</summary>
    public class FileDeleterTests : IDisposable
    {
        private readonly string _app = Path.Combine(Path.GetTempPath(), "FoundationTests-" + Guid.NewGuid().ToString("N"));
        private readonly string _mine = "FoundationTests-" + Guid.NewGuid().ToString("N");

        // FileDeleter runs with MONO_IOMAP=all, where the '\' of the data folder name is a separator.
        private static string definitionsFolder
        {
            get { return ApplicationInfo.DefinitionsFileFolder.Replace('\\', Path.DirectorySeparatorChar); }
        }

        public void Dispose()
        {
            Directory.Delete(_app, true);
            string mine = Path.Combine(definitionsFolder, _mine);
            if (Directory.Exists(mine))
            {
                Directory.Delete(mine, true);
            }
        }

        private static void touch(string path)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, "x");
        }

        [Fact]
        public void DeletesOnlyTheDefinitionsThatInstallDefinitionsDoesNotList()
        {
            // The program and the libraries it loads, in a folder of its own with its InstallDefinitions.
            Directory.CreateDirectory(_app);
            foreach (string name in new[] { "FileDeleter.exe", "TALTEREL.Common.dll", "Privatra.Crypt.dll", "Microsoft.Web.Administration.dll" })
            {
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name), Path.Combine(_app, name));
            }
            string install = Path.Combine(_app, "InstallDefinitions");
            string definitions = definitionsFolder;
            // Definitions already on this machine are listed too, so that the run keeps them.
            if (Directory.Exists(definitions))
            {
                foreach (string existing in Directory.GetFiles(definitions, "*", SearchOption.AllDirectories))
                {
                    touch(install + existing.Substring(definitions.Length));
                }
            }
            touch(Path.Combine(install, _mine, "Listed.csv"));
            touch(Path.Combine(install, _mine, "Model", "Listed.csv"));
            touch(Path.Combine(definitions, _mine, "Listed.csv"));
            touch(Path.Combine(definitions, _mine, "Model", "Listed.csv"));
            touch(Path.Combine(definitions, _mine, "Old.csv"));
            touch(Path.Combine(definitions, _mine, "Model", "Old.csv"));

            var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(_app, "FileDeleter.exe") + "\"")
            {
                UseShellExecute = false,
                WorkingDirectory = _app,
            };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (var process = Process.Start(psi))
            {
                Assert.True(process.WaitForExit(60000));
                Assert.Equal(0, process.ExitCode);
            }

            var left = Directory.GetFiles(Path.Combine(definitions, _mine), "*", SearchOption.AllDirectories)
                .Select(f => f.Substring(definitions.Length + _mine.Length + 2).Replace('\\', '/'))
                .OrderBy(f => f);
            Assert.Equal(new[] { "Listed.csv", "Model/Listed.csv" }, left);
        }
    }
}
