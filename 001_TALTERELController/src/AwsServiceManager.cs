/*
 * Wraps one AwsServiceMonitor in a process-wide singleton and passes the monitor's stop
 * notifications on to its own ServiceStopped subscribers. StartWorker attaches the relay handler
 * and then starts the monitor, while StopWorker detaches it and then stops the monitor. Dispose
 * disposes the monitor and clears the field.
 */
#region Using Directives

using System;

using TALTEREL.Resource;

#endregion

namespace TALTEREL.Controller
{
    public class AwsServiceManager : IDisposable
    {
        #region Events

        public event ServiceStoppedEventHandler ServiceStopped;

        protected void OnServiceStopped(object sender, EventArgs e)
        {
            // With no subscribers the event field is null, so calling it without this check would
            // throw.
            if (ServiceStopped != null)
            {
                ServiceStopped(sender, e);
            }
        }

        #endregion

        #region Class Variables

        /// <summary>
        /// Created when the class is first used, so the constructor's log line is written at that
        /// point.
        /// </summary>
        private static AwsServiceManager _instance = new AwsServiceManager();

        #endregion

        #region Properties

        // ½Ì±ÛÅÏ °´Ã¼¸¦ ¹ÝÈ¯
        public static AwsServiceManager Instance
        {
            get
            {
                return _instance;
            }
        }

        #endregion

        #region Private Functions

        private AwsServiceMonitor _awsServiceMonitor = new AwsServiceMonitor();

        // ±âº» »ý¼ºÀÚ
        private AwsServiceManager()
        {
            Logger.Instance.WriteInfoTrace("AwsServiceManager is starting.");
        }

        // Ã¢Á¶ÀÚ
        ~AwsServiceManager()
		{
			Dispose();
        }

        // °´Ã¼ ¼Ò¸ê ÄÚµå
        public void Dispose()
        {            
            Dispose(true);
            // After an explicit Dispose, this keeps the finalizer from running Dispose again.
            GC.SuppressFinalize(this);

            Logger.Instance.WriteInfoTrace("AwsServiceManager has disposed.");
        }

        // ¼¼ºÎÀûÀÎ °´Ã¼ ¼Ò¸ê ÄÚµå
        protected virtual void Dispose(bool disposing)
        {
            if( disposing )
            {
                // Checking for null and then clearing the field means a second Dispose call does
                // not touch the monitor again.
                if (_awsServiceMonitor != null)
                {
                    _awsServiceMonitor.Dispose();
                    _awsServiceMonitor = null;
                }
            }
        }
        #endregion

        #region Public Functions

       	///<summary>
		///AWS Service ½ÃÀÛ ½ÃÄÑÁØ´Ù.
		///</summary>
		public ErrorId StartWorker()
		{
            _awsServiceMonitor.ServiceStopped += new ServiceStoppedEventHandler(_serviceMonitor_ServiceStopped);
			_awsServiceMonitor.Start();

			return ErrorId.SUCCESS;
		}

		public ErrorId StopWorker()
		{
            // A new delegate still removes the handler added in StartWorker, because delegates
            // compare equal when target and method match.
            _awsServiceMonitor.ServiceStopped -= new ServiceStoppedEventHandler(_serviceMonitor_ServiceStopped);
			_awsServiceMonitor.Stop();

			return ErrorId.SUCCESS;
		}

		private void _serviceMonitor_ServiceStopped(object sender, EventArgs e)
        {
            OnServiceStopped(sender, e);
        }

        #endregion
    }
}
