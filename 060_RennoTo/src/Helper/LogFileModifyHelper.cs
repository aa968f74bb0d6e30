/*
 * Detects log files containing zero bytes and repairs them, keeping a .undo copy of the last good
 * version next to each log. When a broken log has an undo copy, the repair rebuilds the log from
 * that copy plus the supplied redo lines. Without an undo copy, the repair just strips the zero
 * bytes. After a successful check or repair, the log is copied to its undo file and every other
 * .undo file in the folder is deleted.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Text;

namespace RennoTo.Helper
{
    internal static class LogFileModifyHelper
    {
        /// <summary>
        /// Compared with FileInfo.Extension, which includes the dot, using case-sensitive equality.
        /// </summary>
        static readonly string _undoExtention = ".undo";
        /// <summary>
        /// Returns true when the file is absent, intact or repaired, and false when repair or any
        /// file operation throws.
        /// </summary>
        internal static bool ModifyIfFileBroken(string filePath, string logMessage, IEnumerable<string> redoLog)
        {
            try
            {
                // ファイルがない場合は処理する必要がない
                if (!File.Exists(filePath))
                {
                    return true;
                }
                // Example: app.log maps to app.undo; Replace changes every occurrence of .log in
                // the path.
                string undoFilePath = filePath.Replace(".log", _undoExtention);

                // 破損していない場合はそのまま
                if (!IsFileBroken(filePath))
                {
                    // Refreshes the undo copy from the intact log, so a later repair starts from
                    // this state.
                    SaveUndoFile(filePath, undoFilePath);
                    return true;
                }
                // 修正中に落ちたときのために、一時ファイルに保存しつつ処理する
                var modifySuccess = Modify(filePath, redoLog, undoFilePath);

                // 修正中に落ちたときのために、一時ファイルに保存しつつ処理する
                if (modifySuccess)
                {
                    SaveUndoFile(filePath, undoFilePath);
                }
                return modifySuccess;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Cleans only top-level .log files, taking the highest names first up to generaionCount,
        /// and swallows any exception. Example: with a.log, b.log and c.log and a count of 2, c.log
        /// and b.log are processed.
        /// </summary>
        internal static void RemoveNullCharFromLogFile(string dirPath, int generaionCount)
        {
            try
            {
                var folder = new DirectoryInfo(dirPath);
                var files = folder
                    .GetFiles("*.log", SearchOption.TopDirectoryOnly)
                    .OrderByDescending(f => f.Name)
                    .Take(generaionCount);

                foreach (var file in files)
                {
                    RemoveNullChar(file.FullName);
                }
            }
            catch (Exception) { }
        }


        internal static bool IsFileBroken(string filePath)
        {
            var lines = File.ReadAllBytes(filePath);
            // A single zero byte anywhere marks the whole file as broken.
            return lines.Contains((byte)0);
        }
        /// <summary>
        /// On false the caller skips refreshing the undo file, so the previous undo copy stays for
        /// the next attempt.
        /// </summary>
        static bool Modify(string filePath, IEnumerable<string> redoLog, string undoFilePath)
        {
            try
            {
                // 変更する前のファイルがない場合は単に、NULL文字除去
                if (!File.Exists(undoFilePath))
                {
                    RemoveNullChar(filePath);
                    return true;
                }
                // 変更する前のファイルがある場合はREDO処理
                Redo(filePath, undoFilePath, redoLog);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        static void SaveUndoFile(string filePath, string undoFilePath)
        {
            // Overwrites any existing undo file.
            File.Copy(filePath, undoFilePath, true);

            DeleteOldUndoFile(filePath, undoFilePath);
        }

        static void DeleteOldUndoFile(string filePath, string undoFilePath)
        {
            // Deletes every .undo file in the log's directory whose full name differs from
            // undoFilePath, including undo files of other logs there.
            var files = new FileInfo(filePath).Directory
                .GetFiles()
                .Where(f => f.Extension == _undoExtention)
                .Where(f => f.FullName != undoFilePath);

            foreach (var file in files)
            {
                File.Delete(file.FullName);
            }
        }
        static void Redo(string filePath, string undoFilePath, IEnumerable<string> redoLog)
        {
            var undoText = File.ReadAllText(undoFilePath);

            var modifiedContent = undoText;

            foreach (var log in redoLog)
            {
                // Redo lines are appended in enumeration order with no separator, so each must
                // carry its own line ending.
                modifiedContent += log;
            }

            // キャッシュを経由しないと、ログファイルがファイラーから見て空になる期間が起こることがあり、
            // Read処理で見たときにストリームが空になることがある。
            // 強制終了のエラー防止のためか、キャッシュ経由。
            AppendAllTextThroughCache(filePath, modifiedContent);
        }

        /// <summary>
        /// Returns without rewriting when there is no zero byte; otherwise it rewrites the file
        /// with those bytes removed.
        /// </summary>
        static void RemoveNullChar(string filePath)
        {
            var isNull = File.ReadAllBytes(filePath)
                .Any(b => b == 0);

            if (!isNull)
            {
                return;
            }
            var lines = File.ReadAllBytes(filePath)
                .Where(b => b != 0);
            File.WriteAllBytes(filePath, lines.ToArray());
        }

        static void AppendAllTextThroughCache(string path, string message)
        {
            // Encoding.UTF8.GetBytes adds no byte order mark.
            var bytes = Encoding.UTF8.GetBytes(message);

            // File.Create replaces the existing contents rather than appending; WriteThrough asks
            // the system to write through to disk.
            using (var fs = File.Create(path, bytes.Length, FileOptions.WriteThrough))
            {
                fs.Write(bytes, 0, bytes.Length);
            }
        }
    }
}
