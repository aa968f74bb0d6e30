using System;
using System.Net.Http;

namespace RennoTo.Loggers
{
    /// <summary>
    /// データアップロードログ（dataUploadLog\UploadLog_yyyyMMdd.log）。
    /// 各行は "yyyy/MM/dd HH:mm:ss [種別] 内容"。VelraTro は最終行の日時で送信停止を検出する。
    /// </summary>
    public static class DataUploadLogger
    {
        internal static readonly DailyLogFile LogFile = new DailyLogFile("dataUploadLog", "UploadLog");

        public static void Write(string message)
        {
            LogFile.WriteLine(message);
        }

        public static void WriteException(Exception ex, string className, string methodName)
        {
            Write($"[Exception] {className}.{methodName}: {ex?.GetType().Name}: {ex?.Message}");
        }

        public static void WriteConnectionStatus(bool isConnected, string from)
        {
            Write($"[ConnectionStatus: {(isConnected ? "Connected" : "Disconnected")}] {from}");
        }

        public static void WriteErrorStatusCode(HttpResponseMessage response)
        {
            Write($"[Error StatusCode: {(int)response.StatusCode} {response.ReasonPhrase}]");
        }

        public static void WriteSendCommandLog(HttpResponseMessage response, string command)
        {
            Write(response == null
                ? $"[{command}: No Response]"
                : $"[{command}: {(int)response.StatusCode} {response.StatusCode}]");
        }

        public static void WriteSendCommandLog(HttpResponseMessage response, DataSender.SendCommand command)
        {
            WriteSendCommandLog(response, command.Command);
        }

        public static void WriteLogSendCommandLog(HttpResponseMessage response, DataSender.LogDataSendCommand command)
        {
            WriteSendCommandLog(response, command?.Command);
        }

        public static void WriteStorageCommandLog(bool result, string command)
        {
            Write($"[{command}: Storage {(result ? "Success" : "Failure")}]");
        }
    }
}
