/*
 * Writes operation logs to a dedicated Windows event log through one shared instance. The private
 * constructor registers the event source when absent, opens the log and raises its size limit; if
 * any of that throws, the log object stays null. Each write prefixes the entry assembly's file
 * name and the current thread, and exceptions during writing, including those from a null log
 * object, are swallowed so logging does not disturb callers.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;

namespace RmLMService.Loggers
{
    /// <summary>
    /// オペレーションログの出力クラス
    /// </summary>
    public class EventLogger
    {
        private EventLogger()
        {
            try
            {
                // EventLogソースの存在確認、登録
                if (!EventLog.SourceExists(EVENTLOG_SOURCENAME))
                {
                    EventLog.CreateEventSource(EVENTLOG_SOURCENAME, EVENTLOG_LOGNAME);
                }

                // EventLogオブジェクトの作成
                _tracer = new EventLog(EVENTLOG_LOGNAME);

                // ログサイズの最大値を設定
                if (_tracer.MaximumKilobytes < EVENTLOG_MAX_KB)
                {
                    // The limit is only raised to 100 MB and left alone when already larger.
                    _tracer.MaximumKilobytes = EVENTLOG_MAX_KB;
                }
            }
#pragma warning disable CS0168 // 変数が宣言されましたが、使用されていません。
            catch (Exception ex)
#pragma warning restore CS0168 // 変数が宣言されましたが、使用されていません。
            {
                // With a null log object every later write throws inside WriteTrace and is
                // swallowed there, so nothing is logged.
                _tracer = null;
            }
        }

        const string EVENTLOG_SOURCENAME = "LicenseManager";
        const string EVENTLOG_LOGNAME = "LicenseManager";
        const long EVENTLOG_MAX_KB = 102400; // 102400KB = 100MB

        EventLog _tracer;

        public static EventLogger Instance { get; } = new EventLogger();

        public void WriteTrace(EventLogEntryType type, string message)
        {
            try
            {
                // メッセージの生成
                string trace = Path.GetFileName(Assembly.GetEntryAssembly().Location);
                // Example: "<exe name> [Thread Id:1234 / Thread Name:]" then a blank line, then
                // the message; an unnamed thread leaves the name empty.
                string thread = String.Format(" [Thread Id:{0} / Thread Name:{1}]\r\n\r\n",
                    AppDomain.GetCurrentThreadId(), Thread.CurrentThread.Name);
                message = trace + thread + message;

                // Source is set on every write so entries appear under the registered
                // LicenseManager source.
                _tracer.Source = EVENTLOG_SOURCENAME;
                _tracer.WriteEntry(message, type);
            }
#pragma warning disable CS0168 // 変数が宣言されましたが、使用されていません。
            catch (Exception ex)
#pragma warning restore CS0168 // 変数が宣言されましたが、使用されていません。
            {
            }
        }

        // 情報
        public void WriteInfoTrace(string message)
        {
            WriteTrace(EventLogEntryType.Information, message);
        }

        // 警告
        public void WriteWarningTrace(string message)
        {
            WriteTrace(EventLogEntryType.Warning, message);
        }

        // エラー
        public void WriteErrorTrace(string message)
        {
            WriteTrace(EventLogEntryType.Error, message);
        }

        // エラー（例外込み）
        public void WriteErrorTrace(string message, Exception ex)
        {
            try
            {
                // A null ex throws here and is caught, so nothing is logged in that case.
                string errMessage = message + "\n" +
                                    "Exception:\n" + ex.GetType().ToString() + "\n\n" +
                                    "Error Message:\n" + ex.Message + "\n\n" +
                                    "Source:\n" + ex.Source + "\n\n" +
                                    "Stack Trace:\n" + ex.StackTrace + "\n";

                WriteTrace(EventLogEntryType.Error, errMessage);
            }
#pragma warning disable CS0168 // 変数が宣言されましたが、使用されていません。
            catch (Exception ex2)
#pragma warning restore CS0168 // 変数が宣言されましたが、使用されていません。
            {
            }
        }
    }
}
