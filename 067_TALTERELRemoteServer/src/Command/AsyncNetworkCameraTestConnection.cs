/*
 * Tests the connection to a network camera for one device. The given camera info is passed to the
 * interface. The finished event supplies the updated camera info and the result that completes the
 * command, and subclasses read that info in postProccess.
 */
using TALTEREL.ProjectorInformation;
using System;

namespace TALTEREL.RemoteServer.Command
{
    public class AsyncNetworkCameraTestConnection : AsyncCommand
    {
        public Guid DeviceId { get { return _deviceId; } }

        protected Guid _deviceId;
        /// <summary>
        /// Input sent to the test. _afterNetworkCamera stays null until the finished event arrives.
        /// </summary>
        protected NetworkCameraInfo _beforeNetworkCamera;
        protected NetworkCameraInfo _afterNetworkCamera;

        public AsyncNetworkCameraTestConnection(Guid deviceId, NetworkCameraInfo networkCamera)
        {
            _deviceId = deviceId;
            _beforeNetworkCamera = networkCamera;
            _afterNetworkCamera = null;
        }


        public override void SetResultInfo(ref TALTEREL.RemoteInterface.Data.QueryStateInfo info)
        {
            base.SetResultInfo(ref info);
            if (Error == ErrorId.OK)
            {
                // Only a successful test reports the device id back.
                info.Id = _deviceId;
            }
        }

        protected override ErrorId startProccess()
        {
            return AdvanceWarningInterface.Instance.NetworkCameraTestConnection(_deviceId, _beforeNetworkCamera);
        }

        protected override void addEventHandler()
        {
            AdvanceWarningInterface.Instance.NetworkCameraTestConnectionFinished += new NetworkCameraTestConnectionFinishedEventHandler(Instance_NetworkCameraTestConnectionFinished);
        }

        protected override void removeEventHandler()
        {
            AdvanceWarningInterface.Instance.NetworkCameraTestConnectionFinished -= new NetworkCameraTestConnectionFinishedEventHandler(Instance_NetworkCameraTestConnectionFinished);
        }

        /// <summary>
        /// Stores the camera info from the event before completing, so a subclass's postProccess
        /// sees it.
        /// </summary>
        private void Instance_NetworkCameraTestConnectionFinished(object sender, NetworkCameraTestConnectionFinishedEventArgs e)
        {
            _afterNetworkCamera = e.NetworkCamera;
            this.completeExecute(e.Result);
        }
    }
}
