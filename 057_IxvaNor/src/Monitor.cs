/*
 * Polls the MeldaNo service once per second and raises RmServiceStopped after it has been seen not
 * running on ten consecutive polls. A running status resets the count, and a status query that
 * throws counts as a miss. The count is not reset after the event, so the warning and the event
 * repeat on every further failed poll.
 */
using System;
using System.ServiceProcess;
using System.Text;

namespace IxvaNor
{
    public class Monitor : SingleThreadTimerWorkerBase
    {
        private const int    SERVICE_MONITOR_INTERVAL = 1000;
        private const int    SERVICE_STOPPPED_COUNT    = 10;
        private const string SERVICE_NAME 		       = "MeldaNo";

        public delegate void ServiceStoppedEventHandler(object sender, EventArgs e);
        public event ServiceStoppedEventHandler RmServiceStopped;

        private int _numServiceStopDetection = 0;

        public Monitor() : base(SERVICE_MONITOR_INTERVAL)
        {
        }

        protected override void Execute()
        {
            if (true == IsAliveService())
            {
                _numServiceStopDetection = 0;
                return;
            }
            _numServiceStopDetection++;

            // Example: misses on polls 1 to 9 do nothing. The tenth, about ten seconds in, logs
            // and raises the event, and so does the eleventh if the service is still down.
            if (true == (SERVICE_STOPPPED_COUNT <= _numServiceStopDetection))
            {
                StringBuilder sbMsg = new StringBuilder();
                sbMsg.AppendFormat($"MeldaNo is not alive: {_numServiceStopDetection}/{SERVICE_STOPPPED_COUNT}");
                sbMsg.AppendLine();
                sbMsg.AppendLine($"MeldaNo stop event occurs.");
                EventLogger.Instance.WriteWarningTrace(sbMsg.ToString());

                OnServiceStopped(new EventArgs());
            }
        }

        private bool IsAliveService()
        {
            try
            {
                using (var serviceController = new ServiceController(SERVICE_NAME))
                {
                    // Only Running counts as alive; pending and paused states are misses.
                    return (ServiceControllerStatus.Running == serviceController.Status) ? true : false;
                }
            }
            catch (Exception ex)
            {
                EventLogger.Instance.WriteErrorTrace($"Failed to check status of {SERVICE_NAME}.", ex);
                return false;
            }
        }

        protected void OnServiceStopped(EventArgs e)
        {
            RmServiceStopped?.Invoke(this, e);
        }
    }
}
