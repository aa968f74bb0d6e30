using System.Runtime.Serialization;
using TALTEREL.RemoteInterface.Data;

namespace TALTEREL.AwsWebService.Data {
    /// <summary>
    /// 蓄積データファイル作成要求
    /// </summary>
    [DataContract]
    public class CreateAccumulateDataFileRequest : SessionRequest {
        /// <summary>
        /// 蓄積データ種別
        /// </summary>
        [DataMember]
        public DownloadDataType DataFileType { get; set; }
    }
}
