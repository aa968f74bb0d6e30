/*
 * Wraps an RmLicense as the license section of the data to send and works out what to resend.
 * GetDiffData sends nothing for null or unchanged data and everything when nothing was sent
 * before. It sends only the API result when the license data itself is unchanged, and otherwise
 * the reduced RmLicense from RmLicense.GetDiffData.
 */
using System.Text.Json.Serialization;

namespace RennoTo.Data
{
    /// <summary>
    /// ライセンスデータセクションの構造
    /// </summary>
    [Serializable]
    public sealed class LicenseDataSection : DataForSendBase<LicenseDataSection>
    {
        public LicenseDataSection(RmLicense rmLicense)
        {
            RmLicense = rmLicense;
        }

        [JsonPropertyName("RmLicense")]
        public RmLicense RmLicense { get; }

        public override bool EqualsCore(LicenseDataSection? other)
        {
            return RmLicense == other!.RmLicense;
        }

        internal static LicenseDataSection? GetDiffData(LicenseDataSection? latestData, LicenseDataSection? lastSendData)
        {
            // latestData が送信不要なデータを表すインスタンスだった場合は送信不要とする
            if (latestData is null)
            {
                return null;
            }

            // Checked before the equality test, so a first send always carries the full section.
            if (lastSendData is null)
            {
                return latestData;
            }

            // latestData と lastSendData が同じインスタンスだった場合は同一データなので送信不要とする
            if (lastSendData == latestData)
            {
                return null;
            }

            // ライセンスが同一の場合
            if (lastSendData.RmLicense.Data == latestData.RmLicense.Data)
            {
                // Same license data: a fresh RmLicense with the latest API result and null Data,
                // so only the result code is reported.
                return new LicenseDataSection(new RmLicense(latestData.RmLicense.ApiResult, null));
            }

            return new LicenseDataSection(RmLicense.GetDiffData(latestData.RmLicense, lastSendData.RmLicense));
        }
    }
}
