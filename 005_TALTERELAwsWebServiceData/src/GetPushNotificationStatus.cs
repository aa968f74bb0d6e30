using System.Runtime.Serialization;

using TALTEREL.RemoteInterface.Data;

namespace TALTEREL.AwsWebService.Data {
    /// <summary>
    /// プッシュ通知状態確認要求クラス
    /// </summary>
    [DataContract]
    public class GetPushNotificationStatus : SessionRequest {
    }
}
