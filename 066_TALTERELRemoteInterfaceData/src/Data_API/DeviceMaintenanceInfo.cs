/*
 * Carries maintenance figures for a device: one daily average time plus three separate lists of
 * per-part time entries for replace, cleaning and overhaul parts.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data.Data_API
{
    [DataContract]
    public class DeviceMaintenanceInfo
    {
        /// <summary>
        /// All three lists start empty, not null, so callers can add entries straight away.
        /// </summary>
        public DeviceMaintenanceInfo() {
            ReplaceParts = new List<DevicePartsTimeInfo>();
            CleaningParts = new List<DevicePartsTimeInfo>();
            OverhaulParts = new List<DevicePartsTimeInfo>();
        }

        [DataMember]
        public double AveTimePer1Day { get; set; }
        [DataMember]
        public List<DevicePartsTimeInfo> ReplaceParts { get; set; }
        [DataMember]
        public List<DevicePartsTimeInfo> CleaningParts { get; set; }
        [DataMember]
        public List<DevicePartsTimeInfo> OverhaulParts { get; set; }
    }
}
