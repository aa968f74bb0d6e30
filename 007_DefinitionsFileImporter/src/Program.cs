/*
 * Entry point: runs Controller.Execute and turns its ErrorId into the process exit code, so the
 * outcome can be read from the exit status.
 */
using System;
using System.Windows.Forms;
using TALTEREL;
using TALTEREL.Definition;
using TALTEREL.Gui;
using TALTEREL.Gui.Window;
using TALTEREL.RemoteClient;
using TALTEREL.RemoteInterface.Data;

namespace DefinitionsFileImporter
{
    /// <summary>
    /// DefinitionsFileImporter プログラムクラス
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// DefinitionsFileImporter プログラムエントリーポイント
        /// </summary>
        [STAThread]
        private static void Main()
        {
            // Visual styles and text rendering are set before any form is created; Controller
            // creates forms through its dialogs.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            try
            {
                //コントローラ作成
                Controller c = new Controller();
                //コントローラ実行
                Environment.ExitCode = (int)c.Execute();
            }
            catch (Exception e)
            {
                Logger.Instance.WriteTrace("Failed to definitions file import.\n" +
                                                " Main." + "\n", e);
                // An exception escaping the controller is logged and still yields a defined exit
                // code.
                Environment.ExitCode = (int)ErrorId.DefinitionsImport_Unknown;
            }
        }
    }
}
