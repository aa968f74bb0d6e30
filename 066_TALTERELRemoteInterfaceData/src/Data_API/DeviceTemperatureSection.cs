/*
 * Holds the readings of one numbered section of a temperature history and reports the newest
 * timestamp among them.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data.Data_API
{
    [DataContract]
    public class DeviceTemperatureSection
    {
        private int _sectionIndex;

        private List<DeviceTemperatureData> _temperatureDataList = new List<DeviceTemperatureData>();

        [DataMember]
        public int SectionIndex { get { return _sectionIndex; } set { _sectionIndex = value; } }

        [DataMember]
        public List<DeviceTemperatureData> TemperatureDataList
        {
            get { return _temperatureDataList; }
            // A null assignment is stored as an empty list, which keeps the loop in
            // GetLastDateTime from failing.
            set { _temperatureDataList = value ?? new List<DeviceTemperatureData>(); }
        }

        private DeviceTemperatureSection()
        {
        }

        /// <summary>
        /// The index is stored as given; nothing here checks its range or uniqueness.
        /// </summary>
        public DeviceTemperatureSection(int sectionIndex)
        {
            _sectionIndex = sectionIndex;
        }

        /// <summary>
        /// Returns DateTime.MinValue for an empty section; otherwise it returns the latest
        /// SaveDate, found in one linear scan.
        /// </summary>
        public DateTime GetLastDateTime()
        {
            DateTime result = DateTime.MinValue;

            foreach (DeviceTemperatureData t in _temperatureDataList)
            {
                if (result < t.SaveDate)
                {
                    result = t.SaveDate;
                }
            }

            return result;
        }
    }
}
