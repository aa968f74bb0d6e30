using System;
using System.Runtime.Serialization;
using TALTEREL.RemoteInterface.Data;

namespace TALTEREL.AwsWebService.Data {
    /// <summary>
    /// ファイルダウンロード操作要求
    /// </summary>
    [DataContract]
	public class LSDownloadRequest : SessionRequest {
        /// <summary>
        /// ファイル名
        /// </summary>
        [DataMember]
		public string FileName { get; set; }

        /// <summary>
        /// ダウンロードファイル種別
        /// </summary>
        [DataMember]
		public DownloadFileType Type { get; set; }

        /// <summary>
        /// ローカル保存先パス
        /// </summary>
        [DataMember]
		public string DstPath { get; set; }

        /// <summary>
        /// サーバー側保存先パス
        /// </summary>
        [DataMember]
		public string SrcPath { get; set; }
	}
}
