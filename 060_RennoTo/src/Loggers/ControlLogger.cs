using System;
using TALTEREL;

namespace RennoTo.Loggers
{
    /// <summary>
    /// 制御ログ（dataControlLog\ControlLog_yyyyMMdd.log）。
    /// Write の本文は呼び出し側が日時と改行を付けて作る。
    /// </summary>
    public static class ControlLogger
    {
        internal static readonly DailyLogFile LogFile = new DailyLogFile("dataControlLog", "ControlLog");

        /// <summary>
        /// 受信日の制御ログに本文をそのまま追記する
        /// </summary>
        public static void Write(DateTime receiveDate, string message)
        {
            LogFile.Append(receiveDate, message);
        }

        public static void WriteException(Exception ex, string className, string methodName)
        {
            DateTime now = DateTime.Now;
            Write(now, $"{now:yyyy/MM/dd HH:mm:ss} [Exception] {className}.{methodName}: {ex?.GetType().Name}: {ex?.Message}{Environment.NewLine}");
        }

        public static void WriteErrorId(DateTime receiveDate, string command, ErrorId error)
        {
            Write(receiveDate, $"{receiveDate:yyyy/MM/dd HH:mm:ss} [{command}: {error} Error]{Environment.NewLine}");
        }
    }
}
