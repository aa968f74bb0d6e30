using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;

namespace RalraRa {
    /// <summary>
    /// Singleton writer to a custom event log. If opening the log fails, _tracer stays null and
    /// every write becomes a silent no-op, because WriteTrace swallows the resulting exception.
    /// </summary>
    public class EventLogger {
        private const string EVENTLOG_SOURCENAME = "TALTERELDatabase";
        private const string EVENTLOG_LOGNAME = "TALTERELDatabase";
        /// <summary>
        /// 100 * 1024 = 102400 KB, i.e. 100 MB.
        /// </summary>
        private const long EVENTLOG_MAX_KB = 100 * 1024;

        // イベントログの書き込み先
        private EventLog _tracer;

        #region シングルトン
        // 唯一のインスタンス
        public static EventLogger Instance { get; } = new EventLogger();

        private EventLogger() {
            try {
                // イベントソースをCreate
                if (!EventLog.SourceExists(EVENTLOG_SOURCENAME)) {
                    EventLog.CreateEventSource(EVENTLOG_SOURCENAME, EVENTLOG_LOGNAME);
                }

                _tracer = new EventLog(EVENTLOG_LOGNAME);

                // ログのファイルサイズを合わせる
                try {
                    if (_tracer.MaximumKilobytes < EVENTLOG_MAX_KB) {
                        _tracer.MaximumKilobytes = EVENTLOG_MAX_KB;
                    }
                } catch {
                }
            } catch {
                this._tracer = null;
            }
        }
        #endregion

        /// <summary>
        /// イベントログ書き込み
        /// </summary>
        /// <param name="type"></param>
        /// <param name="message"></param>
        public void WriteTrace(EventLogEntryType type, string message) {
            try {
                string fileName = Path.GetFileName(Assembly.GetEntryAssembly().Location);
                // Example prefix: "RalraRa.exe [Thread Id:1234 / Thread Name:]" followed by a
                // blank line. The name is empty for unnamed threads.
                message = fileName + string.Format(" [Thread Id:{0} / Thread Name:{1}]\r\n\r\n", AppDomain.GetCurrentThreadId(), Thread.CurrentThread.Name) + message;
                // WriteEntry requires Source to be set on the instance.
                _tracer.Source = EVENTLOG_SOURCENAME;
                _tracer.WriteEntry(message, type);
            } catch {
            }
        }

        /// <summary>
        /// イベントログ(情報)書き込み
        /// </summary>
        /// <param name="message"></param>
        public void WriteInfoTrace(string message) {
            WriteTrace(EventLogEntryType.Information, message);
        }

        /// <summary>
        /// イベントログ(警告)書き込み
        /// </summary>
        /// <param name="message"></param>
        public void WriteWarningTrace(string message) {
            WriteTrace(EventLogEntryType.Warning, message);
        }

        /// <summary>
        /// イベントログ(エラー)書き込み
        /// </summary>
        /// <param name="message"></param>
        public void WriteErrorTrace(string message) {
            WriteTrace(EventLogEntryType.Error, message);
        }

        /// <summary>
        /// イベントログ(エラー)書き込み
        /// </summary>
        /// <param name="message"></param>
        /// <param name="ex">Exceptionオブジェクト</param>
        public void WriteErrorTrace(string message, Exception ex) {
            // A null ex throws here and is swallowed, so nothing is written.
            try {
                string exMessage = message +
                    "\nException:\n" + ex.GetType().ToString() +
                    "\n\nError Message:\n" + ex.Message +
                    "\n\nSource:\n" + ex.Source +
                    "\n\nStack Trace:\n" + ex.StackTrace + "\n";
                WriteTrace(EventLogEntryType.Error, exMessage);
            } catch {
            }
        }
    }
}
