/*
 * Writes diagnostic messages to a Windows event log through one shared instance, built when the
 * static Instance property is initialized. The private constructor registers the event source if
 * it is absent, opens the log and tries to raise its size limit; if setup throws, the logger is
 * left without a log handle. Every public write method ends in WriteTrace, which prefixes the
 * entry assembly's file name and the calling thread's id and name, then writes the entry and
 * swallows any exception, so logging failures do not reach callers.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;

namespace RmLMMonitor
{
	public class EventLogger
	{
		#region Constants
		private const string EVENTLOG_SOURCENAME = "LicenseManager";
		private const string EVENTLOG_LOGNAME = "LicenseManager";
		private const long EVENTLOG_MAX_KB = 102400;  // 102400[kb] -> 100[Mb]
		#endregion

		#region Member variables
		private EventLog _tracer;
		#endregion


		#region Constructor
		private EventLogger()
		{
			try {
				// If creating the source or opening the log throws, _tracer stays null. Later
				// writes then fail inside WriteTrace's catch and nothing is logged.
				if (!EventLog.SourceExists(EVENTLOG_SOURCENAME)) {
					EventLog.CreateEventSource(EVENTLOG_SOURCENAME, EVENTLOG_LOGNAME);
				}

				this._tracer = new EventLog(EVENTLOG_LOGNAME);
				try {
					// Only ever raises the limit: a log already set larger than 100 MB keeps its
					// own size.
					if (this._tracer.MaximumKilobytes < EVENTLOG_MAX_KB) {
						this._tracer.MaximumKilobytes = EVENTLOG_MAX_KB;
					}
				} catch(Exception) {
				}
			} catch(Exception) {
				this._tracer = null;
			}
		}
		#endregion

		#region Trace methods
		public void WriteTrace(EventLogEntryType type, string message)
		{
			try {
				string moduleName = Path.GetFileName(Assembly.GetEntryAssembly().Location);
				string threadInfo = string.Format(" [Thread Id:{0} / Thread Name:{1}]\r\n\r\n", AppDomain.GetCurrentThreadId(), Thread.CurrentThread.Name);
				message = moduleName + threadInfo + message;

				// The log was opened by name only, so a source must be set before WriteEntry can
				// write to it.
				this._tracer.Source = EVENTLOG_SOURCENAME;
				this._tracer.WriteEntry(message, type);
			} catch(Exception) {
			}
		}
		#endregion

		#region Public method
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

		public void WriteErrorTrace(string message, Exception ex)
		{
			try {
				// For example, message "Save failed" with an IOException gives "Save failed", then
				// blocks headed Exception, Error Message, Source and Stack Trace, each followed by
				// that exception's value.
				string exInfo = string.Format("{0}\nException:\n{1}\n\nError Message:\n{2}\n\nSource:\n{3}\n\nStack Trace:\n{4}\n",
					message, ex.GetType().ToString(), ex.Message, ex.Source, ex.StackTrace);

				this.WriteTrace(EventLogEntryType.Error, exInfo);
			} catch(Exception) {
			}
		}
		#endregion

		public static EventLogger Instance { get; } = new EventLogger();
	}
}
