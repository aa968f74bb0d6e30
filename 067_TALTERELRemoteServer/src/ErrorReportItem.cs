/*
 * Builds a report row for an error count on a device. The base row is filled from the device and
 * the parts column is emptied. The value is the count inserted into the localized
 * "ReportContent.Times" text.
 */
using TALTEREL.ModelInformation;
using TALTEREL.RemoteInterface.Data;
using TALTEREL.ProjectorInformation;
using TALTEREL.Resource;

namespace TALTEREL.RemoteServer
{
    internal class ErrorReportItem : ReportItem
    {
        double _count;
        public double Count { get { return _count; } }

        public ErrorReportItem(DeviceInfoBase device, double count)
            :base(device)
        {
            _count = count;
        }

        public override ReportInfo GetReportInfo()
        {
            ReportInfo info = base.GetReportInfo();
            info.Parts = string.Empty;
            info.Value = string.Format(ResourceManager.Instance.GetString("ReportContent.Times"), _count);
            return info;
        }

    }
}
