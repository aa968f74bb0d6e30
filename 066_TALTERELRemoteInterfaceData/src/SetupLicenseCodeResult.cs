/*
 * Defines two result shapes for license setup. One holds an error id plus the remaining attempts
 * and unavailable-until time as text. The other holds the attempt count as an integer.
 */
using System;
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    [DataContract]
    public class SetupLicenseCodeResult
    {
        [DataMember]
        public int ErrorId { get; set; }

        [DataMember]
        public String StringRemainingAtempts { get; set; }

        [DataMember]
        public String StringUnavailableUntil { get; set; }
    }

    [DataContract]
    public class RMSetupResultInfo
    {
        [DataMember]
        public int RemainingAttempts { get; set; }

        [DataMember]
        public String UnavailableUntil { get; set; }
    }
}
