using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;

namespace RennoTo.Loggers
{
    /// <summary>
    /// イベントログ出力クラス（プロセス内シングルトン）。
    /// 生成に失敗した場合は以後の出力を握りつぶす。
    /// </summary>
    public class EventLogger
    {
        //イベントログ登録文字列
        private const string EVENTLOG_SOURCENAME = "PJAWRm";

        //イベントログ出力先
        private const string EVENTLOG_LOGNAME = "PJAWRm";

        /// <summary>
        /// イベントログ格納先の最大容量（ＫＢ単位）
        /// </summary>
        private const long EVENTLOG_MAX_KB = 102400;

        private EventLog _tracer = null;

        /// <summary>
        /// シングルトンオブジェクト
        /// </summary>
        public static EventLogger Instance { get; } = new EventLogger();

        private EventLogger()
        {
            try
            {
                if (EventLog.SourceExists(EVENTLOG_SOURCENAME) == false)
                {
                    EventLog.CreateEventSource(EVENTLOG_SOURCENAME, EVENTLOG_LOGNAME);
                }

                _tracer = new EventLog(EVENTLOG_LOGNAME);

                if (_tracer.MaximumKilobytes < EVENTLOG_MAX_KB)
                {
                    _tracer.MaximumKilobytes = EVENTLOG_MAX_KB;
                }
            }
            catch
            {
                _tracer = null;
            }
        }

        /// <summary>
        /// ログを出力する
        /// </summary>
        public void WriteTrace(EventLogEntryType type, string message)
        {
            try
            {
                string moduleName = Path.GetFileName(Assembly.GetEntryAssembly().Location);
                string processInfo = string.Format(" [Thread Id:{0} / Thread Name:{1}]" + "\r\n\r\n", AppDomain.GetCurrentThreadId(), Thread.CurrentThread.Name);
                message = moduleName + processInfo + message;

                _tracer.Source = EVENTLOG_SOURCENAME;
                _tracer.WriteEntry(message, type);
            }
            catch
            {
            }
        }

        /// <summary>
        /// ログを情報として出力する
        /// </summary>
        public void WriteInfoTrace(string message)
        {
            WriteTrace(EventLogEntryType.Information, message);
        }

        /// <summary>
        /// ログを警告として出力する
        /// </summary>
        public void WriteWarningTrace(string message)
        {
            WriteTrace(EventLogEntryType.Warning, message);
        }

        /// <summary>
        /// ログをエラーとして出力する
        /// </summary>
        public void WriteErrorTrace(string message)
        {
            WriteTrace(EventLogEntryType.Error, message);
        }

        /// <summary>
        /// ログをエラーとして出力する（例外情報付き）
        /// </summary>
        public void WriteErrorTrace(string message, Exception ex)
        {
            try
            {
                message = message + "\n" +
                          "Exception:" + "\n" + ex.GetType().ToString() + "\n\n" +
                          "Error Message:" + "\n" + ex.Message + "\n\n" +
                          "Source:" + "\n" + ex.Source + "\n\n" +
                          "Stack Trace:" + "\n" + ex.StackTrace + "\n";

                WriteTrace(EventLogEntryType.Error, message);
            }
            catch
            {
            }
        }
    }
}
