/*
 * Carries an on/off switch and a list of prohibition date entries. The constructor makes the list
 * empty rather than null.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace TALTEREL.RemoteInterface.Data
{
    [DataContract]
    public class TransmissionProhibitionSetting
    {
        public TransmissionProhibitionSetting()
        {
            this.ProhibitionDate = new List<ProhibitionDateInfo>();
        }

        [DataMember]
        public bool IsEnable { get; set; }

        [DataMember]
        public List<ProhibitionDateInfo> ProhibitionDate { get; set; }
    }
}
