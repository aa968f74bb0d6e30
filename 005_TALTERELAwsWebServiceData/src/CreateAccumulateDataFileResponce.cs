using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using TALTEREL.RemoteInterface.Data;

namespace TALTEREL.AwsWebService.Data
{
    /// <summary>
    /// 蓄積データファイル作成応答
    /// </summary>
    [DataContract]
    public class CreateAccumulateDataFileResponce : CreateFileResponse
    {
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

        /// <summary>
        /// ファイル作成間隔(min)
        /// </summary>
        [DataMember]
        public int Interval { get; set; }
    }
}
