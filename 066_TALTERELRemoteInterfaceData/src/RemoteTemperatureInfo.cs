/*
 * Groups the temperature history of one part, identified by id and name, into sections that each
 * hold timestamped samples. GetLastDateTimeSection finds the section that holds the newest sample
 * across the whole list.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace TALTEREL.RemoteInterface.Data
{
    [DataContract]
    public class RemoteTemperatureInfo
    {
        private string _partId;
        [DataMember]
        public string PartId
        {
            get { return _partId; }
            set { _partId = value; }
        }

        private string _name;
        [DataMember]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private List<RemoteTemperatureSection> _temperatureSectionList = new List<RemoteTemperatureSection>();
        [DataMember]
        public List<RemoteTemperatureSection> TemperatureSectionList
        {
            get { return _temperatureSectionList; }
            // Assigning null stores a new empty list instead.
            set { _temperatureSectionList = value ?? new List<RemoteTemperatureSection>(); }
        }


        private RemoteTemperatureInfo()
        { }

        public RemoteTemperatureInfo(string partId, string name)
        {
            _partId = partId;
            _name = name;
        }

        /// <summary>
        /// Scans every sample in every section and keeps the section of the latest SaveDate.
        /// Because the comparison is strict, a tie keeps the section found first: if sections A and
        /// B have equal newest samples, A is returned. Returns null when there are no samples, or
        /// when every SaveDate is DateTime.MinValue.
        /// </summary>
        public RemoteTemperatureSection GetLastDateTimeSection()
        {
            RemoteTemperatureSection retSection = null;
            DateTime lastTime = DateTime.MinValue;

            foreach (RemoteTemperatureSection section in _temperatureSectionList)
            {
                foreach (RemoteTemperatureData data in section.TemperatureDataList)
                {
                    if (lastTime < data.SaveDate)
                    {
                        lastTime = data.SaveDate;
                        retSection = section;
                    }
                }
            }

            return retSection;
        }
    }
}
