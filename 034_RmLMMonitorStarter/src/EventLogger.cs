/*
 * Writes trace messages to a Windows event log through one shared instance, created when the class
 * is first used. Each entry is prefixed with the entry executable's file name and the current
 * thread's id and name. Every write path catches its own exceptions, so logging never throws into
 * callers.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;

namespace RmLMMonitorStarter
{
    public class EventLogger
	{
		const string EVENTLOG_SOURCENAME = "LicenseManager";
		const string EVENTLOG_LOGNAME = "LicenseManager";
		/// <summary>
		/// This value is compared with MaximumKilobytes, so the log is only ever enlarged to this
		/// size, never shrunk.
		/// </summary>
		const long EVENTLOG_MAX_KB = 102400;//100MB

        public static EventLogger Instance { get; } = new EventLogger();
        private EventLog _tracer;

		/// <summary>
		/// Creating a source needs administrative rights. Any failure but a failed resize leaves
		/// _tracer null, and every later write then fails inside WriteTrace's catch, so logging is
		/// silently off.
		/// </summary>
		private EventLogger()
		{
			try
			{
				if (!EventLog.SourceExists(EVENTLOG_SOURCENAME))
				{
					EventLog.CreateEventSource(EVENTLOG_SOURCENAME, EVENTLOG_LOGNAME);
				}

				_tracer = new System.Diagnostics.EventLog(EVENTLOG_LOGNAME);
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
				_tracer = null;
			}
		}

		public void WriteTrace(EventLogEntryType type, string message)
		{
			try
			{
				// For example, from RmLMMonitorStarter.exe on unnamed thread 12, the entry starts
				// with "RmLMMonitorStarter.exe [Thread Id:12 / Thread Name:]" followed by two line
				// breaks, then the message.
				string exeName = Path.GetFileName(Assembly.GetEntryAssembly().Location);
				string threadInfo = string.Format(" [Thread Id:{0} / Thread Name:{1}]\r\n\r\n", AppDomain.GetCurrentThreadId(), Thread.CurrentThread.Name);
				message = exeName + threadInfo + message;

                // WriteEntry needs a source, so it is assigned on every write to the one
                // registered in the constructor.
                _tracer.Source = EVENTLOG_SOURCENAME;
				_tracer.WriteEntry(message, type);
			}
			catch { }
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
		/// Builds one message with the exception's type, message, source and stack trace, each
		/// under its own heading. The outer try covers the case where building the message throws.
		/// </summary>
		public void WriteErrorTrace(string message, Exception ex)
		{
			try
			{
				string msg = message
					+ "\nException:\n" + ex.GetType().ToString()
					+ "\n\nError Message:\n" + ex.Message
					+ "\n\nSource:\n" + ex.Source
					+ "\n\nStack Trace:\n" + ex.StackTrace
					+ "\n";

				WriteTrace(EventLogEntryType.Error, msg);
			}
			catch { }
		}
	}
}
