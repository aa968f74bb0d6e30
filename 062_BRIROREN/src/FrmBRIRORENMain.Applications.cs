/*
 * Handles the main form's context-menu commands for the device tree and the projector grid, and
 * the events raised by the background worker `_BRIRORENThread`. Caption delivery, caption stop,
 * geometry correction, CUK recalibration, video-wall launch and the power-usage monitor each
 * filter the selected projectors by model support or connection state before handing them to the
 * worker or to an external tool. Several actions run in two passes through form fields. Caption
 * delivery uses `_selectTelopNode` and `_flatPanelTelopInfoUpdateFlag`, and geometry correction
 * uses `_geometoryManagerDeviceUpdateFlag` and `_lstTargetGeometoryManagerDevice`, so that a
 * device-information refresh can finish first. Worker callbacks for schedule loading, camera
 * images and LAN previews update the dialogs and tiles on the UI thread, and `_progressForm`
 * tracks whether a loading dialog is open.
 */
using System;
using System.Text;
using System.Net;
using System.Windows.Forms;

using BRIROREN.Controls;
using BRIROREN.Resource;
using BRIROREN.Window;
using TALTEREL;
using TALTEREL.Gui.Window;
using System.Collections.Generic;
//BRIROREN UPDATE 20120323 CUK AWM Add Start
using System.Linq;
//BRIROREN UPDATE 20120323 CUK AWM Add End
using Privatra.Windows.Forms;
using SignageDataManager;
using TelopDataManager;
using FlatContentsDataManager;
using BRIROREN.Common;
using BRIROREN.View;

namespace BRIROREN
{
    /// --------------------------------------------------
    /// <summary>
    /// PCTメインフォームクラス(C#)
    /// </summary>
    /// <create>
    /// 2007/07/20
    /// </create>
    /// <update version="2.0.0">
    /// 2008/05/29
    /// </update>
    /// --------------------------------------------------
    public partial class FrmBRIRORENMain : AdvanceWarningBaseForm
    {
        //▼★★★ 1.3.0 ADD START ★★★
        //▼★★★ KSP_FP_CORRECTION ADD START ★★★
        #region コンテキストメニュー用イベント
        #region TREE
        //▼★★★ IM ADD START ★★★
        /// <summary>
        /// 制作物配信クリック
        /// </summary>
        private void ContextMenu_Tree_TelopDelivery_Click(object sender, System.EventArgs e)
        {
            // Each guard returns silently when the worker, the tree, the selected node or its Tag
            // is missing; the Tag is later cast to string and used as the index of the tree node
            // whose projectors are collected.
            if (_BRIRORENThread == null || this.TreeView_Main == null) return;
            if (this.TreeView_Main.SelectedNode == null) return;
            if (this.TreeView_Main.SelectedNode.Tag == null) return;

            // The worker's target list is set to the current selection before the busy check;
            // after the delivery dialog it is replaced by the filtered and power-checked projector
            // list.
            _BRIRORENThread.SetEWSTargetProjList(_BRIRORENMainControl.SelectedProjInfoList);

            // 制作物配布中および制作物配布準備中はメニューを表示しない
            if (_BRIRORENThread.IsTelopProcess || _BRIRORENThread.IsFlatContentProcess)
            {
                // Delivery is refused while either a caption process or a flat-content process is
                // running, and a warning is shown instead of the menu.
                ClsBRIRORENMisc.ShowMessage("Msg.FrmBRIRORENMain.DuringPracticeProcess",
                                   "Msg.Title",
                                   MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The node remembered from an earlier pass takes precedence over the current
            // selection, so the second pass of this handler works on the node that started the
            // first pass even if the selection has since moved.
            TreeNode node = null;
            if (this._selectTelopNode != null)
            {
                node = this._selectTelopNode;
            }
            else
            {
                node = this.TreeView_Main.SelectedNode;
                this._selectTelopNode = this.TreeView_Main.SelectedNode;
            }

            //制作物配布可能なプロジェクタリストを作成する

            string infoIndex = (string)node.Tag;
            // Every projector registered under the selected node's index is copied into an array,
            // and the loop below keeps only those whose model supports captions.
            ClsProjectorInfo[] pjInfoArray = _BRIRORENMainControl.BRIRORENDataControl.GetProjInfoList(infoIndex).ToArray();
            List<ClsProjectorInfo> projectorList = new List<ClsProjectorInfo>();
            // Projectors whose model name has no model entry are skipped, as are models whose
            // TelopSupport is anything but Supporting; every kept projector gets its
            // CategoryStatus copied from its model.
            for (int i = 0; i < pjInfoArray.Length; i++)
            {
                ClsBRIRORENModelInfo modelInfo = _BRIRORENMainControl.BRIRORENDataControl.ModelInfo.GetModelInfo(pjInfoArray[i].ModelName);
                if (modelInfo != null)
                {
                    if (modelInfo.TelopSupport == EnuTelopSupport.Supporting)
                    {
                        //制作物配布可能なプロジェクタだけ追加する
                        pjInfoArray[i].CategoryStatus = (int)modelInfo.CategoryStatus;

                        //TelopStatus の情報が取れていない場合
                        if (pjInfoArray[i].TelopStatus == "---" || pjInfoArray[i].TelopStatus == string.Empty)
                        {
                            //もう一度だけ telop enable 情報を取得する
                            int status = _BRIRORENCommand.GetNTControlTelopStatus(pjInfoArray[i], true);
                            // The caption status is queried once more only when it is "---" or
                            // empty; a nonzero return marks it "---" again, but the projector is
                            // still added to the candidate list either way.
                            if (status != 0)
                            {
                                pjInfoArray[i].TelopStatus = "---";
                            }
                        }
                        projectorList.Add(pjInfoArray[i]);
                    }
                }
            }

            // This one result variable serves both the empty-list dialog and the delivery dialog
            // below.
            System.Windows.Forms.DialogResult ret;

            //AP側で制作物配信対応可能なプロジェクタがあるかをチェックし、存在しない場合は終了する。
            if (projectorList.Count == 0)
            {
                // With no caption-capable projector the delivery dialog is still opened on the
                // empty list; a non-OK result clears the remembered node, and the handler ends
                // whatever the result.
                using (TelopDistributionListForm telopDistTargetForm = new TelopDistributionListForm(projectorList))
                {
                    ret = telopDistTargetForm.ShowDialog();
                    if (DialogResult.OK != ret)
                    {
                        this._selectTelopNode = null;
                        return;
                    }
                }
                return;
            }

            //FP情報更新中の場合は処理を終了する。
            if (_BRIRORENThread.IsFlatPanelInfoUpdate)
            {
                // While flat-panel information is still being refreshed the click is ignored, and
                // the remembered node and the two-pass flag are left as they are.
                return;
            }

            // On the first pass the flag is set, a flat-panel caption information refresh is
            // started on the worker, and the handler returns; only a later call that finds the
            // flag set goes on to the dialogs.
            if (!this._flatPanelTelopInfoUpdateFlag)
            {
                this._flatPanelTelopInfoUpdateFlag = true;
                _BRIRORENThread.UpdateTelopInformationFP();
                return;
            }
            else
            {
                // Second pass: the flag is cleared, the tree selection is put back to the node
                // remembered in the first pass, and the memory is cleared. A cancel from here on
                // therefore makes the next click start a fresh refresh.
                this._flatPanelTelopInfoUpdateFlag = false;
                this.TreeView_Main.SelectedNode = this._selectTelopNode;
                this._selectTelopNode = null;
            }

            // The list is known to be non-empty here, because an empty list returned earlier; a
            // Cancel answer to the single/multi play question ends the delivery.
            if (projectorList.Count > 0)
            {
                //▼★★★ 1.11.0 ADD START ★★★
                //$.UDP_MULTI_PLAYED ADD
                //Flatのみメッセージを表示する
                _ixritecMessage.StartPosition = FormStartPosition.CenterParent;
                DialogResult ret2 = IxritecMessageBox.Show(ClsZendaRa.GetString("Msg.FlatContentsView.Ask_SingleMultiPlaySetting"),
                            ApplicationInfo.GetAppName(),
                            MessageBoxButtons.OKCancel,
                            MessageBoxIcon.Question);

                if (DialogResult.Cancel == ret2)
                {
                    return;
                }
                //▲★★★ 1.11.0 ADD END ★★★
            }

            // The delivery dialog decides the outcome. OK continues to the power check and
            // delivery, Yes only shows the device-list-applied notice and returns, and any other
            // result returns without delivering.
            using (TelopDistributionListForm telopDistTargetForm = new TelopDistributionListForm(projectorList))
            {
                ret = telopDistTargetForm.ShowDialog();
                if (DialogResult.OK != ret)
                {
                    //▼★★★ 1.3.0 ADD START ★★★
                    if (DialogResult.Yes == ret)
                    {
                        //▼★★★ 1.8.4 ADD START ★★★
                        //$.4/11①-24 「Show the notification message of BRIROREN Controller after FP device list is reflected in Caption Distribution」へ対応
                        _ixritecMessage.StartPosition = FormStartPosition.CenterParent;
                        DialogResult ret3 = IxritecMessageBox.Show(ClsZendaRa.GetString("Msg.FrmBRIRORENMain.ApplyDeviceList"),
                                                        ApplicationInfo.GetAppName(),
                                                        MessageBoxButtons.OK,
                                                        MessageBoxIcon.Information);
                        //▲★★★ 1.8.4 ADD END ★★★
                    }
                    //▲★★★ 1.3.0 ADD END ★★★
                    return;
                }

                //▼★★★ 1.8.4 ADD START ★★★
                //$.4/11①-17 「Add checking operation of power and check if FP device is reflected or not」へ対応
                //制作物配信対象一覧を取得する
                FPTelopDeviceList pjInfoList = _BRIRORENMainControl.BRIRORENDataControl.FPTelopInfo.GetDeviceListInfo(TelopOperationType.Delivering_FP_Caption);

                //有線接続できない制作物配信対象プロジェクタリストを作成する
                List<ClsProjectorInfo> notConnectedPJList = new List<ClsProjectorInfo>();
                // Each device entry in the flat-panel caption list for Delivering_FP_Caption that
                // has projector info is power-checked. A failed query, or any power state other
                // than POWER_ON, puts the projector on the not-connected list.
                foreach (FPTelopDeviceInfo info in pjInfoList)
                {
                    if(info.PJInfo != null )
                    {
                        //スタンバイ情報を取得する
                        if (!_BRIRORENCommand.GetPowerInfo(info.PJInfo))
                        {
                            //取得に失敗した場合は、無理やりスタンバイ
                            notConnectedPJList.Add(info.PJInfo);
                        }
                        else
                        {
                            //電源状態がスタンバイの場合は、制作物配信対象から外す
                            if(info.PJInfo.PowerInfo != EnmPowerInfos.POWER_ON)
                            {
                                notConnectedPJList.Add(info.PJInfo);
                            }
                        }
                   }
                }

                //Add:2012/04/05 手順ID 005-036 制作物配信失敗で出力されるログを修正
                //AP画面で、制作物配信対象外のプロジェクタ情報を制作物配信失敗でログ出力を行う
                if (notConnectedPJList.Count > 0)
                {
                    // Every excluded projector gets a failure log entry. The reason is chosen from
                    // its state: an authentication error (with a variant when NotSetPassword is
                    // set), a network or information error, or standby when InfoStatus is OK but
                    // the power is not on. Any other state logs an empty reason.
                    foreach (ClsProjectorInfo pj in notConnectedPJList)
                    {
                        //有線で失敗した理由をログに出力する
                        string strReportValue = string.Empty;

                        if (pj.InfoStatus == EnuInfoStatus.AUTHENTICATION_ERROR)
                        {
                            //同一パスワードエラーへの対処を行う アドバンス警告用
                            if (!pj.NotSetPassword)
                            {
                                strReportValue = "AUTHENTICATION ERROR";
                            }
                            else
                            {
                                strReportValue = "AUTHENTICATION ERROR (Not set password)";
                            }
                        }
                        else if (pj.InfoStatus == EnuInfoStatus.NETWORK_ERROR || pj.InfoStatus == EnuInfoStatus.INFORMATION_ERROR)
                        {
                            strReportValue = "NETWORK ERROR";
                        }
                        else if (pj.InfoStatus == EnuInfoStatus.OK && pj.PowerInfo != EnmPowerInfos.POWER_ON)
                        {
                            strReportValue = "STANDBY MODE";
                        }

                        // The log entry uses the projector's name and the fixed operation label,
                        // so each excluded device appears in the log under caption delivery.
                        this._AddBRIRORENLog(pj.Name, "DELIVERING CAPTION INFO.", false, true, strReportValue);

                        //中に保持している制作物情報も削除する
                        foreach (FPTelopDeviceInfo info in pjInfoList)
                        {
                            // The first device entry whose projector IP string matches is removed
                            // from the delivery list, and its projector from the target list. The
                            // loop must break at once, because removing from a collection that
                            // foreach is iterating would make the next iteration throw.
                            if (info.PJInfo != null)
                            {
                                if (pj.IPAddressStr == info.PJInfo.IPAddressStr)
                                {
                                    pjInfoList.Remove(info);
                                    projectorList.Remove(info.PJInfo);

                                    break;
                                }
                            }
                        }

                    }

                }
                //▲★★★ 1.8.4 ADD END ★★★

                //▲★★★ IM ADD END ★★★
                //バーチャルフラットに制作物配信を実行している場合は、何もせず終了する
                if (_BRIRORENThread.IsTelopProcess || _BRIRORENThread.IsFlatContentProcess)
                {
                    // The busy state is checked again after the modal dialogs and the power
                    // queries, and nothing is sent if a caption or flat-content process is now
                    // running.
                    _ixritecMessage.StartPosition = FormStartPosition.CenterParent;
                    IxritecMessageBox.Show(ClsZendaRa.GetString("Msg.FrmBRIRORENMain.DuringPracticeProcess"),
                                        ApplicationInfo.GetAppName(),
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The worker's target list is narrowed to the surviving projectors before the
                // pruned device list is handed to the worker to send the caption list.
                _BRIRORENThread.SetEWSTargetProjList(projectorList);

                //▼★★★ 1.8.4 CHG START ★★★
                _BRIRORENThread.BeginFPSendTelopList(pjInfoList);
                //▲★★★ 1.8.4 CHG END ★★★

            }
        }

        /// <summary>
        /// 制作物配信停止クリック
        /// </summary>
        private void ContextMenu_Tree_TelopStop_Click(object sender, System.EventArgs e)
        {
            // Same guards as for delivery: without the worker, the tree, a selected node or its
            // Tag, the click does nothing.
            if (_BRIRORENThread == null || this.TreeView_Main == null) return;
            if (this.TreeView_Main.SelectedNode == null) return;
            if (this.TreeView_Main.SelectedNode.Tag == null) return;

            // Unlike delivery, only a running caption process blocks the stop; a running
            // flat-content process does not.
            _BRIRORENThread.SetEWSTargetProjList(_BRIRORENMainControl.SelectedProjInfoList);

            // 制作物配信中は、何もせず終了する
            if (_BRIRORENThread.IsTelopProcess)
            {
                ClsBRIRORENMisc.ShowMessage("Msg.FrmBRIRORENMain.DuringPracticeProcess",
                                   "Msg.Title",
                                   MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The current selection is used directly, with no remembered node and no two-pass
            // refresh.
            string infoIndex = (string)this.TreeView_Main.SelectedNode.Tag;
            ClsProjectorInfo[] pjInfoArray = _BRIRORENMainControl.BRIRORENDataControl.GetProjInfoList(infoIndex).ToArray();

            //制作物配信停止可能なプロジェクタリストを作成する
            List<ClsProjectorInfo> projectorList = new List<ClsProjectorInfo>();
            // The filter here keeps projectors whose model has ContentListSupport equal to
            // Supporting, rather than testing TelopSupport, and refreshes an unknown caption
            // status once in the same way as delivery.
            for (int i = 0; i < pjInfoArray.Length; i++)
            {
                ClsBRIRORENModelInfo modelInfo = _BRIRORENMainControl.BRIRORENDataControl.ModelInfo.GetModelInfo(pjInfoArray[i].ModelName);
                if (modelInfo != null)
                {
                    if (modelInfo.ContentListSupport == (int)EnuContentListSupport.Supporting)
                    {
                        //制作物配布可能なプロジェクタだけ追加する
                        pjInfoArray[i].CategoryStatus = (int)modelInfo.CategoryStatus;

                        //TelopStatus の情報が取れていない場合
                        if (pjInfoArray[i].TelopStatus == "---" || pjInfoArray[i].TelopStatus == string.Empty)
                        {
                            //もう一度だけ telop enable 情報を取得する
                            int ret = _BRIRORENCommand.GetNTControlTelopStatus(pjInfoArray[i], true);
                            // A failed status query leaves the projector marked "---" but still in
                            // the list to be cleared.
                            if (ret != 0)
                            {
                                pjInfoArray[i].TelopStatus = "---";
                            }
                        }
                        projectorList.Add(pjInfoArray[i]);
                    }
                }
            }

            // The filtered list is passed to the worker as an array even when it is empty.
            _BRIRORENThread.BeginTelopClear(projectorList.ToArray());
        }
        //▲★★★ KSP_FP_CORRECTION ADD END ★★★
        //▼★★★ KSP_FP SIMPLE_F_MONITORING ADD START ★★★
        #endregion
        #region APPLICATION
        /// <summary>
        /// 幾何補正クリック
        /// </summary>
        private void ContextMenu_Tree_Application_Geo_Click(object sender, System.EventArgs e)
        {
            // The shared target list is rebuilt from the current selection. Only projectors with a
            // known model and a Projector category are kept, and CallGeometoryManagerPro reads
            // this list later.
            this._lstTargetGeometoryManagerDevice.Clear();
            for (int i = 0; i < _BRIRORENMainControl.SelectedProjInfoList.Count; i++)
            {
                if (_BRIRORENMainControl.BRIRORENDataControl.ModelInfo.GetModelInfo(_BRIRORENMainControl.SelectedProjInfoList[i].ModelName) != null)
                {
                    if (_BRIRORENMainControl.SelectedProjInfoList[i].CategoryStatus == (int)EnuCategoryStatus.Projector)
                    {
                        this._lstTargetGeometoryManagerDevice.Add(_BRIRORENMainControl.SelectedProjInfoList[i]);
                    }
                }
            }

            // The first click starts a geometry information refresh on the worker and sets the
            // flag. While the flag stays set, further clicks only rebuild the target list;
            // CallGeometoryManagerPro clears the flag.
            if (!this._geometoryManagerDeviceUpdateFlag)
            {
                _BRIRORENThread.UpdateInformationGeometory(this._lstTargetGeometoryManagerDevice);
                this._geometoryManagerDeviceUpdateFlag = true;
                return;
            }
        }
        //GEOMETORYMANAGERCUK ADD START

        /// <summary>
        /// CUK幾何補正クリック
        /// </summary>
        private void ContextMenu_Tree_Application_GeoCUK_Click(object sender, System.EventArgs e)
        {
            // The same Projector-category target list is built here as for plain geometry
            // correction, before the CUK project list is fetched.
            this._lstTargetGeometoryManagerDevice.Clear();
            for (int i = 0; i < _BRIRORENMainControl.SelectedProjInfoList.Count; i++)
            {
                if (_BRIRORENMainControl.BRIRORENDataControl.ModelInfo.GetModelInfo(_BRIRORENMainControl.SelectedProjInfoList[i].ModelName) != null)
                {
                    if (_BRIRORENMainControl.SelectedProjInfoList[i].CategoryStatus == (int)EnuCategoryStatus.Projector)
                    {
                        this._lstTargetGeometoryManagerDevice.Add(_BRIRORENMainControl.SelectedProjInfoList[i]);
                    }
                }
            }

            // When the project list is null nothing at all is shown; a result of "0" with a
            // non-null project array opens the selection dialog, and any other result reports a
            // load failure.
            CUKWebProjectListInfo projectList = this.GetCUKProjectList();

            if (projectList != null)
            {
                if (projectList.result == "0" && projectList.project != null)
                {
                    using (CUKProjectListForm cukListDialog = new CUKProjectListForm())
                    {
                        cukListDialog.SetCUKProjectorList(projectList);

                        // The dialog result picks the operation: OK runs a recalibration and Yes
                        // runs a misalignment check; both use the chosen project and adjustment
                        // parameter, and any other result does nothing.
                        DialogResult dr = cukListDialog.ShowDialog();

                        if(dr == DialogResult.OK)
                        {
                            this._selectedCUKProject = cukListDialog.GetSelectCUKProject();
                            int paramName = cukListDialog.GetAdjustmentParam();

                            // A start entry is logged before the request so that the failure entry
                            // below, carrying the returned result code, pairs with it.
                            this._AddBRIRORENLog("IMAGE ADJUST [Recalib]", this._selectedCUKProject.projectName, true, true, "Start");

                            CUKWebResultResponse result = this.RecalibCUKProject(this._selectedCUKProject, paramName);

                            // Result "0" counts as success. The recalibration-start flag and
                            // executing project name are then set, and the project is recorded as
                            // selected in the projector data and its project info is created from
                            // it.
                            if (result.result == "0")
                            {
                                this._geometryManagerRecalibStartFlag = true;
                                this._geoCUKExecuteProject = this._selectedCUKProject.projectName;
                                _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.SelectCUKProjectInfo = this._selectedCUKProject;
                                _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.CreateCUKProjectInfo(this._selectedCUKProject);
                            }
                            else
                            {
                                // On failure the returned result code is logged as the reason and
                                // a generic execution-failed warning is shown; no state flags
                                // change.
                                this._AddBRIRORENLog("IMAGE ADJUST [Recalib]", this._selectedCUKProject.projectName, false, true, result.result);
                                IxritecMessageBox.Show(ClsZendaRa.GetString("CUKProjectListForm.Execute_Failed"),
                                            ApplicationInfo.GetAppName(),
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Warning);
                            }
                           
                        }
                        else if (dr == DialogResult.Yes)
                        {
                            // The misalignment branch repeats the recalibration steps with its own
                            // log label and request, and sets the same flags and project data on
                            // success.
                            this._selectedCUKProject = cukListDialog.GetSelectCUKProject();
                            int paramName = cukListDialog.GetAdjustmentParam();

                            this._AddBRIRORENLog("IMAGE ADJUST [Misalignment]", this._selectedCUKProject.projectName, true, true, "Start");

                            // The adjustment parameter read from the dialog is passed unchanged to
                            // the misalignment request.
                            CUKWebResultResponse result = this.CheckMisalignmentCUKProject(this._selectedCUKProject, paramName);

                            if (result.result == "0")
                            {
                                this._geometryManagerRecalibStartFlag = true;
                                this._geoCUKExecuteProject = this._selectedCUKProject.projectName;
                                _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.SelectCUKProjectInfo = this._selectedCUKProject;
                                _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.CreateCUKProjectInfo(this._selectedCUKProject);
                            }
                            else
                            {
                                // The failure entry records the result string from the response,
                                // as in the recalibration branch.
                                this._AddBRIRORENLog("IMAGE ADJUST [Misalignment]", this._selectedCUKProject.projectName, false, true, result.result);
                                IxritecMessageBox.Show(ClsZendaRa.GetString("CUKProjectListForm.Execute_Failed"),
                                            ApplicationInfo.GetAppName(),
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Warning);
                            }
                        }
                    }
                }
                else
                {
                    // The load-failure text is extended only for two known result codes, compared
                    // with the ErrorId names as strings; any other code shows the base message
                    // alone.
                    string message = ClsZendaRa.GetString("CUKProjectListForm.Fail_Load_Project");

                    string detailMessage = String.Empty;

                    // The result field holds the error as text, so it is matched against
                    // ErrorId.AuthenticationFailed.ToString() and
                    // ErrorId.ConnectionFailed.ToString() rather than a number.
                    if (projectList.result == ErrorId.AuthenticationFailed.ToString())
                    {
                        detailMessage = "(Password failed)";
                    }
                    else if (projectList.result == ErrorId.ConnectionFailed.ToString())
                    {
                        detailMessage = "(Communication error)";
                    }

                    if (detailMessage != String.Empty)
                    {
                        message += detailMessage;
                    }


                    IxritecMessageBox.Show(message,
                                        ApplicationInfo.GetAppName(),
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);
                }


                          
            }
        }
        //GEOMETORYMANAGERCUK ADD END

        /// <summary>
        /// Video Manager Proクリック
        /// </summary>
        private void ContextMenu_Tree_Application_VideoWall_Click(object sender, System.EventArgs e)
        {
            // The whole current selection is passed along with whatever
            // IsInstalledVideoWallManager returns as the application to launch; no model or
            // category filter is applied.
            _BRIRORENMainControl.CreateSelectedDeviceList(_BRIRORENMainControl.BRIRORENDataControl.IsInstalledVideoWallManager(), _BRIRORENMainControl.SelectedProjInfoList);
        }
        #endregion
        //▲★★★ KSP_FP SIMPLE_F_MONITORING ADD END ★★★
        #region GRID

        /// <summary>
        /// 幾何補正クリック
        /// </summary>
        private void ContextMenu_ProjInfo_Geometry_Click(object sender, System.EventArgs e)
        {
            // The grid variant targets only the one projector selected in the grid, and otherwise
            // follows the same refresh-first flag logic as the tree variant.
            ClsProjectorInfo projInfo = this.DataGridView_ProjectorInfo.GetSelectedProjInfo();

            this._lstTargetGeometoryManagerDevice.Clear();
            this._lstTargetGeometoryManagerDevice.Add(projInfo);

            // If a refresh is already pending, the target list is still replaced with this
            // projector, and the pending refresh's completion then launches for it.
            if (!this._geometoryManagerDeviceUpdateFlag)
            {
                _BRIRORENThread.UpdateInformationGeometory(this._lstTargetGeometoryManagerDevice);
                this._geometoryManagerDeviceUpdateFlag = true;
                return;
            } 
        }

        /// <summary>
        /// Video Manager Proクリック
        /// </summary>
        private void ContextMenu_ProjInfo_VideoWall_Click(object sender, System.EventArgs e)
        {
            // A one-element list is built from the grid selection so that the same launch call as
            // the tree menu can be reused.
            ClsProjectorInfo projInfo = this.DataGridView_ProjectorInfo.GetSelectedProjInfo();

            List<ClsProjectorInfo> projInfoList = new List<ClsProjectorInfo>();
            projInfoList.Add(projInfo);

            _BRIRORENMainControl.CreateSelectedDeviceList(_BRIRORENMainControl.BRIRORENDataControl.IsInstalledVideoWallManager(), projInfoList);
        }

        #endregion


        #endregion
        //▲★★★ KSP_FP_CORRECTION ADD END ★★★

       
        //▲★★★ 1.3.0 ADD END ★★★
        //▼★★★ KSP_FP_CORRECTION ADD START ★★★
        //▼★★★ KSP_FP SIMPLE_F_MONITORING ADD START ★★★
        #region プライベートメソッド
        /// --------------------------------------------------
        /// <summary>
        /// Geometory Manager Pro起動
        /// </summary>
        /// <create>2007/11/06</create>
        /// <update>2008/10/09</update>
        /// --------------------------------------------------
        private void CallGeometoryManagerPro()
        {
            // 選択されたIPの方を可能な限り使用する
            List<ClsProjectorInfo> execPJList = new List<ClsProjectorInfo>();
            // Each target projector is matched by IPAddress against the master projector list,
            // first match only. A match with InfoStatus OK is launchable; any other status goes to
            // the not-connected list, and targets with no match are dropped.
            List<ClsProjectorInfo> notConnectedPJList = new List<ClsProjectorInfo>();

            // Clearing the flag here lets the next geometry click start a new information refresh.
            this._geometoryManagerDeviceUpdateFlag = false;

            // 幾何補正対象となっているすべてのプロジェクタ数分、ループする
            for (int i = 0; i < this._lstTargetGeometoryManagerDevice.Count; i++)
            {
                // プロジェクタリストからIPアドレスが一致するプロジェクタを検索
                for (int j = 0; j < _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.ProjectorList.Count; j++)
                {
                    ClsProjectorInfo pjInfo = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.ProjectorList[j];

                    // IPアドレス同士が同一の場合
                    if (this._lstTargetGeometoryManagerDevice[i].IPAddress == pjInfo.IPAddress)
                    {
                        if (pjInfo.InfoStatus == EnuInfoStatus.OK)
                        {
                            execPJList.Add(pjInfo);
                        }
                        else
                        {
                            notConnectedPJList.Add(pjInfo);
                        }
                        break;
                    }
                }
            }
            //指定したプロジェクタの中に有線で接続できるものが一つでもある場合は、処理を継続する
            if (execPJList.Count > 0)
            {
                {
                    // When some targets are reachable and some are not, the user is asked to
                    // confirm. Only OK launches, with the reachable projectors.
                    string message1 = ClsZendaRa.GetString("Msg.ClsBRIRORENMainControl.NotConnectionExist");
                    string message2 = "\r\n";

                    if (notConnectedPJList.Count > 0)
                    {
                        int count = 0;
                        foreach (ClsProjectorInfo info in notConnectedPJList)
                        {
                            // The counter is incremented before the test, so at most two names are
                            // listed. For example, with three unreachable projectors A, B and C,
                            // the message gets " - A", " - B" and then "...", and the loop stops;
                            // with exactly two, both are listed and no ellipsis appears.
                            if (++count >= 3)
                            {
                                message2 += "...\r\n";
                                break;
                            }
                            message2 += " - " + info.Name + "\r\n";
                        }

                        if (IxritecMessageBox.Show(message1 + "\r\n" + message2 + "\r\n" + ClsZendaRa.GetString("Msg.ClsBRIRORENMainControl.ConfirmMessage"),
                                     ClsZendaRa.GetString("Msg.Title"),
                                     MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
                        {
                            // EL200では、Geometry ManagerとGeometry Manager Proはインストールできないので
                            // 2つとも対象にして、存在する方を起動する
                            string appName = _BRIRORENMainControl.BRIRORENDataControl.IsInstalledGeometryManagerPro();
                            // The application is looked up as Geometry Manager Pro first, and only
                            // an empty result falls back to the second lookup; the name found is
                            // passed with the reachable projectors.
                            if (string.Empty == appName)
                            {
                                appName = _BRIRORENMainControl.BRIRORENDataControl.IsInstalledGeometryManagerPro2();
                            }

                            _BRIRORENMainControl.CreateSelectedDeviceList(appName, execPJList);
                        }
                    }
                    else
                    {
                        // EL200では、Geometry ManagerとGeometry Manager Proはインストールできないので
                        // 2つとも対象にして、存在する方を起動する
                        string appName = _BRIRORENMainControl.BRIRORENDataControl.IsInstalledGeometryManagerPro();
                        // The same two-step application lookup is used when every target is
                        // reachable, and then the tool starts without a confirmation.
                        if (string.Empty == appName)
                        {
                            appName = _BRIRORENMainControl.BRIRORENDataControl.IsInstalledGeometryManagerPro2();
                        }

                        _BRIRORENMainControl.CreateSelectedDeviceList(appName, execPJList);
                    }
                }
            }
            else
            {
                // If no target is reachable, or none matched the master list, a stop message is
                // shown and nothing is launched.
                ClsBRIRORENMisc.ShowMessage("Msg.ClsBRIRORENMainControl.NotConnectionProjectorExist",
                                       "Msg.Title",
                                       MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
        /// --------------------------------------------------
        /// <summary>
        /// CUK Geometory Manager起動
        /// </summary>
        /// <create>2011/12/19</create>
        /// --------------------------------------------------
        private void CallGeometoryManagerProCUK()
        {
            // 選択されたIPの方を可能な限り使用する
            List<ClsProjectorInfo> execPJList = new List<ClsProjectorInfo>();
            // The CUK variant collects reachable and unreachable projectors exactly as
            // CallGeometoryManagerPro does.
            List<ClsProjectorInfo> notConnectedPJList = new List<ClsProjectorInfo>();

            // The refresh flag is cleared here too, so later geometry clicks can start a fresh
            // refresh.
            this._geometoryManagerDeviceUpdateFlag = false;

            // 幾何補正対象となっているすべてのプロジェクタ数分、ループする
            for (int i = 0; i < this._lstTargetGeometoryManagerDevice.Count; i++)
            {
                // プロジェクタリストからIPアドレスが一致するプロジェクタを検索
                for (int j = 0; j < _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.ProjectorList.Count; j++)
                {
                    ClsProjectorInfo pjInfo = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.ProjectorList[j];

                    // IPアドレス同士が同一の場合
                    if (this._lstTargetGeometoryManagerDevice[i].IPAddress == pjInfo.IPAddress)
                    {
                        if (pjInfo.InfoStatus == EnuInfoStatus.OK)
                        {
                            execPJList.Add(pjInfo);
                        }
                        else
                        {
                            notConnectedPJList.Add(pjInfo);
                        }
                        break;
                    }
                }
            }

            //指定したプロジェクタの中に有線で接続できるものが一つでもある場合は、処理を継続する
            if (execPJList.Count > 0)
            {
                {
                    // The confirmation text and the two-names-then-ellipsis list are built as in
                    // the non-CUK launch.
                    string message1 = ClsZendaRa.GetString("Msg.ClsBRIRORENMainControl.NotConnectionExist");
                    string message2 = "\r\n";

                    if (notConnectedPJList.Count > 0)
                    {
                        int count = 0;
                        foreach (ClsProjectorInfo info in notConnectedPJList)
                        {
                            if (++count >= 3)
                            {
                                message2 += "...\r\n";
                                break;
                            }
                            message2 += " - " + info.Name + "\r\n";
                        }

                        if (IxritecMessageBox.Show(message1 + "\r\n" + message2 + "\r\n" + ClsZendaRa.GetString("Msg.ClsBRIRORENMainControl.ConfirmMessage"),
                                     ClsZendaRa.GetString("Msg.Title"),
                                     MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
                        {

                            // Unlike the non-CUK launch, only the second Geometry Manager lookup
                            // is used, with no fallback when it is empty.
                            _BRIRORENMainControl.CreateSelectedDeviceList(
                            _BRIRORENMainControl.BRIRORENDataControl.IsInstalledGeometryManagerPro2(), execPJList);
                        }
                    }
                    else
                    {
                        // All targets reachable: the second Geometry Manager lookup is launched
                        // directly without asking.
                        _BRIRORENMainControl.CreateSelectedDeviceList(
                        _BRIRORENMainControl.BRIRORENDataControl.IsInstalledGeometryManagerPro2(), execPJList);
                    }

                   
                }
            }
            else
            {
                // If there are no reachable targets, the same stop message as in the non-CUK
                // launch is shown.
                ClsBRIRORENMisc.ShowMessage("Msg.ClsBRIRORENMainControl.NotConnectionProjectorExist",
                                       "Msg.Title",
                                       MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
        //▲★★★ KSP_FP SIMPLE_F_MONITORING ADD END ★★★
        //▲★★★ KSP_FP_CORRECTION ADD END ★★★


       
        //▼★★★ 1.3.0 ADD START ★★★
        /// --------------------------------------------------
        /// <summary>
        /// スケジュールダウンロード済みプロジェクターの全ノード用権限ユーザ識別子辞書オブジェクトの生成
        /// </summary>
        /// <history>
        /// 2012/01/11  1.11.0  #10046, #10047, #10049
        /// </history>
        /// --------------------------------------------------
        private System.Collections.Generic.Dictionary<string, string> createGetDownloadedScheduleProjectorDictionaryArgs()
        {
            //▼★★★ 1.11.0 ADD START ★★★
            //#10046, #10047, #10049
            Dictionary<string, string> outDictionary = new Dictionary<string, string>();

            // プロジェクター情報リストを取得する
            List<ClsProjectorInfo> projectorInfos = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.ProjectorList;

            // プロジェクター情報リストの全件分ループする
            for (int i = 0; i < projectorInfos.Count; i++)
            {
                // プロジェクター情報を取得する
                ClsProjectorInfo projectorInfo = projectorInfos[i];

                // 送信用組み辞書オブジェクトにパラメータを追加する
                if (!outDictionary.ContainsKey(projectorInfo.Index))
                {
                    // Each projector's Index maps to its Name. A duplicate Index keeps the first
                    // Name seen, so no duplicate-key exception can occur, and an empty projector
                    // list yields an empty dictionary.
                    outDictionary.Add(projectorInfo.Index, projectorInfo.Name);
                }
            }

            // A new dictionary is returned on each call, so callers can change it without touching
            // the projector list.
            return outDictionary;
            //▲★★★ 1.11.0 ADD END ★★★
        }
        #endregion
        #region ▼★★★ IM ADD START ★★★
        #region ▼★★★ SIGNAGE_PROGRESS ADD STAT ★★★
        #region イベントハンドラ

        /// --------------------------------------------------
        /// <summary>
        /// スケジュールダウンロード済みプロジェクター情報の読み込みスレッドが開始された時のイベントハンドラ
        /// </summary>
        /// <param name="sender">スレッドフレームワークオブジェクト</param>
        /// <param name="e">システムイベント引数</param>
        /// <history>
        /// 2012/01/16  1.11.0  新規作成
        /// </history>
        /// --------------------------------------------------
        private void _BRIRORENThread_LoadSignageScheduleStarted( object sender, System.EventArgs e )
        {
            // メッセージフォームが既に表示されている場合は処理を抜ける
            if (null != this._progressForm)
            {
                // A non-null `_progressForm` means a loading dialog is already open, so a second
                // start event does not open another.
                return;
            }

            // 読み込みダイアログを表示する
            using (Privatra.Windows.Forms.SimpleProgressForm msgform = this._progressForm = new Privatra.Windows.Forms.SimpleProgressForm())
            {
                // 表示位置を親フォームの中心に設定する
                msgform.Owner = this;
                // The dialog is centred by hand on the main form. For example, with Left 100,
                // Width 800 and a dialog width of 300, its Left is 100 + (800 - 300) / 2 = 350;
                // Top is worked out the same way from the heights.
                msgform.StartPosition = FormStartPosition.Manual;
                msgform.Left = this.Left + ( this.Width - msgform.Width)/ 2;
                msgform.Top = this.Top + ( this.Height - msgform.Height)/2;
                
                // メッセージフォームのプロパティを設定する
                msgform.Text = ClsZendaRa.GetString( "Msg.Title" );
                msgform.MessageLabel.Text = ClsZendaRa.GetString( "FrmBRIRORENMain.LoadDownloadedSignageSchedule" );
                // Top has already been computed from the dialog's previous height when the height
                // is set to 109 here.
                msgform.Height = 109;

                // プログレスバーの制御フラグが有効の場合、読み込みダイアログを表示する
                if (_BRIRORENThread.IsLoadSignageSchedule)
                {
                    // The dialog is shown only while the worker reports schedule loading in
                    // progress; ShowDialog blocks until the end handler closes it through
                    // `_progressForm`.
                    msgform.ShowDialog();
                }
            }

            // The field is cleared again after the using block has disposed the form, covering the
            // case where the dialog was never shown and no end event cleared it.
            this._progressForm = null;
        }

        /// --------------------------------------------------
        /// <summary>
        /// スケジュールダウンロード済みプロジェクター情報の読み込みスレッド状態通知イベントハンドラ
        /// </summary>
        /// <param name="sender">スレッドフレームワークオブジェクト</param>
        /// <param name="e">進捗状況通知引数</param>
        /// <history>
        /// 2012/01/16  1.11.0  新規作成
        /// </history>
        /// --------------------------------------------------
        private void _BRIRORENThread_ProgressChangedGetDownloadedSchedule(object sender, SignageDataManager.ProgressEventArgs e)
        {
            // メッセージフォームが表示されていない場合は処理を抜ける
            if (null == this._progressForm)
            {
                // Progress arriving when no dialog is open, for instance before it opens or after
                // it closes, is dropped.
                return;
            }

            // プログレスバー、プロジェクター名を更新する
            this._progressForm.SetProgress(e.Max, e.Value);
        }

        /// --------------------------------------------------
        /// <summary>
        /// スケジュールダウンロード済みプロジェクター情報の読み込みスレッドが終了された時のイベントハンドラ
        /// </summary>
        /// <param name="sender">スレッドフレームワークオブジェクト</param>
        /// <param name="e">システムイベント引数</param>
        /// <history>
        /// 2012/01/16  1.11.0  新規作成
        /// </history>
        /// --------------------------------------------------
        private void _BRIRORENThread_LoadSignageScheduleEnded( object sender, System.EventArgs e )
        {
            // メッセージフォームが表示されていない場合は処理を抜ける
            if (null == this._progressForm)
            {
                // A missing dialog makes the end event a no-op, so a repeated end does not touch a
                // closed form.
                return;
            }

            // 読み込みダイアログを閉じる
            this._progressForm.Close();
            // Clearing the field after Close lets a later start event open a new dialog.
            this._progressForm = null;

            return;
        }

        #endregion
        #endregion ▲★★★ SIGNAGE_PROGRESS ADD END ★★★
        #endregion ▲★★★ IM ADD END ★★★
        #region カメラ画像取得スレッド　終了時イベント
        /// --------------------------------------------------
        /// <summary>
        /// カメラ画像を再取得する、再取得終了した時のイベント
        /// 目的：カメラ画像再取得後に起動時画像取得地点まで画像を戻す
        /// </summary>
        /// <create>2007/08/03</create>
        /// <update>2007/10/16</update>
        /// --------------------------------------------------
        private void CameraImageInfomationCompleted(object sender, System.EventArgs e)
        {
            // All updates to tiles and buttons run inside this delegate, so they happen on the
            // form's UI thread whichever thread raised the event.
            System.Windows.Forms.MethodInvoker mi = delegate()
            {
                // Each camera tile's Tag holds a group whose Index is looked up in the master
                // group list; the first match's image and error info are copied into the tile's
                // group, and the tile status is refreshed.
                for (int i = 0; i < this.lstCameraImage.Count; i++)
                {
                    ClsGroupInfo cameraGroup = (ClsGroupInfo)this.lstCameraImage[i].Tag;

                    for (int j = 0; j < _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GroupList.Count; j++)
                    {
                        if (cameraGroup.Index == _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GroupList[j].Index)
                        {
                            cameraGroup.ImageData = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GroupList[j].ImageData;
                            cameraGroup.ErrorInfo = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GroupList[j].ErrorInfo;
                            this.lstCameraImage[i].SetCameraStatus(cameraGroup, false);

                            break;
                        }
                    }
                }

                //▼★★★ 1.4.0 ADD START ★★★
                // カメラ画像更新済み（正常・異常の如何にかかわらず）
                this._bCameraImageUpdateComplete = true;
                //▲★★★ 1.4.0 ADD END ★★★
                // ▼★★1.5.1  ADD START ★★
                //$.30-1xx「Check whether camera image view of Virtual Surface is continuously in BRIROREN」参照
                // カメラ画像更新ボタンを活性状態に戻す
                this.btn_CameraImageUpdate.Enabled = true;
                // ▲★★1.5.1  ADD END ★★
                // ▼★★1.6.0 ADD START ★★
                this.btn_CameraImageUpdate.BackColor = System.Drawing.Color.Black;
                // ▲★★1.6.0 ADD END ★★

                //▼★★★ 1.4.0 CHG START ★★★
                // カメラ画像の情報更新完了後の処理
                int verticalNum = this._cameraViewVerticalMaxNum;
                // Rows times columns gives the number of images on one camera page.
                int horizonNum = this._cameraViewHorizonMaxNum;
                //▲★★★ 1.4.0 CHG END ★★★


                int imageMaxNum = horizonNum * verticalNum;                     //カメラビューの枚数

                //▼★★★ 1.4.0 CHG START ★★★
                if (this._cameraViewStartNo >= this._cameraViewPageNow * imageMaxNum)
                //▲★★★ 1.4.0 CHG END ★★★
                {
                    // For example, with 3 rows and 4 columns a page holds 12 images. On page 2 a
                    // start number of 24 or more is reset to 0 before the page is redrawn.
                    this._cameraViewStartNo = 0;
                }
                //▼★★★ 1.4.0 CHG START ★★★
                // カメラビューページ更新処理（位置が移動した場合を考慮）
                SetCameraViewPage();
                //▲★★★ 1.4.0 CHG END ★★★

            };
            // When called from a worker thread the delegate is queued with BeginInvoke and this
            // method returns at once; otherwise it runs immediately.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(mi, (object)null);
            }
            else
            {
                mi();
            }
        }
        #endregion

        //▼★★★ REMOTE_CAMERA ADD START ★★★
        #region カメラ画像取得スレッド　１台毎に取得終わったら呼ばれるイベント
        /// --------------------------------------------------
        /// <summary>
        /// カメラ1台分の画像取得が終了した時のイベント
        /// 目的：1台分のカメラ画像を表示する
        /// </summary>
        /// <create>2007/10/16</create>
        /// --------------------------------------------------
        private void CameraImageCompleted(object sender, System.EventArgs e)
        {
            // The sender is the camera group whose image just finished, and its Index is matched
            // against the master group list.
            ClsGroupInfo cameraGroup = (ClsGroupInfo)sender;

            System.Windows.Forms.MethodInvoker mi = delegate()
            {
                for (int i = 0; i < _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GroupList.Count; i++)
                {
                    // Only the matching master group, with its current image, is forwarded, and
                    // only when the camera sub-window is open; otherwise the single result is not
                    // displayed here.
                    if (cameraGroup.Index == _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GroupList[i].Index)
                    {
                        //▼★★★ 1.4.0  ADD START ★★★
                        if (null != this._subForm)
                        {
                            //カメラ画像をサブウインドウに表示する
                            this._subForm.SetCameraImage(_BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GroupList[i]);
                        }
                        //▲★★★ 1.4.0 ADD END ★★★
                        break;
                    }
                }
            };
            // The lookup and sub-window update are marshalled to the UI thread in the same way as
            // the other completion handlers.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(mi, (object)null);
            }
            else
            {
                mi();
            }
        }
        #endregion
        //▲★★★ REMOTE_CAMERA ADD END ★★★

        //▼★★★ 1.4.0 ADD START ★★★
        #region プレビュー画像取得スレッド　終了時イベント
        /// --------------------------------------------------
        /// <summary>
        /// プレビュー画像を再取得する、再取得終了した時のイベント
        /// 目的：プレビュー画像再取得後に起動時画像取得地点まで画像を戻す
        /// </summary>
        /// <create>2007/08/03</create>
        /// <update>2007/10/16</update>
        /// --------------------------------------------------
        private void LANPreviewImageInfomationCompleted(object sender, System.EventArgs e)
        {
            // Any exception inside this refresh is caught and discarded. The flag, button and page
            // steps that follow a failure then do not run for that event.
            System.Windows.Forms.MethodInvoker mi = delegate()
            {
                //▼★★★ 1.4.2  CHG START ★★★
                //$.別紙１ 142対応 #１４４
                try
                {
                    for (int i = 0; i < this.lstLANPreviewImage.Count; i++)
                    {
                        // Each preview tile's Tag is a projector, and its LANPreviewImage is
                        // refreshed from the master projector with the same Index before the tile
                        // status is updated.
                        ClsProjectorInfo proj = (ClsProjectorInfo)this.lstLANPreviewImage[i].Tag;

                        for (int j = 0; j < _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.ProjectorList.Count; j++)
                        {
                            ClsProjectorInfo pj = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.ProjectorList[j];

                            if (proj.Index == pj.Index)
                            {
                                proj.LANPreviewImage = pj.LANPreviewImage;
                                this.lstLANPreviewImage[i].SetLANPreviewStatus(proj, false);
                                break;
                            }
                        }
                    }

                    //プレビュー画像更新済み（正常・異常の如何にかかわらず）
                    this._bLANPreviewImageUpdateComplete = true;
                    //▲★★★ 1.4.2  CHG END ★★★
                    // プレビュー画像更新ボタンを活性状態に戻す
                    this.btn_PreviewImageUpdate.Enabled = true;
                    // The preview update button is re-enabled and set back to black once all tiles
                    // are refreshed.
                    this.btn_PreviewImageUpdate.BackColor = System.Drawing.Color.Black;

                    //▼★★★ 1.4.0 CHG START ★★★
                    //プレビュー画像の情報更新完了後の処理
                    int verticalNum = this._lanPreviewVerticalMaxNum;   //プレビュー画像行数
                    // Rows times columns gives the preview images per page, used for the
                    // start-number check below.
                    int horizonNum = this._lanPreviewHorizonMaxNum;     //プレビュー画像列数
                    //▲★★★ 1.4.0 CHG END ★★★
                    int imageMaxNum = horizonNum * verticalNum;         //プレビュー画像の枚数

                    //▼★★★ 1.4.0 CHG START ★★★
                    if (this._lanPreviewStartNo >= this._lanPreviewPageNow * imageMaxNum)
                    //▲★★★ 1.4.0 CHG END ★★★
                    {
                        // The start number returns to 0 when it is at or past the current page
                        // times the page size, for example 12 or more on page 1 with a 3 by 4
                        // grid.
                        this._lanPreviewStartNo = 0;
                    }

                    //▼★★★ 1.4.0 CHG START ★★★
                    // Live画像ページ更新処理（位置が移動した場合を考慮）
                    SetLANPreviewPage();
                    //▲★★★ 1.4.0 CHG END ★★★
                }
                catch (Exception)
                {

                }
                //▲★★★ 1.4.2  CHG END ★★★


            };
            // A worker-thread call queues the delegate with BeginInvoke; a UI-thread call runs it
            // in place.
            if (this.InvokeRequired)
            {
                //▼★★★ 1.4.2  CHG START ★★★
                //$.別紙１ 142対応 #１４４
                this.BeginInvoke(mi, (object)null);

                //▲★★★ 1.4.2  CHG END ★★★
            }
            else
            {
                mi();
            }
        }
        #endregion

        #region プレビュー画像取得スレッド　１台毎に取得終わったら呼ばれるイベント
        /// --------------------------------------------------
        /// <summary>
        /// プレビュー1台分の画像取得が終了した時のイベント
        /// 目的：1台分のプレビュー画像を表示する
        /// </summary>
        /// <create>2007/10/16</create>
        /// --------------------------------------------------
        private void LANPreviewImageCompleted(object sender, System.EventArgs e)
        {
            // The sender is the projector whose preview just finished, and it is matched by Index
            // against the master list.
            ClsProjectorInfo proj = (ClsProjectorInfo)sender;

            System.Windows.Forms.MethodInvoker mi = delegate()
            {
                for (int i = 0; i < _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.ProjectorList.Count; i++)
                {
                    if (proj.Index == _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.ProjectorList[i].Index)
                    {
                        //▼★★★ 1.4.0  ADD START ★★★
                        if (null != this._sublanPreviewForm)
                        {
                            // The master projector's entry is passed to the preview sub-window
                            // only when that window exists.
                            this._sublanPreviewForm.SetLANPreviewImage(_BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.ProjectorList[i]);
                        }
                        //▲★★★ 1.4.0 ADD END ★★★
                        break;
                    }
                }
            };
            // The UI-thread marshalling follows the same pattern as the camera handlers.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(mi, (object)null);
            }
            else
            {
                mi();
            }
        }
        #endregion
        //▲★★★ 1.4.0 ADD END ★★★

        //▼★★★ 1.11.0 ADD START ★★★
        /// <summary>
        /// 電力使用量がクリックされた時の処理です。
        /// </summary>
        /// <history>
        /// 2012/04/26  1.12.0  #12684対応
        /// </history>
        private void ContextMenu_Tree_ElectricPowerMonitor_Click( object sender, System.EventArgs e )
        {
            //▼★★★ 1.12.0 ADD START ★★★
            //#12684対応
            ClsBRIRORENThread.ElectricPowerMonitorData data = null;
            //▲★★★ 1.12.0 ADD END ★★★

            if( _BRIRORENThread == null || this.TreeView_Main == null ) return;
            // The early returns leave data null, but they return before the switch below reads
            // data.Result.
            if( this.TreeView_Main.SelectedNode == null ) return;
            if( this.TreeView_Main.SelectedNode.Tag == null ) return;

            // The current selection becomes the worker's target list before the busy check, as in
            // the caption handlers.
            _BRIRORENThread.SetEWSTargetProjList( _BRIRORENMainControl.SelectedProjInfoList );

            //デバイス起動中/EWSプロセスが実行中の場合は処理を終了する。
            if( _BRIRORENThread.IsEWSProcExecuting() )
            {
                // Any running device-start or EWS process blocks the power-usage fetch.
                ClsBRIRORENMisc.ShowMessage( "Msg.FrmBRIRORENMain.DuringPracticeProcess",
                                   "Msg.Title",
                                   MessageBoxButtons.OK, MessageBoxIcon.Warning );
                return;
            }

            string infoIndex = (string)this.TreeView_Main.SelectedNode.Tag;
            // Every projector under the selected tree node is passed on, with no model or category
            // filter.
            ClsProjectorInfo[] pjInfoArray = _BRIRORENMainControl.BRIRORENDataControl.GetProjInfoList( infoIndex ).ToArray();

            using( Privatra.Windows.Forms.SimpleProgressForm msgform = new Privatra.Windows.Forms.SimpleProgressForm() )
            {
                msgform.Owner = this;
                // The progress dialog is centred on the main form with the same arithmetic as the
                // schedule-loading dialog.
                msgform.StartPosition = FormStartPosition.Manual;
                msgform.Left = this.Left + ( this.Width - msgform.Width ) / 2;
                msgform.Top = this.Top + ( this.Height - msgform.Height ) / 2;
                msgform.Text = ClsZendaRa.GetString( "BRIROREN.AppName" );
                msgform.MessageLabel.Text = ClsZendaRa.GetString( "Msg.ClsBRIRORENMainControl.GetElectricPowerLogImportDialog" );
                msgform.Height = 109;

                //▼★★★ 1.12.0 CHG START ★★★
                //#12684対応
                data = new ClsBRIRORENThread.ElectricPowerMonitorData( pjInfoArray, msgform );
                // The data object carries the projector array and the progress form to the worker.
                // The dialog is shown only when the worker accepts the job; otherwise Result is
                // read without any dialog.
                if( _BRIRORENThread.BeginElectricPowerMonitor( data ) )
                {
                    msgform.ShowDialog();
                }
                //▲★★★ 1.12.0 CHG END ★★★
            }

            //▼★★★ 1.12.0 ADD START ★★★
            //#12684対応
            switch( data.Result )
            {
                // COMPLETED shows the collected values straight away.
                case ClsBRIRORENThread.ElectricPowerMonitorData.Results.COMPLETED:
                    // 通信に失敗したプロジェクタがなければ値を画面に表示する
                    displayElectricPowerMonitor( data.PjInfos );
                    break;
                // A partial result asks the user first; the values are shown only if the message
                // returns OK, and any other answer ends here.
                case ClsBRIRORENThread.ElectricPowerMonitorData.Results.INCOMPLATE:
                    // メッセージを表示し、ユーザの選択でファイル内容を画面に表示するか決定する
                    if( ClsBRIRORENMisc.ShowMessage( "Msg.ClsBRIRORENMainControl.NetworkFailedAbortGetElectricPowerLog",
                                            "Msg.Title",
                                            MessageBoxButtons.OK, MessageBoxIcon.Warning ) != DialogResult.OK )
                    {
                        // キャンセルが選択された場合はこれ以上処理を行わない
                        break;
                    }
                    displayElectricPowerMonitor( data.PjInfos );
                    break;
                // Failing to start and failing during the run share one error message.
                case ClsBRIRORENThread.ElectricPowerMonitorData.Results.UNEXECUTED:
                case ClsBRIRORENThread.ElectricPowerMonitorData.Results.ERROR:
                    // 処理開始に失敗したかエラーが発生したので、エラーを表示する
                    ClsBRIRORENMisc.ShowMessage( "Msg.ClsBRIRORENMainControl.FailedGetElectricPowerLog",
                                            "Msg.Title",
                                            MessageBoxButtons.OK, MessageBoxIcon.Error );
                    break;
                // An interruption by a running schedule is reported as information, not as an
                // error.
                case ClsBRIRORENThread.ElectricPowerMonitorData.Results.ABORTED_BY_INTERRUPT_SCHEDULE:
                    // スケジュール実行による処理中断だった場合は、ダイアログで結果通知する
                    ClsBRIRORENMisc.ShowMessage( "Msg.ClsBRIRORENMainControl.ExecuteScheduleAbortGetElectricPowerLog",
                                            "Msg.Title",
                                            MessageBoxButtons.OK, MessageBoxIcon.Information );
                    break;
                // If the application is ending, no dialog is shown.
                case ClsBRIRORENThread.ElectricPowerMonitorData.Results.ABORTED_BY_APPLICATION_END:
                    // 何もしない
                    break;
            }
            //▲★★★ 1.12.0 ADD END ★★★
        }

        //▼★★★ 1.12.0 ADD START ★★★
        //#12684対応
        /// --------------------------------------------------
        /// <summary>
        /// 電力モニター情報表示処理
        /// </summary>
        /// <param name="pjInfos"></param>
        /// <history>
        /// 2012/04/26 1.12.0 新規作成
        /// </history>
        private void displayElectricPowerMonitor( ClsProjectorInfo[] pjInfos )
        {
            // The array is copied into a new list for the form. The dialog opens only when the
            // form accepts the list; otherwise the form is disposed unseen.
            using( ElectricPowerMonitorForm form = new ElectricPowerMonitorForm() )
            {
                List<ClsProjectorInfo> cpjInfoList = new List<ClsProjectorInfo>( pjInfos );
                if( form.SetProjectorInfoList( cpjInfoList ) )
                {
                    form.ShowDialog();
                }
            }
        }
        //▲★★★ 1.12.0 ADD END ★★★
        //▲★★★ 1.11.0 ADD END ★★★
    }
}
