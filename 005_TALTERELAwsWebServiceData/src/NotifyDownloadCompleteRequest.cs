/*
 * Session request that reports a finished file download through its Info object.
 */
using System.Runtime.Serialization;
using TALTEREL.RemoteInterface.Data;

namespace TALTEREL.AwsWebService.Data {
    /// <summary>
    /// ファイルダウンロード完了通知要求
    /// </summary>
    [DataContract]
    public class NotifyDownloadCompleteRequest : SessionRequest {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public NotifyDownloadCompleteRequest() {
            // Creating Info here lets callers set its fields right after construction, but the
            // setter can still replace it with null.
            this.Info = new DownloadCompleteFileInfo();
        }

        /// <summary>
        /// ファイルダウンロード完了通知情報
        /// </summary>
        [DataMember]
        public DownloadCompleteFileInfo Info { get; set; }
    }
}
