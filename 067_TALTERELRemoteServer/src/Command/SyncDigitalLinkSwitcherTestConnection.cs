/*
 * Starts a connection test for a device with the given switcher settings and waits for the test
 * finished event. That event carries both the result and the switcher info after the test. The
 * handler stores the info for AfterDigitalLinkSwitcher and passes the event result to
 * completeExecute, so a failed test fails the command.
 */
using System;
using TALTEREL.RemoteInterface.Data;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.RemoteServer.Command
{
    public class SyncDigitalLinkSwitcherTestConnection : SyncCommand
    {
        protected Guid _deviceId;
        protected DigitalLinkSwitcherInfo _beforeDigitalLink;
        protected DigitalLinkSwitcherInfo _afterDigitalLink;

        public DigitalLinkSwitcherInfo AfterDigitalLinkSwitcher
        {
            get { return _afterDigitalLink; }
        }

        public SyncDigitalLinkSwitcherTestConnection(Guid deviceId, DigitalLinkSwitcherInfo digitalLink)
        {
            _deviceId = deviceId;
            _beforeDigitalLink = digitalLink;
            // Stays null until the finished event arrives, so after a timeout or a failed start
            // AfterDigitalLinkSwitcher is null.
            _afterDigitalLink = null;
        }

        protected override ErrorId startProccess()
        {
            return AdvanceWarningInterface.Instance.DigitalLinkSwitcherTestConnection(_deviceId, _beforeDigitalLink);
        }

        protected override void addEventHandler()
        {
            AdvanceWarningInterface.Instance.DigitalLinkSwitcherTestConnectionFinished += new DigitalLinkSwitcherTestConnectionFinishedEventHandler(Instance_DigitalLinkSwitcherTestConnectionFinished);
        }

        protected override void removeEventHandler()
        {
            AdvanceWarningInterface.Instance.DigitalLinkSwitcherTestConnectionFinished -= new DigitalLinkSwitcherTestConnectionFinishedEventHandler(Instance_DigitalLinkSwitcherTestConnectionFinished);
        }

        private void Instance_DigitalLinkSwitcherTestConnectionFinished(object sender, DigitalLinkSwitcherTestConnectionFinishedEventArgs e)
        {
            _afterDigitalLink = e.DigitalLinkSwitcher;
            completeExecute(e.Result);
        }
    }
}
