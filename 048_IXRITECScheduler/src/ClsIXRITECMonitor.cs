using System;
using System.Diagnostics;

namespace IXRITECScheduler
{
    /// <summary>
    /// Monitoring of IXRITEC.
    /// </summary>
    internal class ClsIXRITECMonitor : TimerWorkerBase
    {
        //IXRITEC monitoring interval(In milliseconds)
        private const int IXRITEC_MONITOR_INTERVAL = 1000;
        
        //Flag to indicate whether to continue executing the worker.
        private bool _isRun;
        public bool IsRun { get { return _isRun; } }
        //Old state
        private bool _oldStatus;
        public bool OldStatus { get { return _oldStatus; } set { _oldStatus = value; } }

        //Events to notify that IXRITEC has stopped.
        public event EventHandler StoppedDetection = delegate { };

        public ClsIXRITECMonitor() : base(IXRITEC_MONITOR_INTERVAL)
        {
            EventLogger.Instance.WriteInfoTrace("Start monitoring IXRITEC.");
        }

        /// <summary>
        /// Runs on a timer thread-pool thread about once a second, so StoppedDetection handlers are
        /// also raised on that thread.
        /// </summary>
        protected override void Execute()
        {
            _isRun = CheckIXRITECRunning();
            // Only a change of state is acted on; the same state on later ticks does nothing.
            if (_isRun != _oldStatus)
            {
                EventLogger.Instance.WriteInfoTrace(String.Format("State transition detection : IXRITEC has {0}", _isRun ? "been executed." : "stopped."));
                // Only a running-to-stopped change raises the event. _oldStatus starts false, so
                // an IXRITEC that is already stopped when monitoring begins raises nothing.
                if((_isRun == false) && (_oldStatus == true))
                {
                    _oldStatus = _isRun;
                    OnStoppedDetection();
                }
                else
                {
                    _oldStatus = _isRun;
                }
            }


        }

        private void OnStoppedDetection()
        {
            StoppedDetection?.Invoke(this, System.EventArgs.Empty);
        }

        private bool CheckIXRITECRunning()
        {
            var result = false;
            Process[] arrProcess = Process.GetProcesses();
            foreach (Process p in arrProcess)
            {
                // ProcessName has no ".exe" extension, so the constant is compared without one.
                // Any one match makes the result true.
                if (p.ProcessName == AppCommon.IXRITEC_EXE_NAME)
                {
                    result = true;
                }
            }
            return result;
        }


    }
}
