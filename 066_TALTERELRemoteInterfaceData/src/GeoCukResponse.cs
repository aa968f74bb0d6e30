using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    /// <summary>
    /// CUK調整応答クラス
    /// </summary>
    [DataContract]
    public class GeoCukResponse
    {
        /// <summary>
        /// CUK調整結果
        /// </summary>
        [DataMember]
        public GeoCukAdjustmentResultResponse AdjustmentResult { get; set; }

        /// <summary>
        /// CUKプロジェクト名
        /// </summary>
        [DataMember]
        public string ProjectName { get; set; }

        /// <summary>
        /// 推定調整時間
        /// </summary>
        [DataMember]
        public int EstimatedTime { get; set; }

    }
}
