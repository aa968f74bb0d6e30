/*
 * Decides which items of the tree context menu and the main sub-menu are enabled. The decision
 * rests on the kind of tree node selected, how many projectors the node holds, the selected
 * projector's model capabilities, and whether _BRIRORENThread is already running cloning or
 * firmware update work. SetEnableContextMenuTree first turns every action item off, switches items
 * back on per node kind, and then shows or hides the EWS-related items according to IsActiveEWS.
 * The remaining methods keep the error-projector grid's name and group columns matched to
 * projector data and prepare the status progress bar. They also open the PJLink, TV tuner and
 * settings dialogs modally, passing the selected projectors and callback delegates; the settings
 * dialog is held in _frmBRIRORENSettingDummy only while it is open.
 */
using System;
using System.Collections.Generic;

using System.Data;
using System.Windows.Forms;
using Microsoft.Win32;
using TALTEREL.Gui;
using TALTEREL.Gui.Window;
using BRIROREN.Resource;

namespace BRIROREN {
	public partial class FrmBRIRORENMain : TALTEREL.Gui.Window.AdvanceWarningBaseForm
	{
		#region メソッド

		#region 表示制御


		/// <summary>
		/// selectIndex alone decides the node kind through ClsBRIRORENMisc.GetTreeKind. Projector
		/// and model data come from the Tag of TreeView_Main.SelectedNode, so both are expected to
		/// describe the same node.
		/// </summary>
		private void SetEnableContextMenuTree( string selectIndex )
		{
			// Every action item starts disabled, so each node kind only has to turn on what
			// applies to it. Anything a case leaves untouched stays off, and the default case
			// leaves all of these items disabled.
			ContextMenu_Tree_CreateNewProjector.Enabled			= false;
			ContextMenu_Tree_CreateNewGroup.Enabled				= false;
			ContextMenu_Tree_Delete.Enabled						= false;
			ContextMenu_Tree_Schedule.Enabled					= false;
			ContextMenu_Tree_Brightness.Enabled					= false;
			ContextMenu_Tree_Property.Enabled					= false;
			ContextMenu_Tree_RenewProjector.Enabled				= false;
			ContextMenu_Tree_ImageDist.Enabled					= false;
			ContextMenu_Tree_ImageDistClear.Enabled				= false;
			ContextMenu_Tree_SendContents.Enabled				= false;
			ContextMenu_Tree_SignageUpload.Enabled				= false;
			ContextMenu_Tree_ElectricPowerMonitor.Enabled		        = false;
			ContextMenu_Tree_FPContents.Enabled					= false;
			ContextMenu_Tree_TelopDelivery.Enabled				= false;
			ContextMenu_Tree_TelopStop.Enabled					     = false;
			ContextMenu_Tree_SaveMaintenanceLog.Enabled			   = false;
			ContextMenu_Tree_SetDataCloning.Enabled				  = false;
			ContextMenu_Tree_FirmwareUpdate.Enabled				= false;

			//Geoランチャの有効化を判断
			ContextMenu_Tree_Application_Geo.Enabled				= ( _BRIRORENMainControl.BRIRORENDataControl.IsInstalledGeometryManagerPro() != string.Empty ) ? true : false;
			// The Geo launcher is enabled only when IsInstalledGeometryManagerPro returns a
			// non-empty string. When it is disabled, the tooltip carries an explanatory resource
			// string; otherwise the tooltip is cleared so an older explanation does not linger.
			// The PROJECTOR case below may override both.
			if(!ContextMenu_Tree_Application_Geo.Enabled)
			{
				ContextMenu_Tree_Application_Geo.ToolTipText		= ClsZendaRa.GetString("FrmBRIRORENMain.ContextMenu_Tree.GeoTooltip");
			}
			else
			{
				ContextMenu_Tree_Application_Geo.ToolTipText		= "";
			}

			// その他のデータを取得
			ClsProjectorInfo projInfo			= null;
			ClsBRIRORENModelInfo modelInfo		= null;
			// The Tag is read with "as", so a Tag that is not a string yields null, and projInfo
			// and modelInfo then stay null.
			string treeKey					= this.TreeView_Main.SelectedNode.Tag as string;

			if ( treeKey != null )
			{
				// Looks up the registered projector for this tree key; for group or keyword nodes
				// this may return null.
				projInfo						= _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GetProjInfo( treeKey );
			}

			if ( projInfo != null )
			{
				// Model details are found by the projector's ModelName. A null result sends the
				// PROJECTOR case into its reduced menu.
				modelInfo						= _BRIRORENMainControl.BRIRORENDataControl.ModelInfo.GetModelInfo( projInfo.ModelName );
			}

			// 監視情報の登録プロジェクタ数
			int PJCount = String.IsNullOrEmpty( treeKey ) ? 0 : _BRIRORENMainControl.BRIRORENDataControl.GetProjCount( treeKey );


			// Each case enables only its own set of items on top of the all-off reset; EWS
			// visibility is applied after the switch regardless of the case taken.
			switch( ClsBRIRORENMisc.GetTreeKind( selectIndex ) )
			{
				case EnuTreeKind.GROUP_ROOT:
					ContextMenu_Tree_CreateNewProjector.Enabled	= true;
                    ContextMenu_Tree_CreateNewGroup.Enabled   = true;
					ContextMenu_Tree_Schedule.Enabled			= true;
					ContextMenu_Tree_FPContents.Enabled			   = true;
					ContextMenu_Tree_TelopDelivery.Enabled		  = true;

					// Actions that send data to projectors need at least one registered projector
					// under the node. For example, with PJCount 0 only create projector, create
					// group, schedule, FP contents and telop delivery remain on for the root.
					if ( PJCount > 0 )
					{
						ContextMenu_Tree_ImageDist.Enabled			  = true;
						ContextMenu_Tree_ImageDistClear.Enabled		= true;
						ContextMenu_Tree_SendContents.Enabled		  = true;
						ContextMenu_Tree_SignageUpload.Enabled		 = true;
						ContextMenu_Tree_SaveMaintenanceLog.Enabled	= true;
						ContextMenu_Tree_Delete.Enabled				      = true;
						ContextMenu_Tree_TelopStop.Enabled			       = true;

						// Cloning and firmware update stay off while such a process is already
						// running on _BRIRORENThread, so a second run cannot be started from this
						// menu.
						if( !_BRIRORENThread.IsCloningProcess() )
						{
							ContextMenu_Tree_SetDataCloning.Enabled = true;
						}
						if( !_BRIRORENThread.IsFirmwareUpdateProcess() )
						{
							ContextMenu_Tree_FirmwareUpdate.Enabled = true;
						}
					}
					else
					{
						// These assignments repeat the reset at the top. Delete, TelopStop and
						// SaveMaintenanceLog are not listed because they are still false from that
						// reset.
						ContextMenu_Tree_ImageDist.Enabled			= false;
						ContextMenu_Tree_ImageDistClear.Enabled		 = false;
						ContextMenu_Tree_SendContents.Enabled		 = false;
						ContextMenu_Tree_SignageUpload.Enabled		= false;
						ContextMenu_Tree_SetDataCloning.Enabled = false;
						ContextMenu_Tree_FirmwareUpdate.Enabled  = false;
					}

					break;
				case EnuTreeKind.GROUP:
					// For a group where IsRmiaPeripheral returns true, new projectors and
					// sub-groups cannot be created; every other group allows both.
					ContextMenu_Tree_CreateNewProjector.Enabled	   = (IsRmiaPeripheral( selectIndex ) == true) ? false : true;
					ContextMenu_Tree_CreateNewGroup.Enabled		    = (IsRmiaPeripheral( selectIndex ) == true) ? false : true;
					ContextMenu_Tree_Delete.Enabled				         = true;
					ContextMenu_Tree_Schedule.Enabled			         = true;
					ContextMenu_Tree_Property.Enabled			          = true;
					ContextMenu_Tree_FPContents.Enabled			        = true;
					ContextMenu_Tree_TelopDelivery.Enabled		       = true;

					if ( PJCount > 0 )
					{
						ContextMenu_Tree_ImageDist.Enabled			      = true;
						ContextMenu_Tree_ImageDistClear.Enabled		 = true;
						ContextMenu_Tree_SendContents.Enabled		     = true;
						ContextMenu_Tree_SignageUpload.Enabled		    = true;
						ContextMenu_Tree_SaveMaintenanceLog.Enabled	= true;
						ContextMenu_Tree_TelopStop.Enabled			       = true;

						if( !_BRIRORENThread.IsCloningProcess() )
						{
							ContextMenu_Tree_SetDataCloning.Enabled = true;
						}
						if( !_BRIRORENThread.IsFirmwareUpdateProcess() )
						{
							ContextMenu_Tree_FirmwareUpdate.Enabled = true;
						}
					}
					else
					{
						ContextMenu_Tree_ImageDist.Enabled			   = false;
						ContextMenu_Tree_ImageDistClear.Enabled		  = false;
						ContextMenu_Tree_SendContents.Enabled		  = false;
						ContextMenu_Tree_SignageUpload.Enabled		 = false;
						ContextMenu_Tree_SetDataCloning.Enabled = false;
						ContextMenu_Tree_FirmwareUpdate.Enabled  = false;
					}

					break;
				// Keyword nodes offer delete, schedule and property, plus the distribution items
				// when projectors exist. They never enable create, FP contents, telop or
				// maintenance-log items.
				case EnuTreeKind.KEYWORD:
					ContextMenu_Tree_Delete.Enabled				    = true;
					ContextMenu_Tree_Schedule.Enabled			    = true;
					ContextMenu_Tree_Property.Enabled			     = true;

					if ( PJCount > 0 )
					{
						ContextMenu_Tree_ImageDist.Enabled			   = true;
						ContextMenu_Tree_ImageDistClear.Enabled		  = true;
						ContextMenu_Tree_SendContents.Enabled		  = true;
						ContextMenu_Tree_SignageUpload.Enabled		 = true;

						if( !_BRIRORENThread.IsCloningProcess() )
						{
							ContextMenu_Tree_SetDataCloning.Enabled = true;
						}
						if( !_BRIRORENThread.IsFirmwareUpdateProcess() )
						{
							ContextMenu_Tree_FirmwareUpdate.Enabled = true;
						}
					}
					else
					{
						ContextMenu_Tree_ImageDist.Enabled			   = false;
						ContextMenu_Tree_ImageDistClear.Enabled		  = false;
						ContextMenu_Tree_SendContents.Enabled		  = false;
						ContextMenu_Tree_SignageUpload.Enabled		 = false;
						ContextMenu_Tree_SetDataCloning.Enabled = false;
						ContextMenu_Tree_FirmwareUpdate.Enabled  = false;
					}

					break;
				case EnuTreeKind.PROJECTOR:
					// Without model info, only delete and property are offered. Renew is added
					// when the projector's InfoStatus is MODEL_DIFFERENT.
					if ( modelInfo == null)
					{
						ContextMenu_Tree_Delete.Enabled		   = true;
						ContextMenu_Tree_Property.Enabled		 = true;
						ContextMenu_Tree_RenewProjector.Enabled = ((projInfo != null) && (projInfo.InfoStatus == EnuInfoStatus.MODEL_DIFFERENT));
					}
					else
					{
						// Model capability flags are ints, and any non-zero value counts as
						// supported. For example, an ImageDistSupport of 2 enables both image
						// distribution items.
						bool imgDst = (modelInfo != null) && (modelInfo.ImageDistSupport !=0 ) ;

						bool huxDisp = (modelInfo != null) && (modelInfo.SignageSupport != 0);
						bool cloning = (modelInfo != null) && (modelInfo.CloningSupport != 0);

						ContextMenu_Tree_Delete.Enabled		   = true;
						ContextMenu_Tree_Schedule.Enabled		 = true;
						// Property and Renew exclude each other: a MODEL_DIFFERENT status offers
						// renew in place of property.
						ContextMenu_Tree_Property.Enabled		 = ((projInfo != null) && !(projInfo.InfoStatus == EnuInfoStatus.MODEL_DIFFERENT));
						ContextMenu_Tree_RenewProjector.Enabled = ((projInfo != null) && (projInfo.InfoStatus == EnuInfoStatus.MODEL_DIFFERENT));

						ContextMenu_Tree_ImageDist.Enabled		   = imgDst;
						ContextMenu_Tree_ImageDistClear.Enabled	= imgDst;
						ContextMenu_Tree_SendContents.Enabled	  = huxDisp;
						ContextMenu_Tree_SignageUpload.Enabled	 = huxDisp;

						// Power monitoring needs both model support and a projector whose status
						// is not MODEL_DIFFERENT.
						bool pwrMonitor = (modelInfo != null) && modelInfo.ElectricPowerMonitor != 0 && (projInfo != null) && !(EnuInfoStatus.MODEL_DIFFERENT == projInfo.InfoStatus);
						ContextMenu_Tree_ElectricPowerMonitor.Enabled = pwrMonitor;

						ContextMenu_Tree_FPContents.Enabled		     = ( projInfo != null ) && ( modelInfo.ContentListSupport == (int)EnuContentListSupport.Supporting );
						// Saving a maintenance log needs InfoStatus OK and either PassSupportLevel
						// 1 or LogtoolV2Support 1. For example, PassSupportLevel 2 with
						// LogtoolV2Support 0 leaves the item off.
						ContextMenu_Tree_SaveMaintenanceLog.Enabled	= ( projInfo != null ) && ( projInfo.InfoStatus == EnuInfoStatus.OK ) && ( ( modelInfo.PassSupportLevel == 1 ) || ( modelInfo.LogtoolV2Support == 1 ) );
						// Telop delivery and telop stop share the same rule: the model must be in
						// the FlatPanel category with TelopSupport set to Supporting.
						ContextMenu_Tree_TelopDelivery.Enabled		 = ( projInfo != null ) && ( modelInfo.CategoryStatus == EnuCategoryStatus.FlatPanel && modelInfo.TelopSupport == EnuTelopSupport.Supporting );
						ContextMenu_Tree_TelopStop.Enabled			      = ( projInfo != null ) && ( modelInfo.CategoryStatus == EnuCategoryStatus.FlatPanel && modelInfo.TelopSupport == EnuTelopSupport.Supporting );

						// Model cloning support counts only while no cloning process is running;
						// otherwise the item is forced off.
						if( !_BRIRORENThread.IsCloningProcess() )
						{
							ContextMenu_Tree_SetDataCloning.Enabled = cloning;
						}
						else
						{
							ContextMenu_Tree_SetDataCloning.Enabled = false;
						}
						if( !_BRIRORENThread.IsFirmwareUpdateProcess() )
						{
							// Firmware update is offered only when the projector's own
							// CategoryStatus equals the Projector category value, compared as an
							// int.
							ContextMenu_Tree_FirmwareUpdate.Enabled = ( projInfo.CategoryStatus == (int)EnuCategoryStatus.Projector );
						}
						else
						{
							ContextMenu_Tree_FirmwareUpdate.Enabled = false;
						}

						//FMPのため、Geoランチャ起動禁止の判定処理を追加
						int idx = projInfo.ModelName.IndexOf("FMP");
						// A model name containing "FMP" anywhere overrides the Geo decision made
						// at the top: the launcher is disabled. If the launcher is installed, the
						// tooltip says the model is not supported; if not, it gives the usual
						// install explanation.
						if(idx >= 0)
						{
							ContextMenu_Tree_Application_Geo.Enabled = false;

							if(_BRIRORENMainControl.BRIRORENDataControl.IsInstalledGeometryManagerPro() != string.Empty)
							{
								ContextMenu_Tree_Application_Geo.ToolTipText		= ClsZendaRa.GetString("ErrorMessage.ModelNotSupport");
							}
							else
							{
								ContextMenu_Tree_Application_Geo.ToolTipText		= ClsZendaRa.GetString("FrmBRIRORENMain.ContextMenu_Tree.GeoTooltip");
							}
						}
						else
						{
							// Other models repeat the installation check from the top of the
							// method, so leaving an "FMP" projector does not keep the launcher
							// disabled.
							ContextMenu_Tree_Application_Geo.Enabled = ( _BRIRORENMainControl.BRIRORENDataControl.IsInstalledGeometryManagerPro() != string.Empty ) ? true : false;
							
							if(!ContextMenu_Tree_Application_Geo.Enabled)
							{
								ContextMenu_Tree_Application_Geo.ToolTipText		= ClsZendaRa.GetString("FrmBRIRORENMain.ContextMenu_Tree.GeoTooltip");
							}
							else
							{
								ContextMenu_Tree_Application_Geo.ToolTipText		= "";
							}
						}
						
					}
					break;
				// Brightness control nodes get the manual brightness item only when
				// CheckEnableManualBrightnessControl finds projectors belonging to this brightness
				// tree.
				case EnuTreeKind.BRIGHTNESSCONTROL:
					ContextMenu_Tree_Delete.Enabled				       = true;
					ContextMenu_Tree_Schedule.Enabled			       = true;
					ContextMenu_Tree_Brightness.Enabled			      = CheckEnableManualBrightnessControl( selectIndex );
					ContextMenu_Tree_Property.Enabled			        = true;

					if ( PJCount > 0 )
					{
						ContextMenu_Tree_ImageDist.Enabled			      = true;
						ContextMenu_Tree_ImageDistClear.Enabled		 = true;
						ContextMenu_Tree_SendContents.Enabled		     = true;
						ContextMenu_Tree_SignageUpload.Enabled		    = true;

						if( !_BRIRORENThread.IsCloningProcess() )
						{
							ContextMenu_Tree_SetDataCloning.Enabled = true;
						}
						if( !_BRIRORENThread.IsFirmwareUpdateProcess() )
						{
							ContextMenu_Tree_FirmwareUpdate.Enabled = true;
						}
					}
					else
					{
						ContextMenu_Tree_ImageDist.Enabled			   = false;
						ContextMenu_Tree_ImageDistClear.Enabled		  = false;
						ContextMenu_Tree_SendContents.Enabled		  = false;
						ContextMenu_Tree_SignageUpload.Enabled		 = false;

						ContextMenu_Tree_SetDataCloning.Enabled = false;
						ContextMenu_Tree_FirmwareUpdate.Enabled  = false;
					}

					break;
				default:
					break;
			}

			// EWS関連の処理
			if ( _BRIRORENMainControl.BRIRORENDataControl.IsActiveEWS )
			{
				// The image distribution, content sending, signage upload and power monitor items,
				// with their separators, are shown only when IsActiveEWS is true. Hiding an item
				// leaves the Enabled value set above unchanged.
				ContextMenu_Tree_Separator5.Visible				= true;
				ContextMenu_Tree_ImageDist.Visible				 = true;
				ContextMenu_Tree_ImageDistClear.Visible			= true;

				toolStripSeparator8.Visible				              = true;
				ContextMenu_Tree_SendContents.Visible			   = true;
				ContextMenu_Tree_SignageUpload.Visible			  = true;

				toolStripSeparator11.Visible				           = true;
				ContextMenu_Tree_ElectricPowerMonitor.Visible	= true;
			}
			else
			{
				ContextMenu_Tree_Separator5.Visible				= false;
				ContextMenu_Tree_ImageDist.Visible				 = false;
				ContextMenu_Tree_ImageDistClear.Visible			= false;

				toolStripSeparator8.Visible				              = false;
				ContextMenu_Tree_SendContents.Visible			   = false;
				ContextMenu_Tree_SignageUpload.Visible			  = false;

				toolStripSeparator11.Visible				           = false;
				ContextMenu_Tree_ElectricPowerMonitor.Visible	= false;
			}
		}

		///<summary>
		///  PCFLive.exe 単独使用時の輝度コントロールツリー自動生成禁止用機能
		///
		///    輝度コントローラリモコンタグを持ったビデオプロジェクタの有無を調査し
		///    有るならtrue, 無いならfalse
		///</summary>
		///<return>
		///    輝度コントローラリモコンタグを持つプロジェクタがある     ：true
		///    輝度コントローラリモコンタグを持つプロジェクタがなかった ：false
		///</return>
		///<param name="selectIndex">
		///    選択された輝度コントローラツリーのインデックス( BCxx_xx の形)
		///</param>
		private bool CheckEnableManualBrightnessControl( string selectIndex )
		{
			//　輝度コントローラツリーに属するプロジェクタの情報を取って来て
            //  リモコンタグが輝度コントローラを持つモノがなかった場合, 手動輝度コントロールのメニューを無効化する（ドット打ちも）
			List<ClsProjectorInfo> projInfoList = ClsBRIRORENDataControl.GetInstance().GetProjInfoListByBrightness( selectIndex );
			// Only the number of projectors returned for the brightness key matters. An empty list
			// disables manual brightness; one or more enables it.
			if( projInfoList.Count == 0 )
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Opens the PJLink dialog modally for the currently selected projectors and routes its log
		/// entries through _AddBRIRORENLogInvoke. The using block disposes the form once ShowDialog
		/// returns.
		/// </summary>
		private void ShowPJLink()
		{
			using ( FrmPJLink frmPJLink = new FrmPJLink() )
			{
				frmPJLink.SetProjectorList( _BRIRORENMainControl.SelectedProjInfoList );
				frmPJLink.AddPJLinkLog = new FrmPJLink.AddPJLinkLogInvoke( _AddBRIRORENLogInvoke );
				frmPJLink.ShowDialog();
			}
		}

		/// <summary>
		/// The TV tuner input window is constructed with a null argument and given the selected
		/// projector list before it is shown modally.
		/// </summary>
		private void ShowTVTuner()
		{
			using ( BRIROREN.Command.TVTunerInputWnd frmTVTuner = new BRIROREN.Command.TVTunerInputWnd( null ) )
			{
				frmTVTuner.SetProjectorList( _BRIRORENMainControl.SelectedProjInfoList );
				frmTVTuner.ShowDialog();
			}
		}
		#endregion

		#region エラー情報

		/// <summary>
		/// エラー一覧のプロジェクタ名の更新
		/// </summary>
		/// <param name="projInfo"></param>
		private void UpdateErrorProjName( ClsProjectorInfo projInfo )
		{
			// Rows are matched by comparing each row's Tag with projInfo.Index, and every matching
			// row gets the new name. The name column is found through Columns.IndexOf, not by a
			// fixed position.
			for( int i = 0; i < this.DataGridView_ErrorProjector.Rows.Count; i++ )
			{
				if( (string)(this.DataGridView_ErrorProjector.Rows[i].Tag) == projInfo.Index )
				{
					this.DataGridView_ErrorProjector[this.DataGridView_ErrorProjector.Columns.IndexOf(Column_ErrorProjectorName), i].Value = projInfo.Name;
				}
			}
		}

		/// <summary>
		/// エラー一覧のグループ名の更新
		/// </summary>
		/// <param name="groupName"></param>
		/// <param name="projIndex"></param>
		private void UpdateErrorProjGroupName( string groupName, string projIndex )
		{
			// Same row matching as UpdateErrorProjName, but keyed by the projector index passed
			// in. Every matching row's group column gets groupName.
			for( int i = 0; i < this.DataGridView_ErrorProjector.Rows.Count; i++ )
			{
				if( (string)(this.DataGridView_ErrorProjector.Rows[i].Tag) == projIndex )
				{
					this.DataGridView_ErrorProjector[this.DataGridView_ErrorProjector.Columns.IndexOf(Column_GroupName), i].Value = groupName;
				}
			}
		}

		/// <summary>
		/// エラー一覧のグループ名の更新
		/// </summary>
		/// <param name="targetIndex">移動先（新規親ツリー）</param>
		/// <param name="srcIndex">移動したプロジェクタ</param>
		private void UpdateErrorProjParentGroupName( string targetIndex, string srcIndex )
		{
			// プロジェクタのみ処理
			if(ClsBRIRORENMisc.GetTreeKind( srcIndex ) == EnuTreeKind.PROJECTOR)
			{
				// Moving anything other than a projector leaves the grid untouched. The new group
				// name is looked up from the index of the target parent node.
				UpdateErrorProjGroupName( _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GetGroupName( targetIndex ), srcIndex );
			}
		}
		#endregion
		#region プログレスバー

		/// <summary>
		/// プログレスバーの表示/非表示を設定
		/// </summary>
		/// <param name="enabled"></param>
		/// <param name="projCount"></param>
		private void SetStatusProgressEnable( bool enabled, int projCount )
		{
			// Range and value are reset only when showing, so the bar runs from 0 to projCount;
			// for example, projCount 5 gives five steps. Hiding keeps the last range and value.
			if ( enabled )
			{
				this.StatusProgressBar_BRIRORENInfo.ProgressBar.Minimum		= 0;
				this.StatusProgressBar_BRIRORENInfo.ProgressBar.Maximum		= projCount;
				this.StatusProgressBar_BRIRORENInfo.ProgressBar.Value		= 0;
			}
			this.StatusProgressBar_BRIRORENInfo.Enabled						= enabled;
			this.StatusProgressBar_BRIRORENInfo.Visible						= enabled;
		}
		#endregion
		#region 設定

		/// <summary>
		/// 設定画面表示
		/// </summary>
		public void SettingBRIROREN()
		{
			using ( FrmBRIRORENSetting frmBRIRORENSetting = new FrmBRIRORENSetting() )
			{
				// The open dialog is reachable through _frmBRIRORENSettingDummy for the duration
				// of ShowDialog. The field is set back to null after the using block disposes the
				// dialog.
				_frmBRIRORENSettingDummy		= frmBRIRORENSetting;

				// All inputs are set before ShowDialog: the current monitor column list, the EWS
				// registration info, and whether an EWS process is executing now.
				frmBRIRORENSetting.ProjMonitorDispList				       = DataGridView_ProjectorInfo.GetMonitorDispList();
				frmBRIRORENSetting.SetEWSRegistInfo					       = _ewsRegistInfo;
				frmBRIRORENSetting.UpdateStatusInfo( _BRIRORENThread.IsEWSProcExecuting() );
				// These delegates let the dialog change this form's info timer, clear or update
				// the error projector list, and update log data.
				frmBRIRORENSetting.SetGetInfoTimer					          = new FrmBRIRORENSetting.SetGetInfoTimerInvoke(this._SetSelfGetInfoTimerInvoke);
				frmBRIRORENSetting.ClearErrorProjInfo				        = new FrmBRIRORENSetting.ClearErrorProjInfoInvoke(this._ClearErrorProjInfoInvoke);
				frmBRIRORENSetting.UpdateErrorProjInfo				         = new FrmBRIRORENSetting.UpdateErrorProjInfoInvoke(this._UpdateErrorProjInfoInvoke);
				frmBRIRORENSetting.UpdateLogDataInfo			              = new FrmBRIRORENSetting.UpdateLogDataInfoInvoke(this._UpdateLogDataInfoInvoke);

				//プロジェクタ情報取得一覧の監視項目を非同期に更新
				frmBRIRORENSetting.ProjMonitorSettingChanged			      += delegate
				{
					// Whenever monitor settings change in the dialog, the projector info grid is
					// rebuilt while the dialog is still open.
					DataGridView_ProjectorInfo.RestructProjMonitorInfoGrid(true);
				};

				frmBRIRORENSetting.ShowDialog();
			}

			_frmBRIRORENSettingDummy		= null;
		}

		/// <summary>
		/// ファイル形式による更新モード
		/// </summary>
		private void SubMenuEnableControl_FileForUpdate()
		{
			// errorFlag records that no node is selected, or that the selected kind has no case
			// below. Either way, a fallback set of items is applied.
			bool errorFlag			= false;

			// These items do not depend on the node in this mode. Creating, importing and updating
			// are off, while export, abort, save, PJLink and setting stay on.
			this.SubMenuItem_CreateNewProjector.Enabled				= false;
			this.SubMenuItem_ImportSettings.Enabled					= false;
			this.SubMenuItem_ExportSettings.Enabled					= true;
			this.SubMenuItem_ImportExtraSettingFile.Enabled			= false;
			this.SubMenuItem_ExportExtraSettingFile.Enabled			= true;
			this.SubMenuItem_UpdateInformation.Enabled				= false;
			this.SubMenuItem_Abort.Enabled							= true;
			this.SubMenuItem_SaveRegisteredProjectorInfomation.Enabled	= true;
			this.SubMenuItem_SaveErrorProjectorInformation.Enabled	= true;
			this.SubMenuItem_SaveMaintenanceInfomation.Enabled		= false;
			this.SubMenuItem_SaveMaintenanceLogFile.Enabled			= false;
			this.SubMenuItem_PJLink.Enabled							= true;
			this.SubMenuItem_Setting.Enabled						= true;

			// The four new-projector sub-items start off and are turned back on only for
			// GROUP_ROOT and GROUP nodes.
			SubMenuItem_CreateNewProjector_Manual2.Enabled			= false;
			SubMenuItem_CreateNewProjector_Auto2.Enabled			= false;
			SubMenuItem_CreateNewProjector_File2.Enabled			= false;
			SubMenuItem_CreateNewProjector_Camera2.Enabled			= false;

			if( this.TreeView_Main.SelectedNode != null )
			{
				// Each case sets the same six items, so no enabled state from an earlier selection
				// carries over.
				switch( ClsBRIRORENMisc.GetTreeKind( (string)this.TreeView_Main.SelectedNode.Tag ) )
				{
					case EnuTreeKind.GROUP_ROOT:
						this.SubMenuItem_CreateNewGroup.Enabled					= true;
						this.SubMenuItem_CreateNewKeyword.Enabled				= true;
						this.SubMenuItem_CreateBrightnessControl.Enabled		= true;
						this.SubMenuItem_Delete.Enabled							= false;
						this.SubMenuItem_Schedule.Enabled						= true;
						this.SubMenuItem_Property.Enabled						= false;
						SubMenuItem_CreateNewProjector_Manual2.Enabled			= true;
						SubMenuItem_CreateNewProjector_Auto2.Enabled			= true;
						SubMenuItem_CreateNewProjector_File2.Enabled			= true;
						SubMenuItem_CreateNewProjector_Camera2.Enabled			= true;
						break;
					case EnuTreeKind.KEYWORD_ROOT:
						this.SubMenuItem_CreateNewGroup.Enabled					= false;
						this.SubMenuItem_CreateNewKeyword.Enabled				= true;
						this.SubMenuItem_CreateBrightnessControl.Enabled		= false;
						this.SubMenuItem_Delete.Enabled							= false;
						this.SubMenuItem_Schedule.Enabled						= false;
						this.SubMenuItem_Property.Enabled						= false;
						break;
					case EnuTreeKind.BRIGHTNESSCONTROL_ROOT:
						this.SubMenuItem_CreateNewGroup.Enabled					= false;
						this.SubMenuItem_CreateNewKeyword.Enabled				= false;
						this.SubMenuItem_CreateBrightnessControl.Enabled		= true;
						this.SubMenuItem_Delete.Enabled							= false;
						this.SubMenuItem_Schedule.Enabled						= false;
						this.SubMenuItem_Property.Enabled						= false;
						break;
					case EnuTreeKind.GROUP:
						this.SubMenuItem_CreateNewGroup.Enabled					= true;
						this.SubMenuItem_CreateNewKeyword.Enabled				= true;
						this.SubMenuItem_CreateBrightnessControl.Enabled		= false;
						this.SubMenuItem_Delete.Enabled							= true;
						this.SubMenuItem_Schedule.Enabled						= true;
						this.SubMenuItem_Property.Enabled						= true;
						SubMenuItem_CreateNewProjector_Manual2.Enabled			= true;
						SubMenuItem_CreateNewProjector_Auto2.Enabled			= true;
						SubMenuItem_CreateNewProjector_File2.Enabled			= true;
						SubMenuItem_CreateNewProjector_Camera2.Enabled			= true;
						break;
					case EnuTreeKind.KEYWORD:
						this.SubMenuItem_CreateNewGroup.Enabled					= false;
						this.SubMenuItem_CreateNewKeyword.Enabled				= true;
						this.SubMenuItem_CreateBrightnessControl.Enabled		= false;
						this.SubMenuItem_Delete.Enabled							= false;
						this.SubMenuItem_Schedule.Enabled						= true;
						this.SubMenuItem_Property.Enabled						= true;
						break;
					case EnuTreeKind.BRIGHTNESSCONTROL:
						this.SubMenuItem_CreateNewGroup.Enabled					= false;
						this.SubMenuItem_CreateNewKeyword.Enabled				= false;
						this.SubMenuItem_CreateBrightnessControl.Enabled		= true;
						this.SubMenuItem_Delete.Enabled							= false;
						this.SubMenuItem_Schedule.Enabled						= true;
						this.SubMenuItem_Property.Enabled						= true;
						break;
					case EnuTreeKind.PROJECTOR:
						this.SubMenuItem_CreateNewGroup.Enabled					= false;
						this.SubMenuItem_CreateNewKeyword.Enabled				= true;
						this.SubMenuItem_CreateBrightnessControl.Enabled		= false;
						this.SubMenuItem_Delete.Enabled							= false;
						this.SubMenuItem_Schedule.Enabled						= true;
						this.SubMenuItem_Property.Enabled						= false;
						break;
					default:
						errorFlag												= true;
						break;
				}
			}
			else
			{
				errorFlag												= true;
			}

			// The fallback allows only creating keywords and brightness controls; group creation,
			// delete, schedule and property stay off.
			if( errorFlag )
			{
				this.SubMenuItem_CreateNewGroup.Enabled					= false;
				this.SubMenuItem_CreateNewKeyword.Enabled				= true;
				this.SubMenuItem_CreateBrightnessControl.Enabled		= true;
				this.SubMenuItem_Delete.Enabled							= false;
				this.SubMenuItem_Schedule.Enabled						= false;
				this.SubMenuItem_Property.Enabled						= false;
			}
		}

		#endregion

		#endregion
	}
}
