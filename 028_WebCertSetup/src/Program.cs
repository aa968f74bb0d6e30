namespace WebCertSetup
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Security.Cryptography.X509Certificates;
    using Microsoft.Web.Administration;

    /// <summary>
    /// Main entry point for the application.
    /// Creates a self-signed certificate and binds it to the HTTPS port of the default IIS site.
    /// </summary>
    internal class Program
    {
        /// <summary>
        /// Identifier used as the FriendlyName for certificates created by this tool.
        /// </summary>
        private const string FriendlyName = "localhost IXRITEC Self-Signed Certificate";

        /// <summary>
        /// Application entry point. Creates and binds a self-signed TLS certificate to IIS.
        /// </summary>
        /// <param name="args">Command-line arguments; the first element may override the DNS name.</param>
        private static void Main(string[] args)
        {
            // Check for administrator privileges (required for IIS and certificate store operations)
            if (!IsRunningAsAdministrator())
            {
                LogMessage("This tool must be run with administrator privileges.");
                LogMessage("Please restart the application using 'Run as administrator'.");

                // To allow the user to read the message, a console read is called before exiting.
#pragma warning disable CA1508
                Console.ReadKey();
#pragma warning restore CA1508
                return;
            }

            try
            {
                const string siteName = "Default Web Site";
                const int httpsPort = 443;

                // DNS name can be provided as the first argument; otherwise defaults to "localhost"
                string dnsName = args.Length > 0 && !string.IsNullOrWhiteSpace(args[0]) ? args[0] : "localhost";
                LogMessage("DNS name to be used: " + dnsName);

                // If a different certificate is already bound to port 443, abort (overwriting is not recommended)
                LogMessage("Checking the HTTPS binding status...");
                // A missing site or a missing HTTPS binding counts as not bound, so the tool then
                // goes on to create the binding.
                if (IsBoundToOtherCertificate(siteName, httpsPort))
                {
                    LogMessage("Another certificate is already bound. Aborting the process.");
                    Console.ReadKey();
                    return;
                }

                LogMessage("Cleaning up existing certificates...");
                // Cleanup must come after the foreign-binding check, because a run that aborts
                // must leave the store untouched. It also runs before creation, so the new
                // certificate, which carries the same FriendlyName and is self-signed, is not
                // removed.
                RemoveAllTargetCertificates();
                LogMessage("Creating and binding a new self-signed certificate...");
                CreateAndBindCertificate(siteName, dnsName, httpsPort);

                LogMessage("Operation completed successfully.");
                Console.ReadKey();
            }
            catch (UnauthorizedAccessException ex)
            {
                LogMessage("Access was denied.");
                LogMessage("Please make sure you are running this tool as an administrator.");
                LogMessage(ex.Message);
                Console.ReadKey();
            }
            catch (CryptographicException ex)
            {
                LogMessage("A cryptographic error occurred while creating or storing the certificate.");
                LogMessage(ex.Message);
                Console.ReadKey();
            }
            catch (Exception ex)
            {
                LogMessage("An unexpected error has occurred.");
                LogMessage(ex.ToString());
                Console.ReadKey();
            }
        }

        /// <summary>
        /// Generates a self-signed certificate, imports it into the Local Computer store (LocalMachine\My),
        /// and binds it to the specified HTTPS port on the given IIS site.
        /// </summary>
        /// <param name="siteName">IIS site name (e.g. "Default Web Site").</param>
        /// <param name="dnsName">DNS name to embed as SAN and CN (e.g. localhost).</param>
        /// <param name="httpsPort">HTTPS port to bind (e.g. 443).</param>
        private static void CreateAndBindCertificate(string siteName, string dnsName, int httpsPort)
        {
            using var rsa = RSA.Create(2048);
            var request = new CertificateRequest(
                $"CN={dnsName}",
                rsa,
                HashAlgorithmName.SHA256,
                RSASignaturePadding.Pkcs1);

            // Key Usage: Digital Signature / Key Encipherment
            request.CertificateExtensions.Add(
                new X509KeyUsageExtension(
                    X509KeyUsageFlags.DigitalSignature | X509KeyUsageFlags.KeyEncipherment,
                    critical: false));

            // TLS Web Server Authentication EKU (OID: 1.3.6.1.5.5.7.3.1)
            var ekuOids = new OidCollection { new Oid("1.3.6.1.5.5.7.3.1") };
            request.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(ekuOids, critical: false));

            // Add the DNS Name to the SAN
            var sanBuilder = new SubjectAlternativeNameBuilder();
            sanBuilder.AddDnsName(dnsName);
            // Browsers check the SAN, not the CN, so the DNS name must appear here for the host
            // name to match.
            request.CertificateExtensions.Add(sanBuilder.Build());

            // SKI (recommended)
            request.CertificateExtensions.Add(new X509SubjectKeyIdentifierExtension(request.PublicKey, false));

            // Create a self-signed certificate (using -1 day to 5 years as the validity period)
            var certificate = request.CreateSelfSigned(
                DateTimeOffset.Now.AddDays(-1),
                DateTimeOffset.Now.AddYears(5));

            // The FriendlyName is the only tag by which later runs recognise this tool's
            // certificates, both in the foreign-certificate check and in cleanup; changing the
            // constant makes earlier certificates look foreign and blocks the tool.
            certificate.FriendlyName = FriendlyName;

            // Reload from a PFX export and set it with MachineKeySet + PersistKeySet (for LocalMachine)
            var certWithKey = new X509Certificate2(
                certificate.Export(X509ContentType.Pfx),
                (string)null,
                X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.PersistKeySet);

            // Add to the Local Computer certificate store (My, LocalMachine)
            using (var store = new X509Store(StoreName.My, StoreLocation.LocalMachine))
            {
                store.Open(OpenFlags.ReadWrite);
                // The certificate is stored before the site lookup, so if the site is missing it
                // stays in the store unbound and is removed by the next run's cleanup.
                store.Add(certWithKey);
            }

            LogMessage("Certificate created successfully. Thumbprint: " + certWithKey.Thumbprint +
                       ", FriendlyName: " + certWithKey.FriendlyName);

            // Bind to IIS
            using var serverManager = new ServerManager();
            Site site = serverManager.Sites[siteName];
            if (site == null)
            {
                LogMessage($"The site '{siteName}' was not found.");
                // Returning here still reports overall success in Main, because no exception is
                // raised.
                return;
            }

            // Find the existing HTTPS binding
            Binding httpsBinding = site.Bindings
                .FirstOrDefault(b => b.Protocol == "https" && b.EndPoint.Port == httpsPort);

            // If it does not exist, create a new HTTPS binding on all addresses without a host name
            if (httpsBinding == null)
            {
                LogMessage("HTTPS binding not found. Creating a new binding...");
                // The binding information "*:443:" means all addresses, this port and no host
                // header. Protocol is set after Add so that the binding becomes an HTTPS binding.
                httpsBinding = site.Bindings.Add($"*:{httpsPort}:", "My");
                httpsBinding.Protocol = "https";
            }

            // Set the certificate hash and the store name on the binding
            httpsBinding.CertificateHash = certWithKey.GetCertHash();
            httpsBinding.CertificateStoreName = "My";
            // SslFlags.None turns off SNI, so this certificate serves every host name reaching
            // this IP and port.
            httpsBinding.SslFlags = SslFlags.None;

            // Nothing reaches IIS configuration until this commit, so an exception before this
            // point leaves the bindings as they were.
            serverManager.CommitChanges();
            LogMessage("The certificate has been successfully bound to the HTTPS binding.");
        }

        /// <summary>
        /// Determines whether another certificate (other than this tool's) is already bound to the site's HTTPS binding.
        /// The bound certificate is resolved from the binding's certificate hash in LocalMachine\My; if it cannot be
        /// resolved, the binding is not treated as bound to another certificate.
        /// </summary>
        /// <param name="siteName">IIS site name.</param>
        /// <param name="httpsPort">HTTPS port number.</param>
        private static bool IsBoundToOtherCertificate(string siteName, int httpsPort)
        {
            using var sm = new ServerManager();
            Site site = sm.Sites[siteName];
            if (site == null)
            {
                return false;
            }

            var httpsBinding = site.Bindings
                .FirstOrDefault(b => b.Protocol == "https" && b.EndPoint.Port == httpsPort);

            if (httpsBinding == null)
            {
                return false;
            }

            X509Certificate2 boundCertificate = GetBoundCertificate(httpsBinding);

            // A binding whose hash matches nothing in LocalMachine\My counts as not foreign, so
            // the tool goes on and overwrites it.
            return boundCertificate != null && boundCertificate.FriendlyName != FriendlyName;
        }

        /// <summary>
        /// Attempts to resolve the X509Certificate2 object corresponding to the certificate specified in the binding.
        /// Searches for a matching certificate in the LocalMachine\My store using the binding's CertificateHash value.
        /// </summary>
        /// <param name="binding">The IIS binding to inspect.</param>
        private static X509Certificate2 GetBoundCertificate(Binding binding)
        {
            // An HTTP-style or unfinished binding may carry no hash at all, and that is treated as
            // no bound certificate.
            if (binding.CertificateHash == null || binding.CertificateHash.Length == 0)
            {
                return null;
            }

            using var store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
            store.Open(OpenFlags.ReadOnly);

            return store.Certificates
                .Cast<X509Certificate2>()
                .FirstOrDefault(c =>
                    c.Thumbprint.Equals(BitConverter.ToString(binding.CertificateHash).Replace("-", ""),
                    StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Returns an existing certificate for this tool that has not expired (the latest NotAfter if multiple).
        /// Returns null if none found.
        /// </summary>
        private static X509Certificate2 GetExistingCertificate()
        {
            using var store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
            store.Open(OpenFlags.ReadOnly);

            // DateTime.Now matches NotAfter, which is reported in local time, so the comparison is
            // consistent.
            var now = DateTime.Now;
            return store.Certificates
                .Cast<X509Certificate2>()
                .Where(cert => cert.FriendlyName == FriendlyName && cert.NotAfter > now)
                .OrderByDescending(cert => cert.NotAfter)
                .FirstOrDefault();
        }

        /// <summary>
        /// Removes self-signed certificates (Subject == Issuer) created by this tool (FriendlyName match)
        /// from the LocalMachine\My store.
        /// </summary>
        private static void RemoveAllTargetCertificates()
        {
            using var store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
            store.Open(OpenFlags.ReadWrite);

            var targets = store.Certificates
                .Cast<X509Certificate2>()
                .Where(c => c.FriendlyName == FriendlyName && c.Subject == c.Issuer) // in the case of a self-signed certificate
                .ToArray();

            // An empty result is only logged; the loop below then does nothing and setup carries
            // on.
            if (targets.Length == 0)
            {
                LogMessage("No self-signed certificates to remove.");
            }

            foreach (var cert in targets)
            {
                // Remove only deletes the store entry, so the persisted private key files of
                // earlier runs may remain on disk.
                store.Remove(cert);
                LogMessage("Removed previously created self-signed certificate. Thumbprint: " + cert.Thumbprint +
                       ", FriendlyName: " + cert.FriendlyName);
            }
        }

        /// <summary>
        /// Deletes expired certificates created by this tool from the Local Computer store.
        /// </summary>
        private static void DeleteOldCertificate()
        {
            using var store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
            store.Open(OpenFlags.ReadWrite);
            var now = DateTime.Now;
            var expiredCertificates = store.Certificates
                .Cast<X509Certificate2>()
                .Where(cert => cert.FriendlyName == FriendlyName && cert.NotAfter < now)
                .ToList();

            if (!expiredCertificates.Any())
            {
                LogMessage("No expired certificates were found.");
                return;
            }

            foreach (var cert in expiredCertificates)
            {
                store.Remove(cert);
                LogMessage("Removed expired certificate. Thumbprint: " + cert.Thumbprint);
            }
        }

        /// <summary>
        /// Checks whether the current user holds the Administrators role.
        /// </summary>
        private static bool IsRunningAsAdministrator()
        {
            using var identity = System.Security.Principal.WindowsIdentity.GetCurrent();
            var principal = new System.Security.Principal.WindowsPrincipal(identity);
            // On an account that is not elevated under UAC, this returns false even for members of
            // Administrators, because the filtered token lacks the role.
            return principal.IsInRole(System.Security.Principal.WindowsBuiltInRole.Administrator);
        }

        /// <summary>
        /// Writes a message to the console followed by a blank line.
        /// </summary>
        private static void LogMessage(string message)
        {
            Console.WriteLine(message);

            // Add an empty line for readability when progress is shown
            Console.WriteLine();
        }
    }
}
