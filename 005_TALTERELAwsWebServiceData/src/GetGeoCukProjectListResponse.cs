using System.Collections.Generic;
using System.Runtime.Serialization;

using TALTEREL.RemoteInterface.Data;

namespace TALTEREL.AwsWebService.Data {
    /// <summary>
    /// プロジェクト一覧応答
    /// </summary>
    [DataContract]
    public class GetGeoCukProjectListResponse {
        /// <summary>
        /// 実行結果
        /// </summary>
        [DataMember]
        public ErrorId Result { get; set; }

        /// <summary>
        /// プロジェクト一覧
        /// </summary>
        [DataMember]
        public List<CukProjectList> Project { get; set; }
    }
}
