/*
 * Builds a report row for a part nearing maintenance. The base row comes from the device, and the
 * parts name and remaining days come from the pre-warning data. Lamp parts also list the set run
 * time of each lamp for which the device has data.
 */
using TALTEREL.ModelInformation;
using TALTEREL.RemoteInterface.Data;
using TALTEREL.ProjectorInformation;
using TALTEREL.Resource;
using System.Collections.Generic;

namespace TALTEREL.RemoteServer
{
    internal class MaintenanceReportItem : ReportItem
    {
        PreWarningPartsData _data;
        /// <summary>
        /// Returns the raw remaining days, which may be negative; only the report text clamps them.
        /// </summary>
        public int RemainDate{ get { return _data.RemainingDate; } }
        private readonly List<InternalDataId> _LampId = new List<InternalDataId>{
            InternalDataId.LampTime,
            InternalDataId.LampTime2,
            InternalDataId.LampTime3,
            InternalDataId.LampTime4,
        };

        public MaintenanceReportItem(DeviceInfoBase device,PreWarningPartsData data)
            :base(device)
        {
            _data = data;
        }

        public override ReportInfo GetReportInfo()
        {
            ReportInfo info = base.GetReportInfo();
            info.Parts = ResourceManager.Instance.GetPartsName(_data.PartsId);
            // Negative remaining days print as 0: −3 becomes 0, while 12 stays 12.
            info.Value = string.Format(ResourceManager.Instance.GetString("ReportContent.RemainDays"), _data.RemainingDate < 0 ? 0 : _data.RemainingDate);
            info.PartsInfo = createLampUsedTime();
            return info;
        }

        /// <summary>
        /// Compares the data's Id, not its PartsId, with the four lamp-time ids.
        /// </summary>
        public bool IsLampParts()
        {
            return this._LampId.Contains(_data.Id);
        }
        private List<PartsReportInfo> createLampUsedTime()
        {
            List<PartsReportInfo> result = new List<PartsReportInfo>();
            // Non-lamp parts get an empty list rather than null.
            if (IsLampParts())
            {
                createLampUsedTime(_device.Lamp1UsedTime, "ReportContent.Lamp1SetRunTime", ref result);
                createLampUsedTime(_device.Lamp2UsedTime, "ReportContent.Lamp2SetRunTime", ref result);
                createLampUsedTime(_device.Lamp3UsedTime, "ReportContent.Lamp3SetRunTime", ref result);
                createLampUsedTime(_device.Lamp4UsedTime, "ReportContent.Lamp4SetRunTime", ref result);
            }
            return result;
        }
        private void createLampUsedTime(PreWarningPartsData data, string resouce_string,ref List<PartsReportInfo> parts)
        {
            // Lamps with no data are skipped, so the list holds from zero to four entries.
            if (data != null)
            {
                PartsReportInfo item = new PartsReportInfo();
                item.PartsId = data.PartsId;
                item.Name = ResourceManager.Instance.GetString(resouce_string);
                item.Value = data.ResetTotalUseHour;
                item.Valid = true;
                parts.Add(item);
            }
        }
    }

}
