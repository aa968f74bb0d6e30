/*
 * Sends a batch of device control requests and waits for their results. startProccess converts
 * each request, submits the batch and receives a request id. The completion handler gathers the
 * results carrying that id and completes the command with OK.
 */
using TALTEREL.RemoteInterface.Data;
using System;
using System.Collections.Generic;


namespace TALTEREL.RemoteServer.Command
{
    public class AsyncDeviceControl : AsyncCommand
    {
        private List<ControlRequest> _requests;
        /// <summary>
        /// Returns a new empty list when none were given, so callers never get null.
        /// </summary>
        public List<ControlRequest> Requests
        {
            get
            {
                if (_requests != null) { return _requests; }
                return new List<ControlRequest>();
            }
        }
        public List<ControlResponse> Results
        {
            get
            {
                if (_results != null) { return _results; }
                return new List<ControlResponse>();
            }
        }

        /// <summary>
        /// Set by RequestDeviceControl. The completion handler compares against it to find this
        /// command's results.
        /// </summary>
        private Guid _requestId = Guid.Empty;
        private List<ControlResponse> _results = new List<ControlResponse>();

        public AsyncDeviceControl(List<ControlRequest> requests)
        {
            _requests = requests;
        }


        protected override ErrorId startProccess()
        {
            if (_requests != null)
            {
                List<TALTEREL.Control.ControlRequestData> requests = new List<TALTEREL.Control.ControlRequestData>();
                foreach (ControlRequest request in Requests)
                {
                    requests.Add(request.GetControlRequestData());
                }

                return AdvanceWarningInterface.Instance.RequestDeviceControl(requests, out _requestId);
            }
            // A null request list never reaches the interface. Execute then terminates the command
            // at once with this error.
            return ErrorId.NG_BadParameter;
        }

        protected override void addEventHandler()
        {
            AdvanceWarningInterface.Instance.DeviceControlCompleted += new DeviceControlCompletedEventHandler(awsIf_DeviceControlCompleted);
        }

        protected override void removeEventHandler()
        {
            AdvanceWarningInterface.Instance.DeviceControlCompleted -= new DeviceControlCompletedEventHandler(awsIf_DeviceControlCompleted);
        }


        private void awsIf_DeviceControlCompleted(object sender, DeviceControlCompletedEventArgs e)
        {
            AdvanceWarningInterface awsIf = sender as AdvanceWarningInterface;
            if (awsIf == null) { return; }

            // The completion event is raised on the shared interface instance for every request.
            // Results carrying another id belong to another command and are ignored. A null result
            // is ignored too, and the command keeps waiting.
            if (null == e.Result || e.Result.RequestId != _requestId) { return; }
            foreach (Control.ControlProcessResult processResult in e.Result.ResultList)
            {
                _results.Add(new ControlResponse(processResult));
            }
            // Completes with OK whatever the individual results say. Callers read those results
            // from Results.
            this.completeExecute(ErrorId.OK);
        }
    }
}
