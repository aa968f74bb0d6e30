/*
 * Shows the standard Windows open and save file dialogs and hands back the chosen path or paths
 * plus a folder to reuse next time. Each public overload fills in defaults and calls a private
 * method that creates the dialog inside a using block. That method then passes the dialog to one
 * shared helper: fileDialog for a single path, multiFileDialog for several. The helper applies the
 * caption, initial name, folder and filter, and shows the dialog modally. It returns true only
 * when the user confirms. On cancel, folderPath comes back as the folder that was passed in, so
 * callers can keep their last-used folder.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace BRIROREN
{
    /// <summary>
    /// コモンダイアログクラス
    /// </summary>
    public class DialogFunctions
    {
        /// <summary>
        /// コモンダイアログからファイルパス取得(OpenFileDialog)
        /// </summary>
        /// <param name="caption">ダイアログ上部のテキスト部</param>
        /// <param name="initFileName">初期表示ファイル名（パス含む)</param>
        /// <param name="initPath">初期表示フォルダパス</param>
        /// <param name="filter">フィルター文字列</param>
        /// <param name="filePath">出力：フルパス</param>
        /// <param name="folderPath">出力：フォルダパス</param>
        /// <returns></returns>
        public static bool SelectFile(string caption, string initFileName, string initFolderPath, string filter, out string filePath, out string folderPath)
        {
            // The initial file name goes straight into the dialog's file name box, so the dialog
            // opens with it already filled in.
            return openFileDialog(caption, initFileName, initFolderPath, filter, out filePath, out folderPath);
        }

        /// <summary>
        /// コモンダイアログからファイルパス取得(OpenFileDialog)
        /// </summary>
        /// <param name="caption">ダイアログ上部のテキスト部</param>
        /// <param name="initFolderPath">初期表示フォルダパス</param>
        /// <param name="filter">フィルター文字列</param>
        /// <param name="filePath">出力：フルパス</param>
        /// <param name="folderPath">出力：フォルダパス</param>
        /// <returns></returns>
        public static bool SelectFile(string caption, string initFolderPath, string filter, out string filePath, out string folderPath)
        {
            // Passing an empty initial name makes the dialog open with a blank file name box.
            return openFileDialog(caption, string.Empty, initFolderPath, filter, out filePath, out folderPath);
        }

        /// <summary>
        /// コモンダイアログから複数のファイルパスを取得(OpenFileDialog Multiselect)
        /// </summary>
        /// <param name="caption">ダイアログ上部のテキスト部</param>
        /// <param name="initFolderPath">初期表示フォルダパス</param>
        /// <param name="filter">フィルター文字列</param>
        /// <returns>true:OK, false:CANCEL</returns>
        public static bool MultiSelectFile(string caption, string initFolderPath, string filter, out List<string> filePath, out string folderPath)
        {
            // Unlike the single-file overloads, the list comes back null when the user cancels, so
            // callers must check the returned flag before using it.
            return openMultiFileDialog(caption, string.Empty, initFolderPath, filter, out filePath, out folderPath);
        }

        /// <summary>
        /// コモンダイアログからファイルパス取得(OpenFileDialog)
        /// </summary>
        /// <param name="caption">ダイアログ上部のテキスト部</param>
        /// <param name="initFileName">初期表示ファイル名</param>
        /// <param name="initPath">初期表示フォルダパス</param>
        /// <param name="filter">フィルター文字列</param>
        /// <param name="filePath">出力：フルパス</param>
        /// <param name="folderPath">出力：フォルダパス</param>
        /// <returns>true:OK, false:CANCEL</returns>
        private static bool openFileDialog(string caption, string initFileName, string initFolderPath, string filter, out string filePath, out string folderPath)
        {
            bool ret = false;

            // The helper assigns both out values before it returns, so disposing the dialog when
            // the using block ends loses nothing the caller needs.
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                ret = fileDialog(dialog, caption, initFileName, initFolderPath, filter, out filePath, out folderPath);
            }

            return ret;
        }

        /// <summary>
        /// コモンダイアログから複数のファイルパスを取得(OpenFileDialog Multiselect)
        /// </summary>
        /// <param name="caption">ダイアログ上部のテキスト部</param>
        /// <param name="initFileName">初期表示ファイル名</param>
        /// <param name="initPath">初期表示フォルダパス</param>
        /// <param name="filter">フィルター文字列</param>
        /// <param name="filePath">出力：フルパスのリスト</param>
        /// <param name="folderPath">出力：フォルダパス</param>
        /// <returns>true:OK, false:CANCEL</returns>
        private static bool openMultiFileDialog(string caption, string initFileName, string initFolderPath, string filter, out List<string> filePath, out string folderPath)
        {
            bool ret = false;

            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                // This must be set before multiFileDialog calls ShowDialog; without it the user
                // can pick only one file and FileNames holds a single entry.
                dialog.Multiselect = true;
                ret = multiFileDialog(dialog, caption, initFileName, initFolderPath, filter, out filePath, out folderPath);
            }

            return ret;
        }

        /// <summary>
        /// コモンダイアログからファイルパス取得(SaveFileDialog)
        /// </summary>
        /// <param name="caption">ダイアログ上部のテキスト部</param>
        /// <param name="initFileName">初期表示ファイル名（パス含む)</param>
        /// <param name="initFolderPath">初期表示フォルダパス</param>
        /// <param name="filter">フィルター文字列</param>
        /// <param name="filePath">出力：フルパス</param>
        /// <param name="folderPath">出力：フォルダパス</param>
        /// <returns>true:OK, false:CANCEL</returns>
        public static bool SaveFile(string caption, string initFileName, string initFolderPath, string filter, out string filePath, out string folderPath)
        {
            // The same path as SelectFile, but a SaveFileDialog lets the user type a file name
            // that does not exist yet.
            return saveFileDialog(caption, initFileName, initFolderPath, filter, out filePath, out folderPath);
        }

        /// <summary>
        /// コモンダイアログからファイルパス取得(SaveFileDialog)
        /// </summary>
        /// <param name="caption">ダイアログ上部のテキスト部</param>
        /// <param name="initFolderPath">初期表示フォルダパス</param>
        /// <param name="filter">フィルター文字列</param>
        /// <param name="filePath">出力：フルパス</param>
        /// <param name="folderPath">出力：フォルダパス</param>
        /// <returns></returns>
        public static bool SaveFile(string caption, string initFolderPath, string filter, out string filePath, out string folderPath)
        {
            // The file name box starts empty; the caption and folder are still applied.
            return saveFileDialog(caption, string.Empty, initFolderPath, filter, out filePath, out folderPath);
        }

        /// <summary>
        /// コモンダイアログからファイルパス取得(SaveFileDialog)
        /// </summary>
        /// <param name="initFileName">初期表示ファイル名（パス含む)</param>
        /// <param name="initFolderPath">初期表示フォルダパス</param>
        /// <param name="filter">フィルター文字列</param>
        /// <param name="filePath">出力：フルパス</param>
        /// <returns></returns>
        public static bool SaveFile(string initFileName, string initFolderPath, string filter, out string filePath)
        {
            string folderPath;
            // The caption is empty, and Windows Forms shows its default title for a file dialog
            // with an empty Title. The resulting folder is received here but discarded.
            return saveFileDialog(string.Empty, initFileName, initFolderPath, filter, out filePath, out folderPath);
        }

        /// <summary>
        /// コモンダイアログからファイルパス取得(SaveFileDialog)
        /// </summary>
        /// <param name="caption">ダイアログ上部のテキスト部</param>
        /// <param name="initFileName">初期表示ファイル名（パス含む)</param>
        /// <param name="initFolderPath">初期表示フォルダパス</param>
        /// <param name="filter">フィルター文字列</param>
        /// <param name="filePath">出力：フルパス</param>
        /// <param name="folderPath">出力：フォルダパス</param>
        /// <returns>true:OK, false:CANCEL</returns>
        private static bool saveFileDialog(string caption, string initFileName, string initFolderPath, string filter, out string filePath, out string folderPath)
        {
            bool ret = false;

            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                // SaveFileDialog and OpenFileDialog both derive from FileDialog, so one helper
                // serves both.
                ret = fileDialog(dialog, caption, initFileName, initFolderPath, filter, out filePath, out folderPath);
            }

            return ret;
        }

        /// <summary>
        /// ファイルダイアログを表示してファイルパスを取得
        /// </summary>
        /// <returns>true:OK, false:CANCEL</returns>
        private static bool fileDialog(FileDialog dialog, string caption, string initFileName, string initFolderPath, string filter, out string filePath, out string folderPath)
        {
            bool ret = false;

            // C# requires out parameters to be assigned on every path; these defaults are what the
            // cancel branch reports as well.
            filePath = string.Empty;
            folderPath = initFolderPath;

            dialog.Title = caption;
            dialog.FileName = initFileName;
            dialog.InitialDirectory = initFolderPath;
            // The filter uses the pipe-separated description and pattern pairs of
            // FileDialog.Filter, for example a description, then a pipe, then *.csv. A malformed
            // string makes this assignment throw ArgumentException before the dialog appears.
            dialog.Filter = filter;

            // ShowDialog blocks until the user closes the dialog. Only OK counts as success; any
            // other result falls to the else branch.
            if (DialogResult.OK == dialog.ShowDialog())
            {
                filePath = dialog.FileName;
                // The folder is derived from the chosen path rather than read from the dialog, for
                // example C:\data\a.csv gives C:\data.
                folderPath = Path.GetDirectoryName(filePath);
                ret = true;
            }
            else
            {
                // On cancel the path is empty and the caller's starting folder is returned
                // unchanged.
                filePath = string.Empty;
                folderPath = initFolderPath;
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// ファイルダイアログを表示して複数のファイルパスを取得
        /// </summary>
        /// <returns>true:OK, false:CANCEL</returns>
        private static bool multiFileDialog(FileDialog dialog, string caption, string initFileName, string initFolderPath, string filter, out List<string> filePath, out string folderPath)
        {
            bool ret = false;

            string work = string.Empty;

            // A new list is created, so each call returns its own list.
            filePath = new List<string>();
            filePath.Clear();
            folderPath = initFolderPath;

            dialog.Title = caption;
            dialog.FileName = initFileName;
            dialog.InitialDirectory = initFolderPath;
            dialog.Filter = filter;

            if (DialogResult.OK == dialog.ShowDialog())
            {
                // folderPath is overwritten on every pass, so it ends as the folder of the last
                // entry. Picking two files in C:\data gives a list of both full paths and
                // folderPath C:\data.
                foreach (string path in dialog.FileNames)
                {
                    work = path;
                    folderPath = Path.GetDirectoryName(work);
                    filePath.Add(path);
                }

                ret = true;
            }
            else
            {
                // Cancel yields null, not an empty list.
                filePath = null;
                folderPath = initFolderPath;
                ret = false;
            }

            return ret;
        }
    }
}
