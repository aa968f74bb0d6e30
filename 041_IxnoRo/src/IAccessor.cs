namespace IxnoRo
{
    // The return value of each of these interface methods is an integer value indicating the operation status (success or error).
    public interface IAccessor
    {
        /// <summary>
        /// Returns license and version details as JSON text.
        /// </summary>
        int GetLicenseInfo(out string licenseInfo);
        /// <summary>
        /// remainingAttempts and unavailableUntil report the attempt limit and lockout.
        /// </summary>
        int SetupLicenseWithCode(string input, string licenseinfo, out int remainingAttempts, out string unavailableUntil);
        int ReadMessageLog(out string jsonMessage);
    }
}
