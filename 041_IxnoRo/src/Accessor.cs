/*
 * Implements IAccessor by forwarding each call to its own LicenseFile or MessageLog instance and
 * returning their status codes unchanged.
 */
namespace IxnoRo
{
    internal sealed class Accessor : IAccessor
    {
        private readonly LicenseFile _licenseFile = new LicenseFile();
        private readonly MessageLog _messageLog = new MessageLog();

        public int GetLicenseInfo(out string licenseInfo) => _licenseFile.GetLicenseInfo(out licenseInfo);

        public int ReadMessageLog(out string message) => _messageLog.ReadMessageLog(out message);

        public int SetupLicenseWithCode(string input, string licenseinfo, out int remainingAttempts, out string unavailableUntil)
        {
            // These defaults are replaced, since the callee assigns both out values on every path.
            remainingAttempts = 0;
            unavailableUntil = string.Empty;
            return _licenseFile.SetupLicenseWithCode(input, licenseinfo, out remainingAttempts, out unavailableUntil);
        }
    }
}
