using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data {
    /// <summary>
    /// フィルター使用時間情報
    /// </summary>
    [DataContract]
    public class FilterUsageRate {
        /// <summary>
        /// フィルター時間設定の有効設定
        /// </summary>
        [DataMember]
        public bool IsEffective { get; set; }
        
        /// <summary>
        /// フィルター使用率(%)
        /// </summary>
        [DataMember]
        public double Percentage { get; set; }
    }
}
