using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    /// <summary>
    /// GeoCUK調整結果
    /// </summary>
    [DataContract]
    public class GeoCukAdjustmentResultResponse
    {
        /// <summary>
        /// 結果コード
        /// </summary>
        [DataMember]
        public int Result { get; set; }
        /// <summary>
        /// GeoCUK調整結果
        /// </summary>
        [DataMember]
        public GeoCukAdjustResult Info { get; set; }
    }
}
