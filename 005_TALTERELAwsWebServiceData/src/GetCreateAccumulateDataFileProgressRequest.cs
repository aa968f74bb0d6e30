using System;
using System.Runtime.Serialization;
using TALTEREL.RemoteInterface.Data;

namespace TALTEREL.AwsWebService.Data {
    /// <summary>
    /// 蓄積データファイル進捗率要求
    /// </summary>
    [DataContract]
    public class GetCreateAccumulateDataFileProgressRequest : SessionRequest {
        /// <summary>
        /// 蓄積データ種別
        /// </summary>
        [DataMember]
        public DownloadDataType DataFileType { get; set; }

        /// <summary>
        /// データ一意識別子
        /// </summary>
        [DataMember]
        public Guid DataId { get; set; }
    }
}
