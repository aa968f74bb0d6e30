/*
 * Returns only an integer error id for a license file setup.
 */
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    [DataContract]
    public class SetupLicenseFileResult
    {
        [DataMember]
        public int ErrorId { get; set; }
    }
}
