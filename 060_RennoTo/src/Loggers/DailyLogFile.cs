using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using RennoTo.Config;
using RennoTo.Helper;

namespace RennoTo.Loggers
{
    /// <summary>
    /// 日毎のログファイル（{AppData}\Rm\Log\{フォルダ}\{接頭辞}_yyyyMMdd.log）への追記。
    /// 追記の前に LogFileModifyHelper で NULL 文字による破損を直し、直前の正常状態（.undo）以降に
    /// 書いた行を再実行ログとして持つ。
    /// </summary>
    internal sealed class DailyLogFile
    {
        internal static readonly string LogRootPath = $"{ConfigManager.AppDataPath}\\Rm\\Log\\";

        private readonly object _lockObj = new object();
        private readonly List<string> _redoLog = new List<string>();

        internal DailyLogFile(string folderName, string filePrefix)
        {
            DirectoryPath = LogRootPath + folderName;
            FilePrefix = filePrefix;
        }

        internal string DirectoryPath { get; }

        internal string FilePrefix { get; }

        internal string GetFilePath(DateTime date)
        {
            return Path.Combine(DirectoryPath, $"{FilePrefix}_{date:yyyyMMdd}.log");
        }

        /// <summary>
        /// text をそのまま追記する（改行は呼び出し側で付ける）。ログ出力の失敗は握りつぶす。
        /// </summary>
        internal void Append(DateTime date, string text)
        {
            lock (_lockObj)
            {
                try
                {
                    Directory.CreateDirectory(DirectoryPath);
                    string filePath = GetFilePath(date);

                    if (LogFileModifyHelper.ModifyIfFileBroken(filePath, text, _redoLog))
                    {
                        _redoLog.Clear();
                    }

                    File.AppendAllText(filePath, text, new UTF8Encoding(false));
                    _redoLog.Add(text);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// "yyyy/MM/dd HH:mm:ss メッセージ" の1行を今日のファイルに追記する
        /// </summary>
        internal void WriteLine(string message)
        {
            DateTime now = DateTime.Now;
            Append(now, now.ToString("yyyy/MM/dd HH:mm:ss") + " " + message + Environment.NewLine);
        }
    }
}
