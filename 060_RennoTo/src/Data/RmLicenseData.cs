/*
 * Gathers the sections of the license data to send: version strings, the license list, the request
 * code, service status, check timestamps, abnormal case and setup failure. It is immutable.
 * RmLicense.GetDiffData builds a new instance in which some sections are replaced by their diffs,
 * which may be null.
 */
using System.Text.Json.Serialization;

namespace RennoTo.Data
{
    /// <summary>
    /// RmLicense_Dataの構造
    /// </summary>
    [Serializable]
    public sealed class RmLicenseData : DataForSendBase<RmLicenseData>
    {
        /// <summary>
        /// Parameters are stored as given, null sections included, without validation.
        /// </summary>
        public RmLicenseData(string version, LicenseList license, string requestCode, LMServiceApp lMServiceApp, CheckTimestamp checkTimeStamp, AbnormalCase abnormalCase, SetupFailure setupFailure, string lmVersion)
        {
            Version = version;
            License = license;
            RequestCode = requestCode;
            LMServiceApp = lMServiceApp;
            CheckTimestamp = checkTimeStamp;
            AbnormalCase = abnormalCase;
            SetupFailure = setupFailure;
            LmVersion = lmVersion;
        }

        /// <summary> バージョン情報 </summary>
        [JsonPropertyName("Version")]
        public string Version { get; }

        [JsonPropertyName("License")]
        public LicenseList License { get; }

        /// <summary> リクエストコード </summary>
        [JsonPropertyName("RequestCode")]
        public string RequestCode { get; }

        [JsonPropertyName("LMServiceApp")]
        public LMServiceApp LMServiceApp { get; }

        [JsonPropertyName("CheckTimestamp")]
        public CheckTimestamp CheckTimestamp { get; }

        [JsonPropertyName("AbnormalCase")]
        public AbnormalCase AbnormalCase { get; }

        [JsonPropertyName("SetupFailure")]
        public SetupFailure SetupFailure { get; }

        /// <summary> LMVersion</summary>
        [JsonPropertyName("LMVersion")]
        public string LmVersion { get; }

        /// <summary>
        /// Compares every section and string through ==, so a change in any one of them makes the
        /// whole data unequal; other must not be null.
        /// </summary>
        public override bool EqualsCore(RmLicenseData? other)
        {
            return Version == other!.Version
                && License == other.License
                && RequestCode == other.RequestCode
                && LMServiceApp == other.LMServiceApp
                && CheckTimestamp == other.CheckTimestamp
                && AbnormalCase == other.AbnormalCase
                && SetupFailure == other.SetupFailure
                && LmVersion == other.LmVersion;
        }
    }
}
