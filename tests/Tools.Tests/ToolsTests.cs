using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Linq;
using Xunit;

namespace Tools.Tests
{
    public class ToolsTests
    {
        [Fact]
        public void IXRITECImporter_CopiesTheThreeFiles_Writable()
        {
            // Main copies only while PJAWService runs (ServiceController, which Mono lacks), so the copy step is called as Main calls it.
            string src = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            string dst = Directory.CreateDirectory(Path.Combine(src, "dst")).FullName;
            MethodInfo copyFile = Type.GetType("IXRITECImporter.Program, IXRITECImporter").GetMethod("copyFile", BindingFlags.NonPublic | BindingFlags.Static);
            foreach (string name in new[] { "projector_tree.xml", "PJAWconfig.xml", "PJAW_deviceidlist.xml" })
            {
                File.WriteAllText(Path.Combine(src, name), "<" + name.Replace(".xml", "") + "/>");
                File.SetAttributes(Path.Combine(src, name), FileAttributes.ReadOnly);
                File.WriteAllText(Path.Combine(dst, name), "old");

                copyFile.Invoke(null, new object[] { Path.Combine(src, name), Path.Combine(dst, name) });

                Assert.Equal(File.ReadAllText(Path.Combine(src, name)), File.ReadAllText(Path.Combine(dst, name)));
                Assert.False(File.GetAttributes(Path.Combine(dst, name)).HasFlag(FileAttributes.ReadOnly));
            }
        }

        [Fact]
        public void WindowsFunctionEnabler_AsksDismForTheFeaturesOfTheOsVersion_ThenAspNetRegIis()
        {
            string log = Path.GetTempFileName();
            string regiisLog = Path.GetTempFileName();
            var env = new Dictionary<string, string>
            {
                ["PATH"] = Path.Combine(MonoProgram.RepoRoot, "stubs", "dism") + ":" + Environment.GetEnvironmentVariable("PATH"),
                ["DISM_STANDIN_LOG"] = log,
                ["SystemRoot"] = Path.Combine(MonoProgram.RepoRoot, "stubs", "aspnet_regiis"),
                ["ASPNET_REGIIS_STANDIN_LOG"] = regiisLog,
            };

            MonoProgram.Run("WindowsFunctionEnabler.exe", "", "", env);

            // Only Windows 7 (6.1) names a list without asking kernel32 (Mono reports the kernel version); others ask with no features.
            Version v = Environment.OSVersion.Version;
            string expected = v.Major == 6 && v.Minor == 1
                ? "/online /Enable-Feature" + string.Concat(new[] { "NetFx3", "IIS-WebServerRole", "IIS-HttpRedirect", "IIS-NetFxExtensibility",
                    "IIS-ISAPIFilter", "IIS-ISAPIExtensions", "IIS-ASPNET", "IIS-ServerSideIncludes", "IIS-IIS6ManagementCompatibility",
                    "IIS-Metabase", "IIS-WMICompatibility", "WAS-WindowsActivationService", "WAS-NetFxEnvironment", "WAS-ConfigurationAPI",
                    "WCF-HTTP-Activation", "WCF-NonHTTP-Activation" }.Select(f => " /featurename:" + f))
                : "";
            Assert.Equal(new[] { expected }, File.ReadAllLines(log));
            Assert.Equal(new[] { "-ir" }, File.ReadAllLines(regiisLog));
        }

        [Fact]
        public void WebCertSetup_ReportsAnotherCertificateBound_AndLeavesTheBinding()
        {
            var other = new X509Certificate2(Convert.FromBase64String(OtherCertificate));
            string config = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "applicationHost.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(config));
            File.WriteAllText(config,
                "<sites><site name=\"Default Web Site\">" +
                "<binding protocol=\"https\" bindingInformation=\"*:443:\" certificateHash=\"" + other.Thumbprint + "\" certificateStoreName=\"My\" sslFlags=\"0\" />" +
                "</site></sites>");
            using (var store = new X509Store(StoreName.My, StoreLocation.LocalMachine))
            {
                store.Open(OpenFlags.ReadWrite);
                store.Add(other);
                try
                {
                    string output = MonoProgram.Run("WebCertSetup.exe", "", "\n", new Dictionary<string, string> { ["IIS_STANDIN_CONFIG"] = config });

                    Assert.Contains("Another certificate is already bound. Aborting the process.", output);
                    XElement binding = XElement.Load(config).Descendants("binding").Single();
                    Assert.Equal(other.Thumbprint, (string)binding.Attribute("certificateHash"));
                }
                finally
                {
                    store.Remove(other);
                }
            }
        }

        /// <summary>A self-signed certificate of another name (CN=other.example), DER in base64.</summary>
        private const string OtherCertificate =
            "MIICDjCCAXegAwIBAgIUePSpJ7d40wZu5v3zsN3MtoXvdc0wDQYJKoZIhvcNAQELBQAwGDEWMBQGA1UEAwwNb3RoZXIuZXhhbXBsZTAgFw0yNjEyMTgyMTU5MTNaGA8y" +
            "MTI2MTEyNDIxNTkxM1owGDEWMBQGA1UEAwwNb3RoZXIuZXhhbXBsZTCBnzANBgkqhkiG9w0BAQEFAAOBjQAwgYkCgYEA3mv7aP6fJmmqJGsX981sbkjXoeeo2HvqtkQR" +
            "FOC+K2gQMWf45CB/re1piEYZ6MuXk44cssOzeP1y9wMuySrWDp3n9nnMrhQ+7XJRMb7Ts7sIfq4HHbxR4JBEb7oV0hZe4okhhdz41mWQC83rzXZ0wwdA1nMFITiDAZpe" +
            "R3RKb8UCAwEAAaNTMFEwHQYDVR0OBBYEFG1LOA1nXsKZsAZulJrOP35W/YLfMB8GA1UdIwQYMBaAFG1LOA1nXsKZsAZulJrOP35W/YLfMA8GA1UdEwEB/wQFMAMBAf8w" +
            "DQYJKoZIhvcNAQELBQADgYEAVBZXvk2cumhYjWXmhDDiPtZPp8TFxwp3//T2CVarTSlj0xHYHw938PsFlbluCXGcJ47mmClH4zhLFHsihpgrXji2iXZABc51Q8askNde" +
            "PUi/K1MDIesHY8RubhJyXR43kE3l8j7RNmmdmjVM4s9m1bDk5t7qLaABFLxPmXOPdm4=";
    }
}
