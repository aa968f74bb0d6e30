/*
 * Writes diagnostic entries to a dedicated Windows event log through one shared instance. The
 * private constructor creates the event source if needed and raises the log's size limit, leaving
 * the writer null if setup fails. Every write method funnels into WriteTrace, which prefixes the
 * process file name and thread and swallows any error, so logging never throws into callers and
 * silently does nothing when setup failed.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;

namespace VelraTroStarter
{
    public class EventLogger
    {
        private const string EVENTLOG_SOURCENAME = "PJAWRm";
        private const string EVENTLOG_LOGNAME = "PJAWRm";
        /// <summary>
        /// 102400 KB is 100 MB; the limit is only ever raised to this value, never lowered.
        /// </summary>
        private const long EVENTLOG_MAX_KB = 102400;

        private EventLog _tracer;

        /// <summary>
        /// The instance is built by the static initializer on first use of the class, so the event
        /// source setup happens once per process.
        /// </summary>
        public static EventLogger Instance { get; } = new EventLogger();

        private EventLogger()
        {
            try
            {
                if (!EventLog.SourceExists(EVENTLOG_SOURCENAME))
                {
                    // Creating a source usually needs administrative rights; without them this
                    // throws and the outer catch leaves _tracer null.
                    EventLog.CreateEventSource(EVENTLOG_SOURCENAME, EVENTLOG_LOGNAME);
                }

                _tracer = new EventLog(EVENTLOG_SOURCENAME);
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
                // With _tracer null, every later WriteTrace fails on _tracer and the catch
                // discards the entry.
                _tracer = null;
            }
        }

        public void WriteTrace(EventLogEntryType type, string message)
        {
            try
            {
                // Each entry starts with the exe file name and thread, e.g.
                // "VelraTroStarter.exe [Thread Id:1234 / Thread Name:]" and a blank
                // line; unnamed threads show an empty name.
                string processName = Path.GetFileName(Assembly.GetEntryAssembly().Location);
                // AppDomain.GetCurrentThreadId returns the operating system thread id, not the
                // managed thread id.
                string writeThreadLine = string.Format(" [Thread Id:{0} / Thread Name:{1}]\r\n\r\n",
                                                       AppDomain.GetCurrentThreadId(),
                                                       Thread.CurrentThread.Name);
                message = processName + writeThreadLine + message;

                // The source is set again before each write so entries are attributed to this
                // log's source.
                _tracer.Source = EVENTLOG_SOURCENAME;
                _tracer.WriteEntry(message, type);
            }
            catch { }
        }

        public void WriteInfoTrace(string message)
        {
            this.WriteTrace(EventLogEntryType.Information, message);
        }

        public void WriteWarningTrace(string message)
        {
            this.WriteTrace(EventLogEntryType.Warning, message);
        }

        public void WriteErrorTrace(string message)
        {
            this.WriteTrace(EventLogEntryType.Error, message);
        }

        /// <summary>
        /// エラー発生時に<paramref name="ex"/>のエラー情報も混ぜて指定の文言でログ出力します。
        /// </summary>
        /// <param name="message">出力したい文言</param>
        /// <param name="ex">発生したエラー</param>
        public void WriteErrorTrace(string message, Exception ex)
        {
            try
            {
                // A null ex makes this throw, and the catch drops the entry rather than writing
                // the message alone.
                string write_message = message
                    + "\nException:\n" + ex.GetType().ToString()
                    + "\n\nError Message:\n" + ex.Message
                    + "\n\nSource:\n" + ex.Source
                    + "\n\nStack Trace:\n" + ex.StackTrace
                    + "\n";
                this.WriteTrace(EventLogEntryType.Error, write_message);
            }
            catch { }
        }
    }
}
