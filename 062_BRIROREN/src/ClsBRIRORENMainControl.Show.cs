using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Privatra.Windows.Forms;
using TALTEREL.RemoteInterface.Data;
using BRIROREN.Resource;
using BRIROREN.Window;

namespace BRIROREN
{
    /// <summary>
    /// Screens that the main window's menus open through the main control (properties, schedules,
    /// web control, version) and the error-projector list kept with the data.
    /// </summary>
    public partial class ClsBRIRORENMainControl
    {
        #region 異常機器

        /// <summary>
        /// 異常機器を記録し、画面へ伝える
        /// </summary>
        public void AddProjErrorInfo(ClsErrorProjectorInfo errorInfo)
        {
            _brirorenDataControl.ErrorInfo.CreateErrorLogInfo(errorInfo);
            if (_AddProjErrInfo != null)
            {
                _AddProjErrInfo(errorInfo);
            }
        }

        /// <summary>
        /// 異常機器の記録を消去する
        /// </summary>
        public void ClearErrorProjInfo()
        {
            _brirorenDataControl.ErrorInfo.ClearErrorLogInfo();
            _brirorenDataControl.ErrorInfo.GetErrorProjectorList();
        }

        /// <summary>
        /// 異常機器の一覧をCSVファイルに保存する(保存先はユーザーが選ぶ)
        /// </summary>
        public void SaveErrorProjectorInformation()
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "CSV (*.csv)|*.csv";
                dialog.FileName = string.Format("ErrorInfo_{0:yyyyMMddHHmmss}.csv", DateTime.Now);
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                _brirorenDataControl.ErrorInfo.GetErrorProjectorList();
                StringBuilder csv = new StringBuilder();
                foreach (ClsErrorProjectorInfo info in _brirorenDataControl.ErrorInfo.ErrProjList.ToArray())
                {
                    csv.AppendLine(string.Join(STRING_COMMA, new string[] {
                        CsvField(info.CheckedTime), CsvField(info.ProjName), CsvField(info.GroupName),
                        CsvField(info.ErrorStatus), CsvField(info.SelfDiagnosis), CsvField(info.DetailInfo), CsvField(info.SerialNo) }));
                }
                File.WriteAllText(dialog.FileName, csv.ToString(), Encoding.UTF8);
            }
        }

        private static string CsvField(string value)
        {
            return "\"" + (value ?? string.Empty).Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// 保存済みの帳票ログ(LogData フォルダのファイル)を削除する
        /// </summary>
        public void DeleteStoredLogDataInfo()
        {
            string logPath = Path.Combine(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Lorvolin\\Advance Warning"), "PJMC"), "LogData");
            if (!Directory.Exists(logPath))
            {
                return;
            }
            foreach (string file in Directory.GetFiles(logPath))
            {
                try
                {
                    File.Delete(file);
                }
                catch (IOException)
                {
                    // A file still open by the log writer is left for the next time.
                }
            }
        }

        #endregion

        #region 画面表示

        /// <summary>
        /// バージョン情報を表示する
        /// </summary>
        public void ShowVersion()
        {
            IxritecMessageBox.Show(TALTEREL.ApplicationInfo.GetAppName() + Environment.NewLine + "Version " + ClsBRIRORENMisc.GetVersionString(),
                ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 機器のWeb制御画面を開く
        /// </summary>
        public void ShowWebControlWindow(ClsProjectorInfo projInfo)
        {
            if (projInfo == null)
            {
                return;
            }
            NewWebControl(projInfo, "Web Control - ").Show();
        }

        private static FrmWebControl NewWebControl(ClsProjectorInfo projInfo, string titlePrefix)
        {
            FrmWebControl frmWebControl = new FrmWebControl();
            frmWebControl.ProjectorInfo = projInfo;
            frmWebControl.Title = titlePrefix + projInfo.IPAddressStr;
            frmWebControl.Url = "http://" + projInfo.IPAddressStr;
            frmWebControl.Username = projInfo.User;
            frmWebControl.Password = projInfo.Password;
            return frmWebControl;
        }

        /// <summary>
        /// 機器のECO設定(Web制御画面)を開く
        /// </summary>
        public void ShowWebEcoControlWindow(ClsProjectorInfo projInfo, bool isModal)
        {
            if (projInfo == null)
            {
                return;
            }
            FrmWebControl frmWebControl = NewWebControl(projInfo, "ECO Setting - ");
            if (isModal)
            {
                frmWebControl.ShowDialog();
                frmWebControl.Dispose();
            }
            else
            {
                frmWebControl.Show();
            }
        }

        /// <summary>
        /// サイネージ設定(Web制御画面)を開く
        /// </summary>
        public void ShowSignageSettingWindow(ClsProjectorInfo projInfo)
        {
            if (projInfo == null)
            {
                return;
            }
            FrmWebContolSignage frmWebControl = new FrmWebContolSignage();
            frmWebControl.ProjectorInfo = projInfo;
            frmWebControl.Title = "Signage - " + projInfo.IPAddressStr;
            frmWebControl.Url = "http://" + projInfo.IPAddressStr;
            frmWebControl.Username = projInfo.User;
            frmWebControl.Password = projInfo.Password;
            frmWebControl.Show();
        }

        /// <summary>
        /// 選択中のノードのスケジュール設定画面を開く
        /// </summary>
        public void ShowScheduleSetting(TreeViewEx treeView)
        {
            if (treeView.SelectedNode == null)
            {
                return;
            }
            using (FrmScheduleSetting frmScheduleSetting = new FrmScheduleSetting())
            {
                frmScheduleSetting.TreeView = treeView;
                frmScheduleSetting.TreeIndex = (string)treeView.SelectedNode.Tag;
                frmScheduleSetting.ShowDialog();
            }
            UpdateScheduleTreeImage(treeView.Nodes);
        }

        /// <summary>
        /// 地図から選んだ機器のスケジュール設定画面を開く(機器一覧ツリーで同じ機器を選ぶ)
        /// </summary>
        public void ShowMapScheduleSetting(TreeViewEx treeView)
        {
            if (_selectNode_Map != null && _selectNode_Map.Tag != null)
            {
                TreeNode node = GetProjectorTreeNode(treeView.Nodes, (string)_selectNode_Map.Tag);
                if (node != null)
                {
                    treeView.SelectedNode = node;
                }
            }
            ShowScheduleSetting(treeView);
        }

        /// <summary>
        /// 全スケジュールの一覧を開く
        /// </summary>
        public void ShowAllScheduleList()
        {
            using (FrmScheduleList frmScheduleList = new FrmScheduleList())
            {
                frmScheduleList.ShowDialog();
            }
        }

        /// <summary>
        /// 機器のプロパティ画面を開く(detail: 詳細ページから)
        /// </summary>
        public void ShowProjectorProperty(ClsProjectorInfo projInfo, bool detail, EWSRegistInfo ewsRegistInfo, int ewsMaxNum)
        {
            if (projInfo == null)
            {
                return;
            }
            using (FrmPropertyProj frmPropertyProj = new FrmPropertyProj())
            {
                frmPropertyProj.ProjInfo = projInfo;
                frmPropertyProj.ParentIndex = projInfo.ParentGroupIndex;
                frmPropertyProj.AddProjErrInfo = new FrmPropertyProj.AddProjErrInfoInvoke(AddProjErrorInfo);
                frmPropertyProj.Updated = new FrmPropertyProj.UpdateDelegate(UpdateBRIRORENProjName);
                frmPropertyProj.PropertyMode = EnuPropertyMode.NORMAL;
                frmPropertyProj.StartPageIndex = detail ? FrmPropertyProj.StartPage.DETAIL : FrmPropertyProj.StartPage.PROPERTY;
                frmPropertyProj.SetEWSInfo(ewsRegistInfo);
                frmPropertyProj.SetEWSRegistMaxNumber(ewsMaxNum);
                frmPropertyProj.ShowDialog();
            }
        }

        /// <summary>
        /// ツリーで選択中の項目のプロパティ画面を開く
        /// </summary>
        public void ShowProperty(TreeViewEx treeView, BRIROREN.Controls.ErrorInfoDataGridView errorGrid, EWSRegistInfo ewsRegistInfo, int ewsMaxNum)
        {
            TreeNode node = treeView.SelectedNode;
            if (node == null)
            {
                return;
            }
            string index = (string)node.Tag;
            switch (ClsBRIRORENMisc.GetTreeKind(index))
            {
                case EnuTreeKind.PROJECTOR:
                    ClsProjectorInfo projInfo = _brirorenDataControl.ProjectorInfo.GetProjInfo(index);
                    ShowProjectorProperty(projInfo, false, ewsRegistInfo, ewsMaxNum);
                    if (projInfo != null)
                    {
                        node.Text = projInfo.Name;
                        node.ToolTipText = projInfo.Name;
                        int imageIndex = GetProjectorImageIndex(projInfo);
                        node.ImageIndex = imageIndex;
                        node.SelectedImageIndex = imageIndex;
                    }
                    break;
                case EnuTreeKind.BRIGHTNESSCONTROL:
                    using (FrmPropertyBrightnessControl frmBrightness = new FrmPropertyBrightnessControl())
                    {
                        frmBrightness.PropertyMode = EnuPropertyMode.NORMAL;
                        frmBrightness.BrightnessControlInfo = _brirorenDataControl.ProjectorInfo.GetBrightnessControlInfo(index);
                        if (frmBrightness.ShowDialog() == DialogResult.OK && frmBrightness.BrightnessControlInfo != null)
                        {
                            node.Text = frmBrightness.BrightnessControlInfo.Name;
                        }
                    }
                    break;
                default:
                    break;
            }
            SortTreeView_Main(treeView);
        }

        /// <summary>
        /// 選択中の機器を登録し直す(更新登録)
        /// </summary>
        public void ShowRenewProjInfoProperty(TreeViewEx treeView, EWSRegistInfo ewsRegistInfo, int ewsMaxNum)
        {
            TreeNode node = treeView.SelectedNode;
            if (node == null || ClsBRIRORENMisc.GetTreeKind((string)node.Tag) != EnuTreeKind.PROJECTOR)
            {
                return;
            }
            ClsProjectorInfo projInfo = _brirorenDataControl.ProjectorInfo.GetProjInfo((string)node.Tag);
            if (projInfo == null)
            {
                return;
            }
            using (FrmPropertyProj frmPropertyProj = new FrmPropertyProj())
            {
                frmPropertyProj.ProjInfo = projInfo;
                frmPropertyProj.ParentIndex = projInfo.ParentGroupIndex;
                frmPropertyProj.AddProjErrInfo = new FrmPropertyProj.AddProjErrInfoInvoke(AddProjErrorInfo);
                frmPropertyProj.Updated = new FrmPropertyProj.UpdateDelegate(UpdateBRIRORENProjName);
                frmPropertyProj.PropertyMode = EnuPropertyMode.RENEW;
                frmPropertyProj.SetEWSInfo(ewsRegistInfo);
                frmPropertyProj.SetEWSRegistMaxNumber(ewsMaxNum);
                if (frmPropertyProj.ShowDialog() == DialogResult.OK)
                {
                    node.Text = frmPropertyProj.ProjInfo.Name;
                    node.ToolTipText = node.Text;
                    int imageIndex = GetProjectorImageIndex(frmPropertyProj.ProjInfo);
                    node.ImageIndex = imageIndex;
                    node.SelectedImageIndex = imageIndex;
                }
            }
        }

        #endregion
    }
}
