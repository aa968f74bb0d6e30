/*
 * Carries a single flag, IsExist, exposed as a public field rather than a property.
 */
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    [DataContract]
    public class RmStateInfo
    {
        [DataMember]
        public bool IsExist;
    }
}
