// Stand-in for Microsoft.Web.Administration sites (IIS is a host that can't be had here): a named
// site with its bindings, looked up by name.
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Web.Administration
{
    public sealed class Site
    {
        internal Site(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public BindingCollection Bindings { get; } = new BindingCollection();

        public List<Application> Applications { get; } = new List<Application>();
    }

    public sealed class SiteCollection : List<Site>
    {
        /// <summary>The site of that name, or null.</summary>
        public Site this[string name] => this.FirstOrDefault(s => s.Name == name);
    }
}
