/*
 * Holds the signal frequency text, the horizontal and vertical clock values and a Normal or
 * Abnormal status for one device. The constructor starts every text field at "---" and the status
 * at Normal, the same placeholders DeviceDetailInfo writes when a value is missing.
 */
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data.Data_API
{
    [DataContract]
    public class DeviceSignalFreqParts
    {
		public enum SignalFreqStatus
        {
            Normal = 0,
            Abnormal = 1,
            // The names that other versions of the callers use for the same values.
            None_err = Normal, Error = Abnormal,
        }

        public DeviceSignalFreqParts()
        {
            SignalFreq = "---";
            HorizontalClockNumber = "---";
            VerticalClockNumber = "---";
            Status = SignalFreqStatus.Normal;
        }

        [DataMember]
        public string SignalFreq { get; set; }
        [DataMember]
        public string HorizontalClockNumber { get; set; }
        [DataMember]
        public string VerticalClockNumber { get; set; }
        [DataMember]
        public SignalFreqStatus Status { get; set; }
    }
}
