/*
 * Test-connection variant for PJLink models. It requests input and video status instead of
 * self-diagnosis, always lets the self-diagnosis check pass, and builds the device name from the
 * model name, the current name and the IP address.
 */
using TALTEREL.ModelInformation;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.Controller.Process
{
    /// <summary>
    /// Test connection operation for PJ Link model.
    /// </summary>
    internal class TestConnectionPjLinkModelOperation : TestConnectionOperation
    {
        #region "Private Member"

        /// <summary>
        /// SelfDiag is left out of these items, which is why CheckSelfDiagData is overridden to
        /// always pass.
        /// </summary>
        private static InternalDataId[] targetDatas = new InternalDataId[]
        {
            InternalDataId.ModelName, InternalDataId.DeviceName, InternalDataId.Power, InternalDataId.InputInformation, InternalDataId.VideoStatus
        };

        #endregion

        #region "Protected Property"

        protected override InternalDataId[] _TargetDatas
        {
            get
            {
                return targetDatas;
            }
        }

        #endregion

        #region "Constructors"

        public TestConnectionPjLinkModelOperation(DeviceInfoBase device)
            : base(device)
        { }

        #endregion

        #region "Protected Method"

        protected override ErrorId CheckSelfDiagData()
        {
            return ErrorId.E_OK;
        }
        
        protected override string ConvertDeviceName(DeviceInfoBase device)
        {
            // The base class calls this after assigning ModelName and Name from the replies, so
            // the name is built from freshly read values.
            return PjLinkModel.GetDeviceName(device.ModelName, device.Name, device.IpAddressEx);
        }

        #endregion
    }
}
