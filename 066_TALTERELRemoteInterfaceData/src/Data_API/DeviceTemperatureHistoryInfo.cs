/*
 * Pairs a device Guid with its per-sensor temperature histories; the Temperature setter turns null
 * into an empty list, so the getter does not return null after any assignment.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data.Data_API
{
    [DataContract]
    public class DeviceTemperatureHistoryInfo
    {
        private List<DeviceTemperature> _temperatureList = new List<DeviceTemperature>();

        [DataMember]
        public Guid DeviceId { get; set; }

        [DataMember]
        public List<DeviceTemperature> Temperature
        {
            get { return _temperatureList; }
            set { _temperatureList = value ?? new List<DeviceTemperature>(); }
        }

        public DeviceTemperatureHistoryInfo()
        {
        }
    }
}
