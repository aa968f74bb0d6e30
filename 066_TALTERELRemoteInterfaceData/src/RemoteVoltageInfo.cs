/*
 * Collects voltage sections and remembers, as each one is added, the section with the newest
 * sample. GetLastDateTimeSection therefore returns a stored reference without scanning.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace TALTEREL.RemoteInterface.Data
{
    [DataContract]
    public class RemoteVoltageInfo
    {
        private List<RemoteVoltageSection> _voltageSectionList = new List<RemoteVoltageSection>();
        [DataMember]
        public List<RemoteVoltageSection> VoltageSectionList
        {
            get { return _voltageSectionList; }
            set { _voltageSectionList = value ?? new List<RemoteVoltageSection>(); }
        }
        /// <summary>
        /// Only Add sets this field. It is not a data member, and it does not change when
        /// VoltageSectionList is assigned directly.
        /// </summary>
        private RemoteVoltageSection _lastDateTimeSection;

        public RemoteVoltageInfo()
        {

        }

        public RemoteVoltageSection GetLastDateTimeSection()
        {
            return _lastDateTimeSection;
        }

        public void Add(RemoteVoltageSection section)
        {
            VoltageSectionList.Add(section);

            // Each section's newest time is compared once, when the section is added. On a tie the
            // earlier section is kept.
            if (_lastDateTimeSection == null || section.GetLastDateTime() > _lastDateTimeSection.GetLastDateTime())
                _lastDateTimeSection = section;
        }
    }
}
