using System.Runtime.Serialization;

using TALTEREL.RemoteInterface.Data;

namespace TALTEREL.AwsWebService.Data {
    /// <summary>
    /// コマンド送信スケジュール情報更新要求クラス
    /// </summary>
    [DataContract]
    public class GetUpdateIxritecCommandScheduleInfoRequest : SessionRequest {
    }
}
