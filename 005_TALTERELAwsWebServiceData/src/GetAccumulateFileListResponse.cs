using System.Collections.Generic;
using System.Runtime.Serialization;
using TALTEREL.RemoteInterface.Data;

namespace TALTEREL.AwsWebService.Data
{
    /// <summary>
    /// 蓄積データファイルリスト応答
    /// </summary>
    [DataContract]
	public class GetAccumulateFileListResponse {
        /// <summary>
        /// 結果
        /// </summary>
        [DataMember]
        public ErrorId Result { get; set; }

        /// <summary>
        /// ファイルリスト
        /// </summary>
        [DataMember]
        public List<string> FileList { get; set; }
	}
}
