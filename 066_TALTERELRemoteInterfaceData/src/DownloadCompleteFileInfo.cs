using System;
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data {
    /// <summary>
    /// 取得状況フラグのパラメータ情報。
    /// </summary>
    [DataContract]
    public class DownloadCompleteFileInfo {
        /// <summary>
        /// データ名
        /// </summary>
        [DataMember]
        public DownloadDataType DataFileType { get; set; }

        /// <summary>
        /// デバイスID
        /// </summary>
        [DataMember]
        public Guid DataId { get; set; }

        /// <summary>
        /// 設定ファイル有無
        /// </summary>
        [DataMember]
        public bool IsCompleted { get; set; }
    }
}
