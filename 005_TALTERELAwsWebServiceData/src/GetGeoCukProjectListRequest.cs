using System.Runtime.Serialization;

using TALTEREL.RemoteInterface.Data;

namespace TALTEREL.AwsWebService.Data {
    /// <summary>
    /// プロジェクト一覧取得要求
    /// </summary>
    [DataContract]
    public class GetGeoCukProjectListRequest : SessionRequest  {
    }
}
