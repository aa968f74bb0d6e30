/*
 * Shows one grid row per distinct projector model from a caller-supplied target list and lets the
 * user pick a file per model through a file dialog. SetTargetList has to be called before the Load
 * event, because the Load handler reads the target list once to build _targetUpdateList and fill
 * the grid. Clicking a row's button writes the chosen path into both the grid and the matching
 * FirmwareUpdate entry. The caller then reads those entries back through GetTartgetModel.
 */
using BRIROREN.Resource;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BRIROREN.View
{
    public partial class FirmUpdateControlView : UserControl
    {
        /// <summary>
        /// Static, so it is shared by every instance, and each constructor call overwrites it with
        /// GetInstance's result.
        /// </summary>
        private static ClsBRIRORENDataControl _DataControl;
        private List<ClsProjectorInfo> _targetProjList = new List<ClsProjectorInfo>();
        /// <summary>
        /// Holds one entry per distinct model name, in order of first appearance in the target
        /// list; the grid rows follow the same order.
        /// </summary>
        private List<FirmwareUpdate> _targetUpdateList = new List<FirmwareUpdate>();

        public FirmUpdateControlView()
        {
            InitializeComponent();
            SetLocalizeString();

            // データコントロールインスタンスの取得
            _DataControl = ClsBRIRORENDataControl.GetInstance();
        }

        /// <summary>
        /// 画面に出すターゲット情報のリストをセット
        /// （ここで移された時点では登録とかはまだしてない。
        /// 処理が進んで「ツールの起動」→「プロジェクタの更新処理」とされる時にようやっと）
        /// </summary>
        /// <param name="list"></param>
        public void SetTargetList(List<ClsProjectorInfo> list)
        {
            // Stores the caller's list reference; the Load handler reads it, so a later call has
            // no effect on the grid.
            _targetProjList = list;
        }
        public List<FirmwareUpdate> GetTartgetModel()
        {
            // Returns the live list, so paths chosen afterwards in the grid are visible to the
            // caller; it stays empty if Load found no targets.
            return _targetUpdateList;
        }

        /// <summary>
        /// ローカライズ
        /// </summary>
        private void SetLocalizeString()
        {
            // リストのタイトル
            _gbxFirmUpdateList.Text = BRIROREN.Resource.ClsZendaRa.GetString("FirmUpdateControlView.Group");
            // モデル名
            Column_ModelName.HeaderText = BRIROREN.Resource.ClsZendaRa.GetString("FirmUpdateControlView.Column_ModelName");
            // 更新ツール名
            Column_FirmUpdateTool.HeaderText = BRIROREN.Resource.ClsZendaRa.GetString("FirmUpdateControlView.Column_FirmUpdateTool");
            // 選択
            Column_Select.HeaderText = BRIROREN.Resource.ClsZendaRa.GetString("");
            // The Load handler also writes this string into each button cell's value, which is
            // what the buttons display.
            Column_Select.Text = BRIROREN.Resource.ClsZendaRa.GetString("FirmUpdateControlView.Column_Select");
            // Looks the column up by the Name the designer gave it.
            DataGridView_ModelList.Columns["Column_Select"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
        }

        /// <summary>
        /// 構築
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FirmUpdateControlView_Load(object sender, EventArgs e)
        {
            // With no targets, the grid and _targetUpdateList keep whatever they held before.
            if (this._targetProjList.Count == 0)
            {
                return;
            }

            // 対象プロジェクター一覧から、ファームウエア対象モデルのリストを作る
            _targetUpdateList.Clear();
            // Removes duplicate models with a linear search; for targets with models A, B, A the
            // result is [A, B].
            for (int i = 0; i < this._targetProjList.Count; i++)
            {
                bool bInclude = false;
                foreach (FirmwareUpdate tmpModel in this._targetUpdateList)
                {
                    if (tmpModel.ModelName == this._targetProjList[i].ModelName)
                    {
                        bInclude = true;
                        break;
                    }
                }
                if (bInclude == false)
                {
                    FirmwareUpdate model = new FirmwareUpdate();
                    model.ModelName = this._targetProjList[i].ModelName;
                    // Placeholder shown in the tool column until a file is chosen.
                    model.ToolPath = "---";
                    this._targetUpdateList.Add(model);
                }
            }

            // ビューの更新
            DataGridView_ModelList.Rows.Clear();
            // Columns 0, 1 and 2 are model name, tool path and button, in the order the designer
            // added them; row i matches _targetUpdateList[i].
            for (int i = 0; i < this._targetUpdateList.Count; i++)
            {
                DataGridView_ModelList.Rows.Add(); ;
                DataGridView_ModelList[0, i].Value = this._targetUpdateList[i].ModelName;
                DataGridView_ModelList[1, i].Value = this._targetUpdateList[i].ToolPath;
                DataGridView_ModelList[2, i].Value = BRIROREN.Resource.ClsZendaRa.GetString("FirmUpdateControlView.Column_Select");
            }
        }

        /// <summary>
        /// グリッドセルクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataGridView_ModelList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks arrive with RowIndex -1.
            if (e.RowIndex == -1)
            {
                return;
            }

            // 更新ファイル選択ボタンが押された
            if (e.ColumnIndex == 2)
            {
                // The dialog opens in the shared documents folder with no preset file name and an
                // empty title.
                string initFilePath = string.Empty;
                string commonDocuments = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);

                string filter = createFilter();
                string fileName = string.Empty;
                string text = string.Empty;
                string caption = string.Empty;

                using (var ofd = new OpenFileDialog())
                {
                    // The folder the dialog returns is not used here.
                    if (fileDialog(ofd, caption, initFilePath, commonDocuments, filter, out string filePath, out string folderPath))
                    {
                        DataGridView_ModelList[1, e.RowIndex].Value = filePath;
                        for (int i = 0; i < this._targetUpdateList.Count; i++)
                        {
                            // Finds the list entry by the model name shown in the clicked row;
                            // names are unique after deduplication, so stopping at the first match
                            // is enough.
                            if ((string)DataGridView_ModelList[0, e.RowIndex].Value == this._targetUpdateList[i].ModelName)
                            {
                                this._targetUpdateList[i].ToolPath = filePath;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// ファイルダイアログ
        /// </summary>
        /// <param name="dialog"></param>
        /// <param name="caption"></param>
        /// <param name="initFileName"></param>
        /// <param name="initFolderPath"></param>
        /// <param name="filter"></param>
        /// <param name="filePath"></param>
        /// <param name="folderPath"></param>
        /// <returns></returns>
        private static bool fileDialog(FileDialog dialog, string caption, string initFileName, string initFolderPath, string filter, out string filePath, out string folderPath)
        {
            // Returns true with the chosen file and its directory when the user presses OK;
            // otherwise it returns an empty path and the initial folder unchanged.
            bool ret = false;
            filePath = string.Empty;
            folderPath = initFolderPath;

            dialog.Title = caption;
            dialog.FileName = initFileName;
            dialog.InitialDirectory = initFolderPath;
            dialog.Filter = filter;
            if (DialogResult.OK == dialog.ShowDialog())
            {
                filePath = dialog.FileName;
                folderPath = System.IO.Path.GetDirectoryName(filePath);
                ret = true;
            }
            else
            {
                filePath = string.Empty;
                folderPath = initFolderPath;
                ret = false;
            }
            return ret;
        }

        /// <summary>
        ///　拡張子流し込んでフォーマット化する処理
        /// </summary>
        /// <returns></returns>
        private string createFilter()
        {
            string[] extensionList = GetSupportFileExtensionList();
            // Prefixes each extension with "*" and joins them with ";": [".*"] becomes "*.*", and
            // [".a", ".b"] would become "*.a;*.b".
            string extensions = $"*{string.Join(";*", extensionList)}";
            // The description part is empty, so the filter reads " (*.*)|*.*" with a leading
            // space.
            return $"{string.Empty} ({extensions})|{extensions}"; // 特にフォルダ名がない
        }

        public static string[] GetSupportFileExtensionList()
        {
            // 拡張子は全て取得
            List<string> fileExtensionList = new List<string> { ".*" };
            // The only entry is ".*", so the dialog accepts any file.
            return fileExtensionList.ToArray();
        }
    }
}
