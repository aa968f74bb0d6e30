/*
 * Tests the connection to a digital link switcher for one device. The given switcher info is
 * passed to the interface. The finished event supplies the updated info and the result that
 * completes the command, and subclasses read the updated info in postProccess.
 */
using TALTEREL.ProjectorInformation;
using System;

namespace TALTEREL.RemoteServer.Command
{
    public class AsyncDigitalLinkSwitcherTestConnection : AsyncCommand
    {
        public Guid DeviceId { get { return _deviceId; } }

        protected Guid _deviceId;
        /// <summary>
        /// Input sent to the test. _afterDigitalLink stays null until the finished event arrives.
        /// </summary>
        protected DigitalLinkSwitcherInfo _beforeDigitalLink;
        protected DigitalLinkSwitcherInfo _afterDigitalLink;

        public AsyncDigitalLinkSwitcherTestConnection(Guid deviceId, DigitalLinkSwitcherInfo digitalLink)
        {
            _deviceId = deviceId;
            _beforeDigitalLink = digitalLink;
            _afterDigitalLink = null;
        }


        public override void SetResultInfo(ref TALTEREL.RemoteInterface.Data.QueryStateInfo info)
        {
            base.SetResultInfo(ref info);
            if (Error == ErrorId.OK)
            {
                // The device id is reported only on success; otherwise info keeps what the base
                // set.
                info.Id = _deviceId;
            }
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

        /// <summary>
        /// Stores the switcher info from the event before completing, so a subclass's postProccess
        /// sees it.
        /// </summary>
        private void Instance_DigitalLinkSwitcherTestConnectionFinished(object sender, DigitalLinkSwitcherTestConnectionFinishedEventArgs e)
        {
            _afterDigitalLink = e.DigitalLinkSwitcher;
            this.completeExecute(e.Result);
        }
    }
}
