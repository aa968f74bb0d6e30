using System.Runtime.Serialization;

using TALTEREL.RemoteInterface.Data;

namespace TALTEREL.AwsWebService.Data {
    /// <summary>
    /// Cuk定義情報取得要求
    /// </summary>
    [DataContract]
    public class GetGeoCukConfigurationRequest : SessionRequest {
    }
}
