/*
 * Writes messages to one Windows event log through a single shared instance. The constructor
 * registers the event source when it is missing, opens the log and raises the log's size limit.
 * Every public write method ends in WriteTrace, which puts the entry assembly's file name and the
 * calling thread's id and name in front of the message. Errors during setup and during writing are
 * caught, so logging never throws to its callers.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;

namespace VelraTro
{
    public class EventLogger
    {
        //イベントログ登録文字列
        private const string EVENTLOG_SOURCENAME = "PJAWRm";

        //イベントログ出力先
        private const string EVENTLOG_LOGNAME = "PJAWRm";


        /// <summary>
        /// イベントログ格納先の最大容量（ＫＢ単位）
        /// </summary>
        private const Int64 EVENTLOG_MAX_KB = 102400;

        /// <summary>
        /// トレース用オブジェクト
        /// </summary>
        private EventLog _tracer = null;

        /// <summary>
        /// シングルトンオブジェクト
        /// </summary>
        public static EventLogger Instance { get; } = new EventLogger();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private EventLogger()
        {
            //イベントソースが存在しない場合は追加する
            try
            {
                // If this check or the registration throws, the outer catch leaves _tracer null.
                if (EventLog.SourceExists(EVENTLOG_SOURCENAME) == false)
                {
                    EventLog.CreateEventSource(EVENTLOG_SOURCENAME, EVENTLOG_LOGNAME);
                }

                //イベントログ出力オブジェクトを作成する
                _tracer = new EventLog(EVENTLOG_LOGNAME);

                //ログの最大サイズを更新する
                try
                {
                    // The limit is only ever raised, never lowered: 102400 KB is 100 MB. The inner
                    // try keeps a failed resize from discarding a tracer that was already opened.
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
                // With a null tracer, every later WriteEntry call throws inside WriteTrace's try
                // and is swallowed, so no entries are written.
                _tracer = null;
            }
        }

        /// <summary>
        /// ログを出力する
        /// </summary>
        /// <param name="type">出力するログの種類</param>
        /// <param name="message">ログのメッセージ本文</param>
        public void WriteTrace(EventLogEntryType type, string message)
        {
            try
            {
                //出力元プロセスの情報を追加する
                string ModuleName = Path.GetFileName(Assembly.GetEntryAssembly().Location);
                // Example result: "VelraTro.exe [Thread Id:1234 / Thread Name:]" followed by a
                // blank line and then the message. An unnamed thread gives an empty name.
                string ProcessInfo = string.Format(" [Thread Id:{0} / Thread Name:{1}]" + "\r\n\r\n", AppDomain.GetCurrentThreadId(), Thread.CurrentThread.Name);
                message = ModuleName + ProcessInfo + message;

                // The source is set before each write so that the entry appears under the
                // registered source name.
                _tracer.Source = EVENTLOG_SOURCENAME; ;

                //指定された内容でログ出力する
                _tracer.WriteEntry(message, type);
            }
            catch
            {
            }
        }

        /// <summary>
        /// ログを情報として出力する
        /// </summary>
        /// <param name="message">ログのメッセージ本文</param>
        public void WriteInfoTrace(string message)
        {
            // The three level helpers differ only in the entry type they pass on.
            WriteTrace(EventLogEntryType.Information, message);
        }

        /// <summary>
        /// ログを警告として出力する
        /// </summary>
        /// <param name="message">ログのメッセージ本文</param>
        public void WriteWarningTrace(string message)
        {
            WriteTrace(EventLogEntryType.Warning, message);
        }

        /// <summary>
        /// ログをエラーとして出力する
        /// </summary>
        /// <param name="message">ログのメッセージ本文</param>
        public void WriteErrorTrace(string message)
        {
            WriteTrace(EventLogEntryType.Error, message);
        }

        /// <summary>
        /// ログをエラーとして出力する
        /// </summary>
        /// <param name="message">ログのメッセージ本文</param>
        /// <param name="ex">ログの付帯情報に追加する Exception</param>
        public void WriteErrorTrace(string message, Exception ex)
        {
            // A null ex throws while the text is built; that exception is caught here, so nothing
            // is logged.
            try
            {
                //メッセージにExceptionの情報を追加する
                message = message + "\n" +
                          "Exception:" + "\n" + ex.GetType().ToString() + "\n\n" +
                          "Error Message:" + "\n" + ex.Message + "\n\n" +
                          "Source:" + "\n" + ex.Source + "\n\n" +
                          "Stack Trace:" + "\n" + ex.StackTrace + "\n";

                //指定内容でエラー出力する
                WriteTrace(EventLogEntryType.Error, message);
            }
            catch
            {
            }
        }
    }
}
