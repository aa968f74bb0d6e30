/*
 * Describes one temperature sensor reading, with Celsius and Fahrenheit values kept as strings and
 * a threshold object.
 */
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data.Data_API
{
    [DataContract]
    public class DeviceTemperatureParts
    {
        /// <summary>
        /// Every member starts non-null: an empty name, a new ThresholdValue and "999" in both
        /// temperature fields.
        /// </summary>
        public DeviceTemperatureParts()
        {
            Name = "";
            Threshold = new ThresholdValue();
            TemperatureC = "999";
            TemperatureF = "999";
        }

        /// <summary>
        /// 温度名称
        /// </summary>
        [DataMember]
        public string Name{ get; set; }

        /// <summary>
        /// 温度℃
        /// </summary>
        [DataMember]
        public string TemperatureC{ get; set; }

        /// <summary>
        /// 温度℉
        /// </summary>
        [DataMember]
        public string TemperatureF{ get; set; }

        /// <summary>
        /// 温度異常判定温度
        /// </summary>
        [DataMember]
        public ThresholdValue Threshold{ get; set; }
    }
}
