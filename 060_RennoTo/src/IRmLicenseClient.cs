using TALTEREL;
using RennoTo.Data;

namespace RennoTo
{
    /// <summary>
    /// LMサービスが外部から利用している関数群のラッパー
    /// </summary>
    public interface IRmLicenseClient
    {
        /// <summary>
        /// ライセンスデータを取得する
        /// </summary>
        LicenseDataSection GetLicenseDataSection();

    }
}
