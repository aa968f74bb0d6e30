/*
 * Checks once a minute that the MeldaNo service is running and answering data requests, and raises
 * ServiceAbnormalDetected when it is not. Two independent counters feed the event: consecutive
 * failed health checks, and minutes without a heartbeat, which a registered HeartBeatReceiver
 * resets from its own thread. Both counters advance only on ticks where the service is running.
 * Each counter is reset to zero when it triggers the event.
 */
using TALTEREL.AppCommunicator;
using TALTERELDatabaseSender = TALTEREL.AppCommunicator.PJAWDatabaseSender;
using TALTEREL.RemoteInterface.Data;
using System;
using System.Threading;
using System.ServiceProcess;
using System.Windows.Forms;
using System.Timers;
using System.Xml.Serialization;

namespace IxvaNor
{
    public class Watchdog : SingleThreadTimerWorkerBase
    {
        #region [constant]
        private static readonly TimeSpan WatchdogInterval = TimeSpan.FromMinutes(1);
        /// <summary>
        /// Shared limit for both counters. With one-minute ticks, five means about five minutes.
        /// </summary>
        private static int AnomalyDetectionLimit = 5;
        private const string MeldaNo = "MeldaNo";
        private const string TALTERELService = "TALTERELService";
        #endregion

        #region [variable]
        private int _detectionCount = 0;
        private int _heartbeatMissCount = 0;
        #endregion

        public Watchdog() : base((int)WatchdogInterval.TotalMilliseconds)
        {
        }

        #region event
        public event EventHandler ServiceAbnormalDetected;
        protected override void Execute()
        {
            try
            {
                // A stopped service is left alone here. Neither counter changes, so this class
                // raises no restart event while the service is down.
                if (!IsAliveService())
                {
                    return;
                }

                if (CheckServiceHealth())
                {
                    if (_detectionCount > 0)
                    {
                        EventLogger.Instance.WriteInfoTrace($"Service '{MeldaNo}' recovered. Resetting anomaly counter.");
                    }
                    _detectionCount = 0;
                }
                else
                {
                    _detectionCount++;
                    EventLogger.Instance.WriteWarningTrace($"Service '{MeldaNo}' failed health check. Detection count: {_detectionCount}/{AnomalyDetectionLimit}");

                    // Example: failures on ticks 1 to 4 only log warnings. The fifth raises the
                    // event, and counting starts over from zero.
                    if (_detectionCount >= AnomalyDetectionLimit)
                    {
                        _detectionCount = 0;
                        EventLogger.Instance.WriteErrorTrace("The maximum number of times data could not be retrieved has been reached.\nRestarting the MeldaNo.");
                        ServiceAbnormalDetected?.Invoke(this, EventArgs.Empty);
                    }
                }

                // Counted on every running tick, whether the health check passed or not; only a
                // heartbeat clears it. Interlocked is used because the heartbeat handler resets
                // the same field from another thread.
                Interlocked.Increment(ref _heartbeatMissCount);
                if (_heartbeatMissCount >= AnomalyDetectionLimit)
                {
                    Interlocked.Exchange(ref _heartbeatMissCount, 0);
                    EventLogger.Instance.WriteErrorTrace("Heartbeat not received for too long. Triggering service restart.");
                    // This can fire on the same tick as the health-check event, so subscribers may
                    // see two events in one tick.
                    ServiceAbnormalDetected?.Invoke(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                EventLogger.Instance.WriteErrorTrace("An exception occurred during watchdog detection.", ex);
            }
        }
        #endregion

        #region public method

        public void RegisterHeartBeatSource(HeartBeatReceiver receiver)
        {
            // The handler is never removed, and registering the same receiver twice adds a second
            // identical handler.
            receiver.HeartBeatReceived += (s, e) =>
            {
                Interlocked.Exchange(ref _heartbeatMissCount, 0);
            };
        }

        private bool IsAliveService()
        {
            try
            {
                // 감시 대상 서비스 목록
                string[] serviceNames = { MeldaNo };

                // The first service found not running ends the check with false.
                foreach (var serviceName in serviceNames)
                {
                    using (var sc = new ServiceController())
                    {
                        sc.ServiceName = serviceName;
                        if (sc.Status != ServiceControllerStatus.Running)
                        {
                            EventLogger.Instance.WriteWarningTrace($"Service '{serviceName}' is not running.");
                            return false;
                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                // A service that cannot be queried, such as one that is not installed, makes
                // Status throw and is treated as not running.
                EventLogger.Instance.WriteErrorTrace($"Failed to check status of one or more services.", ex);
                return false;
            }
        }

        /// <summary>
        /// 서비스 정상 여부 확인
        /// </summary>
        private bool CheckServiceHealth()
        {
            try
            {
                // Both data requests must return non-null for the service to count as healthy. A
                // thrown exception is treated the same as a null result.
                TALTERELDatabaseSender.GetProjectorTree(out RemoteTreeNode remoteTreeNode);
                if (null == remoteTreeNode)
                {
                    EventLogger.Instance.WriteWarningTrace("GetProjectorTree is null for service 'MeldaNo'. Watchdog will trigger restart.");
                    return false;
                }

                TALTERELDatabaseSender.GetProjectorList(out var projectorList);
                if (null == projectorList)
                {
                    EventLogger.Instance.WriteWarningTrace("GetProjectorList is null for service 'MeldaNo'. Watchdog will trigger restart.");
                    return false;
                }

                return true;
            }
            catch(Exception ex)
            {
                EventLogger.Instance.WriteErrorTrace($"Failed to get data from MeldaNo.", ex);
                return false;
            }
        }
        #endregion
    }
}
