using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using TALTEREL.RemoteInterface.Data;

namespace TALTEREL.AwsWebService.Data {
    /// <summary>
    /// ファイルダウンロード完了通知応答
    /// </summary>
    [DataContract]
	public class NotifyDownloadCompleteResponse {

        /// <summary>
        /// 実行結果
        /// </summary>
        [DataMember]
        public ErrorId Result { get; set; }

        /// <summary>
        /// データ一意識別子
        /// </summary>
        [DataMember]
        public Guid DataId { get; set; }
	}
}
