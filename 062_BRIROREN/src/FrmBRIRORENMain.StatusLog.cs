/*
 * Keeps the main form's File menu, status bar and log list in step with the current selection and
 * with whether a background communication run is active. changeSubMenuEnabled chooses one of four
 * menu-state methods from the selected tab and from _BRIRORENThread.IsEWSProcExecuting, and each
 * of those methods sets its items in a single pass. Status and log code comes in pairs: an
 * ...Invoke wrapper that worker threads call, which queues the real method on the UI thread with
 * BeginInvoke, and the real method that touches the controls. Each log method numbers its entry
 * from the shared LogCount, caps the list view and builds a ClsLogDataInfo record. It then fills
 * one of two batch buffers in turn, and a full buffer goes to a new thread that saves it under
 * _logDataStoreLock.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO.Compression;
using System.Linq;
using System.Resources;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Ionic.Zip;
using Ionic.Zlib;
using Office = Microsoft.Office.Interop;
using TALTEREL.Gui;
using TALTEREL.Gui.Window;
using System.Xml.Serialization;
using System.IO;
using ResStr = BRIROREN.Resource.ClsZendaRa;

namespace BRIROREN
{
    public partial class FrmBRIRORENMain : AdvanceWarningBaseForm {
        #region メニューバー
        #region メニューのイベント

        #region メニュー更新(File)

        /// <summary>
        /// メニュー更新(File)
        /// </summary>
        private void SubMenuEnableControl_File() {
            // changeState is set when the switch below has no case for the selection, either
            // because no node is selected or because the tree kind falls to default; the block at
            // the end then applies one fallback set of item states.
            bool changeState = false;

            // インポート(プロジェクタ設定情報)
            SubMenuItem_ImportSettings.Enabled = true;

            // エクスポート(プロジェクタ設定情報)
            SubMenuItem_ExportSettings.Enabled = true;

            // インポート(保守／フラッシュメモリ／追加機能の詳細情報)
            SubMenuItem_ImportExtraSettingFile.Enabled = true;

            // エクスポート(保守／フラッシュメモリ／追加機能の詳細情報)
            SubMenuItem_ExportExtraSettingFile.Enabled = true;

            // 情報更新
            SubMenuItem_UpdateInformation.Enabled = true;

            // 通信中止
            SubMenuItem_Abort.Enabled = false;

            // 登録済プロジェクタ情報保存
            if (_BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.ProjectorList.Count > 0) {
                // Saving the registered list needs at least one projector in ProjectorList; with
                // an empty list the item is greyed out.
                SubMenuItem_SaveRegisteredProjectorInfomation.Enabled = true;
            } else {
                SubMenuItem_SaveRegisteredProjectorInfomation.Enabled = false;
            }

            // エラープロジェクタ情報保存
            SubMenuItem_SaveErrorProjectorInformation.Enabled = true;

            // 保守ログファイル保存
            if (ClsBRIRORENMisc.IsExistPassPJ()) {
                // This item follows ClsBRIRORENMisc.IsExistPassPJ alone, not the tree selection,
                // so it is set before the switch and neither the cases nor the fallback block
                // touch it again.
                SubMenuItem_SaveMaintenanceLogFile.Enabled = true;
            } else {
                SubMenuItem_SaveMaintenanceLogFile.Enabled = false;
            }

            // 設定
            SubMenuItem_Setting.Enabled = true;


            // True when SelectedProjInfoList holds at least one projector; the initial value is
            // always overwritten by the if below. Every case and the fallback copy it into
            // SubMenuItem_PJLink, so batch PJ-Link is offered only with a selection, whatever node
            // is current.
            bool isOneNoneMultiSelect = true;
            if (_BRIRORENMainControl.SelectedProjInfoList.Count > 0) {
                isOneNoneMultiSelect = true;
            } else {
                isOneNoneMultiSelect = false;
            }

            // Each tree node is expected to carry a string Tag, which GetTreeKind maps to an
            // EnuTreeKind; with no selected node the switch is skipped and the fallback states
            // apply.
            if (TreeView_Main.SelectedNode != null) {
                // Every case sets the same twelve items (four creation items, delete, schedule,
                // property, batch PJ-Link and four inspections), so no state from a previous
                // selection survives a change of node.
                switch (ClsBRIRORENMisc.GetTreeKind((string)TreeView_Main.SelectedNode.Tag)) {
                    // At the group root all creation items and all four inspections are on and
                    // Property is off; Delete is on only when CreateDeleteNodeList returns at
                    // least one node.
                    case EnuTreeKind.GROUP_ROOT:
                        //新規登録
                        SubMenuItem_CreateNewProjector.Enabled = true;           // プロジェクタ登録

                        //グループ新規登録
                        SubMenuItem_CreateNewGroup.Enabled = true;               // グループ登録

                        //キーワード新規登録
                        SubMenuItem_CreateNewKeyword.Enabled = true;             // キーワード登録

                        //ブライトネス照度登録
                        SubMenuItem_CreateBrightnessControl.Enabled = true;      // ブライトネス照度登録

                        //削除
                        if (CreateDeleteNodeList().Count > 0) {
                            SubMenuItem_Delete.Enabled = true;                   // 削除
                        } else {
                            SubMenuItem_Delete.Enabled = false;
                        }

                        //スケジュール
                        SubMenuItem_Schedule.Enabled = true;                     // スケジュール管理

                        //詳細情報
                        SubMenuItem_Property.Enabled = false;                    // 詳細情報

                        // 一括操作
                        SubMenuItem_PJLink.Enabled = isOneNoneMultiSelect;      // PJ-Link 一括操作 
                        

                        // 遠隔検査
                        SubMenuItem_CreateNewProjector_Manual2.Enabled  = true; // 手動検査
                        SubMenuItem_CreateNewProjector_Auto2.Enabled    = true; // 自動検査
                        SubMenuItem_CreateNewProjector_File2.Enabled    = true; // ファイル検査
                        SubMenuItem_CreateNewProjector_Camera2.Enabled  = true; // カメラ検査

                        break;
                    // Under the keyword root only keyword registration and batch PJ-Link can be
                    // on; delete, schedule, property and every inspection are off.
                    case EnuTreeKind.KEYWORD_ROOT:
                        //新規登録
                        SubMenuItem_CreateNewProjector.Enabled = false;          // プロジェクタ登録

                        //グループ新規登録
                        SubMenuItem_CreateNewGroup.Enabled = false;              // グループ登録

                        //キーワード新規登録
                        SubMenuItem_CreateNewKeyword.Enabled = true;             // キーワード登録

                        //ブライトネス照度登録
                        SubMenuItem_CreateBrightnessControl.Enabled = false;     // ブライトネス照度登録

                        //削除
                        SubMenuItem_Delete.Enabled = false;                      // 削除

                        //スケジュール
                        SubMenuItem_Schedule.Enabled = false;                    // スケジュール管理

                        //詳細情報
                        SubMenuItem_Property.Enabled = false;                    // 詳細情報

                        // 一括操作
                        SubMenuItem_PJLink.Enabled = isOneNoneMultiSelect;       // PJ-Link 一括操作

                        // 遠隔検査
                        SubMenuItem_CreateNewProjector_Manual2.Enabled  = false; // 手動検査
                        SubMenuItem_CreateNewProjector_Auto2.Enabled    = false; // 自動検査
                        SubMenuItem_CreateNewProjector_File2.Enabled    = false; // ファイル検査
                        SubMenuItem_CreateNewProjector_Camera2.Enabled  = false; // カメラ検査

                        break;
                    // The brightness-control root mirrors the keyword root, with brightness
                    // registration on in place of keyword registration.
                    case EnuTreeKind.BRIGHTNESSCONTROL_ROOT:
                        // 新規登録
                        SubMenuItem_CreateNewProjector.Enabled = false;          // プロジェクタ登録

                        // グループ新規登録
                        SubMenuItem_CreateNewGroup.Enabled = false;              // グループ登録

                        // キーワード新規登録
                        SubMenuItem_CreateNewKeyword.Enabled = false;            // キーワード登録

                        //ブライトネス照度登録
                        SubMenuItem_CreateBrightnessControl.Enabled = true;      // ブライトネス照度登録

                        //削除
                        SubMenuItem_Delete.Enabled = false;                      // 削除

                        //スケジュール
                        SubMenuItem_Schedule.Enabled = false;                    // スケジュール管理

                        //詳細情報
                        SubMenuItem_Property.Enabled = false;                    // 詳細情報

                        // 一括操作
                        SubMenuItem_PJLink.Enabled = isOneNoneMultiSelect;       // PJ-Link 一括操作

                        // 遠隔検査
                        SubMenuItem_CreateNewProjector_Manual2.Enabled  = false; // 手動検査
                        SubMenuItem_CreateNewProjector_Auto2.Enabled    = false; // 自動検査
                        SubMenuItem_CreateNewProjector_File2.Enabled    = false; // ファイル検査
                        SubMenuItem_CreateNewProjector_Camera2.Enabled  = false; // カメラ検査

                        break;
                    // A group node differs from the group root in three items: brightness
                    // registration is off, while Delete and Property are on without any condition.
                    case EnuTreeKind.GROUP:
                        // 新規登録
                        SubMenuItem_CreateNewProjector.Enabled = true;           // プロジェクタ登録

                        //グループ新規登録
                        SubMenuItem_CreateNewGroup.Enabled = true;               // グループ登録

                        //キーワード新規登録
                        SubMenuItem_CreateNewKeyword.Enabled = true;             // キーワード登録

                        //ブライトネス照度登録
                        SubMenuItem_CreateBrightnessControl.Enabled = false;     // ブライトネス照度登録

                        //削除
                        SubMenuItem_Delete.Enabled = true;                       // 削除

                        //スケジュール
                        SubMenuItem_Schedule.Enabled = true;                     // スケジュール管理

                        //詳細情報
                        SubMenuItem_Property.Enabled = true;                     // 詳細情報

                        // 一括操作
                        SubMenuItem_PJLink.Enabled = isOneNoneMultiSelect;       // PJ-Link 一括操作

                        // 遠隔検査
                        SubMenuItem_CreateNewProjector_Manual2.Enabled  = true;  // 手動検査
                        SubMenuItem_CreateNewProjector_Auto2.Enabled    = true;  // 自動検査
                        SubMenuItem_CreateNewProjector_File2.Enabled    = true;  // ファイル検査
                        SubMenuItem_CreateNewProjector_Camera2.Enabled  = true;  // カメラ検査

                        break;
                    // A keyword node allows keyword registration, delete, schedule and property,
                    // but no projector, group or brightness registration and no inspections.
                    case EnuTreeKind.KEYWORD:
                        //新規登録
                        SubMenuItem_CreateNewProjector.Enabled = false;          // プロジェクタ登録

                        //グループ新規登録
                        SubMenuItem_CreateNewGroup.Enabled = false;              // グループ登録

                        //キーワード新規登録
                        SubMenuItem_CreateNewKeyword.Enabled = true;             // キーワード登録

                        //ブライトネス照度登録
                        SubMenuItem_CreateBrightnessControl.Enabled = false;     // ブライトネス照度登録

                        //削除
                        SubMenuItem_Delete.Enabled = true;                       // 削除

                        //スケジュール
                        SubMenuItem_Schedule.Enabled = true;                     // スケジュール管理

                        //詳細情報
                        SubMenuItem_Property.Enabled = true;                     // 詳細情報

                        // 一括操作
                        SubMenuItem_PJLink.Enabled = isOneNoneMultiSelect;       // PJ-Link 一括操作

                        // 遠隔検査
                        SubMenuItem_CreateNewProjector_Manual2.Enabled  = false; // 手動検査
                        SubMenuItem_CreateNewProjector_Auto2.Enabled    = false; // 自動検査
                        SubMenuItem_CreateNewProjector_File2.Enabled    = false; // ファイル検査
                        SubMenuItem_CreateNewProjector_Camera2.Enabled  = false; // カメラ検査

                        break;
                    // Same as a keyword node, except that brightness registration is on and
                    // keyword registration is off.
                    case EnuTreeKind.BRIGHTNESSCONTROL:
                        // 新規登録
                        SubMenuItem_CreateNewProjector.Enabled = false;          // プロジェクタ登録

                        // グループ新規登録
                        SubMenuItem_CreateNewGroup.Enabled = false;              // グループ登録

                        // キーワード新規登録
                        SubMenuItem_CreateNewKeyword.Enabled = false;            // キーワード登録

                        //ブライトネス照度登録
                        SubMenuItem_CreateBrightnessControl.Enabled = true;      // ブライトネス照度登録

                        //削除
                        SubMenuItem_Delete.Enabled = true;                       // 削除

                        //スケジュール
                        SubMenuItem_Schedule.Enabled = true;                     // スケジュール管理

                        //詳細情報
                        SubMenuItem_Property.Enabled = true;                     // 詳細情報

                        // 一括操作
                        SubMenuItem_PJLink.Enabled = isOneNoneMultiSelect;       // PJ-Link 一括操作

                        // 遠隔検査
                        SubMenuItem_CreateNewProjector_Manual2.Enabled  = false; // 手動検査
                        SubMenuItem_CreateNewProjector_Auto2.Enabled    = false; // 自動検査
                        SubMenuItem_CreateNewProjector_File2.Enabled    = false; // ファイル検査
                        SubMenuItem_CreateNewProjector_Camera2.Enabled  = false; // カメラ検査

                        break;
                    // A projector node allows keyword and brightness registration, delete and
                    // schedule; inspections stay off, and Property depends on the model check
                    // below.
                    case EnuTreeKind.PROJECTOR:
                        //新規登録
                        SubMenuItem_CreateNewProjector.Enabled = false;          // プロジェクタ登録

                        //グループ新規登録
                        SubMenuItem_CreateNewGroup.Enabled = false;              // グループ登録

                        //キーワード新規登録
                        SubMenuItem_CreateNewKeyword.Enabled = true;             // キーワード登録

                        //ブライトネス照度登録
                        SubMenuItem_CreateBrightnessControl.Enabled = true;      // ブライトネス照度登録

                        //削除
                        SubMenuItem_Delete.Enabled = true;                       // 削除

                        //スケジュール
                        SubMenuItem_Schedule.Enabled = true;                     // スケジュール管理

                        //詳細情報
                        if (_BRIRORENMainControl.IsModelDifferentProjector((string)TreeView_Main.SelectedNode.Tag)) {
                            // IsModelDifferentProjector receives the same Tag string that
                            // GetTreeKind classified; when it returns true, the detail view is not
                            // offered for this projector.
                            SubMenuItem_Property.Enabled = false;                // 詳細情報
                        } else {
                            SubMenuItem_Property.Enabled = true;                 // 詳細情報
                        }

                        // 一括操作
                        SubMenuItem_PJLink.Enabled = isOneNoneMultiSelect;       // PJ-Link 一括操作

                        // 遠隔検査
                        SubMenuItem_CreateNewProjector_Manual2.Enabled  = false; // 手動検査
                        SubMenuItem_CreateNewProjector_Auto2.Enabled    = false; // 自動検査
                        SubMenuItem_CreateNewProjector_File2.Enabled    = false; // ファイル検査
                        SubMenuItem_CreateNewProjector_Camera2.Enabled  = false; // カメラ検査

                        break;
                    // Tree kinds without a case fall to the fallback block, like the no-node
                    // branch below, rather than keeping the items as the previous selection left
                    // them.
                    default:
                        changeState = true;

                        break;
                }
            } else {
                changeState = true;
            }

            // Fallback: only keyword and brightness registration and batch PJ-Link (which still
            // follows the selection) can be on; every other selection-dependent item is off.
            if (changeState) {
                //新規登録
                SubMenuItem_CreateNewProjector.Enabled = false;          // プロジェクタ登録

                //グループ新規登録
                SubMenuItem_CreateNewGroup.Enabled = false;              // グループ登録

                //キーワード新規登録
                SubMenuItem_CreateNewKeyword.Enabled = true;             // キーワード登録

                //ブライトネス照度登録
                SubMenuItem_CreateBrightnessControl.Enabled = true;     // ブライトネス照度登録

                //削除
                SubMenuItem_Delete.Enabled = false;                      // 削除

                //スケジュール
                SubMenuItem_Schedule.Enabled = false;                    // スケジュール管理

                //詳細情報
                SubMenuItem_Property.Enabled = false;                    // 詳細情報

                // 一括操作
                SubMenuItem_PJLink.Enabled = isOneNoneMultiSelect;       // PJ-Link 一括操作

                // 遠隔検査
                SubMenuItem_CreateNewProjector_Manual2.Enabled  = false; // 手動検査
                SubMenuItem_CreateNewProjector_Auto2.Enabled    = false; // 自動検査
                SubMenuItem_CreateNewProjector_File2.Enabled    = false; // ファイル検査
                SubMenuItem_CreateNewProjector_Camera2.Enabled  = false; // カメラ検査
            }
        }

        #endregion



        #region エラープロジェクタ情報のタブページの選択 (Fileタブ)

        /// <summary>
        /// エラープロジェクタ情報のタブページの選択 (Fileタブ)
        /// </summary>
        private void subMenuEnableControlOfErrProjectorTab() {
            // Idle state on the error projector tab: everything tied to the tree selection, plus
            // import and export, is off; information update, the error-projector save and settings
            // are on.
            SubMenuItem_CreateNewProjector.Enabled              = false;    // プロジェクタ登録
            SubMenuItem_CreateNewGroup.Enabled                  = false;    // グループ登録
            SubMenuItem_CreateNewKeyword.Enabled                = false;    // キーワード登録
            SubMenuItem_CreateBrightnessControl.Enabled         = false;    // ブライトネス照度登録

            SubMenuItem_CreateNewProjector_Manual2.Enabled      = false;    // 手動検査
            SubMenuItem_CreateNewProjector_Auto2.Enabled        = false;    // 自動検査
            SubMenuItem_CreateNewProjector_File2.Enabled        = false;    // ファイル検査
            SubMenuItem_CreateNewProjector_Camera2.Enabled      = false;    // カメラ検査

            SubMenuItem_Delete.Enabled                          = false;    // 削除
            SubMenuItem_ImportSettings.Enabled                  = false;    // インポート(プロジェクタ設定情報)
            SubMenuItem_ExportSettings.Enabled                  = false;    // エクスポート(プロジェクタ設定情報)
            SubMenuItem_ImportExtraSettingFile.Enabled          = false;     // インポート(保守／フラッシュメモリ／追加機能の詳細情報)
            SubMenuItem_ExportExtraSettingFile.Enabled          = false;     // エクスポート(保守／フラッシュメモリ／追加機能の詳細情報)
            SubMenuItem_Schedule.Enabled                        = false;    // スケジュール管理
            SubMenuItem_Property.Enabled                        = false;    // 詳細情報

            // Information update is on here and Abort is off, which is the reverse of the
            // running-state method below.
            SubMenuItem_UpdateInformation.Enabled               = true;     // 情報更新
            SubMenuItem_Abort.Enabled                           = false;    // 通信中止

            // 登録済プロジェクタ情報保存
            if (_BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.ProjectorList.Count > 0) {
                // As on the main tab, saving registered projectors requires a non-empty
                // ProjectorList.
                SubMenuItem_SaveRegisteredProjectorInfomation.Enabled = true;
            } else {
                SubMenuItem_SaveRegisteredProjectorInfomation.Enabled = false;
            }

            SubMenuItem_SaveErrorProjectorInformation.Enabled   = true;     // エラープロジェクタ情報ファイル保存
            // SubMenuEnableControl_File does not set this item, while this method turns it off;
            // the maintenance log save is also off here whatever IsExistPassPJ returns.
            SubMenuItem_SaveMaintenanceInfomation.Enabled       = false;    // 流水試験（影響度）保守情報保存
            SubMenuItem_SaveMaintenanceLogFile.Enabled          = false;    // 保守ログファイル保存
            SubMenuItem_PJLink.Enabled                          = false;    // PJ-Link（一括操作）

            SubMenuItem_Setting.Enabled                         = true;     // 設定
        }



        #endregion



        #region エラープロジェクタ情報のタブページの選択 (Fileタブ)（更新中）

        /// <summary>
        /// エラープロジェクタ情報のタブページの選択 (Fileタブ)（更新中）
        /// </summary>
        private void subMenuEnableControlForUpdateOfErrProjectorTab() {
            // Error tab while communication runs: every item is off except Abort and Setting, so
            // the only actions left are stopping the run and opening settings.
            SubMenuItem_CreateNewProjector.Enabled              = false;     // プロジェクタ登録
            SubMenuItem_CreateNewGroup.Enabled                  = false;     // グループ登録
            SubMenuItem_CreateNewKeyword.Enabled                = false;     // キーワード登録
            SubMenuItem_CreateBrightnessControl.Enabled         = false;     // ブライトネス照度登録

            SubMenuItem_CreateNewProjector_Manual2.Enabled      = false;     // 手動検査
            SubMenuItem_CreateNewProjector_Auto2.Enabled        = false;     // 自動検査
            SubMenuItem_CreateNewProjector_File2.Enabled        = false;     // ファイル検査
            SubMenuItem_CreateNewProjector_Camera2.Enabled      = false;     // カメラ検査

            SubMenuItem_Delete.Enabled                          = false;     // 削除
            SubMenuItem_ImportSettings.Enabled                  = false;     // インポート(プロジェクタ設定情報)
            SubMenuItem_ExportSettings.Enabled                  = false;     // エクスポート(プロジェクタ設定情報)
            SubMenuItem_ImportExtraSettingFile.Enabled          = false;     // インポート(保守／フラッシュメモリ／追加機能の詳細情報)
            SubMenuItem_ExportExtraSettingFile.Enabled          = false;     // エクスポート(保守／フラッシュメモリ／追加機能の詳細情報)
            SubMenuItem_Schedule.Enabled                        = false;     // スケジュール管理
            SubMenuItem_Property.Enabled                        = false;     // 詳細情報

            SubMenuItem_UpdateInformation.Enabled               = false;     // 情報更新
            SubMenuItem_Abort.Enabled                           = true;      // 通信中止

            SubMenuItem_SaveRegisteredProjectorInfomation.Enabled = false;     // 登録済プロジェクタ情報保存
            SubMenuItem_SaveErrorProjectorInformation.Enabled   = false;     // エラープロジェクタ情報ファイル保存
            SubMenuItem_SaveMaintenanceInfomation.Enabled       = false;     // 流水試験（影響度）保守情報保存
            SubMenuItem_SaveMaintenanceLogFile.Enabled          = false;     // 保守ログファイル保存

            SubMenuItem_PJLink.Enabled                          = false;     // PJ-Link（一括操作）
            SubMenuItem_Setting.Enabled                         = true;     // 設定
        }

        #endregion


        #region メニュー全体 通信中以外

        /// <summary>
        /// メニュー全体 通信中以外
        /// </summary>
        private void changeSubMenuEnabled() {
            // Tab index 0 is handled as the main tab with the tree; any other index gets the
            // error-projector states.
            if (TabControl_Main.SelectedIndex == 0) {
                // The current selection is handed to the worker before IsEWSProcExecuting is
                // asked, and the answer picks the idle or the running variant of the menu state.
                _BRIRORENThread.SetEWSTargetProjList(_BRIRORENMainControl.SelectedProjInfoList);

                if (!_BRIRORENThread.IsEWSProcExecuting()) {
                    SubMenuEnableControl_File();
                } else {
                    SubMenuEnableControl_FileForUpdate();
                }
            } else {
                // The error tab passes the same selection as the main tab before the running
                // check.
                _BRIRORENThread.SetEWSTargetProjList(_BRIRORENMainControl.SelectedProjInfoList);

                if (!_BRIRORENThread.IsEWSProcExecuting()) {
                    subMenuEnableControlOfErrProjectorTab();
                } else {
                    subMenuEnableControlForUpdateOfErrProjectorTab();
                }
            }
        }

        #endregion



        #region メニュー表示/非表示

        /// <summary>
        /// メニュー表示/非表示
        /// </summary>
        private void setControlEnable() {
            // While a communication run is active, any open context menu on the error list,
            // projector list or tree is closed, so none of its commands can be picked mid-run;
            // outside a run this method changes nothing.
            if (_BRIRORENThread.IsEWSProcExecuting()) {
                ContextMenu_ErrorInfo.Close();
                ContextMenu_ProjInfo.Close();
                ContextMenu_Tree.Close();
            }
        }

        #endregion

        #endregion
        #endregion
        #region ステータスバー

        private void _SetStatusLabel(string labelInfo) {
            // _bStatusLabelProcFlag is true only while this method runs; _SetStatusLabelInvoke
            // reads it and drops a cross-thread request made in that window instead of queuing it.
            _bStatusLabelProcFlag = true;

            // During startup (_bStartupFlag set) label requests are ignored;
            // _SetStatusProgressEnable clears the flag when progress is switched off.
            if (!_bStartupFlag) {
                // labelInfo is a resource key, not display text. Newlines in the looked-up text
                // are removed so it fits on one status-bar line.
                string label = ResStr.GetString(labelInfo);
                StatusLabel_BRIRORENInfo.Text = label.Replace(System.Environment.NewLine, "");
            }

            _bStatusLabelProcFlag = false;
        }

        private void _SetStatusLabelInvoke(string labelInfo) {
            // Calls from a worker thread are queued with BeginInvoke and return at once; calls
            // already on the UI thread update the label directly.
            if(InvokeRequired == true) {
                // While an update is marked in progress, the request is not queued at all, so it
                // is lost rather than delayed.
                if (!_bStatusLabelProcFlag) {
                    this.BeginInvoke(new SetStatusLabelDelegate(_SetStatusLabel), new object[] { labelInfo });
                }
            } else {
                _SetStatusLabel(labelInfo);
            }
        }

        /// <summary>
        /// Same marshalling as _AddBRIRORENLogInvoke: the entry goes through _AddBRIRORENLog, with
        /// the success and support flags choosing its result text.
        /// </summary>
        private void _SetFiremwareProgressLogInvoke(string projName, string commandName, bool success, bool isSupport, string message) {
            if (InvokeRequired == true) {
                this.BeginInvoke(new AddBRIRORENLogDelegate(_AddBRIRORENLog), new object[] { projName, commandName, success, isSupport, message });
            } else {
                _AddBRIRORENLog(projName, commandName, success, isSupport, message);
            }
        }

        /// <summary>
        /// Takes labelInfo as finished text with no resource lookup, and checks neither
        /// _bStartupFlag nor _bStatusLabelProcFlag, so it writes during startup too.
        /// </summary>
        private void _SetStatusLabelForPass(string labelInfo) {
            StatusLabel_BRIRORENInfo.Text = labelInfo.Replace(System.Environment.NewLine, "");
        }

        /// <summary>
        /// PASS専用のステータス文字ラベル
        /// </summary>
        /// <param name="labelInfo"></param>
        private void _SetStatusLabelForPassInvoke(string labelInfo) {
            if (InvokeRequired == true) {
                // There is no in-progress check here, unlike _SetStatusLabelInvoke, so every
                // cross-thread call is queued.
                this.BeginInvoke(new SetStatusLabelDelegate(_SetStatusLabelForPass), new object[] { labelInfo });
            } else {
                _SetStatusLabelForPass(labelInfo);
            }
        }

        private void _SetStatusProgressEnable(bool enabled, int projCount) {
            // _bStatusProgressProcFlag guards this method the way _bStatusLabelProcFlag guards the
            // label: the Invoke wrapper skips queuing while it is set.
            _bStatusProgressProcFlag = true;

            // Outside startup the request goes to SetStatusProgressEnable with the projector
            // count. During startup nothing is shown, and the first call with enabled false ends
            // startup by clearing _bStartupFlag; after that, label and progress updates take
            // effect.
            if (!_bStartupFlag) {
                SetStatusProgressEnable(enabled, projCount);
            } else {
                if (!enabled) {
                    _bStartupFlag = false;
                }
            }

            _bStatusProgressProcFlag = false;
        }

        private void _SetStatusProgressEnableInvoke(bool enabled, int projCount) {
            if (InvokeRequired == true) {
                // Exceptions from BeginInvoke, such as when the form's handle no longer exists,
                // are swallowed so a worker thread is not stopped by a closing form; the request
                // is then lost.
                try {
                    if (!_bStatusProgressProcFlag) {
                        this.BeginInvoke(new SetStatusProgressEnableDelegate(_SetStatusProgressEnable), new object[] { enabled, projCount });
                    }
                }catch {
                }
            } else {
                _SetStatusProgressEnable(enabled, projCount);
            }
        }

        private void _UpdateStatusProgress() {
            // Steps the bar by one per call and stops at Maximum, so surplus calls (for example at
            // Value 5 of Maximum 5) leave it full instead of making ProgressBar throw for an
            // out-of-range Value.
            if (StatusProgressBar_BRIRORENInfo.ProgressBar.Value < StatusProgressBar_BRIRORENInfo.ProgressBar.Maximum) {
                StatusProgressBar_BRIRORENInfo.ProgressBar.Value++;
            }
        }

        private void _UpdateStatusProgressInvoke() {
            if (InvokeRequired == true) {
                try {
                    // BeginInvoke failures are swallowed here as in
                    // _SetStatusProgressEnableInvoke, but there is no in-progress flag, so every
                    // tick is queued.
                    this.BeginInvoke(new UpdateStatusProgressDelegate(_UpdateStatusProgress), new object[] { });
                } catch {
                }
            } else {
                _UpdateStatusProgress();
            }
        }
        #endregion
        #region ログ表示

        /// <summary>
        /// Builds the result line for one command on one projector, caps the list, and stores the
        /// record both in the batch buffers and in LogDataList. It then writes the record to the
        /// comm log file or hands a full batch to a save thread, and shows the line. It touches
        /// ListView_BRIRORENLog, so it must run on the UI thread; other threads call it through
        /// _AddBRIRORENLogInvoke.
        /// </summary>
        private void _AddBRIRORENLog(string projName, string commandName, bool success, bool isSupport, string message) {
            // Once the form is closing, nothing more is added to the list view, counter, buffers
            // or files.
            if (_bFormClosing) {
                return;
            }

            StringBuilder s = new StringBuilder();
            
            // The list view is kept at 10000 rows after the new row is added: at exactly 10000
            // rows the oldest row is removed, giving 9999 plus the new one.
            if (ListView_BRIRORENLog.Items.Count == 10000) {
                ListView_BRIRORENLog.Items[0].Remove();
            } else if (10000 < ListView_BRIRORENLog.Items.Count) {
                // Above 10000 rows, Count - 10000 + 1 of the oldest rows are removed; for example,
                // 10003 rows remove 4, leaving 9999 before the add.
                int cntCnv = ListView_BRIRORENLog.Items.Count - 10000 + 1;

                for (int i = 0; i < cntCnv; i++) {
                    ListView_BRIRORENLog.Items[0].Remove();
                }
            }

            // カウンタの更新
            if (LogCount >= LOGCOUNT_MAX) {
                // LogCount is shared by all four log methods; it counts up and wraps to 1 once it
                // reaches LOGCOUNT_MAX, so entry numbers restart and can repeat over a long
                // session.
                LogCount = 1;
            } else {
                LogCount++;
            }

            // The same timestamp string goes into the displayed line and the stored record, so
            // both agree to the second.
            string timestamp = string.Format("{0:yyyy/MM/dd HH:mm:ss}", DateTime.Now);

            // D8 zero-pads the counter to eight digits, so 42 is shown as [00000042].
            s.Append("[" + LogCount.ToString("D8") + "] ");

            s.Append(timestamp);
            
            s.Append(" [" + projName + "] ");

            //最終文字が改行の場合の処理
            string tempCommandName = String.Empty;
            // When commandName holds a carriage return after its first character, one trailing
            // character is cut off, so "CMD\r" becomes "CMD". The last character is dropped
            // whatever it is, and a \r at index 0 leaves the name unchanged.
            if (commandName.IndexOf("\r") > 0) {
                tempCommandName = commandName.Substring(0, commandName.Length - 1);
            } else {
                tempCommandName = commandName;
            }
            s.Append(tempCommandName);
            s.Append(" ");
            
            string tempResultMes = String.Empty;
            // On success, the result text is the caller's message if non-empty, otherwise the OK
            // resource. On failure it is the Unsupported resource when isSupport is false (message
            // ignored), otherwise NG followed by the message in parentheses. tempResultMes holds
            // the same text without the line prefix, for the stored record.
            if (success) {
                if (message != string.Empty) {
                    s.Append(message);

                    tempResultMes += message;
                } else {
                    s.Append(ResStr.GetString("FrmBRIRORENMain.BRIRORENLog_OK"));

                    tempResultMes = ResStr.GetString("FrmBRIRORENMain.BRIRORENLog_OK");
                }
            } else {
                if (!isSupport) {
                    s.Append(ResStr.GetString("FrmBRIRORENMain.BRIRORENLog_Unsupported"));

                    tempResultMes = ResStr.GetString("FrmBRIRORENMain.BRIRORENLog_Unsupported");
                } else {
                    s.Append(ResStr.GetString("FrmBRIRORENMain.BRIRORENLog_NG"));

                    tempResultMes = ResStr.GetString("FrmBRIRORENMain.BRIRORENLog_NG");

                    if (message != string.Empty) {
                        s.Append(" (" + message + ") ");

                        tempResultMes = tempResultMes + " (" + message + ") ";
                    }
                }
            }


            //ログの保存
            ClsLogDataInfo logDataInfo      = new ClsLogDataInfo();
            // The record keeps the counter, timestamp, device, trimmed command and result text as
            // separate fields; Result holds the bool as text, True or False.
            logDataInfo.Number              = LogCount.ToString("D8");
            logDataInfo.CheckedTime         = timestamp;
            logDataInfo.DeviceName          = projName;
            logDataInfo.Command             = tempCommandName;
            logDataInfo.Message             = tempResultMes;
            logDataInfo.Result              = success.ToString();
            

                // _tempLogData holds two buffers that take turns: _saveLogData_Addr (0 or 1) picks
                // the one being filled, and _saveLogData_DataCount is its fill level. The check
                // runs before the new entry is stored, so a full buffer is saved only when the
                // next entry arrives.
                int dataCount   = 0;
                int addr        = 0;
                bool thread     = false;

                // With a full buffer, its index and count are kept for the save thread, the count
                // is reset and filling switches to the other buffer. For a unit of N with buffer 0
                // holding N entries, this entry becomes slot 0 of buffer 1 and buffer 0's N
                // entries go to the thread.
                if (LOGDATA_SAVE_UNIT <= _saveLogData_DataCount) {
                    dataCount               = _saveLogData_DataCount;
                    addr                    = _saveLogData_Addr;
                    _saveLogData_DataCount  = 0;

                    if (_saveLogData_Addr == 0) {
                        _saveLogData_Addr   = 1;
                    } else {
                        _saveLogData_Addr   = 0;
                    }

                    thread                  = true;
                }

                // The index stays below LOGDATA_SAVE_UNIT because a full buffer is switched out
                // above before this store.
                _tempLogData[_saveLogData_Addr][_saveLogData_DataCount] = logDataInfo;
                _saveLogData_DataCount++;

                // The append holds _logDataStoreLock so it cannot land between the clear and
                // reload steps of a running SaveLogDataThreadMethod on the same list.
                lock (_logDataStoreLock) {
                    _BRIRORENMainControl.BRIRORENDataControl.LogDataInfo.LogDataList.Add(logDataInfo);
                }

                // Any exception from starting the thread or writing the file is swallowed, so
                // logging does not stop the caller, and the entry is still shown below.
                try {
                    if (thread) {
                        // Each full batch starts a new thread and the field keeps only the latest
                        // one, so two batches filled in quick succession can each have a save
                        // thread running; their saves take turns on a shared lock.
                        _saveLogDataThread      = new Thread(new ParameterizedThreadStart(SaveLogDataThreadMethod));
                        ClsLogDataListInfo cl   = new ClsLogDataListInfo();
                        cl.LogData              = _tempLogData[addr];
                        cl.Size                 = dataCount;
                        _saveLogDataThread.Start(cl);
                        // The slot gets a fresh array after Start, so the thread keeps its own
                        // reference to the full buffer, and later entries written to this index
                        // cannot overwrite the batch being saved.
                        _tempLogData[addr]      = new ClsLogDataInfo[LOGDATA_SAVE_UNIT];
                    } else {
                        // When no batch is due, the entry is written to the comm log file at once
                        // through CreateCommlogFile.
                        addr                    = _saveLogData_Addr;
                        dataCount               = _saveLogData_DataCount;
                        ClsLogDataListInfo cl   = new ClsLogDataListInfo();
                        cl.LogData              = _tempLogData[addr];
                        cl.Size                 = dataCount;
                        CreateCommlogFile(logDataInfo);
                    }
                } catch {
                }

                // Successful entries are drawn in white and failures in the other colour, so
                // failed commands stand out in the list.
                Color logColor = success ? Color.White : Color.FromArgb(186, STATUS_IMAGE_WIDTH_MAX, 0);
                displayLog(s.ToString(), logColor);
        }

        private void _AddBRIRORENLogInvoke(string projName, string commandName, bool success, bool isSupport, string message) {
            // Worker threads queue the entry with BeginInvoke and return at once; the counter and
            // timestamp are taken when the UI thread runs it, not at the moment of the call.
            if (InvokeRequired == true) {
                this.BeginInvoke(new AddBRIRORENLogDelegate(_AddBRIRORENLog), new object[] { projName, commandName, success, isSupport, message });
            } else {
                _AddBRIRORENLog(projName, commandName, success, isSupport, message);
            }
        }

        /// <summary>
        /// Same cap, counter and batching as _AddBRIRORENLog, but it shows the command, or the message
        /// when the command is empty, and adds no result text. Unlike _AddBRIRORENLog, file and thread
        /// errors are not caught here.
        /// </summary>
        private void _AddBRIRORENCommandLog(string projName, string commandName, bool success, bool isSupport, string message) {
            // Stops once the form is closing, before the counter or the buffers change.
            if (_bFormClosing) {
                return;
            }

            StringBuilder s = new StringBuilder();

            // Same 10000-row cap as _AddBRIRORENLog: exactly 10000 rows lose one, larger counts
            // lose Count - 10000 + 1.
            if (ListView_BRIRORENLog.Items.Count == 10000) {
                ListView_BRIRORENLog.Items[0].Remove();
            } else if (10000 < ListView_BRIRORENLog.Items.Count) {
                int cntCnv = ListView_BRIRORENLog.Items.Count - 10000 + 1;

                for (int i = 0; i < cntCnv; i++) {
                    ListView_BRIRORENLog.Items[0].Remove();
                }
            }

            // カウンタの更新
            if (LogCount >= LOGCOUNT_MAX) {
                LogCount = 1;
            } else {
                LogCount++;
            }

            string timestamp = string.Format("{0:yyyy/MM/dd HH:mm:ss}", DateTime.Now);

            s.Append("[" + LogCount.ToString("D8") + "] ");

            s.Append(timestamp);
            
            s.Append(" [" + projName + "] ");

            // commandName takes priority: message is shown only when commandName is empty, while
            // the stored record keeps both exactly as passed, untrimmed.
            if (commandName != string.Empty) {
                s.Append(commandName);
            } else {
                if (message != string.Empty) {
                    s.Append(message);
                }
            }

            //ログの保存
            ClsLogDataInfo logDataInfo      = new ClsLogDataInfo();
            // Result follows success, but no OK or NG text is added anywhere, and isSupport has no
            // effect in this method.
            logDataInfo.Number              = LogCount.ToString("D8");
            logDataInfo.CheckedTime         = timestamp;
            logDataInfo.DeviceName          = projName;
            logDataInfo.Command             = commandName;
            logDataInfo.Message             = message;
            logDataInfo.Result              = success.ToString();

                int datacount = 0;
                int addr = 0;
                bool thread = false;

                // Same batch switch as _AddBRIRORENLog; all four log methods share the two
                // buffers, the fill count and the buffer index, so entries from any of them end up
                // in the same batches.
                if (LOGDATA_SAVE_UNIT <= _saveLogData_DataCount) {
                    datacount               = _saveLogData_DataCount;
                    addr                    = _saveLogData_Addr;
                    _saveLogData_DataCount  = 0;

                    if (_saveLogData_Addr == 0) {
                        _saveLogData_Addr   = 1;
                    } else {
                        _saveLogData_Addr   = 0;
                    }

                    thread                  = true;
                }

                _tempLogData[_saveLogData_Addr][_saveLogData_DataCount] = logDataInfo;
                _saveLogData_DataCount++;

                lock (_logDataStoreLock) {
                    _BRIRORENMainControl.BRIRORENDataControl.LogDataInfo.LogDataList.Add(logDataInfo);
                }

                if (thread) {
                    _saveLogDataThread          = new Thread(new ParameterizedThreadStart(SaveLogDataThreadMethod));
                    ClsLogDataListInfo cl       = new ClsLogDataListInfo();
                    cl.LogData                  = _tempLogData[addr];
                    cl.Size                     = datacount;
                    _saveLogDataThread.Start(cl);
                    _tempLogData[addr]          = new ClsLogDataInfo[LOGDATA_SAVE_UNIT];
                } else {
                    addr                        = _saveLogData_Addr;
                    datacount                   = _saveLogData_DataCount;
                    ClsLogDataListInfo cl       = new ClsLogDataListInfo();
                    cl.LogData                  = _tempLogData[addr];
                    cl.Size                     = datacount;
                    CreateCommlogFile(logDataInfo);
                }

                Color logColor = success ? Color.White : Color.FromArgb(186, STATUS_IMAGE_WIDTH_MAX, 0);
                displayLog(s.ToString(), logColor);
        }

        private void _AddBRIRORENCommandLogInvoke(string projName, string commandName, bool success, bool isSupport, string message) {
            // Uses its own delegate type, AddBRIRORENCommandLogDelegate, with the same five
            // arguments as the result log.
            if (InvokeRequired == true) {
                this.BeginInvoke(new AddBRIRORENCommandLogDelegate(_AddBRIRORENCommandLog), new object[] { projName, commandName, success, isSupport, message });
            } else {
                _AddBRIRORENCommandLog(projName, commandName, success, isSupport, message);
            }
        }

        /// <summary>
        /// Logs a free-text message for a projector. It numbers, caps, batches and writes the entry
        /// like the other log methods but adds no command result, and it does not append to
        /// LogDataList, so the entry reaches only the batch buffers and the comm log file.
        /// </summary>
        private void _AddMessageLog(string projName, string message) {
            if (_bFormClosing) {
                return;
            }

            StringBuilder s = new StringBuilder();

            // Same 10000-row cap as the other log methods.
            if (ListView_BRIRORENLog.Items.Count == 10000) {
                ListView_BRIRORENLog.Items[0].Remove();
            } else if (10000 < ListView_BRIRORENLog.Items.Count ) {
                int cntCnv = ListView_BRIRORENLog.Items.Count - 10000 + 1;

                for (int i = 0; i < cntCnv; i++) {
                    ListView_BRIRORENLog.Items[0].Remove();
                }
            }

            // カウンタの更新
            if (LogCount >= LOGCOUNT_MAX) {
                LogCount = 1;
            } else {
                LogCount++;
            }

            string timestamp = string.Format("{0:yyyy/MM/dd HH:mm:ss}", DateTime.Now);

            s.Append("[" + LogCount.ToString("D8") + "] ");

            s.Append(timestamp);

            s.Append(" [" + projName + "] ");
            s.Append(message);

            //ログの保存
            ClsLogDataInfo logDataInfo = new ClsLogDataInfo();
            logDataInfo.Number              = LogCount.ToString("D8");
            logDataInfo.CheckedTime         = timestamp;
            logDataInfo.DeviceName          = projName;
            // Stored with the fixed command text "message log" and a Result of True, whatever the
            // message says.
            logDataInfo.Command             = "message log";
            logDataInfo.Message             = message;
            logDataInfo.Result              = true.ToString();

                int datacount = 0;
                int addr = 0;
                bool thread = false;

                // Same double-buffer switch as the other log methods, sharing their buffers and
                // fill count.
                if (LOGDATA_SAVE_UNIT <= _saveLogData_DataCount) {
                    datacount               = _saveLogData_DataCount;
                    addr                    = _saveLogData_Addr;
                    _saveLogData_DataCount  = 0;

                    if (_saveLogData_Addr == 0) {
                        _saveLogData_Addr   = 1;
                    } else {
                        _saveLogData_Addr   = 0;
                    }

                    thread                  = true;
                }

                _tempLogData[_saveLogData_Addr][_saveLogData_DataCount] = logDataInfo;
                _saveLogData_DataCount++;

                if (thread) {
                    _saveLogDataThread          = new Thread(new ParameterizedThreadStart(SaveLogDataThreadMethod));
                    ClsLogDataListInfo cl       = new ClsLogDataListInfo();
                    cl.LogData                  = _tempLogData[addr];
                    cl.Size                     = datacount;
                    _saveLogDataThread.Start(cl);
                    _tempLogData[addr]          = new ClsLogDataInfo[LOGDATA_SAVE_UNIT];
                } else {
                    addr                        = _saveLogData_Addr;
                    datacount                   = _saveLogData_DataCount;
                    ClsLogDataListInfo cl       = new ClsLogDataListInfo();
                    cl.LogData                  = _tempLogData[addr];
                    cl.Size                     = datacount;
                    CreateCommlogFile(logDataInfo);
                }

                // Message entries are always shown in OrangeRed, independent of any result.
                displayLog(s.ToString(), Color.OrangeRed);
        }

        private void _AddMessageLogInvoke(string projName, string message) {
            if (InvokeRequired == true) {
                // The message is captured when the call is queued; the counter and timestamp come
                // from the later run on the UI thread.
                this.BeginInvoke(new AddMessageLogDelegate(_AddMessageLog), new object[] { projName, message });
            } else {
                _AddMessageLog(projName, message);
            }
        }

        /// <summary>
        /// Logs a scheduled run that did not execute. message is a resource key looked up with
        /// ResStr.GetString for both the displayed line and the record, and scheduleTime supplies
        /// only hours and minutes; like _AddMessageLog, it does not append to LogDataList.
        /// </summary>
        private void _AddNoExecuteScheduleLog(string message, DateTime scheduleTime) {
            if (_bFormClosing) {
                return;
            }

            StringBuilder s = new StringBuilder();

            if (ListView_BRIRORENLog.Items.Count == 10000) {
                ListView_BRIRORENLog.Items[0].Remove();
            } else if (10000 < ListView_BRIRORENLog.Items.Count) {
                int cntCnv = ListView_BRIRORENLog.Items.Count - 10000 + 1;

                for (int i = 0; i < cntCnv; i++) {
                    ListView_BRIRORENLog.Items[0].Remove();
                }
            }

            // カウンタの更新
            if (LogCount >= LOGCOUNT_MAX) {
                LogCount = 1;
            } else {
                LogCount++;
            }

            string timestamp = string.Format("{0:yyyy/MM/dd HH:mm:ss}", DateTime.Now);
            // HH:mm gives a 24-hour time without seconds, for example 21:05, so only the minute of
            // the missed run is kept.
            string scheduleTimeStr = string.Format("{0:HH:mm}", scheduleTime);

            s.Append("[" + LogCount.ToString("D8") + "] ");

            s.Append(timestamp);

            s.Append(" ");
            // No project name is shown here; the line reads as counter, timestamp, message text
            // and the bracketed time.
            s.Append(ResStr.GetString(message));
            s.Append(" ");
            s.Append("[");
            s.Append(scheduleTimeStr);
            s.Append("]");

            //ログの保存
            ClsLogDataInfo logDataInfo      = new ClsLogDataInfo();
            logDataInfo.Number              = LogCount.ToString("D8");
            logDataInfo.CheckedTime         = timestamp;
            // The record uses the fixed device text "schedule", puts the bracketed time in Command
            // and always records Result as False.
            logDataInfo.DeviceName          = "schedule";
            logDataInfo.Command             = " [" + scheduleTimeStr + "] ";
            logDataInfo.Message             = ResStr.GetString(message);
            logDataInfo.Result              = false.ToString();

                int datacount = 0;
                int addr = 0;
                bool thread = false;

                // Same double-buffer switch as the other log methods, sharing their buffers and
                // fill count.
                if (LOGDATA_SAVE_UNIT <= _saveLogData_DataCount) {
                    datacount               = _saveLogData_DataCount;
                    addr                    = _saveLogData_Addr;
                    _saveLogData_DataCount  = 0;

                    if (_saveLogData_Addr == 0) {
                        _saveLogData_Addr   = 1;
                    } else {
                        _saveLogData_Addr   = 0;
                    }

                    thread                  = true;
                }

                _tempLogData[_saveLogData_Addr][_saveLogData_DataCount] = logDataInfo;
                _saveLogData_DataCount++;

                if (thread) {
                    _saveLogDataThread          = new Thread(new ParameterizedThreadStart(SaveLogDataThreadMethod));
                    ClsLogDataListInfo cl       = new ClsLogDataListInfo();
                    cl.LogData                  = _tempLogData[addr];
                    cl.Size                     = datacount;
                    _saveLogDataThread.Start(cl);
                    _tempLogData[addr]          = new ClsLogDataInfo[LOGDATA_SAVE_UNIT];
                } else {
                    addr                        = _saveLogData_Addr;
                    datacount                   = _saveLogData_DataCount;
                    ClsLogDataListInfo cl       = new ClsLogDataListInfo();
                    cl.LogData                  = _tempLogData[addr];
                    cl.Size                     = datacount;
                    CreateCommlogFile(logDataInfo);
                }

                // Missed-schedule entries are shown in OrangeRed, the same colour as free-text
                // messages.
                displayLog(s.ToString(), Color.OrangeRed);
        }

        private void _AddNoExecuteScheduleLogInvoke(string message, DateTime scheduleTime) {
            if (InvokeRequired == true) {
                // The resource key and time are queued together; the text lookup happens later on
                // the UI thread.
                this.BeginInvoke(new AddNoExecuteScheduleLogDelegate(_AddNoExecuteScheduleLog), new object[] { message, scheduleTime });
            } else {
                _AddNoExecuteScheduleLog(message, scheduleTime);
            }
        }

        /// <summary>
        /// Appends the line, scrolls it into view and colours it. The new line is always the last
        /// row, so Count - 1 addresses it; Refresh repaints at once instead of waiting for the next
        /// paint message.
        /// </summary>
        private void displayLog(string logMessage, Color color) {
            ListView_BRIRORENLog.Items.Add(logMessage);
            ListView_BRIRORENLog.EnsureVisible(ListView_BRIRORENLog.Items.Count - 1);
            ListView_BRIRORENLog.Items[ListView_BRIRORENLog.Items.Count - 1].ForeColor = color;
            ListView_BRIRORENLog.Refresh();
        }

        /// <summary>
        /// A single readonly object per form, so every thread that locks it is serialized against
        /// the others on that form.
        /// </summary>
        private readonly object _logDataStoreLock = new object();

        /// <summary>
        /// Runs on its own thread with the ClsLogDataListInfo built by a log method: LogData is the
        /// full buffer and Size is its number of entries.
        /// </summary>
        private void SaveLogDataThreadMethod(Object obj) {
            // A failure in the cast or in any save step falls to the catch below and is swallowed,
            // so a failed batch ends silently without reaching the UI.
            ClsLogDataListInfo cl = (ClsLogDataListInfo)obj;
            try {
                // Clears the log store, loads only this batch, backs it up, then clears and
                // reloads it. Saves and additions to this store hold a shared lock, so their steps
                // do not interleave.
                lock (_logDataStoreLock) {
                    _BRIRORENMainControl.BRIRORENDataControl.LogDataInfo.DeleteAllLogData();
                    _BRIRORENMainControl.BRIRORENDataControl.LogDataInfo.CreateLogInfo(cl.LogData, cl.Size);
                    SaveLogFileBackup(cl.Size);
                    _BRIRORENMainControl.BRIRORENDataControl.LogDataInfo.DeleteAllLogData();
                    _BRIRORENMainControl.BRIRORENDataControl.LogDataInfo.GetLogDataInfoList();
                }
            } catch {
            }
        }

        #endregion
    }
}
