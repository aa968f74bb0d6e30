using System.Runtime.Serialization;

using TALTEREL.RemoteInterface.Data;

namespace TALTEREL.AwsWebService.Data {
    /// <summary>
    /// Cukライセンス要求クラス
    /// </summary>
    [DataContract]
    public class CheckGeoCukWebServieResquest : SessionRequest {
    }
}
