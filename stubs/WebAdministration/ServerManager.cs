// Stand-in for Microsoft.Web.Administration.ServerManager: IIS is a host that can't be had here.
// Keeps the sites, their bindings and applications in a plain XML file (IIS_STANDIN_CONFIG, else
// <CommonApplicationData>/inetsrv/config/applicationHost.xml). With no file yet, it starts as a
// fresh IIS does: "Default Web Site" bound to http *:80:. Only the members that callers use.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Web.Administration
{
    public sealed class ServerManager : IDisposable
    {
        private readonly string _configPath;

        public ServerManager()
        {
            _configPath = Environment.GetEnvironmentVariable("IIS_STANDIN_CONFIG");
            if (string.IsNullOrEmpty(_configPath))
            {
                _configPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                                           "inetsrv", "config", "applicationHost.xml");
            }
            Sites = new SiteCollection();
            Load();
        }

        public SiteCollection Sites { get; }

        /// <summary>Writes every site and binding back to the configuration file.</summary>
        public void CommitChanges()
        {
            var root = new XElement("sites",
                Sites.Select(site => new XElement("site",
                    new XAttribute("name", site.Name),
                    site.Bindings.Select(b => new XElement("binding",
                        new XAttribute("protocol", b.Protocol ?? string.Empty),
                        new XAttribute("bindingInformation", b.BindingInformation),
                        new XAttribute("certificateHash", b.CertificateHash == null ? string.Empty : BitConverter.ToString(b.CertificateHash).Replace("-", "")),
                        new XAttribute("certificateStoreName", b.CertificateStoreName ?? string.Empty),
                        new XAttribute("sslFlags", (int)b.SslFlags))),
                    site.Applications.Select(a => new XElement("application",
                        new XAttribute("path", a.Path),
                        a.VirtualDirectories.Select(v => new XElement("virtualDirectory",
                            new XAttribute("path", v.Path),
                            new XAttribute("physicalPath", v.PhysicalPath ?? string.Empty))))))));
            Directory.CreateDirectory(Path.GetDirectoryName(_configPath));
            root.Save(_configPath);
        }

        public void Dispose()
        {
        }

        private void Load()
        {
            if (!File.Exists(_configPath))
            {
                var site = new Site("Default Web Site");
                site.Bindings.Add("*:80:", "http");
                Sites.Add(site);
                return;
            }

            foreach (XElement siteElement in XElement.Load(_configPath).Elements("site"))
            {
                var site = new Site((string)siteElement.Attribute("name"));
                foreach (XElement b in siteElement.Elements("binding"))
                {
                    Binding binding = site.Bindings.Add((string)b.Attribute("bindingInformation"), (string)b.Attribute("protocol"));
                    string hash = (string)b.Attribute("certificateHash");
                    if (!string.IsNullOrEmpty(hash))
                    {
                        binding.CertificateHash = Enumerable.Range(0, hash.Length / 2)
                            .Select(i => Convert.ToByte(hash.Substring(i * 2, 2), 16)).ToArray();
                    }
                    binding.CertificateStoreName = (string)b.Attribute("certificateStoreName");
                    binding.SslFlags = (SslFlags)(int)b.Attribute("sslFlags");
                }
                foreach (XElement a in siteElement.Elements("application"))
                {
                    var application = new Application((string)a.Attribute("path"));
                    foreach (XElement v in a.Elements("virtualDirectory"))
                    {
                        application.VirtualDirectories.Add(new VirtualDirectory((string)v.Attribute("path"), (string)v.Attribute("physicalPath")));
                    }
                    site.Applications.Add(application);
                }
                Sites.Add(site);
            }
        }
    }
}
