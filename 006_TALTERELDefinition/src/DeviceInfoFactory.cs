using TALTEREL.ModelInformation;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.Definition
{
    /// <summary>
    /// Builds the device information class that fits a model: a flat panel for a model of a flat
    /// panel category, a projector otherwise (also when the model is unknown).
    /// </summary>
    public static class DeviceInfoFactory
    {
        public static DeviceInfoBase CreateDeviceInfo(string ipAddr, string user, string password, string pjlinkPassword, ModelInfo modelInfo)
        {
            if (modelInfo != null && modelInfo.IsFlatPanel)
            {
                return new FlatPanelInfo(ipAddr, user, password, pjlinkPassword);
            }
            return new ProjectorInfo(ipAddr, user, password, pjlinkPassword);
        }
    }
}
