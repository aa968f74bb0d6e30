using System.Text.Json;
using IxnoRo;
using RennoTo.Data;

namespace RennoTo
{
    /// <summary>
    /// ライセンス情報取得クライアントの生成（LM のライセンス情報は IxnoRo 経由で読む）
    /// </summary>
    public static class RmLicenseClientFactory
    {
        public static IRmLicenseClient Create()
        {
            return new RmLicenseClient(RmLicenseAccessorFactory.Create());
        }

        private sealed class RmLicenseClient : IRmLicenseClient
        {
            private readonly IAccessor _accessor;

            public RmLicenseClient(IAccessor accessor)
            {
                _accessor = accessor;
            }

            /// <summary>
            /// API の戻り値と、読めた場合はライセンス情報（JSON）をセクションにする
            /// </summary>
            public LicenseDataSection GetLicenseDataSection()
            {
                int apiResult = _accessor.GetLicenseInfo(out string licenseInfo);

                RmLicenseData data = null;
                if (apiResult == 0 && !string.IsNullOrEmpty(licenseInfo))
                {
                    try
                    {
                        data = JsonSerializer.Deserialize<RmLicenseData>(licenseInfo);
                    }
                    catch (JsonException)
                    {
                        data = null;
                    }
                }

                return new LicenseDataSection(new RmLicense(apiResult, data));
            }
        }
    }
}
