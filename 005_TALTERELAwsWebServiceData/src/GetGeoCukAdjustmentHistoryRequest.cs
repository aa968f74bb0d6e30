using System.Runtime.Serialization;

using TALTEREL.RemoteInterface.Data;

namespace TALTEREL.AwsWebService.Data {
    /// <summary>
    /// Cuk調整履歴要求クラス
    /// </summary>
    [DataContract]
    public class GetGeoCukAdjustmentHistoryRequest : SessionRequest {
    }
}
