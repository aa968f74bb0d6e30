using System;
using System.IO;
using System.Linq;

namespace RennoTo.Loggers
{
    /// <summary>
    /// アップロードログ・制御ログのフォルダを監視し、日毎のログファイルが作られたら
    /// 新しい方から LOG_GENERATION_COUNT 世代（起動時の NULL 文字除去と同じ世代数）を残して古いものを削除する。
    /// </summary>
    public sealed class LogFileWatcher
    {
        private const int LOG_GENERATION_COUNT = 30;

        public static LogFileWatcher Instance { get; } = new LogFileWatcher();

        private FileSystemWatcher[] _watchers = new FileSystemWatcher[0];

        private LogFileWatcher()
        {
        }

        public void StartLogFileWatch()
        {
            StopLogFileWatch();

            _watchers = new[] { DataUploadLogger.LogFile, ControlLogger.LogFile }.Select(logFile =>
            {
                Directory.CreateDirectory(logFile.DirectoryPath);
                DeleteOldGenerations(logFile.DirectoryPath);

                var watcher = new FileSystemWatcher(logFile.DirectoryPath, "*.log") { IncludeSubdirectories = false };
                watcher.Created += (sender, e) => DeleteOldGenerations(logFile.DirectoryPath);
                watcher.EnableRaisingEvents = true;
                return watcher;
            }).ToArray();
        }

        public void StopLogFileWatch()
        {
            foreach (var watcher in _watchers)
            {
                watcher.EnableRaisingEvents = false;
                watcher.Dispose();
            }
            _watchers = new FileSystemWatcher[0];
        }

        private static void DeleteOldGenerations(string directoryPath)
        {
            try
            {
                // ファイル名末尾の yyyyMMdd の降順で世代を数える
                foreach (var file in new DirectoryInfo(directoryPath).GetFiles("*.log")
                    .OrderByDescending(f => f.Name).Skip(LOG_GENERATION_COUNT))
                {
                    file.Delete();
                }
            }
            catch (Exception ex)
            {
                EventLogger.Instance.WriteWarningTrace(ex.Message);
            }
        }
    }
}
