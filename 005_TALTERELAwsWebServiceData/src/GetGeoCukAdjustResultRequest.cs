using System.Runtime.Serialization;

using TALTEREL.RemoteInterface.Data;

namespace TALTEREL.AwsWebService.Data {
    /// <summary>
    /// 調整結果取得要求クラス
    /// </summary>
    [DataContract]
    public class GetGeoCukAdjustResultRequest : SessionRequest {
    }
}
