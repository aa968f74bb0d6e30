/*
 * Watches the Windows service RmLMService on a recurring timer and raises RmServiceStopped once it
 * has been found not running on enough consecutive checks. Each Execute call reads the service
 * status; a running result resets the miss counter, and anything else, including a failed query,
 * increments it. From the fifth consecutive miss on, every further miss logs a warning and raises
 * the event again until the service is seen running.
 */
using System;
using System.ServiceProcess;
using System.Text;

namespace RmLMMonitor
{
    public class Monitor : SingleThreadTimerWorkerBase
    {
        /// <summary>
        /// 1000 * 60 = 60000, passed as the interval to the timer base class.
        /// </summary>
        private const int SERVICE_MONITOR_INTERVAL = 1000 * 60;
        private const int SERVICE_STOPPPED_COUNT = 5;
        private const string SERVICE_NAME = "RmLMService";

        private int _numServiceStopDetection;

        public Monitor() : base(SERVICE_MONITOR_INTERVAL)
        {
        }

        protected override void Execute()
        {
            if (this.IsAliveService()) {
                this._numServiceStopDetection = 0;
                return;
            }

            ++this._numServiceStopDetection;
            // Misses one to four only count; the fifth and every later miss log and raise, because
            // the counter is reset only by a running result.
            if (SERVICE_STOPPPED_COUNT <= this._numServiceStopDetection) {
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat(string.Format("RmLMService is not alive: {0}/{1}", this._numServiceStopDetection, 5), Array.Empty<object>());
                sb.AppendLine();
                sb.AppendLine("RmLMService stop event occurs.");
                EventLogger.Instance.WriteWarningTrace(sb.ToString());
                OnServiceStopped(new EventArgs());
            }
        }

        private bool IsAliveService()
        {
            try
            {
                using (ServiceController sc = new ServiceController(SERVICE_NAME)) {
                    // Any status other than Running, such as StartPending or Paused, counts as a
                    // miss.
                    return (ServiceControllerStatus.Running == sc.Status);
                }
            }
            catch (Exception ex)
            {
                EventLogger.Instance.WriteErrorTrace("Failed to check status of RmLMService.", ex);
                // A failed query counts as a miss, so an unreadable or missing service can also
                // trigger the event.
                return false;
            }
        }

        public delegate void ServiceStoppedEventHandler(object sender, EventArgs e);
        public event Monitor.ServiceStoppedEventHandler RmServiceStopped;

        protected void OnServiceStopped(EventArgs e)
        {
            RmServiceStopped?.Invoke(this, e);
        }
    }
}
