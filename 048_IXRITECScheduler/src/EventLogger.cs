using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;

namespace IXRITECScheduler
{
    /// <summary>
    /// Tracer wrapper that writes to the event log.
    /// Uses the singleton pattern because it writes to the log in different places in multiple threads.
    /// </summary>
    public class EventLogger
    {
        //Constant
        private const string EVENTLOG_SOURCENAME = "IXRITECScheduler";
        /// <summary>
        /// The log name and the source name are the same string.
        /// </summary>
        private const string EVENTLOG_LOGNAME = "IXRITECScheduler";
        private const long EVENTLOG_MAX_KB = 102400;

        //Singleton instance
        public static EventLogger Instance { get; } = new EventLogger();

        // It makes no sense to access globally, so it is private.
        private EventLog _tracer;

        /// <summary>
        /// If opening the log fails, _tracer stays null and every later write does nothing instead
        /// of throwing. A failed resize, for example for lack of rights, keeps the tracer.
        /// </summary>
        private EventLogger()
        {
            try
            {
                _tracer = new EventLog(EVENTLOG_LOGNAME);
                //Change the maximum event log size.
                try
                {
                    if (_tracer.MaximumKilobytes < EVENTLOG_MAX_KB)
                    {
                        // The limit is only raised, never lowered, so a limit already above 102400 KB
                        // (100 MB) is left as it is.
                        _tracer.MaximumKilobytes = EVENTLOG_MAX_KB;
                    }
                }
                catch
                {
                }
            }
            catch
            {
                //Disable Tracer when failing to create it as LogTracer
                _tracer = null;
            }


        }

        /// <summary>
        /// Each entry starts with the entry assembly's file name and the thread id and name, then a
        /// blank line. Every failure is swallowed, so logging never throws into callers.
        /// </summary>
        public void WriteTrace(EventLogEntryType type, string message)
        {
            try
            {
                //Add file name at the beginning of log.
                string strProcess = Path.GetFileName(Assembly.GetEntryAssembly().Location);
                //Add thread information at the beginning of log.
                string threadInfo = string.Format(" [Thread Id:{0} / Thread Name:{1}]\r\n\r\n", AppDomain.GetCurrentThreadId(), Thread.CurrentThread.Name);
                //Output one string with two additions.
                message = strProcess + threadInfo + message;

                if (_tracer != null)
                {
                    // The source is set on every write because the log was opened by name only.
                    _tracer.Source = EVENTLOG_SOURCENAME;
                    _tracer.WriteEntry(message, type);
                }
            }
            catch
            {
                //No process even if the log write attempt fails.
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

        public void WriteErrorTrace(string message)
        {
            WriteTrace(EventLogEntryType.Error, message);
        }

        /// <summary>
        /// A null ex throws inside the try, so nothing is written.
        /// </summary>
        public void WriteErrorTrace(string message, Exception ex)
        {
            try
            {
                string exceptionMessage = message
                    + "\nException:\n" + ex.GetType().ToString()
                    + "\n\nError Message:\n" + ex.Message
                    + "\n\nSource:\n" + ex.Source
                    + "\n\nStack Trace:\n" + ex.StackTrace
                    + "\n";
                WriteTrace(EventLogEntryType.Error, exceptionMessage);
            }
            catch
            {
                //No process even if the log write attempt fails.
            }
        }
    }
}
