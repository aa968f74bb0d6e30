/*
 * Holds one indexed section of voltage samples and updates the newest sample time on each Add
 * instead of scanning the list.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace TALTEREL.RemoteInterface.Data
{
    [DataContract]
    public class RemoteVoltageSection
    {
        private int _sectionIndex;
        [DataMember]
        public int SectionIndex
        {
            get { return _sectionIndex; }
            set { _sectionIndex = value; }
        }

        /// <summary>
        /// Starts at DateTime.MinValue and is not a data member. Only Add raises it, so samples set
        /// through VoltageDataList do not change it.
        /// </summary>
        private DateTime _lastDateTime = DateTime.MinValue;

        private List<RemoteVoltageData> _voltageDataList = new List<RemoteVoltageData>();
        [DataMember]
        public List<RemoteVoltageData> VoltageDataList
        {
            get { return _voltageDataList; }
            set { _voltageDataList = value ?? new List<RemoteVoltageData>(); }
        }


        private RemoteVoltageSection()
        { }

        public RemoteVoltageSection(int sectionIndex)
        {
            _sectionIndex = sectionIndex;
        }

        public void Add(RemoteVoltageData voltageData)
        {
            _voltageDataList.Add(voltageData);

            // Keeps the maximum: adding samples at 10:00, 09:00 and then 11:00 leaves 11:00.
            if (_lastDateTime < voltageData.SaveDate)
                _lastDateTime = voltageData.SaveDate;
        }

        /// <summary>
        /// Returns the stored value, which is DateTime.MinValue until Add brings a later time.
        /// </summary>
        public DateTime GetLastDateTime()
        {
            return _lastDateTime;
        }
    }
}
