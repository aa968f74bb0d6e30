/*
 * Carries a license setup request: a setup code, a license type, and start and end dates, all as
 * strings with no parsing here.
 */
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    [DataContract]
    public class SetupLicenseCodeRequest
    {
        [DataMember]
        public string SetupCode { get; set; }

        [DataMember]
        public string LicenseType { get; set; }

        [DataMember]
        public string StartDate { get; set; }

        [DataMember]
        public string EndDate { get; set; }
    }
}
