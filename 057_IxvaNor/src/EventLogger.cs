/*
 * Writes application trace entries to a dedicated Windows event log through one shared instance.
 * The private constructor registers the event source if it is missing, opens the log and tries to
 * enlarge it. If any of that fails, the log handle stays null and every later write is silently
 * dropped. All write methods go through WriteTrace, which prefixes the entry assembly's file name
 * and the current thread. No method lets an exception reach the caller.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;


namespace IxvaNor
{
    public class EventLogger
    {
        private const string EVENTLOG_SOURCENAME = "TALTERELDatabase";
        private const string EVENTLOG_LOGNAME = "TALTERELDatabase";
        /// <summary>
        /// Minimum log size in kilobytes: 1024 * 100 = 102400 KB, about 100 MB. A log already
        /// configured larger is left alone.
        /// </summary>
        private const long EVENTLOG_MAX_KB = 1024 * 100;
        private EventLog _tracer;

        public static EventLogger Instance { get; } = new EventLogger();

        private EventLogger()
        {
            try
            {
                if (!EventLog.SourceExists(EVENTLOG_SOURCENAME))
                {
                    EventLog.CreateEventSource(EVENTLOG_SOURCENAME, EVENTLOG_LOGNAME);
                }

                _tracer = new EventLog(EVENTLOG_LOGNAME);
                // Enlarging the log can fail on its own, and that failure is ignored so the log
                // stays usable at its current size.
                try
                {
                    if (_tracer.MaximumKilobytes < EVENTLOG_MAX_KB)
                    {
                        _tracer.MaximumKilobytes = EVENTLOG_MAX_KB;
                    }
                }
                catch
                {
                }
            }
            catch
            {
                // With no handle, WriteTrace throws on first use and its catch drops the entry.
                _tracer = null;
            }
        }

        public void WriteTrace(EventLogEntryType type, string message)
        {
            try
            {
                var name = Path.GetFileName(Assembly.GetEntryAssembly().Location);
                var thread = string.Format(" [Thread Id:{0} / Thread Name:{1}]\r\n\r\n", AppDomain.GetCurrentThreadId(), Thread.CurrentThread.Name);
                message = name + thread + message;
                // Source has to be set before WriteEntry, and it is set again on every write.
                _tracer.Source = EVENTLOG_SOURCENAME;
                _tracer.WriteEntry(message, type);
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

        public void WriteErrorTrace(string message)
        {
            WriteTrace(EventLogEntryType.Error, message);
        }

        public void WriteErrorTrace(string message, Exception ex)
        {
            try
            {
                // A null ex throws here, and the entry is lost rather than logged without
                // exception details.
                string errMsg = message
                         + "\nException:\n" + ex.GetType().ToString()
                         + "\n\nError Message:\n" + ex.Message
                         + "\n\nSource:\n" + ex.Source
                         + "\n\nStack Trace:\n" + ex.StackTrace + "\n";

                WriteTrace(EventLogEntryType.Error, errMsg);
            }
            catch
            {
            }
        }
    }
}
