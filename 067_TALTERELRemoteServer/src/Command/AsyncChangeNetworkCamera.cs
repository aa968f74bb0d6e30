/*
 * Once the inherited camera connection test succeeds, stores the camera info that the test
 * returned for the device. It adds it when isNew is true and otherwise changes the existing entry.
 * That call's result becomes the command's error.
 */
using TALTEREL.ProjectorInformation;
using Ionic.Zip;
using System;
using TALTEREL.RemoteInterface.Data;
using TALTEREL.RemoteServer.Command;

namespace TALTEREL.RemoteServer.Command
{
    public class AsyncChangeNetworkCamera : AsyncNetworkCameraTestConnection
    {
        private bool _isNew;

        public AsyncChangeNetworkCamera(Guid deviceId, NetworkCameraInfo networkCamera, bool isNew)
            : base(deviceId, networkCamera)
        {
            _isNew = isNew;
        }


        protected override ErrorId postProccess()
        {
            base.postProccess();

            if (_isNew)
            {
                return TALTEREL.AdvanceWarningInterface.Instance.AddNetworkCamera(_deviceId, _afterNetworkCamera);
            }

            return TALTEREL.AdvanceWarningInterface.Instance.ChangeNetworkCameraInfo(_deviceId, _afterNetworkCamera);
        }
    }
}
