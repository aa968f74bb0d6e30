/*
 * Records license checks by appending a timestamped "Checked!" line to a log file under Program
 * Files, without calling the native library; the reason argument is not written.
 */
using System;
using System.IO;
using System.Text;

namespace RmLMService.LicenseChecker
{
    /// <summary>
    /// ライセンスチェックモジュールのスタブ
    /// </summary>
    internal sealed class Stub : ICheckLicense
    {
        private static string _logFilePath;

        /// <summary>
        /// Stubクラスのインスタンスを初期化する
        /// </summary>
        public Stub()
        {
            // ログ出力先
            _logFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles)
                                        , @"Lorvolin"
                                        , @"CheckedLog.log");

            // Creates an empty file on first use; the using block disposes the returned stream at
            // once so no handle stays open.
            if (!File.Exists(_logFilePath))
            {
                using (File.Create(_logFilePath)) { }
            }
        }

        /// <summary>
        /// ライセンスチェックの結果をファイルに出力するだけ
        /// </summary>
        public void Execute(CheckReason checkReason)
        {
            using (var oStream = new StreamWriter(_logFilePath, true, Encoding.UTF8))
            {
                // The format adds Environment.NewLine and WriteLine adds another, so each entry is
                // followed by a blank line.
                oStream.WriteLine(string.Format("{0:yyyy/MM/dd HH:mm:ss} Checked!{1}"
                                                , DateTime.Now
                                                , Environment.NewLine));
            }
        }
    }
}
