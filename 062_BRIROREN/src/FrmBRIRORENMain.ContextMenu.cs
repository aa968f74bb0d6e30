using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.IO;
using System.Resources;

using Privatra.Windows.Forms;

using BRIROREN.Controls;
using BRIROREN.Data;
using BRIROREN.Proc;
using BRIROREN.Resource;
using BRIROREN.Window;
using TALTEREL.Gui.Window;
using TALTEREL.Gui.Control;

#if (MIVOLIX_VFC) || (MIVOLIX_EBX)
using DioLibraryWrapper;
using SydaLin;
#endif

namespace BRIROREN {
    /// <summary>
    /// プロジェクタ・カメラ状態管理ツール-メイン画面
    /// </summary>
    public partial class FrmBRIRORENMain : AdvanceWarningBaseForm {

        private void SubMenuItem_Version_Click(object sender, EventArgs e) {
            _BRIRORENMainControl.ShowVersion();
        }

        private void ContextMenu_Tree_CreateNewProjector_Click(object sender, EventArgs e) {

        }

        private void ContextMenu_Tree_CreateNewProjector_Manual_Click(object sender, EventArgs e) {
            var sltNode = TreeView_Main.SelectedNode;
            var regLimitNum = _activationInfo.RegisterableDeviceNum;
            if(_lstLicenseStatusInfo.Count > 0){
                if (_lstLicenseStatusInfo[0].Status == LicenseStatus.Active || _lstLicenseStatusInfo[0].Status == LicenseStatus.PreUse) {
                    regLimitNum = LM_REGISTERABLE_MAX_NUM;
                }
            }
            _BRIRORENMainControl.CreateNewProjector(this.TreeView_Main, this.TreeView_Main.SelectedNode, this.TreeView_Map, this.TreeView_Map.SelectedNode, _ewsRegistInfo, regLimitNum);
            displayCurrentEWSRegisteredNum();
            UpdateCameraRegistInfo(sltNode, sltNode);
        }

        private void ContextMenu_Tree_CreateNewProjector_Auto_Click(object sender, EventArgs e) {
            var sltNode = TreeView_Main.SelectedNode;
            var regLimitNum = _activationInfo.RegisterableDeviceNum;
            if (_lstLicenseStatusInfo.Count > 0) {
                if (_lstLicenseStatusInfo[0].Status == LicenseStatus.Active || _lstLicenseStatusInfo[0].Status == LicenseStatus.PreUse) {
                    regLimitNum = LM_REGISTERABLE_MAX_NUM;
                }
            }
            _BRIRORENMainControl.CreateNewProjectorAuto(this.TreeView_Main, this.TreeView_Main.SelectedNode, this.TreeView_Map, this.TreeView_Map.SelectedNode, _ewsRegistInfo, regLimitNum);
            displayCurrentEWSRegisteredNum();
            UpdateCameraRegistInfo(sltNode, sltNode);
        }

        private void ContextMenu_Tree_CreateNewProjector_File_Click(object sender, EventArgs e) {
            var sltNode = TreeView_Main.SelectedNode;
            var regLimitNum = _activationInfo.RegisterableDeviceNum;
            if (_lstLicenseStatusInfo.Count > 0) {
                if (_lstLicenseStatusInfo[0].Status == LicenseStatus.Active || _lstLicenseStatusInfo[0].Status == LicenseStatus.PreUse) {
                    regLimitNum = LM_REGISTERABLE_MAX_NUM;
                }
            }
            _BRIRORENMainControl.CreateNewProjectorFile(this.TreeView_Main, this.TreeView_Main.SelectedNode, this.TreeView_Map, this.TreeView_Map.SelectedNode, _ewsRegistInfo, regLimitNum);
            displayCurrentEWSRegisteredNum();
            UpdateCameraRegistInfo(sltNode, sltNode);
        }

        private void ContextMenu_Tree_CreateNewGroup_Click(object sender, EventArgs e) {
            _BRIRORENMainControl.CreateNewGroup( this.TreeView_Main, this.TreeView_Main.SelectedNode, this.TreeView_Map, this.TreeView_Map.SelectedNode, _ewsRegistInfo);
        }

        private void ContextMenu_Tree_Delete_Click(object sender, EventArgs e) {

			if((TreeView_Main == null) || (TreeView_Main.SelectedNode == null) || (TreeView_Main.SelectedNode.Tag == null)) {
				return;
			}
            String messageId = String.Empty;

			switch(ClsBRIRORENMisc.GetTreeKind((String)TreeView_Main.SelectedNode.Tag)) {
				case EnuTreeKind.GROUP_ROOT:
					messageId = "Msg.ClsBRIRORENMainControl.Ask_DeleteUnderGroupTreeItem";
					break;
				case EnuTreeKind.GROUP:
                    ClsGroupInfo groupInfo = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GetGroupInfo((String)TreeView_Main.SelectedNode.Tag);
                    bool isCameraGroup = false;

                    if (groupInfo.IPAddress != null && groupInfo.IPAddress.ToString() != string.Empty)
                    {
                        isCameraGroup = true;
                    }

                    if (TreeView_Main.SelectedNode.Nodes.Count != 0)
                    {
                        if (isCameraGroup)
                        {
                            messageId = "Msg.ClsBRIRORENMainControl.Ask_DeleteUnderCameraGroupTreeItem";
                        }
                        else
                        {
                            messageId = "Msg.ClsBRIRORENMainControl.Ask_DeleteUnderGroupTreeItem";
                        }
                    }
                    else
                    {
                        if (isCameraGroup)
                        {
                            messageId = "Msg.ClsBRIRORENMainControl.Ask_DeleteCameraGroupTreeItem";
                        }
                        else
                        {
                            messageId = "Msg.ClsBRIRORENMainControl.Ask_DeleteGroupTreeItem";
                        }
                    }
                    break;
				case EnuTreeKind.KEYWORD:
					messageId = "Msg.ClsBRIRORENMainControl.Ask_DeleteKeywordTreeItem";
					break;
				case EnuTreeKind.PROJECTOR:
					messageId = "Msg.ClsBRIRORENMainControl.Ask_DeleteProjTreeItem";
					break;
                case EnuTreeKind.BRIGHTNESSCONTROL:
                    messageId = "Msg.ClsBRIRORENMainControl.Ask_DeleteBrightnessControlTreeItem";
                    break;
            }

            if (ClsBRIRORENMisc.ShowMessage(messageId, "Msg.Title", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, TreeView_Main.SelectedNode.Text) == DialogResult.OK) {
                bool isStopped = false;
                String nextUpdateTime = string.Empty;

                try
                {
                    _updateForceFlag = false;
                    List<TreeNode> deleteNode = new List<TreeNode>();
                    deleteNode = CreateDeleteNodeList();

                    // パフォーマンス改善のため、リモート稼働状態取得のタイマーを止める
                    TALTEREL.AppCommunicator.PJAWServiceSender.StopUpdateProjectorInfo();
                    // タイマーを停止して、直後に状態取得を開始、開始時刻から次の開始時刻を知る
                    TALTEREL.AppCommunicator.PJAWServiceSender.DelayUpdateProjectorInfo(0, out nextUpdateTime);
                    if(nextUpdateTime != string.Empty)
                    {
                        isStopped = true;
                        // タイマーを止めてから待ち時間を90秒間とっておき、用済みのリモートステータス取得を空転させる
                        string delayedUpdateTime;
                        TALTEREL.AppCommunicator.PJAWServiceSender.DelayUpdateProjectorInfo(90, out delayedUpdateTime);
                    }

                    _BRIRORENMainControl.DeleteListSelectNode(TreeView_Main, DataGridView_ErrorProjector, this.TreeView_Map, deleteNode, _ewsRegistInfo);
                }
                catch
                {
                    // 例外が発生した場合は、そのままにしておく
                }
                finally
                {
                    // ディレイ時間が設定されている場合は、元の時間に戻す
                    string dummy;
                    if (isStopped)
                    {
                        AdjustNextUpdateTime(nextUpdateTime, out dummy);
                    }
                }
            }
			// EWSデバイス一覧取得スレッド実行
			_BRIRORENThread.UpdateEWSDeviceInformation(EnuDeviceUpdateType.SelectDeviceUpdate);
            displayCurrentEWSRegisteredNum();
		}

        private List<TreeNode> CreateDeleteNodeList()
        {
            List<TreeNode> deleteNode = new List<TreeNode>();

            List<string> groupIds = new List<string>();

            for (int i = 0; i < _BRIRORENMainControl.SelectedProjInfoList.Count; i++)
            {
                TreeNode deleteChildNode = GetRemoteCurrentIDChildNode(_BRIRORENMainControl.SelectedProjInfoList[i].Index, TreeView_Main.SelectedNode);
                if (deleteChildNode != null)
                {
                    deleteNode.Add(deleteChildNode);

                    if (_BRIRORENMainControl.SelectedProjInfoList[i].ParentGroupIndex != "20000")
                    {
                        bool isSame = false;
                        foreach (string groupId in groupIds)
                        {
                            if (groupId == _BRIRORENMainControl.SelectedProjInfoList[i].ParentGroupIndex)
                            {
                                isSame = true;
                                break;
                            }
                        }
                        if (!isSame)
                        {
                            groupIds.Add(_BRIRORENMainControl.SelectedProjInfoList[i].ParentGroupIndex);
                        }
                    }
                }
                else
                {
                    deleteNode.Add(TreeView_Main.SelectedNode);
                }
            }

            List<TreeNode> deleteGroup = new List<TreeNode>();

            deleteGroup = GetChildGroupNode(TreeView_Main.SelectedNode);

            // グループごと削除の場合は自身も削除対象
            if (TreeView_Main.SelectedNode.Tag.ToString() != "20000"
                && int.Parse(TreeView_Main.SelectedNode.Tag.ToString()) > 20000)
            {
                deleteGroup.Add(TreeView_Main.SelectedNode);
            }

            int level = 0;

            List<TreeNode> deleteGroupSort = new List<TreeNode>();

            foreach (TreeNode node in deleteGroup)
            {
                if (deleteGroupSort.Count == 0)
                {
                    deleteGroupSort.Add(node);
                    level = node.Level;
                    continue;
                }

                if (level <= node.Level)
                {
                    deleteGroupSort.Insert(0, node);
                    level = node.Level;
                    continue;
                }

                bool boolAdd = false;

                for (int s = 0; s < deleteGroupSort.Count; s++)
                {
                    if (deleteGroupSort[s].Level < node.Level)
                    {
                        deleteGroupSort.Insert(s, node);
                        boolAdd = true;
                        break;
                    }
                }

                if (!boolAdd)
                {
                    deleteGroupSort.Add(node);
                }
            }

            foreach (TreeNode node in deleteGroupSort)
            {
                deleteNode.Add(node);
            }

            return deleteNode;
        }

        private List<TreeNode> GetChildGroupNode(TreeNode targetNode)
        {
            List<TreeNode> targetChild = new List<TreeNode>();

            foreach (TreeNode node in targetNode.Nodes)
            {
                if (int.Parse(node.Tag.ToString()) >= 20000)
                {
                    targetChild.Add(node);
                    targetChild.AddRange(GetChildGroupNode(node));
                }
            }

            return targetChild;
        }

        private void ContextMenu_Tree_RenewProjector_Click(object sender, EventArgs e) {
			_BRIRORENMainControl.ShowRenewProjInfoProperty(TreeView_Main, _ewsRegistInfo, _activationInfo.RegisterableDeviceNum );
            _BRIRORENMainControl.UpdateScheduleTreeImage(TreeView_Main.SelectedNode);
		}

		private void ContextMenu_Tree_Schedule_Click(object sender, EventArgs e) {
			_BRIRORENMainControl.ShowScheduleSetting(TreeView_Main);
		}

		private void ContextMenu_Tree_Property_Click(object sender, EventArgs e) {
			_BRIRORENMainControl.ShowProperty(TreeView_Main, DataGridView_ErrorProjector, _ewsRegistInfo, _activationInfo.RegisterableDeviceNum);
            displayCurrentEWSRegisteredNum();
            _BRIRORENMainControl.UpdateScheduleTreeImage(TreeView_Main.SelectedNode);
        }

		private void ContextMenu_ProjInfo_WebControl_Click(object sender, EventArgs e) {
			ClsProjectorInfo projInfo = DataGridView_ProjectorInfo.GetSelectedProjInfo();
			if(projInfo != null) {
				_BRIRORENMainControl.ShowWebControlWindow(projInfo);
			}
		}

        private void ContextMenu_ProjInfo_EcoSetting_Click(object sender, EventArgs e) {
            ClsProjectorInfo projInfo = DataGridView_ProjectorInfo.GetSelectedProjInfo();
            _BRIRORENMainControl.ShowWebEcoControlWindow(projInfo, false);
        }

		private void ContextMenu_ProjInfo_SignageScheduleDownload_Click(object sender, EventArgs e) {

			ClsProjectorInfo projInfo = DataGridView_ProjectorInfo.GetSelectedProjInfo();
			using (SignageScheduleDownloadForm dlg = new SignageScheduleDownloadForm(projInfo)) {
				dlg.SetBRIRORENThraadInstance(_BRIRORENThread);
				DialogResult ret = dlg.ShowDialog();
				if (DialogResult.OK != ret) {
					return;
				}
				List<SignageDataManager.ScheduleInfo> downloadInfos;
				List<SignageDataManager.ScheduleInfo> quitInfos;
				dlg.GetSchedule(out downloadInfos, out quitInfos);

				_BRIRORENThread.BeginSignageDownload(new ClsProjectorInfo[] { projInfo }, downloadInfos, quitInfos);
			}
		}

        private void ContextMenu_ProjInfo_Property_Click(object sender, EventArgs e) {
            ClsProjectorInfo projInfo = DataGridView_ProjectorInfo.GetSelectedProjInfo();
			_BRIRORENMainControl.ShowProjectorProperty(projInfo, false, _ewsRegistInfo, _activationInfo.RegisterableDeviceNum );
            displayCurrentEWSRegisteredNum();

            TreeNode remoteNode = GetRemoteCurrentIDChildNode(projInfo.Index, TreeView_Main.SelectedNode);

            if (remoteNode != null)
            {
                _BRIRORENMainControl.UpdateScheduleTreeImage(remoteNode);
            }
        }

        private TreeNode GetRemoteCurrentIDChildNode(string currentId, TreeNode treeNode)
        {
            TreeNode returnNode = null;

            try
            {
                foreach (TreeNode childNode in treeNode.Nodes)
                {
                    if (currentId == childNode.Tag.ToString())
                    {
                        returnNode = childNode;
                        break;
                    }

                    returnNode = GetRemoteCurrentIDChildNode(currentId, childNode);

                    if (returnNode != null)
                    {
                        break;
                    }
                }
            }
            catch
            {
            }

            return returnNode;
        }

        private void ContextMenu_ErrorInfo_WebControl_Click(object sender, EventArgs e) {
			ClsProjectorInfo projInfo = null;
			String indexStr = (String)DataGridView_ErrorProjector.SelectedRows[0].Tag;
			if(!String.IsNullOrEmpty(indexStr)) {
				projInfo = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GetProjInfo(indexStr);
			}
			if(projInfo != null) {
				_BRIRORENMainControl.ShowWebControlWindow(projInfo);
			}
		}

		private void ContextMenu_ErrorInfo_Property_Click(object sender, EventArgs e) {
			TreeNode tempSeletedNode = this.TreeView_Main.SelectedNode;
			string indexStr = (String)DataGridView_ErrorProjector.SelectedRows[0].Tag;
            ClsProjectorInfo projInfo = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GetProjInfo(indexStr);

            _BRIRORENMainControl.ShowProjectorProperty(projInfo, true, _ewsRegistInfo, _activationInfo.RegisterableDeviceNum);
			//ユーザープロパティ編集直後はユーザープロパティのユーザー設定が取得できないので、タイミングを見て再度描画イベントを発生させる
			this.TreeView_Main.SelectedNode = null;
			this.TreeView_Main.SelectedNode = tempSeletedNode;//上記でヌルを設定しているので再度マスタで作った物を設定
		}

        private void ContextMenu_Tree_Brightness_Click(object sender, EventArgs e)
        {
            if ((_BRIRORENThread != null) && (TreeView_Main != null) && (TreeView_Main.SelectedNode != null) && (TreeView_Main.SelectedNode.Tag != null))
            {
                _BRIRORENThread.SetEWSTargetProjList(_BRIRORENMainControl.SelectedProjInfoList);
                if (_BRIRORENThread.IsBrightnessControl)
                {
                    ClsBRIRORENMisc.ShowMessage("Msg.FrmBRIRORENMain.DuringPracticeProcess", "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                _BRIRORENThread.BrightnessControl((String)TreeView_Main.SelectedNode.Tag);
            }
        }

        private void ContextMenu_Tree_ImageDist_Click(object sender, EventArgs e)
        {
            if ((_BRIRORENThread != null) && (TreeView_Main != null) && (TreeView_Main.SelectedNode != null) && (TreeView_Main.SelectedNode.Tag != null))
            {
                _BRIRORENThread.SetEWSTargetProjList(_BRIRORENMainControl.SelectedProjInfoList);
                if (_BRIRORENThread.IsImageDistProcess)
                {
                    ClsBRIRORENMisc.ShowMessage("Msg.FrmBRIRORENMain.DuringPracticeProcess", "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                string treeTag = (string)TreeView_Main.SelectedNode.Tag; // クリック対象ノードのキーを取得

                // 選択手動配信設定用UI
                using (ImageDistributionForm dlg = new ImageDistributionForm())
                {

                    // 選択対象がプロジェクターの場合は配信前に電源オン（逐次）を実行するかを決定する
                    // ※ 選択対象がグループの場合はバッチ処理で配信するため、ここで逐次処理の制御はしない
                    if (ClsBRIRORENMisc.GetTreeKind(treeTag) == EnuTreeKind.PROJECTOR)
                    {
                        dlg.PowerOnCheckEnebled = true;
                    }
                    else
                    {
                        dlg.PowerOnCheckEnebled = false;
                    }

                    // 設定情報およびロゴ画像をロード
                    ImageDistSetting imgSetting = null;
                    Image imgNormLogo = null;
                    Image imgWideLogo = null;
                    _BRIRORENMainControl.BRIRORENDataControl.ImageDist.LoadManual(out imgSetting, out imgNormLogo, out imgWideLogo);
                    dlg.ImageDistView.Setting = imgSetting; // 配信設定をセット
                    dlg.ImageDistView.SetBaseImage(imgNormLogo, imgWideLogo); // ロゴ画像をセット

                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        using (ImageDistSetting setting = dlg.ImageDistView.Setting)
                        {
                            using (Image imgNorm = dlg.ImageDistView.NormBaseImage)
                            {
                                using (Image imgWide = dlg.ImageDistView.WideBaseImage)
                                {
                                    // ユーザー設定と画像を保存
                                    _BRIRORENMainControl.BRIRORENDataControl.ImageDist.SaveManual(setting, imgNorm, imgWide);

                                    // ユーザー配信処理を開始
                                    _BRIRORENThread.SetEWSTargetProjList(_BRIRORENMainControl.SelectedProjInfoList);
                                    if (_BRIRORENThread.IsImageDistProcess)
                                    {
                                        // 既に配信処理中の場合
                                        ClsBRIRORENMisc.ShowMessage("Msg.FrmBRIRORENMain.DuringPracticeProcess", "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                    }

                                    // 配信処理実行データ作成
                                    ImageDistExecuteData data = ImageDistExecuteData.Create(setting, imgNorm, imgWide);
                                    data.IsPowerOnOperation = dlg.IsPowerOnOperation; // 電源オン動作有効/無効設定
                                    data.ProjInfos = _BRIRORENMainControl.BRIRORENDataControl.GetProjInfoList(treeTag).ToArray(); // 選択ノード対応プロジェクター情報格納

                                    _BRIRORENThread.BeginImageDistribution(data);
                                }
                            }
                        }
                    }
                }
            }
        }

        private void ContextMenu_Tree_ImageDistClear_Click(object sender, EventArgs e)
        {
            if ((_BRIRORENThread != null) && (TreeView_Main != null) && (TreeView_Main.SelectedNode != null) && (TreeView_Main.SelectedNode.Tag != null))
            {
                // 配信消去確認ダイアログ
                if (ClsBRIRORENMisc.ShowMessage("Msg.FrmBRIRORENMain.Ask_ChangeNetworkImageDistClear", "Msg.Title", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return;
                }

                // ユーザー配信処理を開始
                _BRIRORENThread.SetEWSTargetProjList(_BRIRORENMainControl.SelectedProjInfoList);
                if (_BRIRORENThread.IsImageDistProcess)
                {
                    // 既に配信処理中の場合
                    ClsBRIRORENMisc.ShowMessage("Msg.FrmBRIRORENMain.DuringPracticeProcess", "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                string treeTag = (string)TreeView_Main.SelectedNode.Tag; // クリック対象ノードのキーを取得

                // 選択ノード対応プロジェクター情報格納
                ClsProjectorInfo[] projInfos = _BRIRORENMainControl.BRIRORENDataControl.GetProjInfoList(treeTag).ToArray();
                _BRIRORENThread.BeginImageDistributionClear(projInfos);
            }
        }

        private void ContextMenu_SendContents_Click(object sender, EventArgs e)
        {
			if ((_BRIRORENThread != null) && (TreeView_Main != null) && (TreeView_Main.SelectedNode != null) && (TreeView_Main.SelectedNode.Tag != null)) {
				// 対象を取得
				_BRIRORENThread.SetEWSTargetProjList(_BRIRORENMainControl.SelectedProjInfoList);				

                if (_BRIRORENThread.IsEWSProcExecuting()){
					ClsBRIRORENMisc.ShowMessage("Msg.FrmBRIRORENMain.DuringPracticeProcess", "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				using(SendContentsForm dlg = new SendContentsForm()) {
					SignageDataManager.ContentDeliveryInformationArgs args = _BRIRORENMainControl.BRIRORENDataControl.Signage.GetLastContentDeliveryInformation(SignageDataManager.OperationType.ContentsDelivery);
					dlg.SetContentsInfo(args);
					DialogResult ret = dlg.ShowDialog();
					if (DialogResult.OK != ret) {
						return;
					}
					args = dlg.GetContentsInfo();
					args.OpeType = SignageDataManager.OperationType.ContentsDelivery;
					_BRIRORENMainControl.BRIRORENDataControl.Signage.SetLastContentDeliveryInformation(args);

					_BRIRORENThread.SetEWSTargetProjList(_BRIRORENMainControl.SelectedProjInfoList);

					if (_BRIRORENThread.IsSignageProcess) {
						IxritecMessageBox.Show(ClsZendaRa.GetString("Msg.FrmBRIRORENMain.DuringPracticeProcess"), ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}

					// 選択ノード対応プロジェクター情報格納
					string treeTag = (String) TreeView_Main.SelectedNode.Tag;
					ClsProjectorInfo[] projInfos = _BRIRORENMainControl.BRIRORENDataControl.GetProjInfoList(treeTag).ToArray();
					_BRIRORENThread.BeginSignageSendContent(projInfos, args);
				}
			}
        }

        private void ContextMenu_SignageUpload_Click(object sender, System.EventArgs e) {
			if ((_BRIRORENThread != null) && (TreeView_Main != null) && (TreeView_Main.SelectedNode != null) && (TreeView_Main.SelectedNode.Tag != null)) {
				// 対象を取得
				_BRIRORENThread.SetEWSTargetProjList(_BRIRORENMainControl.SelectedProjInfoList);				

                if (_BRIRORENThread.IsEWSProcExecuting()){
					return;
				}

				using(SignageScheduleUploadForm dlg = new SignageScheduleUploadForm()) {
					dlg.SetBRIRORENThraadInstance(_BRIRORENThread);					

					// ダウンロード済みスケジュール取得
					Dictionary<string, string> param = createGetDownloadedScheduleProjectorDictionaryArgs();
					SignageDataManager.ScheduleInfoList downloadedSchedule;
					SignageDataManager.ScheduleInfoList quitSchedule;
					_BRIRORENThread.LoadSignageSchedule(param, out downloadedSchedule, out quitSchedule);
					if (((downloadedSchedule == null) || (downloadedSchedule.List == null) || (downloadedSchedule.List.Count == 0)) &&
						((quitSchedule == null) || (quitSchedule.List == null) || (quitSchedule.List.Count == 0))) {
						IxritecMessageBox.Show(ClsZendaRa.GetString("Msg.FrmBRIRORENMain.NotFoundSignageDownloadedSchedule"), ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Information);
						downloadedSchedule = null;
						quitSchedule = null;
						return;
					}
					dlg.SetSchedule(((downloadedSchedule != null) && (downloadedSchedule.List != null)) ? downloadedSchedule.List : new List<SignageDataManager.ScheduleInfo>(),
						((quitSchedule != null) && (quitSchedule.List != null)) ? quitSchedule.List : new List<SignageDataManager.ScheduleInfo>());

					DialogResult ret = dlg.ShowDialog();
					if (DialogResult.OK == ret) {
						List<SignageDataManager.ScheduleInfo> uploadSchedule;
						List<SignageDataManager.ScheduleInfo> deleteInfos;
						dlg.GetSchedule(out uploadSchedule, out deleteInfos);

						string treeTag = (String) TreeView_Main.SelectedNode.Tag;
						ClsProjectorInfo[] projInfos = _BRIRORENMainControl.BRIRORENDataControl.GetProjInfoList(treeTag).ToArray();

						_BRIRORENThread.BeginSignageUpload(projInfos, uploadSchedule, deleteInfos);
					} else if (DialogResult.Ignore == ret) {
						List<SignageDataManager.ScheduleInfo> downloadInfos;
						List<SignageDataManager.ScheduleInfo> quitInfos;
						dlg.GetSchedule(out downloadInfos, out quitInfos);
						_BRIRORENThread.BeginDeleteSignageSelectSchedule(downloadInfos, quitInfos);
					}
					downloadedSchedule = null;
					quitSchedule = null;
				}

			}
		}

        /// <summary>
        /// 右クリックから選択メンテナンスファイルを出力処理をイベント受信
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ContextMenu_Tree_SaveMaintenanceLog_Click(object sender, System.EventArgs e)
        {
            _BRIRORENThread.SetMainteTargetProjList(_BRIRORENMainControl.SelectedProjInfoList);
            _BRIRORENThread.ManualCreateMaintenanceLogFile();
        }
	}
}
