/*
 * Menu click handlers of the main window, each turning a menu command into calls on
 * _BRIRORENMainControl, _BRIRORENThread or PJAWServiceSender and then refreshing the trees, grids
 * or labels it touches. The delete and import handlers first stop and postpone the periodic
 * device-information update through PJAWServiceSender, and the delete handler puts the saved
 * next-update time back afterwards. The two file outputs follow one pattern: pick a path, build
 * string converters and an OutputFileInfo, run BeginSimpleInfoOutput under a SimpleProgressForm
 * centred on this window, then report the result. CreateGroupList orders groups for the
 * device-list export, and the check-state handler of the warning-message item rebuilds the license
 * and registration-count text of lblInfoMessage.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Xml.Serialization;
using System.Text;

using TALTEREL.Gui.Window;
using BRIROREN.Window;
using BRIROREN.Resource;
using TALTEREL.AppCommunicator;
using TALTEREL.Gui;
using TALTEREL;
using Privatra.Windows.Forms;

namespace BRIROREN
{
    /// <summary>
    /// PCTメインウィンドウクラス
    /// </summary>
    public partial class FrmBRIRORENMain : AdvanceWarningBaseForm
    {
        #region メニューイベント
        /// <summary>
        /// イベント(RMIA・Peripheral機器を登録メニュークリック時)
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void SubMenuItem_CreateNewProjector_RmiaPeripheral_Click(object sender, System.EventArgs e)
        {
            //ネットワークグループが親グループに存在するかをチェック
            List<ClsGroupInfo> parentGroupList = GetParentGroupListByGroup((string)this.TreeView_Main.SelectedNode.Tag, this._BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GroupList);
            // Registration is refused when any ancestor group of the selected node has an
            // IPAddress that prints as non-empty. This is the same test the delete handler uses to
            // mark a camera group. The first match shows the warning and leaves without creating
            // anything.
            foreach (ClsGroupInfo group in parentGroupList)
            {
                if (group.IPAddress != null && group.IPAddress.ToString() != String.Empty)
                {
                    IxritecMessageBox.Show(ClsZendaRa.GetString("FrmBRIRORENMain.AlreadyRegistrationNetworkGroupWarning"), ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }
            // Hands over the main and map trees with their selections, the camera tree and the EWS
            // registration info. The device limit passed here always comes from the activation's
            // RegisterableDeviceNum, not from a license.
            _BRIRORENMainControl.CreateNewRmiaPeripheralEquipment(this.TreeView_Main, this.TreeView_Main.SelectedNode, this.TreeView_Map, this.TreeView_Camera, this.TreeView_Map.SelectedNode, this._ewsRegistInfo, _activationInfo.RegisterableDeviceNum);
        }
        /// <summary>
        /// イベント(ネットワークグループを作成メニュークリック時)
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void SubMenuItem_CreateNewGroup_Click(object sender, System.EventArgs e)
        {
            // Unlike device registration, no ancestor-group check is made here. The main and map
            // trees with their selected nodes and the EWS registration info are passed on as they
            // are.
            this._BRIRORENMainControl.CreateNewGroup(this.TreeView_Main, this.TreeView_Main.SelectedNode, this.TreeView_Map, this.TreeView_Map.SelectedNode, this._ewsRegistInfo);

        }

        /// <summary>
        /// イベント(キーワードを作成メニュークリック時)
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void SubMenuItem_CreateNewKeyword_Click(object sender, System.EventArgs e)
        {        
            this._BRIRORENMainControl.CreateNewKeyword(this.TreeView_Main);
        }

        /// <summary>
        /// イベント(輝度コントロールを作成)
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void SubMenuItem_CreateBrightnessControl_Click(object sender, System.EventArgs e)
        {
            this._BRIRORENMainControl.CreateNewBrightnessControl(this.TreeView_Main);
        }
      
        /// <summary>
        /// イベント(削除メニュークリック時)
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void SubMenuItem_Delete_Click(object sender, System.EventArgs e)
        {
            // Holds a message resource key, not display text. It stays empty when the selected
            // node's kind matches none of the cases below.
            string message = string.Empty;

            // The node's Tag string is used both to work out the tree kind and, for groups, as the
            // key passed to GetGroupInfo.
            switch (ClsBRIRORENMisc.GetTreeKind((string)this.TreeView_Main.SelectedNode.Tag))
            {
                case EnuTreeKind.GROUP_ROOT:
                    // The root group gets the same prompt as a normal group that has child nodes.
                    message = "Msg.ClsBRIRORENMainControl.Ask_DeleteUnderGroupTreeItem";
                    break;
                case EnuTreeKind.GROUP:
                    // A group whose IPAddress is set and prints as non-empty is handled as a
                    // camera group. A group with child nodes gets a prompt about its contents,
                    // which gives four message variants in all.
                    ClsGroupInfo group = this._BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GetGroupInfo((string)this.TreeView_Main.SelectedNode.Tag);
                    bool isCameraGroup = false;
                    if (group.IPAddress != null && group.IPAddress.ToString() != String.Empty)
                    {
                        isCameraGroup = true;
                    }
                    // Only direct child nodes in the tree are counted. For example, a camera group
                    // with one child node gets Ask_DeleteUnderCameraGroupTreeItem, and one with
                    // none gets Ask_DeleteCameraGroupTreeItem.
                    if (this.TreeView_Main.SelectedNode.Nodes.Count != 0)
                    {
                        //CameraのGroupかつ配下にデータがある場合
                        if (isCameraGroup)
                        {
                            message = "Msg.ClsBRIRORENMainControl.Ask_DeleteUnderCameraGroupTreeItem";
                        }
                        //通常のGroupかつ配下にデータがある場合
                        else
                        {
                            message = "Msg.ClsBRIRORENMainControl.Ask_DeleteUnderGroupTreeItem";
                        }
                    }
                    else
                    {
                        //CameraのGroupかつ配下にデータがない場合
                        if (isCameraGroup)
                        {
                            message = "Msg.ClsBRIRORENMainControl.Ask_DeleteCameraGroupTreeItem";
                        }
                        //通常のGroupかつ配下にデータがない場合
                        else
                        {
                            message = "Msg.ClsBRIRORENMainControl.Ask_DeleteGroupTreeItem";
                        }
                    }                    
                    break;
                case EnuTreeKind.KEYWORD:
                    message = "Msg.ClsBRIRORENMainControl.Ask_DeleteKeywordTreeItem";
                    break;
                case EnuTreeKind.PROJECTOR:
                    message = "Msg.ClsBRIRORENMainControl.Ask_DeleteProjTreeItem";
                    break;
                case EnuTreeKind.BRIGHTNESSCONTROL:
                    message = "Msg.ClsBRIRORENMainControl.Ask_DeleteBrightnessControlTreeItem";
                    break;
            }

            // The confirmation defaults to Cancel (Button2) and passes the node text as a format
            // argument of the message. Any result other than OK skips deletion, but the refresh
            // steps after this block still run.
            if (ClsBRIRORENMisc.ShowMessage(message, "Msg.Title",
                                        MessageBoxButtons.OKCancel, MessageBoxIcon.Question,
                                        MessageBoxDefaultButton.Button2, this.TreeView_Main.SelectedNode.Text)
                                        == DialogResult.OK)
            {
                // isDelayed records whether the update time was postponed, so the finally block
                // restores it only in that case, even when deletion throws.
                bool isDelayed = false;
                string oldNextUpdateTimeStr = string.Empty;
                try
                {
                    List<TreeNode> deleteList = new List<TreeNode>();

                    // The nodes to delete are collected before the background updates are stopped
                    // and postponed.
                    deleteList = CreateDeleteNodeList();

                    //EWSPからのEWS情報取得を完了するのを待ち、それ以降に停止する。
                    PJAWServiceSender.StopUpdateProjectorInfo();

                    //PJMCPからの機器情報取得を待機状態にする。
                    PJAWServiceSender.DelayUpdateProjectorInfo(0, out oldNextUpdateTimeStr);

                    //削除中は、PJMCPからの機器情報取得を行わない。
                    if (oldNextUpdateTimeStr != string.Empty)
                    {
                        // The call with 0 read back the next-update time; only when that string is
                        // non-empty is the update pushed back by 90 for the length of the
                        // deletion. The string returned by the 90 call is not inspected.
                        isDelayed = true;

                        string withinAllowableResult;
                        PJAWServiceSender.DelayUpdateProjectorInfo(90 ,out withinAllowableResult);
                    }

                    // The deletion receives the main tree, the error-device grid, the map tree,
                    // the collected node list and the EWS registration info.
                    this._BRIRORENMainControl.DeleteListSelectNode(this.TreeView_Main, this.DataGridView_ErrorProjector, this.TreeView_Map, deleteList, _ewsRegistInfo);
                }
                catch
                {

                }
                finally
                {
                    if (isDelayed)
                    {
                        string result;
                        // Hands the time string saved before the postponement to
                        // AdjustNextUpdateTime, so the schedule returns to its earlier value.
                        AdjustNextUpdateTime(oldNextUpdateTimeStr, out result);
                    }
                }
            }
            // These two steps run whether or not the user confirmed. A selected-device update is
            // requested and the registered-count display is refreshed.
            _BRIRORENThread.UpdateEWSDeviceInformation(EnuDeviceUpdateType.SelectDeviceUpdate);
            displayCurrentEWSRegisteredNum();
        }
        /// <summary>
        /// インポートメニュークリック時
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void SubMenuItem_ImportSettings_Click(object sender, System.EventArgs e)
        {
            // The target list is handed to the thread before the busy check, so it is set even
            // when the import is then refused.
            this._BRIRORENThread.SetEWSTargetProjList(this._BRIRORENMainControl.SelectedProjInfoList);
            
            //EWSからの機器の情報を取得中はインポートしない
            if (_BRIRORENThread.IsEWSProcExecuting())
            {
                // The warning offers OK and Cancel, but either answer ends the handler without
                // importing.
                IxritecMessageBox.Show(ClsZendaRa.GetString("Msg.FrmBRIRORENMain.CannotImportDevice"), ApplicationInfo.GetAppName(), MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);  
                return;
            }

            if (this.FolderBrowserDialog_ImportSettings.ShowDialog() == DialogResult.OK)
            {
                if (IxritecMessageBox.Show(ClsZendaRa.GetString("Msg.ClsBRIRORENMainControl.Ask_Import"), ApplicationInfo.GetAppName(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    _BRIRORENMainControl.BRIRORENDataControl.XMLFileSaveCheck();
                    //PJMCPからの機器情報取得を確実に停止しておく
                    PJAWServiceSender.StopUpdateProjectorInfo();

                    //更新時刻が変更される可能性があるので更新時間の退避
                    string oldNextUpdateTimeStr = string.Empty;
                    // As in the delete handler, the call with 0 returns the current next-update
                    // time, and a non-empty value leads to a postponement of 90 before the import
                    // runs.
                    PJAWServiceSender.DelayUpdateProjectorInfo(0, out oldNextUpdateTimeStr);

                    if (oldNextUpdateTimeStr != string.Empty)
                    {
                        DateTime oldNextUpdateTime = DateTime.Parse(oldNextUpdateTimeStr);

                        string withinAllowableResult;
                        PJAWServiceSender.DelayUpdateProjectorInfo(90 , out withinAllowableResult);
                    }

                    using (Privatra.Windows.Forms.SimpleProgressForm form = new Privatra.Windows.Forms.SimpleProgressForm())
                    {
                        form.Owner = this;
                        form.StartPosition = FormStartPosition.Manual;
                        // Centres the progress form on this window by hand, because StartPosition
                        // is Manual. For example, Left 100, Width 800 and a form Width of 300 give
                        // 100 + (800 - 300) / 2 = 350.
                        form.Left = this.Left + (this.Width - form.Width) / 2;
                        form.Top = this.Top + (this.Height - form.Height) / 2;

                        form.Text = ClsZendaRa.GetString("BRIROREN.AppName");
                        form.MessageLabel.Text = ClsZendaRa.GetString("DuringImport");
                        form.Height = 109;

                        string filePath = this.FolderBrowserDialog_ImportSettings.SelectedPath;
                        // ImportSettings receives the chosen folder and the open progress form,
                        // and the form is disposed as soon as the call returns.
                        this._BRIRORENMainControl.ImportSettings(filePath, form);
                    }
                }
            }
        }

        /// <summary>
        /// UpGradeKitインポート
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void SubSubMenuItem_UpGradeKitImport_Click(object sender, System.EventArgs e)
        {
            // Cancel ends the handler. Any other result goes on, though the box offers only OK and
            // Cancel.
            DialogResult dr = IxritecMessageBox.Show(ClsZendaRa.GetString("Msg.ClsBRIRORENMainControl.Ask_UpGradeKitImport"), ApplicationInfo.GetAppName(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (System.Windows.Forms.DialogResult.Cancel == dr)
            {
                return;
            }
            // The importer is built over the same data control that the main tree is refreshed
            // from once the result form closes.
            BRIROREN.Proc.UpGradeKitImporter importer = new BRIROREN.Proc.UpGradeKitImporter(_BRIRORENMainControl.BRIRORENDataControl);
            int npRegistRegistNum = _activationInfo.RegisterableDeviceNum;
            // The limit is the activation's RegisterableDeviceNum unless the first license status
            // entry is Active, in which case LM_REGISTERABLE_MAX_NUM applies. An empty license
            // list keeps the activation value.
            if (0 < _lstLicenseStatusInfo.Count && _lstLicenseStatusInfo[0].Status == LicenseStatus.Active)
            {
                npRegistRegistNum = LM_REGISTERABLE_MAX_NUM;
            }
            // The result form gets the file name currently held by OpenFileDialog_Import and the
            // importer. It then receives the EWS info and the limit before it is shown modally.
            using (UpGradeKitImportResultForm form = new UpGradeKitImportResultForm(this.OpenFileDialog_Import.FileName, importer))
            {
                form.SetEWSInfo(_ewsRegistInfo);
                form.SetEWSRegistMaxNumber(npRegistRegistNum);
                form.ShowDialog();

                //機器ツリー更新
                _BRIRORENMainControl.UpdateTreeViewAtProjectorList(this.TreeView_Main);
            }
            // The EWS count display is refreshed after the form is disposed and the device tree
            // has been rebuilt.
            displayCurrentEWSRegisteredNum();
        }

        /// <summary>
        /// WiredManager用エクスポートメニュークリック時
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void SubSubMenuItem_WiredManagerExport_Click(object sender, System.EventArgs e)
        {
            // Nothing happens, and no message is shown, while a simple-info output is already
            // running or when no device is registered.
            if (_BRIRORENThread.IsSimpleInfoOutput || _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.ProjectorList.Count <= 0)
            {
                return;
            }
            // resultInfo starts as Failed, so an exception swallowed during the export below still
            // leads to the failure message.
            Proc.FileOutputManager.FileOutputResultInfo resultInfo = new BRIROREN.Proc.FileOutputManager.FileOutputResultInfo(BRIROREN.Proc.FileOutputManager.FileOutputResultInfo.Results.Failed);
            string fileName = string.Empty;
            //保存先
            try
            {
                string defaultFileName = string.Format("{0}", "DeviceList.dat");
                string initialDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                // The save dialog offers DeviceList.dat in the user's Personal folder, filtered to
                // .dat files. A false return ends the handler without a message.
                if (!DialogFunctions.SaveFile(defaultFileName, initialDir, "DAT File (*.dat)|*.dat", out fileName))
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                // An exception while choosing the path is shown with the failed-output message and
                // ends the handler.
                string exceptionMessage = ClsBRIRORENMisc.GetErrorMessage(ex);
                IxritecMessageBox.Show(ClsZendaRa.GetString("FrmBRIRORENMain.FailedSimpleInfoOutput") + exceptionMessage, ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            //エクスポート処理
            try
            {
                List<ClsProjectorInfo> projectorList = this._BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.ProjectorList;
                List<ClsGroupInfo> groupList = this._BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GroupList;
                List<ClsProjInfoDisplay> dispList = this.DataGridView_ProjectorInfo.GetValidMonitorDispList();

                //ADシリーズ以外をリストから除外
                List<ClsProjectorInfo> projInfoList = new List<ClsProjectorInfo>();
                // Only devices whose model info is found and has ScreenTransferSupport equal to 1
                // are kept. For example, three devices of which one has such a model give a
                // one-item list.
                foreach (ClsProjectorInfo clsProjectorInfo in projectorList)
                {
                    ClsBRIRORENModelInfo brirorenModelInfo = this._BRIRORENMainControl.BRIRORENDataControl.ModelInfo.GetModelInfo(clsProjectorInfo.ModelName);
                    if (brirorenModelInfo != null && brirorenModelInfo.ScreenTransferSupport == 1)
                    {
                        projInfoList.Add(clsProjectorInfo);
                    }
                }
                // If no device qualifies, the whole projector list is used instead, so the export
                // still covers every registered device.
                if (projInfoList.Count == 0)
                {
                    projInfoList = projectorList;
                }

                List<ClsGroupInfo> targetList = new List<ClsGroupInfo>();

                //ルートグループ配下のツリー構造作成
                targetList.Add(groupList[0]);
                // groupList[0] is treated as the root and added first. The groups returned for its
                // index are then ordered by CreateGroupList and appended in that order.
                List<ClsGroupInfo> rootGroupList = this._BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GetGroupListByGroup(groupList[0].Index);
                foreach (ClsGroupInfo groupInfo in CreateGroupList(rootGroupList))
                {
                    targetList.Add(groupInfo);
                }

                //ADシリーズ以外が全て含まれないグループ以外のリストを作成
                List<ClsGroupInfo> excludeList = new List<ClsGroupInfo>();
                // excludeList receives each group in targetList that holds at least one kept
                // device. Kept devices are matched by Index against the group's own device list.
                foreach (ClsGroupInfo clsGroupInfo in targetList)
                {
                    bool flg = false;
                    List<ClsProjectorInfo> inList = this._BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GetProjListByGroup(clsGroupInfo.Index);
                    foreach (ClsProjectorInfo clsProjInfo in projInfoList)
                    {
                        foreach (ClsProjectorInfo clsInProjInfo in inList)
                        {
                            if (clsInProjInfo.Index == clsProjInfo.Index)
                            {
                                flg = true;
                                break;
                            }
                        }
                        // The outer break stops scanning once a single match is found, because one
                        // shared device is enough to add the group.
                        if (flg)
                        {
                            break;
                        }
                    }
                    if (flg)
                    {
                        excludeList.Add(clsGroupInfo);
                    }
                }

                // The converters receive the data control, the collected groups and the kept
                // devices. Their order and format are decided by
                // WiredManagerInfoStringConverterListCreator.
                Data.Convert.IStringConverter[] converters = Data.Convert.WiredManagerInfoStringConverterListCreator.Create(this._BRIRORENMainControl.BRIRORENDataControl, excludeList, projInfoList);

                // The file name, the converters, this form's Name, the true flag and the key and
                // IV constants of ClsCREWEncryption go into OutputFileInfo.
                Data.OutputFileInfo outputFileInfo = new BRIROREN.Data.OutputFileInfo(fileName, converters, this.Name, true, BRIROREN.CREW.ClsCREWEncryption.SCREENTRANSFERKEY, BRIROREN.CREW.ClsCREWEncryption.SCREENTRANSFERIV);
                using (Privatra.Windows.Forms.SimpleProgressForm form = new Privatra.Windows.Forms.SimpleProgressForm())
                {
                    form.Owner = this;
                    form.StartPosition = FormStartPosition.Manual;
                    form.Left = this.Left + (this.Width - form.Width) / 2;
                    form.Top = this.Top + (this.Height - form.Height) / 2;

                    form.Text = ClsZendaRa.GetString("Msg.Title");
                    form.MessageLabel.Text = ClsZendaRa.GetString("FrmBRIRORENMain.SimpleInfoOutputDialog");
                    form.Height = 109;

                    // BeginSimpleInfoOutput runs while the progress form is open, and its return
                    // value decides which message is shown below.
                    resultInfo = this._BRIRORENThread.BeginSimpleInfoOutput(outputFileInfo, form);
                }
            }
            catch
            {
            }

            //結果メッセージ
            if (resultInfo.Result == BRIROREN.Proc.FileOutputManager.FileOutputResultInfo.Results.Success)
            {
                // Success shows an information box. Any other result appends the GetErrorMessage
                // text for resultInfo.Ex to the failure message.
                IxritecMessageBox.Show(ClsZendaRa.GetString("FrmBRIRORENMain.SuccessSimpleInfoOutput"), ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                string exceptionMessage = ClsBRIRORENMisc.GetErrorMessage(resultInfo.Ex);
                IxritecMessageBox.Show(ClsZendaRa.GetString("FrmBRIRORENMain.FailedSimpleInfoOutput") + exceptionMessage, ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// グループリストを作成
        /// </summary>
        /// <param name="tempGroupList"></param>
        /// <returns></returns>
        private List<ClsGroupInfo> CreateGroupList(List<ClsGroupInfo> tempGroupList)
        {
            // Orders groups for the export: first-level groups are sorted by name, and each
            // subgroup is placed directly after its parent.
            List<ClsGroupInfo> targetList = new List<ClsGroupInfo>();
            List<ClsGroupInfo> subGroupList = new List<ClsGroupInfo>();

            //名前順に並び変える
            tempGroupList.Sort(delegate(ClsGroupInfo x, ClsGroupInfo y)
            {
                // The sort works in place, so the caller's list is reordered as well.
                return x.Name.CompareTo(y.Name);
            });

            //親に20000を持つグループと、それ以外をを分ける
            foreach (ClsGroupInfo groupInfo in tempGroupList)
            {
                // Groups whose ParentGroupIndex is the string "20000" form the first level. All
                // other groups wait in subGroupList until their parent is placed.
                if (groupInfo.ParentGroupIndex == "20000")
                {
                    targetList.Add(groupInfo);
                }
                else
                {
                    subGroupList.Add(groupInfo);
                }
            }

            //20000以外を親に持つグループ親グループIDで並び変える
            subGroupList.Sort(delegate(ClsGroupInfo g1, ClsGroupInfo g2)
            {
                // Sorting by parent index brings siblings together before they are placed.
                return g1.ParentGroupIndex.CompareTo(g2.ParentGroupIndex);
            });

            //親を挿入する
            for (int i = 0; i < subGroupList.Count; i++)
            {
                // Each subgroup goes right after the first targetList entry whose Index equals its
                // ParentGroupIndex. For example, A (index 1, parent 20000), C (parent 20000) and B
                // (parent 1) give [A, C] first, then [A, B, C].
                for (int j = 0; j < targetList.Count; j++)
                {
                    if (targetList[j].Index == subGroupList[i].ParentGroupIndex)
                    {
                        targetList.Insert(j + 1, subGroupList[i]);
                        subGroupList.RemoveAt(i);
                        // After a placement the scan restarts from the first remaining subgroup
                        // (the loop increments -1 to 0). This lets a subgroup whose parent was
                        // placed on a later pass still be found.
                        i = -1;
                        break;
                    }
                }
            }
            // Subgroups whose parent never appears in targetList stay in subGroupList and are not
            // part of the returned list.
            return targetList;
        }
        /// <summary>
        /// エクスポートメニュークリック時
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void SubMenuItem_ExportSettings_Click(object sender, System.EventArgs e)
        {
            if (this.FolderBrowserDialog_ExportSettings.ShowDialog() == DialogResult.OK)
            {
                // The export goes into a new subfolder named after the current local time as
                // fourteen digits, year down to second. Two exports within the same second
                // therefore meet the overwrite check below.
                string filePath = Path.Combine(this.FolderBrowserDialog_ExportSettings.SelectedPath, DateTime.Now.ToString("yyyyMMddHHmmss"));

                bool isContinue = true;
                //上書きチェック
                if (Directory.Exists(filePath))
                {
                    DialogResult dr = ClsBRIRORENMisc.ShowMessage("Msg.ClsBRIRORENMainControl.Ask_UpdateExport", "Msg.Title",
                                                            MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    // Yes or OK deletes the existing folder with all its contents before
                    // exporting. Any other answer cancels the export.
                    if (dr == DialogResult.Yes || dr == DialogResult.OK)
                    {
                        Directory.Delete(filePath, true);
                    }
                    else
                    {
                        isContinue = false;
                    }
                }
                if (isContinue)
                {
                    //マップ画像を移動するかの確認
                    bool isMapImage = false;
                    // The map-image question is asked only when at least one group has a non-empty
                    // MapGroupImagePath.
                    foreach (ClsGroupInfo groupInfo in this._BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GroupList)
                    {
                        if (groupInfo.MapGroupImagePath != String.Empty)
                        {
                            isMapImage = true;
                            break;
                        }
                    }
                    if (isMapImage)
                    {
                        DialogResult dr = ClsBRIRORENMisc.ShowMessage("Msg.FrmBRIRORENMain.MapImageExport", "Msg.Title",
                                                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dr == DialogResult.Yes || dr == DialogResult.OK)
                        {
                            // The images are copied and the groups repointed before ExportSettings
                            // runs, so the export works on the updated paths.
                            this.ChangeMapGroupImagePath();
                        }
                    }
                    using (Privatra.Windows.Forms.SimpleProgressForm form = new Privatra.Windows.Forms.SimpleProgressForm())
                    {
                        form.Owner = this;
                        form.StartPosition = FormStartPosition.Manual;
                        form.Left = this.Left + (this.Width - form.Width) / 2;
                        form.Top = this.Top + (this.Height - form.Height) / 2;

                        form.Text = ClsZendaRa.GetString("BRIROREN.AppName");
                        form.MessageLabel.Text = ClsZendaRa.GetString("DuringExport");
                        form.Height = 109;

                        // ExportSettings gets the timestamped folder and the open progress form,
                        // which is disposed when the call returns.
                        this._BRIRORENMainControl.ExportSettings(filePath, form);
                    }
                }
            }
        }
        /// <summary>
        /// エクスポートするグループのマップ画像を、エクスポートするフォルダに移動する。
        /// </summary>
        private void ChangeMapGroupImagePath()
        {
            // The base is CommonApplicationData, then LORVOLIN_FOLDERNAME, PJMC_FOLDERNAME and
            // Temp. Images are copied into its MapImage subfolder.
            string imagePath = Path.Combine(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), LORVOLIN_FOLDERNAME), PJMC_FOLDERNAME), "Temp");
            try
            {
                for (int i = 0; i < this._BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GroupList.Count; i++)
                {
                    ClsGroupInfo groupInfo = this._BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GroupList[i];
                    // A group is handled only when its path is set, the file exists and the path
                    // does not contain imagePath. This way images already copied under Temp are
                    // not copied again.
                    if (groupInfo.MapGroupImagePath != String.Empty &&
                        System.IO.File.Exists(groupInfo.MapGroupImagePath) &&
                        groupInfo.MapGroupImagePath.IndexOf(imagePath) < 0)
                    {
                        string fileName = Path.GetFileName(groupInfo.MapGroupImagePath);
                        string tempImageFolder = Path.Combine(imagePath, "MapImage");
                        string saveFilePath = Path.Combine(tempImageFolder, fileName);
                        // The MapImage folder is created on first use and then passed to
                        // SetDirectorySecurityAllowEveryone.
                        if (!System.IO.Directory.Exists(tempImageFolder))
                        {
                            System.IO.Directory.CreateDirectory(tempImageFolder);
                            ClsBRIRORENMisc.SetDirectorySecurityAllowEveryone(tempImageFolder);
                        }
                        // The copy overwrites any existing file of the same name. The group is
                        // then pointed at the copy and written back through UpdateGroupInfo.
                        System.IO.File.Copy(groupInfo.MapGroupImagePath, saveFilePath, true);
                        groupInfo.MapGroupImagePath = saveFilePath;
                        this._BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.UpdateGroupInfo(groupInfo);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// ツリーアイテムプロパティメニュークリック時
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void SubMenuItem_Property_Click(object sender, System.EventArgs e)
        {
            // ShowProperty gets the main tree, the error grid, the EWS info and the registerable
            // count. Afterwards the EWS count label and then the schedule image of the selected
            // node are refreshed.
            this._BRIRORENMainControl.ShowProperty(this.TreeView_Main, this.DataGridView_ErrorProjector, _ewsRegistInfo, _activationInfo.RegisterableDeviceNum);

            //EWSの登録数表示を更新
            this.displayCurrentEWSRegisteredNum();

            this._BRIRORENMainControl.UpdateScheduleTreeImage(this.TreeView_Main.SelectedNode);
        }
        /// <summary>
        /// スケジュール設定メニュークリック時
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void SubMenuItem_Schedule_Click(object sender, System.EventArgs e)
        {
            this._BRIRORENMainControl.ShowScheduleSetting(this.TreeView_Main);
        }
        /// <summary>
        /// 情報更新メニュークリック時
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void SubMenuItem_UpdateInformation_Click(object sender, System.EventArgs e)
        {
            // A manual refresh is ignored while IsManualCreateMaintenanceFile is set. Otherwise
            // IsInterval is cleared before the update is requested.
            if (!this._BRIRORENThread.IsManualCreateMaintenanceFile)
            {
                this._BRIRORENThread.IsInterval = false;
                // All three branches, including no selection and the "20000" tag, request the same
                // forced selected-device update.
                if (this.TreeView_Main.SelectedNode == null)
                {
                    _BRIRORENThread.UpdateEWSDeviceInformation(EnuDeviceUpdateType.SelectDeviceUpdateForce);
                }
                else if ((string)this.TreeView_Main.SelectedNode.Tag == "20000")
                {
                    _BRIRORENThread.UpdateEWSDeviceInformation(EnuDeviceUpdateType.SelectDeviceUpdateForce);
                }
                else
                {
                    _BRIRORENThread.UpdateEWSDeviceInformation(EnuDeviceUpdateType.SelectDeviceUpdateForce);
                }
            }
        }

        /// <summary>
        /// 中止メニュークリック時
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void SubMenuItem_Abort_Click(object sender, System.EventArgs e)
        {
            this._BRIRORENThread.Abort(true);
        }

        /// <summary>
        /// 登録機器情報の保存メニュークリック時
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void SubMenuItem_SaveRegisteredProjectorInfomation_Click(object sender, System.EventArgs e)
        {
            // Same guard as the device-list export: a running simple-info output or an empty
            // device list ends the handler silently.
            if (_BRIRORENThread.IsSimpleInfoOutput || _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.ProjectorList.Count <= 0)
            {
                return;
            }
            Proc.FileOutputManager.FileOutputResultInfo resultInfo = new Proc.FileOutputManager.FileOutputResultInfo(Proc.FileOutputManager.FileOutputResultInfo.Results.Failed);
            string fileName = string.Empty;
            //保存先
            try
            {
                // The default name is BRIROREN followed by the local time as fourteen digits and
                // .csv. It is offered in the Personal folder.
                string defaultFileName = string.Format("BRIROREN{0:yyyyMMddHHmmss}.csv", DateTime.Now);
                string initialDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                if (!DialogFunctions.SaveFile(defaultFileName, initialDir, "CSV File (*.csv)|*.csv", out fileName))
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                string exceptionMessage = ClsBRIRORENMisc.GetErrorMessage(ex);
                IxritecMessageBox.Show(ClsZendaRa.GetString("FrmBRIRORENMain.FailedSimpleInfoOutput") + exceptionMessage, ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            //エクスポート処理
            try
            {
                List<ClsProjectorInfo> projectorList = this._BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.ProjectorList;
                List<ClsProjInfoDisplay> dispList = this.DataGridView_ProjectorInfo.GetValidMonitorDispList();
                // Unlike the device-list export, every registered device is written, and the valid
                // monitor display list from the grid is passed to the converters.
                Data.Convert.IStringConverter[] converters = Data.Convert.SimpleInfoStringConverterListCreator.Create(projectorList, dispList);
                // This output uses the four-argument OutputFileInfo with false and an empty
                // string, not the key and IV passed by the device-list export.
                Data.OutputFileInfo outputFileInfo = new BRIROREN.Data.OutputFileInfo(fileName, converters, false, string.Empty);
                using (Privatra.Windows.Forms.SimpleProgressForm form = new Privatra.Windows.Forms.SimpleProgressForm())
                {
                    form.Owner = this;
                    form.StartPosition = FormStartPosition.Manual;
                    form.Left = this.Left + (this.Width - form.Width) / 2;
                    form.Top = this.Top + (this.Height - form.Height) / 2;

                    form.Text = ClsZendaRa.GetString("Msg.Title");
                    form.MessageLabel.Text = ClsZendaRa.GetString("FrmBRIRORENMain.SimpleInfoOutputDialog");
                    form.Height = 109;

                    // The result replaces the Failed default only if the call returns. An
                    // exception leaves Failed in place and leads to the failure message.
                    resultInfo = this._BRIRORENThread.BeginSimpleInfoOutput(outputFileInfo, form);
                }
            }
            catch
            {
            }

            //結果メッセージ
            if (resultInfo.Result == Proc.FileOutputManager.FileOutputResultInfo.Results.Success)
            {
                IxritecMessageBox.Show(ClsZendaRa.GetString("FrmBRIRORENMain.SuccessSimpleInfoOutput"), ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                string exceptionMessage = ClsBRIRORENMisc.GetErrorMessage(resultInfo.Ex);
                IxritecMessageBox.Show(ClsZendaRa.GetString("FrmBRIRORENMain.FailedSimpleInfoOutput") + exceptionMessage, ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// エラー機器情報の保存メニュークリック時
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void SubMenuItem_SaveProjectorInformation_Click(object sender, System.EventArgs e)
        {
            this._BRIRORENMainControl.SaveErrorProjectorInformation();
        }

        private void SubMenuItem_SaveMaintenanceInfomation_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 終了メニュークリック時
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void SubMenuItem_Exit_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// PJLink画面表示メニュークリック時
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void SubMenuItem_PJLink_Click(object sender, System.EventArgs e)
        {
            this.ShowPJLink();
        }

        /// <summary>
        /// TV Tuner画面表示メニュークリック時
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void SubMenuItem_TVTuner_Click(object sender, EventArgs e)
        {
            this.ShowTVTuner();
        }

        /// <summary>
        /// PCT設定
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void SubMenuItem_Setting_Click(object sender, EventArgs e)
        {
            this.SettingBRIROREN();
        }

        /// <summary>
        /// 共通スケジュール一覧
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void SubMenuItem_AllScheduleList_Click(object sender, EventArgs e)
        {
            this._BRIRORENMainControl.ShowAllScheduleList();
        }

        /// <summary>
        /// ステータスバー変更メニュークリック時
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void SubMenuItem_StatusBar_CheckStateChanged(object sender, EventArgs e)
        {
            // Status bar visibility simply follows the menu item's check state.
            if (SubMenuItem_StatusBar.Checked)
            {
                this.MainStrip_Status.Visible = true;
            }
            else
            {
                this.MainStrip_Status.Visible = false;
            }
        }

        /// <summary>
        /// 注意/警告 メッセージ 変更メニュークリック時
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void SubMenuItem_EWSMessage_CheckStateChanged(object sender, EventArgs e)
        {
            //非表示
            if (!SubMenuItem_EWSMessage.Checked)
            {
                // When the item is unchecked, the label shows only the function name in white, and
                // the password boxes are still refilled.
                this.lblInfoMessage.ForeColor = Color.White;
                this.lblInfoMessage.Text = String.Format(" ({0}) ", ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarningFunction"));

                // Both password boxes get the administrator password in either check state.
                string pass = this.getAdministratorPassword();
                this.tbxNewPassword.Text = pass;
                this.tbxConfirmPassword.Text = pass;
            }//表示する
            else
            {
                string pass = this.getAdministratorPassword();
                this.tbxNewPassword.Text = pass;
                this.tbxConfirmPassword.Text = pass;

                // An empty administrator password shows only the function name. Otherwise the
                // stock number, the limit date and the registration counts are added.
                if (pass == String.Empty)
                {
                    //表示する
                    this.lblInfoMessage.ForeColor = Color.White;
                    this.lblInfoMessage.Text = " (" + ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarningFunction") + ")";
                }
                else
                {
                    //表示する
                    this.lblInfoMessage.ForeColor = Color.White;
                    this.lblInfoMessage.Text = String.Format(" ({0})  {1} {2} {3}",
                        ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarningFunction"),
                        _activationInfo.StockNumber,
                        ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_Activation_LimitDate"),
                        _activationInfo.LimitDate
                        );

                    //Start EWSP登録台数
                    int Num2 = 0;
                    int Num_2 = 0;

                    // Num2 counts every device returned for "20000", Num_2 only those with
                    // EWSRigistSupport, and Num_1 counts groups with a non-null IPAddress. For
                    // example, 5 devices, 3 of them supported and 2 such groups give Str_Num from
                    // 3 and the registerable number, and give lbl_RegisteredNumInfo from 5 and 2.
                    foreach (ClsProjectorInfo clsProjectorInfo in this._BRIRORENMainControl.BRIRORENDataControl.GetProjInfoList("20000"))
                    {
                        Num2 += 1;
                        if (clsProjectorInfo.EWSRigistSupport)
                        {
                            Num_2 += 1;
                        }
                    }

                    int Num_1 = 0;
                    foreach (ClsGroupInfo grp in this._BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GroupList)
                    {
                        if (grp.IPAddress != null)
                        {
                            Num_1 += 1;
                        }
                    }

                    string Str_Num = String.Format(ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_RegistTotalNum"), Num_2.ToString(), _activationInfo.RegisterableDeviceNum);
                    //End
                    lblInfoMessage.Text += "   [ " + Str_Num + " ]";
                    this.lbl_RegisteredNumInfo.Text = String.Format(ClsZendaRa.GetString("FrmBRIRORENMain.Info_RegistTotalNum"), Num2.ToString(), Num_1.ToString());

                    //ライセンスの存在を検出して表示
                    if (!this._BRIRORENMainControl.BRIRORENDataControl.IsActiveEWS)
                    {
                        string endDate = this._activationInfo.LimitDate;
                        if (_lstLicenseStatusInfo.Count > 0)
                        {
                            if (_lstLicenseStatusInfo[0].Status == LicenseStatus.Active)
                            {
                                // Date drops the time part before the value is formatted with the
                                // current culture's short date pattern.
                                DateTime date = _lstLicenseStatusInfo[0].EndDate;
                                date = date.Date;
                                endDate = date.ToShortDateString();
                            }
                            //表示する
                            this.lblInfoMessage.ForeColor = Color.White;
                            this.lblInfoMessage.Text = String.Format("RMS [{0}] {1}",
                                                          ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_Activation_LimitDate"),
                                                          endDate);
                        }
                        else if (_activationInfo.Status == TALTEREL.Activation.ActivateStatus.Valid)
                        {
                            //表示する
                            this.lblInfoMessage.ForeColor = Color.White;
                            this.lblInfoMessage.Text = String.Format("RMS [{0}] {1}",
                                                          ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_Activation_LimitDate"),
                                                          endDate);                         
                        }
                        else
                        {
                            //表示する
                            this.lblInfoMessage.ForeColor = Color.Yellow;
                            this.lblInfoMessage.Text = String.Format("RMS [{0}] {1}",
                                                          ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_Activation_LimitDate"),
                                                          ClsZendaRa.GetString("ErrorMessage.ActivationExpired"));
                        }

                    }

                }

                // This check runs after the text above and can override it. With a valid
                // activation, an expire-soon error other than NoError or EWSPNotPair replaces the
                // label with the message keyed by the error name. Without a valid activation the
                // label falls back to the function name alone.
                if (_activationInfo.Status == TALTEREL.Activation.ActivateStatus.Valid)
                {
                    TALTEREL.ErrorId id = TALTEREL.AppCommunicator.PJAWServiceSender.IsActivationExpireSoon();
                    if (id != ErrorId.NoError && id != ErrorId.EWSPNotPair)
                    {
                        //表示する
                        this.lblInfoMessage.Text = " (" + ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarningFunction") + ") " + ClsZendaRa.GetString("ErrorMessage." + id.ToString());
                    }
                }
                else
                {
                    //表示する
                    this.lblInfoMessage.ForeColor = Color.White;
                    this.lblInfoMessage.Text = " (" + ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarningFunction") + ")";
                }
            }
            //EWSもライセンス管理サービスも無効な場合、アクティベーションが無効なら表示を消す
            if (!this._BRIRORENMainControl.BRIRORENDataControl.IsActiveEWS && !this._BRIRORENMainControl.BRIRORENDataControl.IsLicenseManagerService())
            {
                if (_activationInfo.Status != TALTEREL.Activation.ActivateStatus.Valid)
                {
                    this.lblInfoMessage.Text = String.Empty;
                }
                return;
            }
        }
        #endregion
    }
}
