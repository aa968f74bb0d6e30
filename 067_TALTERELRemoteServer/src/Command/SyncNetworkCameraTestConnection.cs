/*
 * Starts a connection test for a device with the given network camera settings and waits for the
 * test finished event. The event's camera info is kept for AfterNetworkCamera, and its result is
 * passed to completeExecute. A failed test therefore fails the command even though the event
 * arrived.
 */
using System;
using TALTEREL.RemoteInterface.Data;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.RemoteServer.Command
{ 
    public class SyncNetworkCameraTestConnection : SyncCommand
    {
        protected Guid _deviceId;
        protected NetworkCameraInfo _beforeNetworkCamera;
        protected NetworkCameraInfo _afterNetworkCamera;

        public NetworkCameraInfo AfterNetworkCamera
        {
            get { return _afterNetworkCamera; }
        }

        public SyncNetworkCameraTestConnection(Guid deviceId, NetworkCameraInfo networkCamera)
        {
            _deviceId = deviceId;
            _beforeNetworkCamera = networkCamera;
            // Null until the finished event arrives; a timeout or a failed start leaves it null.
            _afterNetworkCamera = null;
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

        private void Instance_NetworkCameraTestConnectionFinished(object sender, NetworkCameraTestConnectionFinishedEventArgs e)
        {
            _afterNetworkCamera = e.NetworkCamera;
            completeExecute(e.Result);
        }
    }
}
