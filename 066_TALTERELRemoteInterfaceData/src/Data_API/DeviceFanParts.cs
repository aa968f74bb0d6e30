using System.Runtime.Serialization;

 namespace TALTEREL.RemoteInterface.Data.Data_API
{
    /// <summary>
    /// Fan name, state and speed.
    /// </summary>
    [DataContract]
    public class DeviceFanParts
    {
        /// <summary>
        /// The enum order is the wire value: Normal 0, Abnormal 1, Caution 2.
        /// </summary>
        public enum FanStatus {
            Normal = 0,
            Abnormal,
            Caution,
            // The remote server (067) reports a stopped fan as an error and an unavailable value as unknown.
            Error = Abnormal,
            Unknown,
        }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public FanStatus Status { get; set; }

        [DataMember]
        public double Rpm { get; set; }
    }
}
