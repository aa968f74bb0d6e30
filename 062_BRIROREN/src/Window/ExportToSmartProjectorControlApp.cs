/*
 * Lets the user pick projectors from a group tree and writes the chosen ones to a .dat file. The
 * constructor reads the projector and group lists from the main control and keeps only
 * projector-category machines. It then builds a checkbox tree inside TreeViewPanel and wires check
 * changes to a live counter. The Export button accepts only 1 to 64 selected entries and stores
 * them in _projectorSelectedList, which SaveAsLocalFile passes to the string converters and the
 * worker thread. The thread and main-control references are static, so all instances share
 * whatever the last data-loading constructor stored.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BRIROREN.Proc;
using BRIROREN.Properties;
using BRIROREN.Data.Convert;
using Privatra.Windows.Forms;
using BRIROREN.Resource;

namespace BRIROREN.Window
{
    public partial class ExportToSmartProjectorControlApp : Form
    {
        /// <summary>
        /// Builds only the designer controls; no data is read and no tree is created.
        /// </summary>
        public ExportToSmartProjectorControlApp()
        {
            InitializeComponent();
        }

        #region Fields
        private List<ClsGroupInfo> _groupInfoList = null;
        private List<ClsProjectorInfo> _machineInfoList = null;
        private List<ClsProjectorInfo> _projectorInfoList = null;
        /// <summary>
        /// Static, so shared by every instance; each call to the data-loading constructor
        /// overwrites this and the main-control reference.
        /// </summary>
        private static ClsBRIRORENThread _BRIRORENThread = null;
        private static ClsBRIRORENMainControl _BRIRORENMainControl = null;
        private NoClickTree _machineTreeView = null;
        private string SIXTYFOURMEEEAGE;
        private string ZEROMESSAGE;
        private readonly byte[] ENCRYPTKEY = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        private readonly byte[] ENCRYPTIV = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        /// <summary>
        /// Starts empty and is replaced by the tree's selection on each Export click;
        /// SaveAsLocalFile reads it from here.
        /// </summary>
        private List<string> _projectorSelectedList = new List<string>();
        #endregion

        public ExportToSmartProjectorControlApp(ClsBRIRORENThread BRIRORENThread, ClsBRIRORENMainControl BRIRORENMainControl)
        {
            _BRIRORENThread = BRIRORENThread;
            _BRIRORENMainControl = BRIRORENMainControl;
            _machineInfoList = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.ProjectorList;
            _groupInfoList = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GroupList;
            // GetProjector reads _BRIRORENMainControl, so this call must stay after that field is
            // assigned.
            _projectorInfoList = GetProjector(_machineInfoList);

            InitializeComponent();
            InitializeText();

            // Runs after InitializeText because AmountCaptionLabel is AutoSize: its width follows
            // the localized caption, and the count is placed 10 px past wherever that caption
            // ends.
            AmountLabel.Left = AmountCaptionLabel.Right + 10;

            _machineTreeView = new NoClickTree();
            // Each check change refreshes the selected-count label.
            _machineTreeView.AfterCheck += new TreeViewEventHandler(node_AfterCheck);

            TreeViewPanel.Controls.Add(_machineTreeView);



            // BeginUpdate and EndUpdate keep the tree from redrawing while nodes are added and
            // styled.
            _machineTreeView.BeginUpdate();

            BuildProjectorTree(_machineTreeView, _groupInfoList, _projectorInfoList);
            // The image indices 1 and 4 used in BuildProjectorTree map to the Group.png and
            // Projector.png keys of this list.
            _machineTreeView.ImageList = ImageList_TreeView;

            _machineTreeView.CheckBoxes = true;

            _machineTreeView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // Sized to fill the panel; the anchor keeps it filling the panel if the panel changes
            // size.
            _machineTreeView.Width = TreeViewPanel.Width;
            _machineTreeView.Height = TreeViewPanel.Height;
            _machineTreeView.Scrollable = true;
            _machineTreeView.FullRowSelect = true;
            _machineTreeView.BackColor = Color.FromArgb(38, 38, 38);
            _machineTreeView.ForeColor = Color.White;
            _machineTreeView.ExpandAll();
            _machineTreeView.EndUpdate();
        }

        #region Methods

        /// <summary>
        /// Keeps the linked check marks in step, then shows how many entries CallNonRecursive
        /// reports against the limit of 64. For example, 65 shows "65 / 64" on red, while 64 or
        /// fewer stays green.
        /// </summary>
        private void node_AfterCheck(object sender, TreeViewEventArgs e)
        {
            _machineTreeView.LinkNodesCheckStatus(e);

            int nums = _machineTreeView.CallNonRecursive().Count;
            AmountLabel.Text = nums.ToString() + " / 64";
            if (nums > 64)
            {
                AmountLabel.BackColor = Color.DarkRed;
            }
            else
            {
                AmountLabel.BackColor = Color.DarkGreen;
            }
        }

        private void ExportButton_Click(object sender, EventArgs e)
        {
            _projectorSelectedList = _machineTreeView.CallNonRecursive();
            // Only a count from 1 to 64 proceeds; 0 or anything above 64 shows an error and writes
            // nothing.
            if (_projectorSelectedList.Count > 64)
            {
                IxritecMessageBox.Show(SIXTYFOURMEEEAGE, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (_projectorSelectedList.Count == 0)
            {
                IxritecMessageBox.Show(ZEROMESSAGE, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                SaveAsLocalFile();
            }

        }

        /// <summary>
        /// The two error messages are kept in fields for ExportButton_Click.
        /// </summary>
        private void InitializeText()
        {
            SIXTYFOURMEEEAGE = ClsZendaRa.GetString("ExportToSmartProjectorControlApp.SixtyFourMessage");
            ZEROMESSAGE = ClsZendaRa.GetString("ExportToSmartProjectorControlApp.ZeroMessage");
            CaptionLabel.Text = ClsZendaRa.GetString("ExportToSmartProjectorControlApp.CaptionLabel");
            AmountCaptionLabel.Text = ClsZendaRa.GetString("ExportToSmartProjectorControlApp.AmountCaptionLabel");
            ExportButton.Text = ClsZendaRa.GetString("ExportToSmartProjectorControlApp.ExportButton");
        }

        /// <summary>
        /// Keeps machines whose model info has the Projector category and preserves their input
        /// order. A machine whose model name returns no model info is dropped, as is any other
        /// category.
        /// </summary>
        private List<ClsProjectorInfo> GetProjector(List<ClsProjectorInfo> machineInfoList)
        {
            List<ClsProjectorInfo> projectorInfoList = new List<ClsProjectorInfo>();
            foreach (ClsProjectorInfo machine in machineInfoList)
            {
                ClsBRIRORENModelInfo _model = _BRIRORENMainControl.BRIRORENDataControl.ModelInfo.GetModelInfo(machine.ModelName);
                if (_model != null)
                {
                    if (_model.CategoryStatus == EnuCategoryStatus.Projector)
                    {
                        projectorInfoList.Add(machine);
                    }
                }

            }
            return projectorInfoList;
        }

        private void BuildProjectorTree(NoClickTree tree, List<ClsGroupInfo> groupInfoList, List<ClsProjectorInfo> projectorInfoList)
        {
            // Working copies: projectors are removed from unsortedProjInfoList as they are placed,
            // and the group copy is re-sorted later without touching the caller's list.
            List<ClsProjectorInfo> unsortedProjInfoList = new List<ClsProjectorInfo>(projectorInfoList);
            List<ClsGroupInfo> unsortedGroupInfoList = new List<ClsGroupInfo>(groupInfoList);

            List<TreeNode> groupNodeList = new List<TreeNode>();

            foreach (ClsGroupInfo groupInfo in groupInfoList)
            {
                TreeNode groupNode = new TreeNode(groupInfo.Name.ToString(), 1, 1);
                groupNode.Name = groupInfo.Index.ToString();
                List<TreeNode> projectorNodeList = new List<TreeNode>();

                // After each removal, n and i are decremented so the element that slides into
                // position i is still examined. For [A(g1), B(g1), C(g2)] and group g1, A is
                // removed at i=0, i drops to -1 and returns to 0, and B is checked next. A
                // projector is placed under at most one group.
                for (int i = 0, n = unsortedProjInfoList.Count; i < n; i++)
                {
                    if (unsortedProjInfoList[i].ParentGroupIndex == groupInfo.Index)
                    {
                        TreeNode projNode = new TreeNode(unsortedProjInfoList[i].Name.ToString(), 4, 4);
                        projNode.Name = unsortedProjInfoList[i].Index.ToString();
                        projectorNodeList.Add(projNode);
                        unsortedProjInfoList.Remove(unsortedProjInfoList[i]);
                        n--;
                        i--;
                    }
                }

                // Projectors within a group are ordered by display text.
                projectorNodeList.Sort((x, y) => x.Text.CompareTo(y.Text));

                foreach (TreeNode node in projectorNodeList)
                {
                    groupNode.Nodes.Add(node);
                }

                groupNodeList.Add(groupNode);
            }

            // Both lists are sorted by name so that position i in unsortedGroupInfoList and
            // position i in groupNodeList are paired in the nesting loop below.
            groupNodeList.Sort((x, y) => x.Text.CompareTo(y.Text));

            unsortedGroupInfoList.Sort((x, y) => x.Name.CompareTo(y.Name));

            for (int i = 0; i < unsortedGroupInfoList.Count; i++)
            {
                foreach (TreeNode node in groupNodeList)
                {
                    // The parent is matched by comparing ParentGroupIndex with a node's Name,
                    // which holds a group Index as a string. The first match wins, and a group
                    // with no match is not nested.
                    if (unsortedGroupInfoList[i].ParentGroupIndex == node.Name)
                    {
                        node.Nodes.Add(groupNodeList[i]);
                        break;
                    }
                }
            }

            // Only nodes named "20000" become top-level; any other group appears only through its
            // chain of parents.
            foreach (TreeNode groupNode in groupNodeList)
            {
                if (groupNode.Name == "20000")
                {
                    tree.Nodes.Add(groupNode);
                }
            }

        }

        /// <summary>
        /// 端末情報ファイル出力をしてファイルを保存する
        /// </summary>
        private void SaveAsLocalFile()
        {
            //実行結果
            FileOutputManager.FileOutputResultInfo result = new FileOutputManager.FileOutputResultInfo(FileOutputManager.FileOutputResultInfo.Results.Failed);
            // Stays empty until the save dialog supplies a path.
            string strFilePath = string.Empty;

            //ファイルを保存する
            try
            {
                //保存先としてはデフォルトでドキュメントフォルダに日付時刻入りのファイルにしておく
                string strFileName = "IXRITEC_DeviceList" + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".dat";
                // The default name carries a 14-digit local timestamp, and the dialog opens in the
                // user's documents folder. If SaveFile returns false, the method returns with no
                // message and nothing written.
                string strInitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

                //保存先を問い合わせる
                if (!DialogFunctions.SaveFile(strFileName, strInitialDirectory, "DAT File (*.dat)|*.dat", out strFilePath)) return;
            }
            catch (Exception ex)
            {
                // A failure while asking for the path is reported and ends the export.
                string strExMessage = ClsBRIRORENMisc.GetErrorMessage(ex);
                IxritecMessageBox.Show(ClsZendaRa.GetString("FrmBRIRORENMain.FailedSimpleInfoOutput") + strExMessage, ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            //出力ファイルを作成する
            try
            {
                //出力文字は端末情報
                IStringConverter[] _outputTextConverter = WiredManagerInfoStringConverterListCreator.Create(_projectorSelectedList, _BRIRORENMainControl);

                //出力情報
                Data.OutputFileInfo outputFileInfo = new Data.OutputFileInfo(strFilePath, _outputTextConverter, this.Name, true, ENCRYPTKEY, ENCRYPTIV);

                //プログレスダイアログ
                using (SimpleProgressForm simpleProgressDialog = new SimpleProgressForm())
                {
                    // The dialog is centered over this form by hand. For example, Left 100, Width
                    // 437 and a 300-wide dialog give 100 + 137/2 = 168 under integer division.
                    simpleProgressDialog.Owner = this;
                    simpleProgressDialog.StartPosition = FormStartPosition.Manual;
                    simpleProgressDialog.Left = this.Left + (this.Width - simpleProgressDialog.Width) / 2;
                    simpleProgressDialog.Top = this.Top + (this.Height - simpleProgressDialog.Height) / 2;
                    simpleProgressDialog.Text = ClsZendaRa.GetString("Msg.Title");
                    simpleProgressDialog.MessageLabel.Text = ClsZendaRa.GetString("FrmBRIRORENMain.SimpleInfoOutputDialog");
                    simpleProgressDialog.Height = 109; //ステージングを増やしたら調整してください

                    //ファイル出力を開始する
                    result = _BRIRORENThread.BeginSimpleInfoOutput(outputFileInfo, simpleProgressDialog);
                }
            }
            catch
            {
                //NOP
            }

            // Only a Success result shows the success message; every other outcome shows the
            // failure message with details taken from result.Ex.
            if (result.Result == FileOutputManager.FileOutputResultInfo.Results.Success)
            {
                //成功
                IxritecMessageBox.Show(ClsZendaRa.GetString("FrmBRIRORENMain.SuccessSimpleInfoOutput"), ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                //エラー
                string strExMessage = ClsBRIRORENMisc.GetErrorMessage(result.Ex);
                IxritecMessageBox.Show(ClsZendaRa.GetString("FrmBRIRORENMain.FailedSimpleInfoOutput") + strExMessage, ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        private void ExportToSmartProjectorControlApp_ResizeBegin(object sender, EventArgs e)
        {
        }

        private void ExportToSmartProjectorControlApp_ResizeEnd(object sender, EventArgs e)
        {
            // Repaints the form's invalidated areas once resizing ends.
            this.Update();
        }

    }
}
