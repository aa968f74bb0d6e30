/*
 * Holds temperature readings per device part as a timestamped list whose entries carry Celsius and
 * Fahrenheit text plus numeric warning and error limits.
 */
using PJAWDataList;
using System;
using System.Collections.Generic;

namespace PJAWDataList
{
    [Serializable]
    public class DeviceTemperature
    {
        /// <summary>Listのデータが最後に更新された日付</summary>
        public DateTime LastUpdateDate { get; set; }

        /// <summary>各部温度情報</summary>
        public List<DeviceTempParts> TemperatureParts { get; set; } = new List<DeviceTempParts>();
    }
    [Serializable]
    public class DeviceTempParts
    {
        /// <summary>パーツID</summary>
        public string PartsId { get; set; }

        /// <summary>名称</summary>
        public string Name { get; set; }

        /// <summary>温度</summary>
        public string TemperatureC { get; set; }

        /// <summary>
        /// Fahrenheit counterpart of TemperatureC; both are strings, so each scale is stored as
        /// given and neither is derived from the other here.
        /// </summary>
        public string TemperatureF { get; set; }

        /// <summary>警告値</summary>
        public double WarningThreshold { get; set; }

        /// <summary>異常値</summary>
        public double ErrorThreshold { get; set; }
    }
}
