using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;

namespace IXRITECSchedulerMonitor
{
    /// <summary>
    /// イベントログへの出力クラス (IXRITECScheduler のログに書く)。
    /// Any failure is swallowed, so logging never throws into callers.
    /// </summary>
    public class EventLogger
    {
        private const string EVENTLOG_SOURCENAME = "IXRITECScheduler";
        private const string EVENTLOG_LOGNAME = "IXRITECScheduler";

        public static EventLogger Instance { get; } = new EventLogger();

        private EventLog _tracer;

        private EventLogger()
        {
            try
            {
                _tracer = new EventLog(EVENTLOG_LOGNAME);
            }
            catch
            {
                _tracer = null;
            }
        }

        public void WriteTrace(EventLogEntryType type, string message)
        {
            try
            {
                string strProcess = Path.GetFileName(Assembly.GetEntryAssembly().Location);
                string threadInfo = string.Format(" [Thread Id:{0} / Thread Name:{1}]\r\n\r\n", AppDomain.GetCurrentThreadId(), Thread.CurrentThread.Name);
                message = strProcess + threadInfo + message;

                if (_tracer != null)
                {
                    _tracer.Source = EVENTLOG_SOURCENAME;
                    _tracer.WriteEntry(message, type);
                }
            }
            catch
            {
            }
        }

        public void WriteInfoTrace(string message)
        {
            WriteTrace(EventLogEntryType.Information, message);
        }

        public void WriteWarningTrace(string message)
        {
            WriteTrace(EventLogEntryType.Warning, message);
        }

        public void WriteErrorTrace(string message, Exception ex)
        {
            try
            {
                WriteTrace(EventLogEntryType.Error, message
                    + "\nException:\n" + ex.GetType().ToString()
                    + "\n\nError Message:\n" + ex.Message
                    + "\n\nSource:\n" + ex.Source
                    + "\n\nStack Trace:\n" + ex.StackTrace
                    + "\n");
            }
            catch
            {
            }
        }
    }
}
