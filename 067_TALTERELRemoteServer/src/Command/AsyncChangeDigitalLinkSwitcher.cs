/*
 * Once the inherited switcher connection test succeeds, stores the switcher info that the test
 * returned for the device. It adds a new entry when isNew is true and otherwise changes the
 * existing one. The result of that call becomes the command's error.
 */
using TALTEREL.ProjectorInformation;
using Ionic.Zip;
using System;
using TALTEREL.RemoteInterface.Data;
using TALTEREL.RemoteServer.Command;

namespace TALTEREL.RemoteServer.Command
{
    public class AsyncChangeDigitalLinkSwitcher : AsyncDigitalLinkSwitcherTestConnection
    {
        private bool _isNew;

        public AsyncChangeDigitalLinkSwitcher(Guid deviceId, DigitalLinkSwitcherInfo digitalLink, bool isNew)
            : base(deviceId, digitalLink)
        {
            _isNew = isNew;
        }

        protected override ErrorId postProccess()
        {
            base.postProccess();

            if (_isNew)
            {
                return TALTEREL.AdvanceWarningInterface.Instance.AddDigitalLinkSwitcher(_deviceId, _afterDigitalLink);

            }

            return TALTEREL.AdvanceWarningInterface.Instance.ChangeDigitalLinkSwitcherInfo(_deviceId, this._afterDigitalLink);
        }
    }
}
