/*
 * Bundles a flag that says whether filter data exists with the filter usage rate and the
 * remaining-time information.
 */
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data {
    /// <summary>
    /// フィルター状態情報
    /// </summary>
    [DataContract]
    public class FilterStatus {
        public FilterStatus()
            : base() {
            // Both child objects are created at once so new instances never expose null children.
            // Objects made by deserialization may still have null children.
            this.UsageRate = new FilterUsageRate();
            this.RemainigTime = new FilterRemaingTime();

        }
        /// <summary>
        /// データの有無
        /// </summary>
        [DataMember]
        public bool IsExist { get; set; }

        /// <summary>
        /// フィルター使用時間
        /// </summary>
        [DataMember]
        public FilterUsageRate UsageRate { get; set; }

        /// <summary>
        /// フィルター交換使用時間
        /// </summary>
        [DataMember]
        public FilterRemaingTime RemainigTime { get; set; }

    }
}
