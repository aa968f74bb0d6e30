/*
 * Adds a new projector only after it passes checks. The inherited projector connection test runs
 * first. When it succeeds, postProccess tests any given network camera and digital link switcher
 * one after the other, attaches what they return to the projector info, and registers the
 * projector under the parent id. The first sub-test that fails returns its error before the
 * projector info is changed.
 */
using TALTEREL.ProjectorInformation;
using Ionic.Zip;
using System;
using TALTEREL.RemoteInterface.Data;
using TALTEREL.RemoteServer.Command;

namespace TALTEREL.RemoteServer.Command
{
    public class AsyncAddProjector : AsyncTestConnection
    {
        private Guid _parrent_id;
        private string _memo1;
        private string _memo2;
        private ClientSoftwareType _client_type;

        /// <summary>
        /// This base constructor takes no target id, so _target_id stays Guid.Empty. The camera and
        /// switcher sub-tests below receive that empty id.
        /// </summary>
        public AsyncAddProjector(Guid parrent_id, string ip_addr, string user, string password, string pjlink_password, string memo1, string memo2, ClientSoftwareType client_type, NetworkCameraInfo networkCamera, DigitalLinkSwitcherInfo digitalLink)
            :base(ip_addr, user, password, pjlink_password, networkCamera, digitalLink)
        {
            _parrent_id = parrent_id;
            _memo1 = memo1;
            _memo2 = memo2;
            _client_type = client_type;
        }

        protected override ErrorId postProccess()
        {
            base.postProccess();

            AroundDeviceInfoList aroundDeviceInfos  = new AroundDeviceInfoList();

            if (_networkCamera != null)
            {
                SyncNetworkCameraTestConnection cmd = new SyncNetworkCameraTestConnection(_target_id, _networkCamera);
                ErrorId errorId = cmd.Execute();
                if (errorId != ErrorId.OK) { return errorId; }

                aroundDeviceInfos.AddDevice(cmd.AfterNetworkCamera);
            }

            if (_digitalLink != null)
            {
                SyncDigitalLinkSwitcherTestConnection cmd = new SyncDigitalLinkSwitcherTestConnection(_target_id, _digitalLink);
                ErrorId errorId = cmd.Execute();
                if (errorId != ErrorId.OK) { return errorId; }

                aroundDeviceInfos.AddDevice(cmd.AfterDigitalLinkSwitcher);
            }

            Projector.Memo = _memo1;
            Projector.Memo2 = _memo2;
            Projector.ClientType = _client_type;
            // The old list is cleared, then replaced by the list built above. That list is empty
            // when neither a camera nor a switcher was given.
            Projector.ClearAroundDeviceInfoList();
            Projector.AroundDeviceInfos = aroundDeviceInfos;

            return new SyncAddProjector(_parrent_id, Projector).Execute();
        }
    }
}
