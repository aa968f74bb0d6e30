/*
 * Describes one lamp: whether it is present and lit, its time value, and its warning and error
 * thresholds.
 */
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    [DataContract]
    public class LampStatus
    {
        /// <summary>
        /// Threshold starts as an object with zero Warning and Error, not null.
        /// </summary>
        public LampStatus()
        { 
            this.Threshold = new ThresholdValue() ;
        }

        [DataMember]
        public bool IsExist { get; set; }

        [DataMember]
        public bool IsOn { get; set; }

        [DataMember]
        public double Time { get; set; }

        [DataMember]
        public ThresholdValue Threshold { get; set; }
    }
}
