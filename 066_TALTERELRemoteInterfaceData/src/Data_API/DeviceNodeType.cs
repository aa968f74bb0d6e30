using TALTEREL.RemoteInterface.Data;
using TALTEREL.RemoteInterface.Data.Data_API;
using TALTEREL.RemoteInterface.Data.DigitalLink;

namespace TALTEREL.RemoteInterface.Data.Data_API
{
    /// <summary>
    /// Same members and order as GetNodeType, so both map to equal underlying values.
    /// </summary>
    public enum DeviceNodeType
    {
        TreeNode,
        TestConnectionResult,
        // The remote server (067) reads the device from the connection test for this kind.
        Default = TestConnectionResult,
    }
}
