using System.Runtime.Serialization;
using TALTEREL.RemoteInterface.Data;

namespace TALTEREL.AwsWebService.Data
{
    /// <summary>
    /// 蓄積データファイル進捗率応答
    /// </summary>
    [DataContract]
    public class GetCreateAccumulateDataFileProgressResponse
    {
        /// <summary>
        /// 実行結果
        /// </summary>
        [DataMember]
        public ErrorId Result { get; set; }

        /// <summary>
        /// ファイル作成進捗率
        /// </summary>
        [DataMember]
        public int Progress { get; set; }

        /// <summary>
        /// zipファイル名
        /// </summary>
        [DataMember]
        public string ZipFileName { get; set; }
    }
}
