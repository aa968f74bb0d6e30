/*
 * Formats log text and passes it to a subclass's WriteLog, which is the only output point. Every
 * Info, Warning and Error overload ends in WriteTrace(type, errorId, message, param). That method
 * applies string.Format, decorates the text through the overridable CreateMessage, and swallows
 * any exception so that logging does not throw into callers. Exceptions are turned into text by
 * CreateExceptionMessage and written as errors with id -1. DebugLogger overrides CreateMessage to
 * put the thread info after the text instead of before it.
 */
namespace Dorvitro.Log {
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;
    using System.Threading;

    /// <summary>
    /// $B%m%0=PNO;EMM(B
    /// </summary>
    public abstract class Logger {
        /// <summary>
        /// $B%3! < %9%H$K%m%0>pJs$r=q$-9~$_$^$9(B
        /// </summary>
        protected abstract void WriteLog(EventLogEntryType type, int errorId, string message);

        /// <summary>
        /// With a non-null param the message is a composite format string, so 'Saved {0} items'
        /// with param {3} becomes 'Saved 3 items'; the result then goes through CreateMessage
        /// before WriteLog. The empty catch means a bad format string or a failing WriteLog drops
        /// the entry without any signal.
        /// </summary>
        public void WriteTrace(EventLogEntryType type, int errorId, string message, params object[] param) {
            try {
                // Callers that pass no extra arguments through a params overload get an empty
                // array here, not null, so their text is still formatted and any literal brace
                // must be written as {{ or }}.
                if (param != null) {
                    message = string.Format(message, param);
                }
                this.WriteLog(type, errorId, this.CreateMessage(message));
            } catch {
            }
        }

        #region $BDL>o%m%0(B
        /// <summary>
        /// Resolves to the (int, string, params) overload with an empty argument array, so the
        /// error id is 0 and the text still passes through string.Format.
        /// </summary>
        public void WriteInfoTrace(string message) {
            this.WriteInfoTrace(0, message);
        }
        public void WriteInfoTrace(string message, params object[] param) {
            this.WriteInfoTrace(0, message, param);
        }
        public void WriteInfoTrace(int errorId, string message, params object[] param) {
            this.WriteTrace(EventLogEntryType.Information, errorId, message, param);
        }
        #endregion

        #region $B7Y9p%m%0(B
        public void WriteWarningTrace(string message) {
            this.WriteWarningTrace(0, message);
        }
        public void WriteWarningTrace(string message, params object[] param) {
            this.WriteWarningTrace(0, message, param);
        }
        public void WriteWarningTrace(int errorId, string message, params object[] param) {
            this.WriteTrace(EventLogEntryType.Warning, errorId, message, param);
        }
        #endregion

        #region $B%(%i!<%m%0(B
        public void WriteErrorTrace(string message) {
            this.WriteErrorTrace(0, message);
        }
        public void WriteErrorTrace(string message, params object[] param) {
            this.WriteErrorTrace(0, message, param);
        }
        public void WriteErrorTrace(int errorId, string message, params object[] param) {
            this.WriteTrace(EventLogEntryType.Error, errorId, message, param);
        }
        #endregion

        #region Exception OverLoad
        /// <summary>
        /// Exception$B%*%V%8%'%/%H$N>pJs$rFbIt;KNN$G=q$-9~$_$^$9!#(B
        /// </summary>
        /// <param name="ex">$B%m%0=PNOBP>]$NNc30(B</param>
        public void WriteTrace(Exception ex) {
            // Passes an empty comment, so the entry text starts directly with the 'Exception:'
            // block.
            this.WriteTrace(string.Empty, ex);
        }

        /// <summary>
        /// Exception$B%*%V%8%'%/%H$N>pJs$rFbIt;KNN$G=q$-9~$_$^$9!#(B
        /// </summary>
        /// <param name="message">$B%3%a%s%H%a%C%;!<%8(B</param>
        /// <param name="ex">$B%m%0=PNOBP>]$NNc30(B</param>
        public void WriteTrace(string message, Exception ex) {
            // CreateExceptionMessage throws on a null ex; that and any other failure is caught
            // here and nothing is written.
            try {
                string messageEx = this.CreateExceptionMessage(message, ex);
                // Error id -1 marks exception entries. The built text is written as is,
                // without string.Format.
                this.WriteTrace(EventLogEntryType.Error, -1, messageEx, null);
            } catch {
            }
        }

        /// <summary>
        /// $BNc30>pJs$N@8@.(B
        /// </summary>
        /// <param name="message">$B%3%a%s%H%a%C%;!<%8(B</param>
        /// <param name="ex">$BNc30(B</param>
        /// <returns>$BNc30>pJs$N@8@.7k2L(B</returns>
        protected virtual string CreateExceptionMessage(string message, Exception ex) {
            // The comment is joined with no separator, so a caller who wants one must end message
            // with it, e.g. 'Upload failed\n'. The four sections are separated by blank lines, and
            // a null Source or StackTrace gives an empty section.
            string messageEx = message +
                string.Format("Exception:\n{0}\n\nError Message:\n{1}\n\nSource:\n{2}\n\nStack Trace:\n{3}\n\n",
                                ex.GetType().ToString(),
                                ex.Message,
                                ex.Source,
                                ex.StackTrace);
            return messageEx;
        }
        #endregion

        #region CreateMessage Helpers
        protected virtual string CreateMessage(string message) {
            // Gives a line such as 'App.exe [Thread Id:7 / Thread Name:]', then two CRLFs, then
            // the text; an unnamed thread shows an empty name.
            message = this.CreateThreadInfo() + "\r\n\r\n" + message;
            return message;
        }

        protected string CreateThreadInfo() {
            // Keeps only the file name from the entry assembly's path, e.g. 'App.exe'.
            var module = Path.GetFileName(Assembly.GetEntryAssembly().Location);
            var thread = string.Format(" [Thread Id:{0} / Thread Name:{1}]",
                                        Thread.CurrentThread.ManagedThreadId,
                                        Thread.CurrentThread.Name);

            return module + thread;
        }
        #endregion CreateMessage Helpers
    }

    /// <summary>
    /// $B%G%P%C%0%3%s%=!<%k$X$N%m%0=PNO(B
    /// </summary>
    public class DebugLogger : Logger {
        protected override void WriteLog(EventLogEntryType type, int errorId, string message) {
            try {
            } catch {
            }
        }

        /// <summary>
        /// Puts the same thread info after the text on one line, separated by three spaces, instead
        /// of using the two-line layout of the base version.
        /// </summary>
        protected override string CreateMessage(string message) {
            return message + "   " + this.CreateThreadInfo();
        }
    }
}
