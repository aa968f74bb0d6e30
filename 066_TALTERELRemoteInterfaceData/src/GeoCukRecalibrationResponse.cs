using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    /// <summary>
    /// 再調整結果取得応答クラス
    /// </summary>
    [DataContract]
    public class GeoCukRecalibrationResponse
    {
        /// <summary>
        /// 再調整結果
        /// 未調整：0、等色調整、ミスアライメントチェック調整：2、1に戻す：それ以外
        /// </summary>
        [DataMember]
        public int Result { get; set; }
    }
}
