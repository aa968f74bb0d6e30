/*
 * Pairs an API result code, stored as a hex string, with optional license data, and reduces that
 * data to what changed since the last send. GetDiffData rebuilds the data, passing only the
 * license list and the abnormal case through their own diff functions. It copies all other
 * sections from the latest data unchanged.
 */
using System.Text.Json.Serialization;

namespace RennoTo.Data
{
    /// <summary>
    /// RmLicense の構造
    /// </summary>
    [Serializable]
    public sealed class RmLicense : DataForSendBase<RmLicense>
    {
        public RmLicense(int apiResult, RmLicenseData? data)
        {
            // Lower-case hex without padding: for example, 255 becomes "0xff" and 0 becomes "0x0".
            ApiResult = "0x" + apiResult.ToString("x");
            Data = data;
        }

        public RmLicense(string apiResult, RmLicenseData? data)
        {
            ApiResult = apiResult;
            Data = data;
        }

        /// <summary> api 結果 </summary>
        [JsonPropertyName("ApiResult")]
        public string ApiResult { get; }

        [JsonPropertyName("Data")]
        public RmLicenseData? Data { get; }

        public override bool EqualsCore(RmLicense? other)
        {
            return ApiResult == other!.ApiResult && Data == other.Data;
        }

        public static RmLicense? GetDiffData(RmLicense? latestData, RmLicense? lastSendData)
        {
            if (latestData == lastSendData)
            {
                return null;
            }

            // Requires both objects and both Data values to be present, as the ! operators assume.
            var license = LicenseList.GetDiffData(latestData!.Data!.License, lastSendData!.Data!.License);
            var abnormalCase = AbnormalCase.GetDiffData(latestData!.Data!.AbnormalCase, lastSendData.Data.AbnormalCase);

            // The version, request code, service status, timestamps, setup failure and LM version
            // are sent as in the latest data, even if unchanged.
            var data = latestData.Data;
            var newData = new RmLicenseData(
                data.Version,
                license,
                data.RequestCode,
                data.LMServiceApp,
                data.CheckTimestamp,
                abnormalCase,
                data.SetupFailure,
                data.LmVersion);

            return new RmLicense(latestData!.ApiResult, newData);
        }
    }
}
