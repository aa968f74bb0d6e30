// Stand-in for Microsoft.Web.Administration applications (IIS is a host that can't be had here):
// an application of a site and its virtual directories, as ApplicationInfo.WebFolderPath reads them.
using System.Collections.Generic;

namespace Microsoft.Web.Administration
{
    public sealed class Application
    {
        internal Application(string path)
        {
            Path = path;
        }

        public string Path { get; }

        public List<VirtualDirectory> VirtualDirectories { get; } = new List<VirtualDirectory>();
    }

    public sealed class VirtualDirectory
    {
        internal VirtualDirectory(string path, string physicalPath)
        {
            Path = path;
            PhysicalPath = physicalPath;
        }

        public string Path { get; }

        public string PhysicalPath { get; }
    }
}
