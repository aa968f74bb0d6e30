/*
 * Describes an input signal's frequency and its horizontal and vertical clock counts as text,
 * together with a status.
 */
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    [DataContract]
    public class SignalFreqParts
    {
        /// <summary>
        /// Error is an alias of Abnormal, so both have the value 1 and cannot be told apart.
        /// </summary>
        public enum SignalFreqStatus { Normal = 0, Abnormal, Error = Abnormal }

        [DataMember]
        public string SignalFreq { get; set; }

        [DataMember]
        public string HorizontalClockNumber { get; set; }

        [DataMember]
        public string VerticalClockNumber { get; set; }

        [DataMember]
        public SignalFreqStatus Status { get; set; }


        /// <summary>
        /// A new instance shows three dashes in each text field and has Normal status.
        /// </summary>
        public SignalFreqParts()
        {
            this.SignalFreq = "---";
            this.HorizontalClockNumber = "---";
            this.VerticalClockNumber = "---";
            this.Status = SignalFreqStatus.Normal;
        }

    }
}
