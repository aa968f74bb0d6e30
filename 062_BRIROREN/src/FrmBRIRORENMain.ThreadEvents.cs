/*
 * Handles events raised by the background thread object `_BRIRORENThread` and by the schedule data
 * manager, and runs the resulting screen updates on the UI thread. Calls from other threads are
 * queued with `BeginInvoke`; calls already on the UI thread run directly. It also builds the
 * status-bar text from the early-warning menu state, the administrator password,
 * `_lstLicenseStatusInfo` and `_activationInfo`. It pushes pending network camera settings to the
 * service and detaches the thread's events in `finalize`. The device-creation menu handlers
 * compute the registerable device limit, then call `displayCurrentEWSRegisteredNum` to refresh the
 * counts.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using Privatra.Windows.Forms;
using TALTEREL.RemoteInterface;
using TALTEREL.RemoteInterface.Data;
using TALTEREL.AppCommunicator;
using TALTEREL.Activation;
using BRIROREN.Resource;
using BRIROREN.Window;
using BRIROREN.View;

namespace BRIROREN
{
	public partial class FrmBRIRORENMain : TALTEREL.Gui.Window.AdvanceWarningBaseForm
	{
		/// <summary>
		/// Sends pending network camera settings to the service for each local projector that the
		/// database also lists under the same IP address. A projector with no IP match keeps
		/// `NEW_SESSION_ID` and is skipped. A matched projector is sent only when
		/// `NetworkCameraJudgment.ValidJudgment` is set, and that flag is cleared and written back
		/// afterwards.
		/// </summary>
		private void CheckNetworkCameraJudgement()
		{
			Guid deviceId = ClsBRIRORENDefine.NEW_SESSION_ID;

			List<ProjectorListInfo> lstProjectorInfo;
			// The database list is fetched once before the loop and reused for every local
			// projector.
			PJAWDatabaseSender.GetProjectorList(out lstProjectorInfo);

			for (int i = 0; i < _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.ProjectorList.Count; i++)
			{
				// Reset for each projector so that an id found for an earlier projector is not
				// carried over to one that has no IP match.
				deviceId = ClsBRIRORENDefine.NEW_SESSION_ID;
				ClsProjectorInfo projInfo = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.ProjectorList[i];
				foreach (ProjectorListInfo item in lstProjectorInfo)
				{
					// IP strings are compared exactly; the first matching database entry wins and
					// the search stops there.
					if (item.IpAddress == projInfo.IPAddressStr)
					{
						deviceId = item.DeviceId;
						break;
					}
				}

				if (deviceId != ClsBRIRORENDefine.NEW_SESSION_ID)
				{
					// These defaults describe a disabled camera; they are replaced only in the
					// `ValidJudgment` branch, and nothing is sent when that branch is not taken.
					RemoteAroundDeviceInfo aroundDeviceInfo = new RemoteAroundDeviceInfo();
					aroundDeviceInfo.NetworkCameraInfo.Use = false;
					aroundDeviceInfo.NetworkCameraInfo.IpAddr = string.Empty;
					aroundDeviceInfo.NetworkCameraInfo.User = string.Empty;
					aroundDeviceInfo.NetworkCameraInfo.Password = string.Empty;

					if (projInfo.NetworkCameraJudgment.ValidJudgment)
					{
                        RemoteProjectorInfo remoteProjectorInfo;
						// The stored projector record is read only to copy its existing camera
						// `TargetId` into the settings being sent.
						PJAWDatabaseSender.GetProjector(deviceId, out remoteProjectorInfo);

						aroundDeviceInfo.NetworkCameraInfo.Use = true;
						aroundDeviceInfo.NetworkCameraInfo.IpAddr = projInfo.NetworkCameraIP;
						aroundDeviceInfo.NetworkCameraInfo.User = projInfo.NetworkCameraUserName;
						aroundDeviceInfo.NetworkCameraInfo.Password = projInfo.NetworkCameraPassword;
						aroundDeviceInfo.NetworkCameraInfo.TargetId = remoteProjectorInfo.AroundDeviceInfo.NetworkCameraInfo.TargetId;
						aroundDeviceInfo.NetworkCameraInfo.DioSetting = null;

						// The flag is cleared before the service call and stored by
						// `UpdateProjectorInfo` afterwards, so the same pending change is not
						// picked up again on the next call.
						projInfo.NetworkCameraJudgment.ValidJudgment = false;
						Guid infoId = ClsBRIRORENDefine.NEW_SESSION_ID;
						PJAWServiceSender.ChangeNetworkCameraInfo(deviceId, aroundDeviceInfo.NetworkCameraInfo, false, out infoId);


						_BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.UpdateProjectorInfo(projInfo);
					}
				}
			}
		}

		/// <summary>
		/// Rebuilds the status labels. `lbl_RegisteredNumInfo` shows the device count under group
		/// "20000" next to the number of groups that have an IP address. `lblInfoMessage` gets
		/// early-warning, activation or license text, chosen by a chain of branches in which later
		/// blocks can overwrite earlier text. Any exception is caught and discarded, so a failure
		/// leaves the labels as far as they had been set.
		/// </summary>
		private void displayCurrentEWSRegisteredNum()
		{
			try
			{
				// `idxList` is reused further down to count the devices that support EWS
				// registration.
				List<ClsProjectorInfo> idxList = _BRIRORENMainControl.BRIRORENDataControl.GetProjInfoList("20000");

				// Hidden by default; only the branches that query the gateway server can make
				// these indicators visible again.
				lblConnectionStatus.Visible = false;
				pbxConnectionStatus.Visible = false;

				int camNum = 0;
				// A group counts as a camera only when its `IPAddress` is not null; for example,
				// three groups with one address set give a camera count of 1.
				foreach (ClsGroupInfo item in _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GroupList)
				{
					if (item.IPAddress != null)
					{
						camNum++;
					}
				}

				lbl_RegisteredNumInfo.Text = string.Format(ClsZendaRa.GetString("FrmBRIRORENMain.Info_RegistTotalNum"), idxList.Count.ToString(), camNum.ToString());

				// When the menu item is unchecked, only the function name is shown. The EWS server
				// info is then set to a local Administrator account whose password is also copied
				// into both password boxes.
				if (!SubMenuItem_EWSMessage.Checked)
				{
					lblInfoMessage.ForeColor = System.Drawing.Color.White;
					lblInfoMessage.Text = " (" + ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarningFunction") + ") ";

					string adminPassword = getAdministratorPassword();
					tbxNewPassword.Text = adminPassword;
					tbxConfirmPassword.Text = adminPassword;

					ClsEWSServerInfo ewsServerInfo = new ClsEWSServerInfo();
					ewsServerInfo.IPAddress = "localhost";
					ewsServerInfo.User = "Administrator";
					ewsServerInfo.Pass = adminPassword;

					_BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.EWSServerInfo = ewsServerInfo;
				}
				else
				{
					if (getAdministratorPassword() == string.Empty)
					{
						// With an empty administrator password and no license entries, the label
						// shows only the function name, without any activation details.
						if (_lstLicenseStatusInfo.Count == 0)
						{
							lblInfoMessage.ForeColor = System.Drawing.Color.White;
							lblInfoMessage.Text = " (" + BRIROREN.Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarningFunction") + ")";
						}
						else
						{
							int registerableDeviceNum = _activationInfo.RegisterableDeviceNum;
							string limitDate = _activationInfo.LimitDate;
							// An active first license entry overrides the activation values: the
							// device limit becomes `LM_REGISTERABLE_MAX_NUM`, and the date becomes
							// the date part of the license end, formatted with the current
							// culture's short date pattern.
							if (_lstLicenseStatusInfo.Count > 0 && _lstLicenseStatusInfo[0].Status == LicenseStatus.Active)
							{
								registerableDeviceNum = LM_REGISTERABLE_MAX_NUM;
								limitDate = _lstLicenseStatusInfo[0].EndDate.Date.ToShortDateString();
							}

							lblInfoMessage.ForeColor = System.Drawing.Color.White;
							// Produces " (function)  stock limitLabel date", with two spaces after
							// the closing parenthesis, before the registration count is appended
							// in brackets.
							lblInfoMessage.Text = string.Format(" ({0})  {1} {2} {3}",
								BRIROREN.Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarningFunction"),
								_activationInfo.StockNumber,
								BRIROREN.Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_Activation_LimitDate"),
								limitDate);

							int nEWSregisterNum = 0;
							// Counts only the devices under group "20000" whose `EWSRigistSupport`
							// is set; for example, 3 supporting devices out of 10 are shown as 3
							// against `registerableDeviceNum`.
							foreach (ClsProjectorInfo item in idxList)
							{
								if (item.EWSRigistSupport)
								{
									nEWSregisterNum++;
								}
							}
							string strEWSregisterInfo = string.Format(BRIROREN.Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_RegistTotalNum"), nEWSregisterNum.ToString(), registerableDeviceNum);

							lblInfoMessage.Text += "   [ ";
							lblInfoMessage.Text += strEWSregisterInfo;
							lblInfoMessage.Text += " ]";


							// When EWS is not active, the whole message is replaced by the "RMS
							// [label] date" form, and the activation summary built just above is
							// dropped.
							if (!_BRIRORENMainControl.BRIRORENDataControl.IsActiveEWS)
							{
								if (_lstLicenseStatusInfo.Count > 0)
								{
									if (_lstLicenseStatusInfo[0].Status == LicenseStatus.Active)
									{
										limitDate = _lstLicenseStatusInfo[0].EndDate.Date.ToShortDateString();
									}
									lblInfoMessage.ForeColor = System.Drawing.Color.White;

									lblInfoMessage.Text = string.Format("RMS [{0}] {1}", BRIROREN.Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_Activation_LimitDate"), limitDate);
									// A first license entry whose start and end are both
									// `default(DateTime)` hides the connection indicators without
									// querying the gateway server.
									if (_lstLicenseStatusInfo[0].StartDate == new DateTime() && _lstLicenseStatusInfo[0].EndDate == new DateTime())
									{
										lblConnectionStatus.Visible = false;
										pbxConnectionStatus.Visible = false;
									}
									else
									{
										GwServerInfo gwServer;
										PJAWServiceSender.GetGwServerInfo(out gwServer);

										// The indicators are shown only when a gateway server is
										// returned and its `DestinationType` is not "2"; a null
										// result hides them.
										if (gwServer != null && gwServer.DestinationType != "2")
										{
											lblConnectionStatus.Visible = true;
											pbxConnectionStatus.Visible = true;
										}
										else
										{
											lblConnectionStatus.Visible = false;
											pbxConnectionStatus.Visible = false;
										}
									}
								}
								else
								{
									// Yellow marks the expired text; the other RMS texts in this
									// method use white.
									lblInfoMessage.ForeColor = System.Drawing.Color.Yellow;
									lblInfoMessage.Text = string.Format("RMS [{0}] {1}", BRIROREN.Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_Activation_LimitDate"), BRIROREN.Resource.ClsZendaRa.GetString("ErrorMessage.ActivationExpired"));
								}
							}
						}
					}
					else
					{
						// Builds the same summary as the empty-password branch; the license
						// override applies only when the first entry is Active.
						int registerableDeviceNum = _activationInfo.RegisterableDeviceNum;
						string limitDate = _activationInfo.LimitDate;
						if (_lstLicenseStatusInfo.Count > 0 && _lstLicenseStatusInfo[0].Status == LicenseStatus.Active)
						{
							registerableDeviceNum = LM_REGISTERABLE_MAX_NUM;
							limitDate = _lstLicenseStatusInfo[0].EndDate.Date.ToShortDateString();
						}

						lblInfoMessage.ForeColor = System.Drawing.Color.White;
						lblInfoMessage.Text = string.Format(" ({0})  {1} {2} {3}",
							BRIROREN.Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarningFunction"),
							_activationInfo.StockNumber,
							BRIROREN.Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_Activation_LimitDate"),
							limitDate);

						int nEWSregisterNum = 0;
						foreach (ClsProjectorInfo item in idxList)
						{
							if (item.EWSRigistSupport)
							{
								nEWSregisterNum++;
							}
						}
						string strEWSregisterInfo = string.Format(BRIROREN.Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_RegistTotalNum"), nEWSregisterNum.ToString(), registerableDeviceNum);

						lblInfoMessage.Text += "   [ ";
						lblInfoMessage.Text += strEWSregisterInfo;
						lblInfoMessage.Text += " ]";


						if (!_BRIRORENMainControl.BRIRORENDataControl.IsActiveEWS)
						{
							if (_lstLicenseStatusInfo.Count > 0)
							{
								if (_lstLicenseStatusInfo[0].Status == LicenseStatus.Active)
								{
									limitDate = _lstLicenseStatusInfo[0].EndDate.Date.ToShortDateString();
								}
								lblInfoMessage.ForeColor = System.Drawing.Color.White;

								lblInfoMessage.Text = string.Format("RMS [{0}] {1}", BRIROREN.Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_Activation_LimitDate"), limitDate);
								if (_lstLicenseStatusInfo[0].StartDate == new DateTime() && _lstLicenseStatusInfo[0].EndDate == new DateTime())
								{
									lblConnectionStatus.Visible = false;
									pbxConnectionStatus.Visible = false;
								}
								else
								{
									GwServerInfo gwServer;
									PJAWServiceSender.GetGwServerInfo(out gwServer);

									if (gwServer != null && gwServer.DestinationType != "2")
									{
										lblConnectionStatus.Visible = true;
										pbxConnectionStatus.Visible = true;
									}
									else
									{
										lblConnectionStatus.Visible = false;
										pbxConnectionStatus.Visible = false;
									}
								}
							}
							else if (_activationInfo.Status == ActivateStatus.Activation)
							{
								lblInfoMessage.ForeColor = System.Drawing.Color.White;
								lblInfoMessage.Text = string.Format("RMS [{0}] {1}", BRIROREN.Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_Activation_LimitDate"), limitDate);
							}
							else
							{
								lblInfoMessage.ForeColor = System.Drawing.Color.Yellow;
								lblInfoMessage.Text = string.Format("RMS [{0}] {1}", BRIROREN.Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_Activation_LimitDate"), BRIROREN.Resource.ClsZendaRa.GetString("ErrorMessage.ActivationExpired"));
							}
						}
					}


					// Runs after either password branch and may overwrite `lblInfoMessage` again,
					// so its text takes precedence over what was set above.
					if (_lstLicenseStatusInfo.Count > 0)
					{
						// Only the non-active states Expired, PreUse and OutRange are handled
						// here; an Active first entry leaves the earlier text unchanged.
						if (_lstLicenseStatusInfo[0].Status == LicenseStatus.Expired || _lstLicenseStatusInfo[0].Status == LicenseStatus.PreUse || _lstLicenseStatusInfo[0].Status == LicenseStatus.OutRange)
						{
							if (_activationInfo.Status == ActivateStatus.Activation)
							{
								// The service is asked whether activation expires soon. `NoError`
								// and `ActivationUndecidable` leave the text as it is; any other
								// id selects the resource named "ErrorMessage." followed by the
								// enum name.
								TALTEREL.ErrorId errorId = PJAWServiceSender.IsActivationExpireSoon();
								if (errorId != TALTEREL.ErrorId.NoError && errorId != TALTEREL.ErrorId.ActivationUndecidable)
								{
									lblInfoMessage.Text = string.Format("RMS [{0}] {1}", BRIROREN.Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_Activation_LimitDate"), BRIROREN.Resource.ClsZendaRa.GetString("ErrorMessage." + errorId.ToString()));
								}
							}
							else
							{
								// Default start and end dates clear the message entirely;
								// otherwise it shows the expired text followed by a not-available
								// note.
								if (_lstLicenseStatusInfo[0].StartDate == new DateTime() && _lstLicenseStatusInfo[0].EndDate == new DateTime())
								{
									lblInfoMessage.ForeColor = System.Drawing.Color.White;
									lblInfoMessage.Text = string.Empty;
								}
								else
								{
									lblInfoMessage.ForeColor = System.Drawing.Color.White;
									lblInfoMessage.Text = string.Format("RMS [{0}] {1}",
										BRIROREN.Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_Activation_LimitDate"),
										BRIROREN.Resource.ClsZendaRa.GetString("ErrorMessage.ActivationExpired") + " (" + BRIROREN.Resource.ClsZendaRa.GetString("Msg.General.NotAvailable") + ")");
								}
							}
						}
					}
					else if (_activationInfo.Status == ActivateStatus.Activation)
					{
						// Performs the same expiry-soon check, but keeps the function-name prefix
						// instead of the RMS form.
						TALTEREL.ErrorId errorId = PJAWServiceSender.IsActivationExpireSoon();
						if (errorId != TALTEREL.ErrorId.NoError && errorId != TALTEREL.ErrorId.ActivationUndecidable)
						{
							lblInfoMessage.Text = " (" + BRIROREN.Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarningFunction") + ") " + BRIROREN.Resource.ClsZendaRa.GetString("ErrorMessage." + errorId.ToString());
						}
					}
					else
					{
						lblInfoMessage.ForeColor = System.Drawing.Color.White;
						lblInfoMessage.Text = " (" + BRIROREN.Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarningFunction") + ")";
					}
				}

				// Final override: with EWS inactive, no license manager service and no activation,
				// the message is cleared regardless of the branches above.
				if (!_BRIRORENMainControl.BRIRORENDataControl.IsActiveEWS && !_BRIRORENMainControl.BRIRORENDataControl.IsLicenseManagerService() && _activationInfo.Status != ActivateStatus.Activation)
				{
					lblInfoMessage.Text = string.Empty;
				}
			}
			catch { }
		}

		/// <summary>
		/// Asks the service to postpone the next projector info update, returning its error id and
		/// the new timing. An old timing that cannot be parsed, or one less than a minute away,
		/// produces a one-minute delay. Otherwise the remaining minutes are rounded up and used as
		/// the delay.
		/// </summary>
		private TALTEREL.ErrorId AdjustNextUpdateTime(string oldNextTiming, out string newNextTiming)
		{
			// Stays empty unless the service call assigns a value.
			newNextTiming = string.Empty;

			DateTime oldNextDateTime;
			if (!DateTime.TryParse(oldNextTiming, out oldNextDateTime))
			{
				return PJAWServiceSender.DelayUpdateProjectorInfo(1, out newNextTiming);
			}

			DateTime currentDateTime = DateTime.Now;
			// Negative when the old time has already passed, which also falls into the one-minute
			// case.
			TimeSpan duration = oldNextDateTime - currentDateTime;
			if (duration.TotalMinutes < 1)
			{
				return PJAWServiceSender.DelayUpdateProjectorInfo(1, out newNextTiming);
			}
			else
			{
				// Rounding up keeps the new time from landing before the old one: 4.2 minutes left
				// gives a delay of 5, and exactly 4.0 gives 4.
				int delayTotalMinutes = (int)Math.Ceiling(duration.TotalMinutes);

				return PJAWServiceSender.DelayUpdateProjectorInfo(delayTotalMinutes, out newNextTiming);
			}
		}

		/// <summary>
		/// Runs after the background thread finishes an info update. On the map tab, it refreshes
		/// the icons of devices under the selected tab's group and reapplies the highlight for the
		/// device-grid row. It then refreshes the settings dialog if one is open.
		/// </summary>
		private void _BRIRORENThread_UpdateInfomationCompleted(object sender, EventArgs e)
		{
			MethodInvoker mi = new MethodInvoker(delegate ()
			{
				if (TabControl_Main.SelectedIndex == (int)BRIROREN.Data.Define.MainTabCount.Map)
				{
					// Used when the selected map tab's `Tag` is null or empty; otherwise the `Tag`
					// is parsed as the group index and must hold a valid integer.
					int nRootGroupIndex = 20000;
					if ((string)TabControl_Map.SelectedTab.Tag != null && (string)TabControl_Map.SelectedTab.Tag != string.Empty)
					{
						nRootGroupIndex = int.Parse((string)TabControl_Map.SelectedTab.Tag);
					}

					//MAPの状態更新
					foreach (MapImageView mapSetting in lstMapSetting)
					{
						// Group icons are skipped here; device icons whose `ParentGroupIndex`
						// equals the tab's group are redrawn with fresh data looked up by `Index`.
						if (mapSetting.CategoryStatus != (int)EnuCategoryStatus.Group)
						{
							ClsProjectorInfo projectorTag = (ClsProjectorInfo)mapSetting.Tag;
							if (nRootGroupIndex == int.Parse(projectorTag.ParentGroupIndex))
							{
								//機器情報が更新された際，MAPで表示する機器情報の更新
								ClsProjectorInfo updateProjInfo = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GetProjInfo(projectorTag.Index);
								mapSetting.SetMapImageView(updateProjInfo, _BRIRORENMainControl.BRIRORENDataControl, bMapNormalFlag);
							}
						}
					}

					if (dataGridView_MapDeviceInfo.Rows.Count > 0)
					{
						// All highlights are cleared first, so the icon selected below is the only
						// one shown as active.
						int setIndex = dataGridView_MapDeviceInfo.CurrentRow.Index;
						//一覧での選択を解除する
						foreach (MapImageView mapSetting in lstMapSetting)
						{
							mapSetting.ActiveSelect(false);
						}

						ClsProjectorInfo currentList = (ClsProjectorInfo)dataGridView_MapDeviceInfo[0, setIndex].Tag;
						foreach (MapImageView mapSetting in lstMapSetting)
						{
							// A device icon is highlighted when its `Index` matches the row's
							// device, and that ends the scan. A group icon is highlighted when any
							// of its devices matches; that `break` ends only the group's inner
							// search, so later icons are still checked.
							if (mapSetting.Tag is ClsProjectorInfo)
							{
								if (((ClsProjectorInfo)mapSetting.Tag).Index == currentList.Index)
								{
									mapSetting.ActiveSelect(true);
									break;
								}
							}
							else
							{
								ClsGroupInfo groupSetting = (ClsGroupInfo)mapSetting.Tag;
								List<ClsProjectorInfo> projectorList = _BRIRORENMainControl.BRIRORENDataControl.GetProjInfoList(groupSetting.Index);
								foreach (ClsProjectorInfo projectorSetting in projectorList)
								{
									if (projectorSetting.Index == currentList.Index)
									{
										mapSetting.ActiveSelect(true);
										break;
									}
								}
							}
						}
					}
				}

				// 「環境設定」ダイアログ表示中の場合、表示を更新する
				if (_frmBRIRORENSettingDummy != null)
				{
					// Passes whether EWS processing is currently running, so the dialog's status
					// follows the thread.
					_frmBRIRORENSettingDummy.UpdateStatusInfo(_BRIRORENThread.IsEWSProcExecuting());
				}
			});

			if (InvokeRequired)
			{
				BeginInvoke(mi);
			}
			else
			{
				mi();
			}
		}

		/// <summary>
		/// Redisplays the flat panel contents by re-running their menu handler on the UI thread,
		/// with the same sender and arguments.
		/// </summary>
		private void _BRIRORENThread_UpdateFlatPanelInfomationCompleted(object sender, EventArgs e)
		{
			MethodInvoker mi = new MethodInvoker(delegate ()
			{
				//再表示
				ContextMenu_FPContents_Click(sender, e);
			});

			if (InvokeRequired)
			{
				BeginInvoke(mi);
			}
			else
			{
				mi();
			}
		}

		/// <summary>
		/// Redisplays the telop delivery view the same way, through its tree menu handler.
		/// </summary>
		private void _BRIRORENThread_UpdateFlatPanelTelopInfomationCompleted(object sender, EventArgs e)
		{
			MethodInvoker mi = new MethodInvoker(delegate ()
			{
				//再表示
				ContextMenu_Tree_TelopDelivery_Click(sender, e);
			});
			if (InvokeRequired)
			{
				BeginInvoke(mi);
			}
			else
			{
				mi();
			}
		}

		/// <summary>
		/// After a GEO device update, the geometry manager view is called again on the UI thread.
		/// </summary>
		private void _BRIRORENThread_UpdateGEODeviceInfomationCompleted(object sender, EventArgs e)
		{
			MethodInvoker mi = new MethodInvoker(delegate ()
			{
				//再表示
				CallGeometoryManagerPro();
			});

			if (InvokeRequired)
			{
				BeginInvoke(mi);
			}
			else
			{
				mi();
			}
		}

		/// <summary>
		/// Handles the CUK variant of the GEO update in the same way.
		/// </summary>
		private void _BRIRORENThread_UpdateGEOCUKDeviceInfomationCompleted(object sender, EventArgs e)
		{
			MethodInvoker mi = new MethodInvoker(delegate ()
			{
				//再表示
				CallGeometoryManagerProCUK();
			});

			if (InvokeRequired)
			{
				BeginInvoke(mi);
			}
			else
			{
				mi();
			}
		}

		/// <summary>
		/// `Maximum` is set before `Value` so the value stays in range, and values at or above
		/// `Max` are clamped; for example, `Max` 10 with `Value` 12 shows 10.
		/// </summary>
		private void brirorenThread_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			MethodInvoker mi = new MethodInvoker(delegate ()
			{
				StatusProgressBar_BRIRORENInfo.ProgressBar.Maximum = e.Max;
				if (e.Value < e.Max)
				{
					StatusProgressBar_BRIRORENInfo.ProgressBar.Value = e.Value;
				}
				else
				{
					StatusProgressBar_BRIRORENInfo.ProgressBar.Value = e.Max;
				}
			});

			if (InvokeRequired)
			{
				BeginInvoke(mi);
			}
			else
			{
				mi();
			}
		}

		/// <summary>
		/// Process start and end both call `setControlEnable`, marshalled to the UI thread in the
		/// same way.
		/// </summary>
		private void _BRIRORENThread_ProcessEnded(object sender, EventArgs e)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(setControlEnable));
			}
			else
			{
				setControlEnable();
			}
		}

		private void _BRIRORENThread_ProcessStarted(object sender, EventArgs e)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(setControlEnable));
			}
			else
			{
				setControlEnable();
			}
		}

		/// <summary>
		/// Acts only while the map tab is selected: it finds the node by `SettingIndex` in the map
		/// tree, updates its schedule image, then rebuilds the map tab view.
		/// </summary>
		private void MapDeviceScheduleUpdate(BRIROREN.Data.ScheduleDataManager.ScheduleChangedEventArgs e)
		{
			if (TabControl_Main.SelectedIndex == (int)BRIROREN.Data.Define.MainTabCount.Map)
			{
				TreeNode node = GetTreeNode(e.SettingIndex, TreeView_Map.Nodes);
				//スケジュール状態の更新
				_BRIRORENMainControl.UpdateScheduleTreeImage(node);
				TreeView_Map.Refresh();
				MakeTabViewMap();
			}
		}

		/// <summary>
		/// When called from another thread, the node update and the tree refresh are queued in that
		/// order. The map update is always queued with `BeginInvoke`, even on the UI thread, so it
		/// runs after the current handler returns.
		/// </summary>
		private void Schedule_ScheduleListChanged(object sender, BRIROREN.Data.ScheduleDataManager.ScheduleChangedEventArgs e)
		{
			if (InvokeRequired)   // 別スレッドからアクセスされた場合はInvokeが必要
			{
				BeginInvoke(new ScheduleListChangedDelegate(_ScheduleListChanged), new object[] { e }); // 呼び出し
			}
			else    // メインスレッドからの場合
			{
				_ScheduleListChanged(e);
			}

			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(delegate ()
				{
					TreeView_Main.Refresh();
				}));
			}
			else
			{
				TreeView_Main.Refresh();
			}

			BeginInvoke(new MapDeviceScheduleUpdateDelegate(MapDeviceScheduleUpdate), new object[] { e }); // mapの画面スケジュール表示の更新処理追加
		}

		/// <summary>
		/// Finds the main-tree node whose `Tag` equals the setting index; the result is null when
		/// nothing matches.
		/// </summary>
		private void _ScheduleListChanged(BRIROREN.Data.ScheduleDataManager.ScheduleChangedEventArgs e)
		{
			TreeNode node = GetTreeNode(e.SettingIndex, TreeView_Main.Nodes);
			//スケジュール状態の更新
			_BRIRORENMainControl.UpdateScheduleTreeImage(node);
		}

		/// <summary>
		/// A changed schedule edits the command list with `false`; the delete handler below passes
		/// `true`.
		/// </summary>
		private void Schedule_ScheduleInfoChanged(object sender, BRIROREN.Data.ScheduleDataManager.ScheduleInfoEventArgs e)
		{
			if (InvokeRequired)   // 別スレッドからアクセスされた場合はInvokeが必要
			{
				BeginInvoke(new ScheduleInfoChangedDelegate(_ScheduleInfoChanged), new object[] { e }); // 呼び出し
			}
			else    // メインスレッドからの場合
			{
				_ScheduleInfoChanged(e);
			}
		}

		private void _ScheduleInfoChanged(BRIROREN.Data.ScheduleDataManager.ScheduleInfoEventArgs e)
		{
			ScheduleInfo info = e.info;

			EditCommandListSchedule(info, false);
		}

		private void Schedule_ScheduleDeleteInfoChanged(object sender, BRIROREN.Data.ScheduleDataManager.ScheduleInfoEventArgs e)
		{
			if (InvokeRequired)   // 別スレッドからアクセスされた場合はInvokeが必要
			{
				BeginInvoke(new ScheduleDeleteInfoChangedDelegate(_ScheduleDeleteInfoChanged), new object[] { e }); // 呼び出し
			}
			else    // メインスレッドからの場合
			{
				_ScheduleDeleteInfoChanged(e);
			}
		}

		private void _ScheduleDeleteInfoChanged(BRIROREN.Data.ScheduleDataManager.ScheduleInfoEventArgs e)
		{
			ScheduleInfo info = e.info;

			EditCommandListSchedule(info, true);
		}

		/// <summary>
		/// Depth-first search: each node's `Tag` string is checked before its children, and the
		/// first match in tree order is returned. The result is null when `nodes` is null or
		/// nothing matches; empty tags never match, so an empty `targetIndex` yields null.
		/// </summary>
		private TreeNode GetTreeNode(string targetIndex, TreeNodeCollection nodes)
		{
			TreeNode retNode = null;

			if (nodes != null)
			{
				foreach (TreeNode node in nodes)
				{
					string tag = node.Tag as string;
					if ((string.IsNullOrEmpty(tag) == false) && (tag == targetIndex))
					{
						retNode = node;
						break;
					}

					retNode = GetTreeNode(targetIndex, node.Nodes);
					if (retNode != null)
					{
						break;
					}
				}
			}

			return retNode;
		}

		/// <summary>
		/// Unlike the other handlers, this one always uses `BeginInvoke`, so the refresh is queued
		/// even when raised on the UI thread.
		/// </summary>
		private void _BRIRORENThread_ScheduleCompleted(object sender, EventArgs e)
		{
			BeginInvoke(new MethodInvoker(delegate ()
			{
				// 再表示
				TreeView_Main.Refresh();
			}));
		}

		/// <summary>
		/// ファイナライズメソッド（オブジェクト破棄時に呼び出し）
		/// </summary>
		private void finalize()
		{
			// ハンドルの解放
			_BRIRORENMainControl.UpdateBRIRORENProjName = null;
			// The control callbacks are cleared and every thread event is unhooked before
			// `AbortForce`, so those delegates no longer reach this form while it closes.
			_BRIRORENMainControl.AddProjErrInfo = null;
			_BRIRORENMainControl.UpdateTreeImage = null;
			_BRIRORENMainControl.UpdateTreeInfo = null;
			_BRIRORENMainControl.SetStatusLabel = null;
			_BRIRORENMainControl.UpdateProgress = null;
			_BRIRORENMainControl.SetStatusProgressEnable = null;

			_BRIRORENThread.ProcessStarted -= _BRIRORENThread_ProcessStarted;
			_BRIRORENThread.ProcessEnded -= _BRIRORENThread_ProcessEnded;
			_BRIRORENThread.SetStatusLabel -= _SetStatusLabelInvoke;
			_BRIRORENThread.SetStatusLabelForPass -= _SetStatusLabelForPassInvoke;
			_BRIRORENThread.SetStatusProgressEnable -= _SetStatusProgressEnableInvoke;
			// A handler attached to two events, such as `_SetStatusProgressEnableInvoke` or
			// `refreshMainForm`, has to be removed from each of them.
			_BRIRORENThread.SetStatusProgressEnableForPass -= _SetStatusProgressEnableInvoke;
			_BRIRORENThread.UpdateProgress -= _UpdateStatusProgressInvoke;
			_BRIRORENThread.UpdateProgressForPass -= _UpdateStatusProgressInvoke;
			_BRIRORENThread.UpdateBRIRORENProjName -= _UpdateBRIRORENViewProjNameInvoke;
			_BRIRORENThread.AddProjErrInfo -= _AddProjErrorInfoInvoke;
			_BRIRORENThread.AddPJLinkLog -= _AddBRIRORENLogInvoke;
			_BRIRORENThread.AddMessageLog -= _AddMessageLogInvoke;
			_BRIRORENThread.AddNoExecuteScheduleLog -= _AddNoExecuteScheduleLogInvoke;
			_BRIRORENThread.UpdateTreeImage -= _UpdateTreeImageInvoke;
			_BRIRORENThread.UpdateTreeInfo -= _UpdateTreeInfoInvoke;
			_BRIRORENThread.ChangeBrightnessControlIcon -= _ChangeBrightnessControlTreeIconInvoke;
			_BRIRORENThread.AddPJCommandLog -= _AddBRIRORENCommandLogInvoke;
			_BRIRORENThread.VisibleMainFormEvent -= visibleMainForm;
			_BRIRORENThread.ReloadProjectorInfomation -= refreshMainForm;
			_BRIRORENThread.RefreshMainFormEvent -= refreshMainForm;

			// アボート処理
			_BRIRORENThread.AbortForce();

			// 終了時のウィンドウ情報の保存
			SaveWindowInfo();
		}

		/// <summary>
		/// Submenu enablement is recalculated each time the File or Control menu opens.
		/// </summary>
		private void MenuItem_File_DropDownOpening(object sender, EventArgs e)
		{
			changeSubMenuEnabled();
		}

		private void MenuItem_Control_DropDownOpening(object sender, EventArgs e)
		{
			changeSubMenuEnabled();
		}

		/// <summary>
		/// 新規プロジェクタメニューを選択
		/// 子メニューの追加
		/// </summary>
		private void SubMenuItem_CreateNewProjector_Click(object sender, EventArgs e)
		{
			// nop
		}

		/// <summary>
		/// The device limit comes from activation and is raised to `LM_REGISTERABLE_MAX_NUM` when
		/// the first license entry is Active. `selectNode` is captured before creation, so
		/// `UpdateCameraRegistInfo` receives the node that was selected when the menu was chosen.
		/// </summary>
		private void SubMenuItem_CreateNewProjector_Manual_Click(object sender, EventArgs e)
		{
			TreeNode selectNode = TreeView_Main.SelectedNode;

			int registerableDeviceNum = _activationInfo.RegisterableDeviceNum;
			if (_lstLicenseStatusInfo.Count > 0)
			{
				if (_lstLicenseStatusInfo[0].Status == LicenseStatus.Active)
				{
					registerableDeviceNum = LM_REGISTERABLE_MAX_NUM;
				}
			}
			_BRIRORENMainControl.CreateNewProjector(
							TreeView_Main, TreeView_Main.SelectedNode,
							TreeView_Map, TreeView_Map.SelectedNode,
							_ewsRegistInfo,
							registerableDeviceNum);
			// Refreshes the registered-device counts and status text after a device may have been
			// added.
			displayCurrentEWSRegisteredNum();
			UpdateCameraRegistInfo(selectNode, selectNode);
		}

		/// <summary>
		/// 自動メニューを選択
		/// </summary>
		private void SubMenuItem_CreateNewProjector_Auto_Click(object sender, EventArgs e)
		{
			// The automatic creation path captures the node and applies the device limit exactly
			// as the manual path does.
			TreeNode selectNode = TreeView_Main.SelectedNode;

			int registerableDeviceNum = _activationInfo.RegisterableDeviceNum;
			if (_lstLicenseStatusInfo.Count > 0)
			{
				if (_lstLicenseStatusInfo[0].Status == LicenseStatus.Active)
				{
					registerableDeviceNum = LM_REGISTERABLE_MAX_NUM;
				}
			}
			_BRIRORENMainControl.CreateNewProjectorAuto(
							TreeView_Main, TreeView_Main.SelectedNode,
							TreeView_Map, TreeView_Map.SelectedNode,
							_ewsRegistInfo,
							registerableDeviceNum);
			displayCurrentEWSRegisteredNum();
			UpdateCameraRegistInfo(selectNode, selectNode);
		}

		/// <summary>
		/// ファイルから取り込みメニューを選択
		/// </summary>
		private void SubMenuItem_CreateNewProjector_File_Click(object sender, EventArgs e)
		{
			// The file import path follows the same pattern, calling `CreateNewProjectorFile`.
			TreeNode selectNode = TreeView_Main.SelectedNode;

			int registerableDeviceNum = _activationInfo.RegisterableDeviceNum;
			if (_lstLicenseStatusInfo.Count > 0)
			{
				if (_lstLicenseStatusInfo[0].Status == LicenseStatus.Active)
				{
					registerableDeviceNum = LM_REGISTERABLE_MAX_NUM;
				}
			}
			_BRIRORENMainControl.CreateNewProjectorFile(
							TreeView_Main, TreeView_Main.SelectedNode,
							TreeView_Map, TreeView_Map.SelectedNode,
							_ewsRegistInfo,
							registerableDeviceNum);
			displayCurrentEWSRegisteredNum();
			UpdateCameraRegistInfo(selectNode, selectNode);
		}

		/// <summary>
		/// カメラから取り込みメニューを選択
		/// </summary>
		private void SubMenuItem_CreateNewProjector_Camera_Click(object sender, EventArgs e)
		{
			// 親ノードで登録済みカメラを持っているか確認
			List<ClsGroupInfo> groupList = GetParentGroupListByGroup((String)TreeView_Main.SelectedNode.Tag, _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GroupList);
			// Creation is refused as soon as any group returned for the selected node has a
			// non-empty `IPAddress`; a warning is shown and the method returns without creating
			// anything.
			foreach (ClsGroupInfo groupInfo in groupList)
			{
				// ＩＰアドレスがnullだったら未登録
				if (groupInfo.IPAddress != null && groupInfo.IPAddress.ToString() != string.Empty)
				{
					IxritecMessageBox.Show(BRIROREN.Resource.ClsZendaRa.GetString("FrmBRIRORENMain.AlreadyRegistrationCameraWarning"),
						TALTEREL.ApplicationInfo.GetAppName(),
						MessageBoxButtons.OK, MessageBoxIcon.Warning);

					return;
				}
			}

			// Passes the activation device limit directly, without the license override used by
			// the other creation handlers, and does not refresh the status text afterwards.
			_BRIRORENMainControl.CreateNewCamera(
							TreeView_Main, TreeView_Main.SelectedNode,
							TreeView_Map, TreeView_Camera, TreeView_Map.SelectedNode,
							_ewsRegistInfo,
							_activationInfo.RegisterableDeviceNum);
		}
	}
}
