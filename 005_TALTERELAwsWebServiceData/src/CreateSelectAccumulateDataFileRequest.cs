using System.Collections.Generic;
using System.Runtime.Serialization;
using TALTEREL.RemoteInterface.Data;

namespace TALTEREL.AwsWebService.Data
{
    /// <summary>
    /// 選択した蓄積データファイル作成要求
    /// </summary>
    [DataContract]
    public class CreateSelectAccumulateDataFileRequest : SessionRequest
    {
        /// <summary>
        /// 蓄積データ種別
        /// </summary>
        [DataMember]
        public DownloadDataType DataFileType { get; set; }

        /// <summary>
        /// 蓄積データファイルリスト
        /// </summary>
        [DataMember]
        public List<string> FileList { get; set; }
    }
}
