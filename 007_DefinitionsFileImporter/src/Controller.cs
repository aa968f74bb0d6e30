/*
 * Runs the interactive import: asks the user for a library file, hands it to an Importer, and
 * shows a modal progress form while the import runs. Execute returns a cancel or error ErrorId if
 * the file dialog fails, and otherwise returns what Importer.Execute returns. The three importer
 * handlers share _progressForm. ImportStarted creates and shows it, ProgressChanged updates it,
 * and ImportEnded closes it and clears the field. The handlers must therefore be attached before
 * Importer.Execute raises ImportStarted.
 */
using System;
using TALTEREL;
using TALTEREL.Definition;
using TALTEREL.Resource;
using TALTEREL.Gui.Window;
using TALTEREL.Gui;
using BRIROREN;

namespace DefinitionsFileImporter
{
    /// <summary>
    /// DefinitionsFileImporter 制御クラス
    /// </summary>
    public class Controller
    {
        #region フィールド
        /// <summary>
        /// 初期フォルダ
        /// </summary>
        private static string _initFolder = Environment.GetFolderPath(
            Environment.SpecialFolder.Personal);

        /// <summary>
        /// 進捗状況メッセージダイアログのインスタンスを格納します。
        /// </summary>
        private SimpleProgressForm _progressForm = null;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Controller()
        {
        }
        #endregion

        #region 公開メソッド
        /// <summary>
        /// DefinitionsFileImporter 制御処理
        /// </summary>
        public ErrorId Execute()
        {
            // Stays empty unless SelectFile succeeds, so any path that reaches the Importer came
            // from the dialog.
            string deviceProfileLibFile = string.Empty;
            try
            {
                ResourceManager resManager = ResourceManager.Instance;
                // A false return means no file was chosen. _initFolder is static and receives the
                // folder last used, so a second selection in the same process opens where the
                // first one ended; the first selection starts in the user's Personal folder.
                if (!DialogFunctions.SelectFile(
                    resManager.GetString("DefinitionsFileImporter.Controller.SelectDefinitionsFile"),
                    _initFolder,
                    resManager.GetString("DefinitionsFileImporter.Controller.FileTypeUpd"),
                    out deviceProfileLibFile, out _initFolder))
                {
                    //失敗
                    return ErrorId.DefinitionsImport_SelectFile_Canceled;
                }
            }
            catch
            {
                // Any exception from resource lookup or the dialog becomes this single error code,
                // and nothing is logged here.
                return ErrorId.DefinitionsImport_SelectFile_Error;
            }

            // Handlers are attached first because Importer.Execute raises ImportStarted
            // synchronously, right after it starts its thread.
            Importer importer = new Importer();
            importer.ImportStarted += new EventHandler(importer_ImportStarted);
            importer.ProgressChanged += new Importer.ProgressChangedEventHandler(importer_ProgressChanged);
            importer.ImportEnded += new EventHandler(importer_ImportEnded);

            return importer.Execute(deviceProfileLibFile);
        }
        #endregion

        #region 非公開メソッド
        /// <summary>
        /// インポート開始ハンドラ
        /// </summary>
        /// <remarks>進捗状況メッセージフォームを表示します。</remarks>
        private void importer_ImportStarted(object sender, System.EventArgs e)
        {
            // A form that is still set means a dialog is already open, so no second one is
            // created.
            if (null != _progressForm)
            {
                return;
            }
            _progressForm =
                new SimpleProgressForm(ApplicationInfo.GetAppName(),
                    ResourceManager.Instance.GetString("DefinitionsFileImporter.Controller.DefinitionsFileImporting"));
            // The using block disposes the form once ShowDialog returns.
            using (_progressForm)
            {
                if (_progressForm != null)
                {
                    _progressForm.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                    _progressForm.TopMost = true;
                    // ShowDialog is modal, so this handler, and with it Importer.Execute, does not
                    // return until importer_ImportEnded closes the form.
                    _progressForm.ShowDialog();
                }
            }
        }
        /// <summary>
        /// インポート終了ハンドラ
        /// </summary>
        /// <remarks>進捗状況メッセージフォームをクローズします。</remarks>
        private void importer_ImportEnded(object sender, System.EventArgs e)
        {
            if (null == _progressForm)
            {
                return;
            }
            _progressForm.Close();
            // Clearing the field lets a later ImportStarted show a fresh form. It also turns any
            // ProgressChanged event after this point into a no-op.
            _progressForm = null;
        }
        /// <summary>
        /// 進捗状況変更ハンドラ
        /// </summary>
        /// <remarks>進捗状況メッセージフォームの表示を変更します。</remarks>
        private void importer_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (null == _progressForm)
            {
                return;
            }
            // Importer always reports Maximum as 100, so Value is a percentage.
            _progressForm.SetProgress(e.Value, e.Maximum);
        }
        #endregion
    }
}
