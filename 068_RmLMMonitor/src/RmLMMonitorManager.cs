/*
 * Keeps RmLMService running through a single shared instance. That instance subscribes to the
 * Monitor's RmServiceStopped event and, whenever it fires, starts the service again and waits up
 * to 15 minutes for it to report Running. StartWorker attaches the handler and starts the monitor;
 * StopWorker detaches it and stops the monitor. Failures to restart or stop are written to the
 * event log instead of being thrown.
 */
using System;
using System.ServiceProcess;

namespace RmLMMonitor
{
    public class RmLMMonitorManager : IDisposable
    {
        private const string SERVICE_NAME = "RmLMService";

        /// <summary>
        /// Created once when the type initializes; the private constructor prevents any other
        /// instance.
        /// </summary>
        public static RmLMMonitorManager Instance { get; } = new RmLMMonitorManager();

        private RmLMMonitorManager()
        {
            EventLogger.Instance.WriteInfoTrace($"RmLMMonitorManager is starting.");
        }

        private Monitor _serviceMonitor = new Monitor();

        public void StartWorker()
        {
            // Attaching before Start means any RmServiceStopped raised once monitoring begins
            // reaches the handler.
            AddEventHandler();

            _serviceMonitor.Start();
        }

        public void StopWorker()
        {
            try
            {
                if (null != Instance)
                {
                    RemoveEventHandler();

                    _serviceMonitor.Stop();
                }
            }
            catch (Exception ex)
            {
                EventLogger.Instance.WriteErrorTrace($"Failed to stop monitor service.", ex);
            }
        }

        private void StartService()
        {
            using (var sc = new ServiceController(SERVICE_NAME))
            {
                sc.Start();
                // WaitForStatus throws a System.ServiceProcess.TimeoutException if Running is not
                // reached within 15 minutes; ServiceManager_ServiceStopped catches and logs it.
                sc.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromMinutes(15));
            }
        }

        private void ServiceManager_ServiceStopped(object sender, EventArgs e)
        {
            try
            {
                StartService();
            }
            catch (Exception ex)
            {
                EventLogger.Instance.WriteErrorTrace($"Can't start RmLMService.", ex);
            }
        }

        private void AddEventHandler()
        {
            _serviceMonitor.RmServiceStopped += ServiceManager_ServiceStopped;
        }

        private void RemoveEventHandler()
        {
            _serviceMonitor.RmServiceStopped -= ServiceManager_ServiceStopped;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);

            EventLogger.Instance.WriteInfoTrace($"LMMonitorManager has disposed.");
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing && _serviceMonitor != null)
            {
                _serviceMonitor.Dispose();
                _serviceMonitor = null;
            }
        }

        ~RmLMMonitorManager()
        {
            Dispose();
        }
    }
}
