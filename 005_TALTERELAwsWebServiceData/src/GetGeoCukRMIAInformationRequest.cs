using System.Runtime.Serialization;

using TALTEREL.RemoteInterface.Data;

namespace TALTEREL.AwsWebService.Data {
    /// <summary>
    /// RMIAバージョン情報取得要求
    /// </summary>
    [DataContract]
    public class GetGeoCukRMIAInformationRequest : SessionRequest {
    }
}
