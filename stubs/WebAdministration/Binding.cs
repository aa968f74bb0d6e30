// Stand-in for Microsoft.Web.Administration bindings (IIS is a host that can't be had here).
// Binding information is "address:port:host", "*" meaning every address.
using System;
using System.Collections.Generic;
using System.Net;

namespace Microsoft.Web.Administration
{
    [Flags]
    public enum SslFlags
    {
        None = 0,
        Sni = 1,
        CentralCertStore = 2,
    }

    public sealed class Binding
    {
        internal Binding(string bindingInformation, string protocol)
        {
            BindingInformation = bindingInformation;
            Protocol = protocol;
        }

        public string Protocol { get; set; }

        public string BindingInformation { get; }

        public byte[] CertificateHash { get; set; }

        public string CertificateStoreName { get; set; }

        public SslFlags SslFlags { get; set; }

        public IPEndPoint EndPoint
        {
            get
            {
                string[] parts = BindingInformation.Split(':');
                IPAddress address = parts[0] == "*" || parts[0].Length == 0 ? IPAddress.Any : IPAddress.Parse(parts[0]);
                return new IPEndPoint(address, int.Parse(parts[1]));
            }
        }
    }

    public sealed class BindingCollection : List<Binding>
    {
        public Binding Add(string bindingInformation, string bindingProtocol)
        {
            var binding = new Binding(bindingInformation, bindingProtocol);
            Add(binding);
            return binding;
        }
    }
}
