/*
 * Tests the connection to a projector by address and credentials. startProccess asks the interface
 * to run the test, with or without a known target id. The finished event supplies the projector
 * info and the result that completes the command. Subclasses read and change that info through
 * Projector in postProccess, and use the camera and switcher fields held here.
 */
using TALTEREL.ProjectorInformation;
using System;
using TALTEREL.RemoteInterface.Data;
using TALTEREL.RemoteServer.Command;

namespace TALTEREL.RemoteServer.Command
{
    public class AsyncTestConnection : AsyncCommand
    {
        /// <summary>
        /// Guid.Empty until projector info has been received.
        /// </summary>
        public Guid ProjectorId
        {
            get
            {
                if (_projInfo != null)
                {
                    return _projInfo.Id;
                }
                else
                {
                    return Guid.Empty;
                }
            }
        }
        public DeviceInfoBase Projector { get { return _projInfo; } }

        /// <summary>
        /// Guid.Empty when the first constructor is used. startProccess uses this to choose which
        /// TestConnection overload to call.
        /// </summary>
        protected Guid _target_id;
        private string _ip_addr;
        private string _user;
        private string _password;
        private string _pjlink_password;
        protected NetworkCameraInfo _networkCamera;
        protected DigitalLinkSwitcherInfo _digitalLink;
        /// <summary>
        /// Set twice: first through the out parameter of TestConnection, then replaced by the
        /// projector from the finished event.
        /// </summary>
        private DeviceInfoBase _projInfo;


        public AsyncTestConnection(string ip_addr, string user, string password, string pjlink_password, NetworkCameraInfo networkCamera, DigitalLinkSwitcherInfo digitalLink)
        {
            _target_id = Guid.Empty;
            _ip_addr = ip_addr;
            _user = user;
            _password = password;
            _pjlink_password = pjlink_password;
            _networkCamera = networkCamera;
            _digitalLink = digitalLink;
            _projInfo = null;
        }

        public AsyncTestConnection(Guid target_id, string ip_addr, string user, string password, string pjlink_password, NetworkCameraInfo networkCamera, DigitalLinkSwitcherInfo digitalLink)
        {
            _target_id = target_id;
            _ip_addr = ip_addr;
            _user = user;
            _password = password;
            _pjlink_password = pjlink_password;
            _networkCamera = networkCamera;
            _digitalLink = digitalLink;
            _projInfo = null;
        }

        public override void SetResultInfo(ref TALTEREL.RemoteInterface.Data.QueryStateInfo info)
        {
            base.SetResultInfo(ref info);
            if (Error == ErrorId.OK)
            {
                // On success the reported id is the projector's own id, not _target_id. It is
                // Guid.Empty if no projector info arrived.
                info.Id = ProjectorId;
            }
        }


        protected override ErrorId startProccess()
        {
            // An empty target id selects the overload without one. AsyncAddProjector always takes
            // this path; AsyncChangeProjector passes its target id.
            if (Guid.Empty == _target_id)
            {
                return AdvanceWarningInterface.Instance.TestConnection(_ip_addr, _user, _password, _pjlink_password, out _projInfo);
            }
            else
            {
                return AdvanceWarningInterface.Instance.TestConnection(_ip_addr, _user, _password, _pjlink_password, _target_id, out _projInfo);
            }
        }

        protected override void addEventHandler()
        {
            AdvanceWarningInterface.Instance.TestConnectionFinished += new TestConnectionFinishedEventHandler(AwsIf_TestConnectionFinished);
        }

        protected override void removeEventHandler()
        {
            AdvanceWarningInterface.Instance.TestConnectionFinished -= new TestConnectionFinishedEventHandler(AwsIf_TestConnectionFinished);
        }


        private void AwsIf_TestConnectionFinished(object sender, TestConnectionFinishedEventArgs e)
        {
            _projInfo = e.Projector;
            this.completeExecute(e.Result);
        }
    }
}
