/*
 * Gathers every per-device data block into one serializable record; each property is created empty
 * at construction, so a reader reaches any top-level block without a null check unless a setter
 * assigns null.
 */
using System;
using TALTEREL.RemoteInterface.Data;
using TALTEREL.RemoteInterface.Data.Data_API;


namespace PJAWDataList
{
    /// 参考URL: https://msdn.microsoft.com/ja-jp/library/ee829834.aspx
    [Serializable]
    public class DeviceInfo
    {
        /// <summary>
        /// Every block except Common carries its own LastUpdateDate, so freshness is tracked per
        /// block rather than once per device.
        /// </summary>
        public DeviceCommon Common { get; set; } = new DeviceCommon();

        public Tree Tree { get; set; } = new Tree();

        public DeviceBaseData DeviceBaseData { get; set; } = new DeviceBaseData();

        public DeviceStatus DeviceStatus { get; set; } = new DeviceStatus();

        public InSignal InSignal { get; set; } = new InSignal();

        public AcIn AcIn { get; set; } = new AcIn();

        public DeviceTemperature Temperature { get; set; } = new DeviceTemperature();

        public Fan Fan { get; set; } = new Fan();

        public Error Error { get; set; } = new Error();

        public Maintenance Maintenance { get; set; } = new Maintenance();

        public AroundDevice AroundDevice { get; set; } = new AroundDevice();

        public MenuSettings MenuSettings { get; set; } = new MenuSettings();
    }
}
