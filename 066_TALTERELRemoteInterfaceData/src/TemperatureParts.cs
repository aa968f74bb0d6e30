/*
 * Describes one temperature part with an id, a name, temperatures in both units as text, and
 * thresholds.
 */
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data {
    [DataContract]
    public class TemperatureParts {
        /// <summary>
        /// Id and name start empty, both temperatures start as the text 999, and Threshold starts
        /// non-null with zero limits.
        /// </summary>
        public TemperatureParts() {
            PartsId = "";
            Name = "";
            Threshold = new ThresholdValue();
            TemperatureC = "999";
            TemperatureF = "999";
        }

        [DataMember]
        public string PartsId { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string TemperatureC { get; set; }
        [DataMember]
        public string TemperatureF { get; set; }
        [DataMember]
        public ThresholdValue Threshold { get; set; }
    }
}
