/*
 * Holds the filter usage time in hours, which can be negative, together with its reference and
 * danger thresholds.
 */
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data {
    /// <summary>
    /// フィルター交換時間情報
    /// </summary>
    [DataContract]
    public class FilterRemaingTime {
        public FilterRemaingTime() :base(){
            // Gives new objects a threshold so callers can set its values directly.
            this.Threshold = new ThresholdValue();

        }
        /// <summary>
        /// フィルター使用時間(hour) マイナス値可
        /// </summary>
        [DataMember]
        public double Time { get; set; }

        /// <summary>
        /// フィルター時間の基準、危険値
        /// </summary>
        [DataMember]
        public ThresholdValue Threshold { get; set; }

    }
}
