using System.Runtime.Serialization;

using TALTEREL.RemoteInterface.Data;

namespace TALTEREL.AwsWebService.Data {
    /// <summary>
    /// ずれ設定要求クラス
    /// </summary>
    [DataContract]
    public class SetGeoCukMisalignmentRequest : SessionRequest
    {
        /// <summary>
        /// プロジェクト名
        /// </summary>
        [DataMember]
        public string CukProjectName { get; set; }

        /// <summary>
        /// 調整事項
        /// </summary>
        [DataMember]
        public int AdjustmentItems { get; set; }

        /// <summary>
        /// アプリケーションID
        /// </summary>
        [DataMember]
        public int ApplicationID { get; set; }
    }
}
