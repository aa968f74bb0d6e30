/*
 * Every 10 seconds, checks that both the W3SVC and IISADMIN services are running. If either is
 * not, it reapplies the IIS setup for a fixed site folder. Errors are logged and swallowed so the
 * next tick retries.
 */
using System;

namespace TALTEREL.Controller
{
    /// <summary>
    /// IISچؤ‹N“ٌ‚جخ¯_دپ[باُ”r
    /// </summary>
    internal class IisMonitor : SingleThreadTimerWorkerBase
    {
        /// <summary>
        /// د¦‚’عdussععtso—لڈً
        /// </summary>
        private const int DEFAULT_INTERVAL = 10000;

        public IisMonitor()
            : base(DEFAULT_INTERVAL)
        {
        }

        protected override void Execute()
        {
            try
            {
                // Both services must be running; either one failing triggers the setup.
                if ((!IisConfigure.IisSetter.IsServiceRunning("W3SVC")) || (!IisConfigure.IisSetter.IsServiceRunning("IISADMIN")))
                {
                    IisConfigure.IisSetter.Setting(@"C:\inetpub\wwwroot\EWS");
                }
            }
            catch (Exception exc)
            {
                Logger.Instance.WriteTrace("Failed to IIS Enable.", exc);
            }
        }
    }
}
