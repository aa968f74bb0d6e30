/*
 * Holds one indexed section of temperature samples and reports the newest sample time in it.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace TALTEREL.RemoteInterface.Data
{
    [DataContract]
    public class RemoteTemperatureSection
    {
        private int _sectionIndex;
        [DataMember]
        public int SectionIndex
        {
            get { return _sectionIndex; }
            set { _sectionIndex = value; }
        }

        private List<RemoteTemperatureData> _temperatureDataList = new List<RemoteTemperatureData>();
        [DataMember]
        public List<RemoteTemperatureData> TemperatureDataList
        {
            get { return _temperatureDataList; }
            // Assigning null stores a new empty list instead.
            set { _temperatureDataList = value ?? new List<RemoteTemperatureData>(); }
        }


        private RemoteTemperatureSection()
        { }

        public RemoteTemperatureSection(int sectionIndex)
        {
            _sectionIndex = sectionIndex;
        }


        /// <summary>
        /// Recomputes the newest SaveDate by scanning the list on every call. An empty list, or one
        /// whose samples all failed to parse, gives DateTime.MinValue.
        /// </summary>
        public DateTime GetLastDateTime()
        {
            DateTime retTime = DateTime.MinValue;

            foreach (RemoteTemperatureData data in _temperatureDataList)
            {
                if (retTime < data.SaveDate)
                    retTime = data.SaveDate;
            }

            return retTime;
        }
    }
}
