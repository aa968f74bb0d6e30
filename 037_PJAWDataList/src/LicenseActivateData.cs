/*
 * Holds license activation results: status code, expiry date, grade, registerable device count,
 * stock and serial strings, and a Version object.
 */
using System;

namespace PJAWDataList
{
    [Serializable]
    public class LicenseActivateData
    {
        public Int32 Status { get; set; }

        public DateTime LimitDate { get; set; }

        public Int32 Grade { get; set; }

        public Int32 RegistaerableDeviceNum { get; set; }

        public string StockNumber { get; set; }

        public string SerialVolume { get; set; }

        public Version VersionInfo { get; set; }
    }
    
}
