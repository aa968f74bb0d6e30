/*
 * Writes the application's messages to a Windows event log through one shared instance that the
 * static initializer builds once. The private constructor registers the event source with the log
 * if it is missing, opens the log and tries to raise its size limit. Any failure during that setup
 * leaves the log handle null. Every write method ends in WriteTrace, which prefixes the entry
 * assembly's file name and the thread id and name. WriteTrace drops any exception, so a failed
 * write never reaches the caller.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;

namespace BRIROREN.License
{
        public class EventLogger
        {
                #region メンバ変数宣言

                /// <summary>
                /// ソース名にアプリケーション名を使用する
                /// </summary>
                private const string EVENTLOG_SOURCENAME = "LicenseManager";

                /// <summary>
                /// ログ名もアプリケーション名を使用する
                /// </summary>
                private const string EVENTLOG_LOGNAME = "LicenseManager";

                /// <summary>
                /// イベントログの最大容量
                /// </summary>
                private const long EVENTLOG_MAX_KB = 102400;

                /// <summary>
                /// Handle to the log opened in the constructor. It stays null when registering or
                /// opening fails; WriteTrace then throws inside its own try and the catch drops the
                /// entry, so logging quietly does nothing.
                /// </summary>
                private EventLog _tracer;

                #endregion

                #region コンストラクタ

                private EventLogger()
                {
                        try
                        {
                                // Checking for and creating an event source can need
                                // administrative rights on Windows; without them these calls throw
                                // and the outer catch leaves _tracer null.
                                if (!EventLog.SourceExists(EVENTLOG_SOURCENAME))
                                {
                                        EventLog.CreateEventSource(EVENTLOG_SOURCENAME, EVENTLOG_LOGNAME);
                                }

                                _tracer = new EventLog(EVENTLOG_LOGNAME);

                                // イベント容量が小さかったら引き上げる
                                try
                                {
                                        // 102400 KB is 100 MB. A larger existing limit is kept,
                                        // and a failure to change the setting is ignored so the
                                        // opened log stays usable.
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

                #endregion

                #region パブリックメソッド

                public void WriteTrace(EventLogEntryType type, string message)
                {
                        try
                        {
                                String proc = Path.GetFileName(Assembly.GetEntryAssembly().Location);
                                // Example of the prefix: for an entry assembly App.exe on thread
                                // 12 with no name, the entry starts "App.exe [Thread Id:12 /
                                // Thread Name:]", then a blank line, then the message.
                                String thread = string.Format(" [Thread Id:{0} / Thread Name:{1}]\r\n\r\n", AppDomain.GetCurrentThreadId(), Thread.CurrentThread.Name);
                                message = proc + thread + message;
                                // Source is set before each write because WriteEntry on an
                                // EventLog instance needs a source name to attribute the entry to.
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

                /// <summary>
                /// Builds one text block from the message and the exception's type, message, source
                /// and stack trace. A null ex throws while building it, and the catch drops the
                /// entry.
                /// </summary>
                public void WriteErrorTrace(string message, Exception ex)
                {
                        try
                        {
                                String strException = message
                                        + "\nException:\n" + ex.GetType().ToString()
                                        + "\n\nError Message:\n" + ex.Message
                                        + "\n\nSource:\n" + ex.Source
                                        + "\n\nStack Trace:\n" + ex.StackTrace + "\n";

                                WriteTrace(EventLogEntryType.Error, strException);
                        }
                        catch
                        {
                        }
                }

        #endregion

                #region シングルトン実装
                /// <summary>
                /// The static property initializer runs the private constructor once, so every
                /// caller shares the same log handle and setup result.
                /// </summary>
                public static EventLogger Instance { get; } = new EventLogger();
                #endregion
        }
}
