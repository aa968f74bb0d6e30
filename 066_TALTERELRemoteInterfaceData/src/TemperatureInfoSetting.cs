/*
 * Carries the temperature unit choice as a TemperatureUnitType from the configuration namespace.
 */
using System.Runtime.Serialization;

using TALTEREL.Configuration;

namespace TALTEREL.RemoteInterface.Data
{
    [DataContract]
    public class TemperatureInfoSetting
    {
        [DataMember]
        public TemperatureUnitType UnitType { get; set; }
    }
}
