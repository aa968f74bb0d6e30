// Stand-in for Microsoft.Web.Administration (IIS is a host and is not rebuilt): ServerManager reads
// the sites, applications and virtual directories of an applicationHost.config file, by default
// the one beside this assembly, or the file named by the environment variable IIS_APPHOST_CONFIG.
// No file means no site. Only the members that the parts call are here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Web.Administration
{
    public class ServerManager : IDisposable
    {
        public const string CONFIG_ENVIRONMENT_VARIABLE = "IIS_APPHOST_CONFIG";

        public SiteCollection Sites { get; private set; }

        public ServerManager()
        {
            Sites = new SiteCollection();
            string file = Environment.GetEnvironmentVariable(CONFIG_ENVIRONMENT_VARIABLE);
            if (string.IsNullOrEmpty(file))
            {
                file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "applicationHost.config");
            }
            if (!File.Exists(file))
            {
                return;
            }
            XDocument doc = XDocument.Load(file);
            foreach (XElement siteElement in doc.Descendants("sites").Elements("site"))
            {
                var site = new Site((string)siteElement.Attribute("name"));
                foreach (XElement appElement in siteElement.Elements("application"))
                {
                    var app = new Application((string)appElement.Attribute("path"));
                    foreach (XElement dirElement in appElement.Elements("virtualDirectory"))
                    {
                        app.VirtualDirectories.Add(new VirtualDirectory((string)dirElement.Attribute("path"), (string)dirElement.Attribute("physicalPath")));
                    }
                    site.Applications.Add(app);
                }
                Sites.Add(site);
            }
        }

        public void Dispose()
        {
        }
    }

    public class SiteCollection : List<Site>
    {
        /// <summary>The site of that name, or null.</summary>
        public Site this[string name]
        {
            get { return this.FirstOrDefault(s => s.Name == name); }
        }
    }

    public class Site
    {
        public string Name { get; private set; }
        public List<Application> Applications { get; private set; }

        public Site(string name)
        {
            Name = name;
            Applications = new List<Application>();
        }
    }

    public class Application
    {
        public string Path { get; private set; }
        public List<VirtualDirectory> VirtualDirectories { get; private set; }

        public Application(string path)
        {
            Path = path;
            VirtualDirectories = new List<VirtualDirectory>();
        }
    }

    public class VirtualDirectory
    {
        public string Path { get; private set; }
        public string PhysicalPath { get; private set; }

        public VirtualDirectory(string path, string physicalPath)
        {
            Path = path;
            PhysicalPath = physicalPath;
        }
    }
}
