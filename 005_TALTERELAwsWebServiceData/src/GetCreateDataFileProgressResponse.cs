using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using TALTEREL.RemoteInterface.Data;

namespace TALTEREL.AwsWebService.Data {
    /// <summary>
    /// ファイル作成進捗率応答
    /// </summary>
    [DataContract]
	public class GetCreateDataFileProgressResponse {

        /// <summary>
        /// 実行結果
        /// </summary>
        [DataMember]
        public ErrorId Result { get; set; }

        /// <summary>
        /// 進捗度
        /// </summary>
        [DataMember]
        public int Progress { get; set; }
	}
}
