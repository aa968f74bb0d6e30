/*
 * Sets up the projector property dialog when it loads, filling controls for one of three modes:
 * creating a new projector entry, the RENEW mode, or any other mode, which edits an existing one.
 * The Load handler reads shared singletons and a remote projector database through
 * PJAWDatabaseSender, then decides which tabs, check boxes and around-device views to show. In the
 * two existing-projector modes, _ProjInfo must already be set before Load runs; otherwise the
 * handler returns without touching the form. SetEWSAndOtherFuncActiveSetting and SetPasswordIcon
 * adjust visibility and layout. GetProjInfoToUpdateEWSInfo blocks while the remote service
 * refreshes one projector, then copies the fresh data back into _ProjInfo and the data control.
 */
using BRIROREN.Resource;
using BRIROREN.Window;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using TALTEREL.Gui.Window;

namespace BRIROREN
{
	public partial class FrmPropertyProj : AdvanceWarningBaseForm
	{
		/// <summary>
		/// Every early return below also skips SetPasswordIcon at the end, so the eye icons keep
		/// their designer defaults in those cases.
		/// </summary>
		private void FrmPropertyProj_Load(object sender, EventArgs e)
		{
			// The four controllers are shared singletons; _DataControl is used through the static
			// FrmPropertyProj field, so it must be set before the helper methods below run.
			_DataControl = ClsBRIRORENDataControl.GetInstance();
			_MainControl = ClsBRIRORENMainControl.GetInstance();
			_BRIRORENCommand = ClsBRIRORENCommand.GetInstance();
			_BRIRORENThread = ClsBRIRORENThread.GetInstance();
			_ixritecMessage.StartPosition = FormStartPosition.CenterParent;
			lbl_CreateAttention.Text = "";
			this.TextBox_PJLinkPassword.PasswordChar = '*';
			this.TextBox_Password.PasswordChar = '*';
			this._txtSignagePassword.UseSystemPasswordChar = true;
			this._txtSignagePassword.PasswordChar = '*';
			this.TabControl_ProjectorProperty.TabPages.Remove(this.TabPage_EWSMaintePeriod);
			if (ClsZendaRa.GetLanguageCode() == "ja")
			{
				FrmPropertyProj._language_JP = true;
			}
			else
			{
				FrmPropertyProj._language_JP = false;
			}
			// Counts the local projectors in the "20000" list that are flagged for early-warning
			// registration. The label then shows this count against _iEWSRegistMax; for example, 3
			// flagged projectors with a maximum of 10 give the two arguments "3" and "10".
			int num = 0;
			foreach (ClsProjectorInfo current in FrmPropertyProj._DataControl.GetProjInfoList("20000"))
			{
				if (current.EWSRigistSupport)
				{
					num++;
				}
			}
			this.lblCurrentRegisteredNum.Text = string.Format(ClsZendaRa.GetString("FrmPropertyProj.EarlyWarning_RegistTotalNum"), num.ToString(), this._iEWSRegistMax.ToString());
			// This runs before the mode branches, so the maintenance-period tab may already be
			// gone and the EWS status tab may be removed when _ProjInfo is set.
			this.SetEWSAndOtherFuncActiveSetting();
			this._bActivationValid = false;
			// _bActivationValid is true only when the service reports a Valid activation status;
			// any other status leaves it false.
			TALTEREL.AppCommunicator.PJAWServiceSender.GetActivationInfo(out this._activationInfo);
			if (this._activationInfo.Status == TALTEREL.Activation.ActivateStatus.Valid)
			{
				this._bActivationValid = true;
			}
			// Create mode starts from an empty ClsProjectorInfo, so the detail and status tabs
			// have nothing to show and are removed.
			if (EnuPropertyMode.CREATE == this._PropertyMode)
			{
				this.TabControl_ProjectorProperty.TabPages.Remove(this.TabPage_DetailInfo);
				this.TabControl_ProjectorProperty.TabPages.Remove(this.TabPage_EWSStatus);
				this.ComboBox_BrightnessControl.Enabled = false;
				base.Text = ClsZendaRa.GetString("FrmPropertyProj.Title_Create");
				if (FrmPropertyProj._DataControl.IsActiveEWS)
				{
					this.lbl_CreateAttention.Text = ClsZendaRa.GetString("FrmPropertyProj.AttentionMessage");
				}
				else
				{
					this.lbl_CreateAttention.Text = ClsZendaRa.GetString("FrmPropertyProj.AttentionMessage_RM");
				}
				this.Button_TestAndRegist.Text = ClsZendaRa.GetString("FrmPropertyProj.Button_RegisterProperty");
				this.Button_ReUpdateProperty.Visible = false;
				this.lblAroundDeviveSeparator.Visible = false;
				// With no projector yet, every known keyword starts in the available list and none
				// in the assigned list.
				foreach (ClsKeywordInfo current2 in FrmPropertyProj._DataControl.ProjectorInfo.KeywordList)
				{
					this.ListBox_KeywordList.Items.Add(current2.Name);
				}
				this._ProjInfo = new ClsProjectorInfo();
				this.setDisplaySignageSettingInvoke(this._ProjInfo);
				this.setEnabledSignageSettingInvoke(false);
				// Pre-fills only the first three octets, leaving the host octet for the user. A
				// saved registered address takes priority, and the PC's own address is used only
				// when that setting is null or empty. A saved value that does not split into
				// exactly four parts fills nothing, and the PC address is not tried.
				string registeredIPAddress = ClsAppConfig.RegisteredIPAddress;
				if (!string.IsNullOrEmpty(registeredIPAddress))
				{
					string[] array = registeredIPAddress.Split(new char[]
					{
						'.',
					});
					if (array.Length == 4)
					{
						this.TextBox_IP1.Text = array[0];
						this.TextBox_IP2.Text = array[1];
						this.TextBox_IP3.Text = array[2];
					}
				}
				else
				{
					string pcIPAddress = ClsBRIRORENMisc.GetPCIPAddress();
					if (!string.IsNullOrEmpty(pcIPAddress))
					{
						string[] array4 = pcIPAddress.Split(new char[]
						{
							'.',
						});
						if (array4.Length == 4)
						{
							this.TextBox_IP1.Text = array4[0];
							this.TextBox_IP2.Text = array4[1];
							this.TextBox_IP3.Text = array4[2];
						}
					}
				}
				string hostName = Dns.GetHostName();
				// adrList holds every address the local host name resolves to, fetched once here
				// for later use by the form.
				this.adrList = Dns.GetHostAddresses(hostName);
				this._ucnAroundDeviceRegistView.SetProjectorInfo(this._ProjInfo);
				List<TALTEREL.RemoteInterface.Data.ProjectorListInfo> list;
				TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjectorList(out list);
				// Counts the projectors in the remote database that report SupportEws. A projector
				// the database cannot return (null) is not counted.
				int serviceEWSDeviceCount = 0;
				foreach (TALTEREL.RemoteInterface.Data.ProjectorListInfo current3 in list)
				{
					TALTEREL.RemoteInterface.Data.RemoteProjectorInfo remoteProjectorInfo;
					TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjector(current3.DeviceId, out remoteProjectorInfo);
					if (remoteProjectorInfo != null && remoteProjectorInfo.SupportEws)
					{
						serviceEWSDeviceCount++;
					}
				}
				// Every branch below sets EWSRigistSupport to true; only the check box differs.
				// With valid activation and fewer EWS devices than _iEWSRegistMax, the box is
				// checked and editable. When the limit is reached (for example 10 of 10), the box
				// is unchecked and locked grey.
				if (this._bActivationValid)
				{
					this.chkEWSRegist.Checked = true;
					this.chkEWSRegist.AutoCheck = true;
					this.chkEWSRegist.ForeColor = Color.White;
					if (serviceEWSDeviceCount < this._iEWSRegistMax)
					{
						this._ProjInfo.EWSRigistSupport = true;
					}
					else
					{
						this.chkEWSRegist.Checked = false;
						this.chkEWSRegist.AutoCheck = false;
						this.chkEWSRegist.ForeColor = Color.DimGray;
						this._ProjInfo.EWSRigistSupport = true;
					}
				}
				else
				{
					this.chkEWSRegist.Checked = false;
					this.chkEWSRegist.AutoCheck = false;
					this.chkEWSRegist.ForeColor = Color.DimGray;
					this._ProjInfo.EWSRigistSupport = true;
					this.TabControl_ProjectorProperty.TabPages.Remove(this.TabPage_EWSMaintePeriod);
				}
				// The settings view gets the final check state, which may have been cleared above,
				// together with the activation result.
				this._ucnAroundDeviceSettinsView.SetAroundDeviceSettingsEnable(this.chkEWSRegist.Checked, this._bActivationValid);
				this._ucnAroundDeviceRegistView.Visible = true;
				this._ucnAroundDeviceSettinsView.Visible = false;
			}
			else if (EnuPropertyMode.RENEW == this._PropertyMode)
			{
				// The lookup matches the remote projector by IP string. If no entry matches, id
				// stays Guid.Empty and the lookup still runs with that id. EWSRigistSupport is
				// only ever set to true here, never cleared.
				if (this._ProjInfo == null)
				{
					return;
				}
				List<TALTEREL.RemoteInterface.Data.ProjectorListInfo> list2;
				TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjectorList(out list2);
				Guid id = default(Guid);
				if (list2 != null)
				{
					foreach (TALTEREL.RemoteInterface.Data.ProjectorListInfo current4 in list2)
					{
						if (current4.IpAddress == this._ProjInfo.IPAddressStr)
						{
							id = current4.DeviceId;
							break;
						}
					}
					TALTEREL.RemoteInterface.Data.RemoteProjectorInfo remoteProjectorInfo2;
					TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjector(id, out remoteProjectorInfo2);
					if (remoteProjectorInfo2 != null)
					{
						this._ProjInfo.EWSRigistSupport = true;
					}
				}
				this.TabControl_ProjectorProperty.TabPages.Remove(this.TabPage_DetailInfo);
				this.TabControl_ProjectorProperty.TabPages.Remove(this.TabPage_EWSStatus);
				// An address that does not split into four parts ends Load here, leaving the IP
				// boxes and the rest of the form unfilled.
				string[] array2 = this._ProjInfo.IPAddressStr.Split(new char[]
				{
					'.',
				});
				if (array2.Length != 4)
				{
					return;
				}
				this.TextBox_IP1.Text = array2[0];
				this.TextBox_IP2.Text = array2[1];
				this.TextBox_IP3.Text = array2[2];
				this.TextBox_IP4.Text = array2[3];
				// In this mode the address identifies the projector, so all four octets are
				// locked.
				this.TextBox_IP1.Enabled = false;
				this.TextBox_IP2.Enabled = false;
				this.TextBox_IP3.Enabled = false;
				this.TextBox_IP4.Enabled = false;
				// Uses the stored key code if there is one; otherwise it derives a key code from
				// the IP address string.
				if (!string.IsNullOrEmpty(this._ProjInfo.KeyCode))
				{
					this.setKeyCode(this._ProjInfo.KeyCode);
				}
				else
				{
					string keyCode = ClsBRIRORENMisc.GetKeyCode(this._ProjInfo.IPAddressStr);
					this.setKeyCode(keyCode);
				}
				this.TextBox_UserName.Text = this._ProjInfo.User;
				this.TextBox_Password.Text = this._ProjInfo.Password;
				this.TextBox_PJLinkPassword.Text = this._ProjInfo.PJLinkPassword;
				this.TextBox_Memo.Text = this._ProjInfo.Memo;
				this.TextBox_Memo2.Text = this._ProjInfo.Memo2;
				// Collects the keyword indexes linked to this projector's Index. The next loop
				// puts each keyword in the assigned list if its index is in that set, or in the
				// available list if it is not. Duplicate relations only repeat a match and do not
				// add a keyword twice.
				foreach (ClsKeyRelationInfo current5 in FrmPropertyProj._DataControl.KeyRelation.KeyRelationList)
				{
					if (current5.ProjIndex == this._ProjInfo.Index)
					{
						this._KeyIndexList.Add(current5.KeyIndex);
					}
				}
				foreach (ClsKeywordInfo current6 in FrmPropertyProj._DataControl.ProjectorInfo.KeywordList)
				{
					bool flag = false;
					using (List<string>.Enumerator enumerator4 = this._KeyIndexList.GetEnumerator())
					{
						while (enumerator4.MoveNext())
						{
							string current7 = enumerator4.Current;
							if (current7 == current6.Index)
							{
								flag = true;
								break;
							}
						}
					}
					if (flag)
					{
						this.ListBox_SettingKeywordList.Items.Add(current6.Name);
					}
					else
					{
						this.ListBox_KeywordList.Items.Add(current6.Name);
					}
				}
				this._ModelInfo = FrmPropertyProj._DataControl.ModelInfo.GetModelInfo(this._ProjInfo.ModelName);
				// The brightness group is selected from the registered setting and then disabled,
				// so it is shown read-only.
				this.selectedBrightnessControlComboboxItemAtRegisteredBrightnessControlGroupInvoke();
				this.ComboBox_BrightnessControl.Enabled = false;
				this.setDisplaySignageSettingInvoke(this._ProjInfo);
				this.setEnabledSignageSettingInvoke(false);
				// The EWS box mirrors the stored flag but is locked grey, and the around-device
				// registration view is disabled.
				this.chkEWSRegist.Checked = this._ProjInfo.EWSRigistSupport;
				this.chkEWSRegist.AutoCheck = false;
				this.chkEWSRegist.ForeColor = Color.DimGray;
				this._ucnAroundDeviceRegistView.SetAroundDeviceRegistsEnable(false, this._bActivationValid);
				this.ButtonUpdatePropertyEnabled(true);
				// _StartPageIndex is cast straight to a tab index, so it must be in range for the
				// tabs that remain after the removals above.
				this.TabControl_ProjectorProperty.SelectedIndex = (int)this._StartPageIndex;
			}
			else
			{
				if (this._ProjInfo == null)
				{
					return;
				}
				List<TALTEREL.RemoteInterface.Data.ProjectorListInfo> list3;
				TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjectorList(out list3);
				// Same IP-based lookup as in RENEW, but a matching remote record also brings in
				// the network camera, DIGITAL LINK switcher and no-signal settings.
				Guid id2 = default(Guid);
				if (list3 != null)
				{
					foreach (TALTEREL.RemoteInterface.Data.ProjectorListInfo current8 in list3)
					{
						if (current8.IpAddress == this._ProjInfo.IPAddressStr)
						{
							id2 = current8.DeviceId;
							break;
						}
					}
					TALTEREL.RemoteInterface.Data.RemoteProjectorInfo remoteProjectorInfo3;
					TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjector(id2, out remoteProjectorInfo3);
					if (remoteProjectorInfo3 != null)
					{
						this._ProjInfo.EWSRigistSupport = true;
						if (remoteProjectorInfo3.AroundDeviceInfo.NetworkCameraInfo != null)
						{
							this._ProjInfo.ValidNetworkCamera = remoteProjectorInfo3.AroundDeviceInfo.NetworkCameraInfo.Use;
							this._ProjInfo.NetworkCameraIP = remoteProjectorInfo3.AroundDeviceInfo.NetworkCameraInfo.IpAddr;
							this._ProjInfo.NetworkCameraUserName = remoteProjectorInfo3.AroundDeviceInfo.NetworkCameraInfo.User;
							this._ProjInfo.NetworkCameraPassword = remoteProjectorInfo3.AroundDeviceInfo.NetworkCameraInfo.Password;
							// An existing CameraDioSetting keeps its PersonDetMask and PopupDet
							// and only takes Level, Interval and CutoutList from the remote
							// record. A missing one is built from all five remote values.
							if (remoteProjectorInfo3.AroundDeviceInfo.NetworkCameraInfo.DioSetting != null)
							{
								this._ProjInfo.NetworkCameraJudgment.ValidJudgment = true;
								if (this._ProjInfo.NetworkCameraJudgment.CameraDioSetting == null)
								{
									this._ProjInfo.NetworkCameraJudgment.CameraDioSetting = new TALTEREL.ProjectorInformation.DioSetting(remoteProjectorInfo3.AroundDeviceInfo.NetworkCameraInfo.DioSetting.Level, remoteProjectorInfo3.AroundDeviceInfo.NetworkCameraInfo.DioSetting.CutoutList, remoteProjectorInfo3.AroundDeviceInfo.NetworkCameraInfo.DioSetting.Interval, remoteProjectorInfo3.AroundDeviceInfo.NetworkCameraInfo.DioSetting.PersonDetMask, remoteProjectorInfo3.AroundDeviceInfo.NetworkCameraInfo.DioSetting.PopupDet);
								}
								else
								{
									this._ProjInfo.NetworkCameraJudgment.CameraDioSetting.Level = remoteProjectorInfo3.AroundDeviceInfo.NetworkCameraInfo.DioSetting.Level;
									this._ProjInfo.NetworkCameraJudgment.CameraDioSetting.Interval = remoteProjectorInfo3.AroundDeviceInfo.NetworkCameraInfo.DioSetting.Interval;
									this._ProjInfo.NetworkCameraJudgment.CameraDioSetting.CutoutList = remoteProjectorInfo3.AroundDeviceInfo.NetworkCameraInfo.DioSetting.CutoutList;
								}
								this._ProjInfo.NetworkCameraJudgment.Interval = remoteProjectorInfo3.AroundDeviceInfo.NetworkCameraInfo.DioSetting.Interval;
								// Maps the DIO level to a 1-based JudgmentLevel: NORMAL 1, ANOMALY
								// 2, CRITICAL 3, then USER_1 to USER_4 as 4 to 7. Any other level
								// leaves JudgmentLevel unchanged.
								if (this._ProjInfo.NetworkCameraJudgment.CameraDioSetting.Level == TALTEREL.ProjectorInformation.DioLevel.NORMAL)
								{
									this._ProjInfo.NetworkCameraJudgment.JudgmentLevel = 1;
								}
								else if (this._ProjInfo.NetworkCameraJudgment.CameraDioSetting.Level == TALTEREL.ProjectorInformation.DioLevel.ANOMALY)
								{
									this._ProjInfo.NetworkCameraJudgment.JudgmentLevel = 2;
								}
								else if (this._ProjInfo.NetworkCameraJudgment.CameraDioSetting.Level == TALTEREL.ProjectorInformation.DioLevel.CRITICAL)
								{
									this._ProjInfo.NetworkCameraJudgment.JudgmentLevel = 3;
								}
								else if (this._ProjInfo.NetworkCameraJudgment.CameraDioSetting.Level == TALTEREL.ProjectorInformation.DioLevel.USER_1)
								{
									this._ProjInfo.NetworkCameraJudgment.JudgmentLevel = 4;
								}
								else if (this._ProjInfo.NetworkCameraJudgment.CameraDioSetting.Level == TALTEREL.ProjectorInformation.DioLevel.USER_2)
								{
									this._ProjInfo.NetworkCameraJudgment.JudgmentLevel = 5;
								}
								else if (this._ProjInfo.NetworkCameraJudgment.CameraDioSetting.Level == TALTEREL.ProjectorInformation.DioLevel.USER_3)
								{
									this._ProjInfo.NetworkCameraJudgment.JudgmentLevel = 6;
								}
								else if (this._ProjInfo.NetworkCameraJudgment.CameraDioSetting.Level == TALTEREL.ProjectorInformation.DioLevel.USER_4)
								{
									this._ProjInfo.NetworkCameraJudgment.JudgmentLevel = 7;
								}
								// The cutout list is read as four corners in the order top-left,
								// top-right, bottom-left, bottom-right, so it needs at least four
								// entries.
								this._ProjInfo.NetworkCameraJudgment.TopLeft = remoteProjectorInfo3.AroundDeviceInfo.NetworkCameraInfo.DioSetting.CutoutList[0];
								this._ProjInfo.NetworkCameraJudgment.TopRight = remoteProjectorInfo3.AroundDeviceInfo.NetworkCameraInfo.DioSetting.CutoutList[1];
								this._ProjInfo.NetworkCameraJudgment.BottomLeft = remoteProjectorInfo3.AroundDeviceInfo.NetworkCameraInfo.DioSetting.CutoutList[2];
								this._ProjInfo.NetworkCameraJudgment.BottomRight = remoteProjectorInfo3.AroundDeviceInfo.NetworkCameraInfo.DioSetting.CutoutList[3];
							}
						}
						if (remoteProjectorInfo3.AroundDeviceInfo.DigitalLinkSwitcherInfo != null)
						{
							this._ProjInfo.ValidDigitalLinkBox = remoteProjectorInfo3.AroundDeviceInfo.DigitalLinkSwitcherInfo.Use;
							this._ProjInfo.DigitalLinkBoxIP = remoteProjectorInfo3.AroundDeviceInfo.DigitalLinkSwitcherInfo.IpAddr;
							this._ProjInfo.DigitalLinkBoxUserName = remoteProjectorInfo3.AroundDeviceInfo.DigitalLinkSwitcherInfo.User;
							this._ProjInfo.DigitalLinkBoxPassword = remoteProjectorInfo3.AroundDeviceInfo.DigitalLinkSwitcherInfo.Password;
						}
						// Without signal control, the fail-safe controls are hidden and hot-plug
						// is forced to None.
						if (!remoteProjectorInfo3.IsSignalControl)
						{
							this.GroupBox_FailSafeFunction.Visible = false;
							this.CheckBox_HotplugControl.Visible = false;
							this.CheckBox_PowerOnControl.Visible = false;
							this.btnEarlyWarning_FailsafeSettinng.Visible = false;
							this._ProjInfo.HotplugControl = EnuHotPlugControlType.None;
						}
						else
						{
							this.GroupBox_FailSafeFunction.Visible = true;
							this.CheckBox_HotplugControl.Visible = true;
							this.CheckBox_PowerOnControl.Visible = true;
							this.btnEarlyWarning_FailsafeSettinng.Visible = true;
							// LAMP_OFF clears both boxes, the HOTPLUG_COMP_POWER_OFF mode checks
							// only hot-plug, and the POWER_ON mode checks only power-on. Any other
							// mode leaves the boxes and HotplugControl unchanged.
							if (remoteProjectorInfo3.NoSignalControl == TALTEREL.ProjectorInformation.SignalControlMode.LAMP_OFF)
							{
								this.CheckBox_HotplugControl.Checked = false;
								this.CheckBox_PowerOnControl.Checked = false;
								this._ProjInfo.HotplugControl = EnuHotPlugControlType.None;
							}
							else if (remoteProjectorInfo3.NoSignalControl == TALTEREL.ProjectorInformation.SignalControlMode.LAMP_ON_HOTPLUG_COMP_POWER_OFF)
							{
								this.CheckBox_HotplugControl.Checked = true;
								this.CheckBox_PowerOnControl.Checked = false;
								this._ProjInfo.HotplugControl = EnuHotPlugControlType.Hotplug;
							}
							else if (remoteProjectorInfo3.NoSignalControl == TALTEREL.ProjectorInformation.SignalControlMode.LAMP_ON_HOTPLUG_COMP_POWER_ON)
							{
								this.CheckBox_HotplugControl.Checked = false;
								this.CheckBox_PowerOnControl.Checked = true;
								this._ProjInfo.HotplugControl = EnuHotPlugControlType.HotplugWithPower;
							}
						}
					}
				}
				// Projectors not registered for early warning lose both EWS tabs.
				if (!this._ProjInfo.EWSRigistSupport)
				{
					this.TabControl_ProjectorProperty.TabPages.Remove(this.TabPage_EWSStatus);
					this.TabControl_ProjectorProperty.TabPages.Remove(this.TabPage_EWSMaintePeriod);
				}
				string text;
				// The EWS status button is enabled only when the administrator password read from
				// the service is not the empty string.
				TALTEREL.AppCommunicator.PJAWServiceSender.GetAdministratorPassword(out text);
				if (text == string.Empty)
				{
					this.btnEWSStatus.Enabled = false;
					this.btnEWSStatus.BackColor = SystemColors.Control;
					this.btnEWSStatus.ForeColor = Color.DimGray;
				}
				else
				{
					this.btnEWSStatus.Enabled = true;
					this.btnEWSStatus.BackColor = Color.Black;
					this.btnEWSStatus.ForeColor = Color.White;
				}
				string[] array3 = this._ProjInfo.IPAddressStr.Split(new char[]
				{
					'.',
				});
				// As in RENEW, an address without four parts ends Load here. Unlike RENEW, the
				// octet boxes stay editable afterwards.
				if (array3.Length != 4)
				{
					return;
				}
				this.TextBox_IP1.Text = array3[0];
				this.TextBox_IP2.Text = array3[1];
				this.TextBox_IP3.Text = array3[2];
				this.TextBox_IP4.Text = array3[3];
				if (!string.IsNullOrEmpty(this._ProjInfo.KeyCode))
				{
					this.setKeyCode(this._ProjInfo.KeyCode);
				}
				else
				{
					string keyCode2 = ClsBRIRORENMisc.GetKeyCode(this._ProjInfo.IPAddressStr);
					this.setKeyCode(keyCode2);
				}
				this.TextBox_UserName.Text = this._ProjInfo.User;
				this.TextBox_Password.Text = this._ProjInfo.Password;
				this.TextBox_PJLinkPassword.Text = this._ProjInfo.PJLinkPassword;
				this.TextBox_Memo.Text = this._ProjInfo.Memo;
				this.TextBox_Memo2.Text = this._ProjInfo.Memo2;
				this.setDisplaySignageSettingInvoke(this._ProjInfo);
				// Copies the values loaded so far from _ProjInfo into _ProjInfoOrg; the first
				// argument is the target. The copy is taken after the signage display is set and
				// before keywords and EWS controls are filled.
				this.SaveProjInfo(this._ProjInfoOrg, this._ProjInfo);
				foreach (ClsKeyRelationInfo current9 in FrmPropertyProj._DataControl.KeyRelation.KeyRelationList)
				{
					if (current9.ProjIndex == this._ProjInfo.Index)
					{
						this._KeyIndexList.Add(current9.KeyIndex);
					}
				}
				foreach (ClsKeywordInfo current10 in FrmPropertyProj._DataControl.ProjectorInfo.KeywordList)
				{
					bool flag2 = false;
					using (List<string>.Enumerator enumerator6 = this._KeyIndexList.GetEnumerator())
					{
						while (enumerator6.MoveNext())
						{
							string current11 = enumerator6.Current;
							if (current11 == current10.Index)
							{
								flag2 = true;
								break;
							}
						}
					}
					if (flag2)
					{
						this.ListBox_SettingKeywordList.Items.Add(current10.Name);
					}
					else
					{
						this.ListBox_KeywordList.Items.Add(current10.Name);
					}
				}
				this._ModelInfo = FrmPropertyProj._DataControl.ModelInfo.GetModelInfo(this._ProjInfo.ModelName);
				// In this mode the update button starts disabled, and the EWS and
				// push-notification boxes start editable.
				this.ButtonUpdatePropertyEnabled(false);
				this.chkEWSRegist.Checked = this._ProjInfo.EWSRigistSupport;
				this.chkEWSRegist.AutoCheck = true;
				this.chkEWSRegist.ForeColor = Color.White;
				this.chkPushNotification.Checked = this._ProjInfo.PushNotification;
				this.chkPushNotification.AutoCheck = true;
				this.chkPushNotification.ForeColor = Color.White;
				// The settings view replaces the registration view here and receives the current
				// check state, the activation result, the projector and _ewsRegistInfo.
				this._ucnAroundDeviceSettinsView.SetAroundDeviceSettingsEnable(this.chkEWSRegist.Checked, this._bActivationValid);
				this._ucnAroundDeviceSettinsView.SetProjectorSettingsInfo(this._ProjInfo, this._bActivationValid);
				this._ucnAroundDeviceSettinsView.SetEWSInfo(this._ewsRegistInfo);
				this._ucnAroundDeviceRegistView.Visible = false;
				this._ucnAroundDeviceSettinsView.Visible = true;
				this.setProjectorDetailInfomation();
				this.TabControl_ProjectorProperty.SelectedIndex = (int)this._StartPageIndex;
				// GetInfoThread runs on a background thread, so it does not keep the process alive
				// after the form's application exits. Load returns without waiting for it.
				this._GetInfoThread = new Thread(new ThreadStart(this.GetInfoThread));
				this._GetInfoThread.IsBackground = true;
				this._GetInfoThread.Start();
			}
			this.SetPasswordIcon();
		}
		/// <summary>
		/// Shows or hides the early-warning and signage controls based on the data control's
		/// IsActiveEWS flag.
		/// </summary>
		private void SetEWSAndOtherFuncActiveSetting()
		{
			if (FrmPropertyProj._DataControl.IsActiveEWS)
			{
				this.pbxEarlyWarning.Visible = true;
				this.chkEWSRegist.Visible = true;
				this.lblCurrentRegisteredNum.Visible = true;
				this._gbxSignageSetting.Visible = true;
				this._lblSignageSetting.Visible = true;
				this._chkUseDefaultSignageSetting.Visible = true;
				this._lblSignageUserName.Visible = true;
				this._txtSignageUserName.Visible = true;
				this._lblSignagePassword.Visible = true;
				this._txtSignagePassword.Visible = true;
				this.brirorenSignagePassword_eye.Visible = true;
				this.btnEWSStatus.Visible = true;
				// With EWS active, the maintenance-period tab is always removed and the status tab
				// is kept.
				this.TabControl_ProjectorProperty.TabPages.Remove(this.TabPage_EWSMaintePeriod);
				return;
			}
			this.pbxEarlyWarning.Visible = false;
			this.chkEWSRegist.Visible = false;
			this.lblCurrentRegisteredNum.Visible = false;
			this._gbxSignageSetting.Visible = false;
			this._lblSignageSetting.Visible = false;
			this._chkUseDefaultSignageSetting.Visible = false;
			this._lblSignageUserName.Visible = false;
			this._txtSignageUserName.Visible = false;
			this._lblSignagePassword.Visible = false;
			this._txtSignagePassword.Visible = false;
			this.brirorenSignagePassword_eye.Visible = false;
			// With EWS inactive and _ProjInfo still null, only the controls above are hidden and
			// the tabs are left as they are.
			if (this._ProjInfo != null)
			{
				// A flat panel keeps the status tab, renamed for other settings, but loses the EWS
				// status button. Any other category loses the tab entirely.
				if (this._ProjInfo.CategoryStatus == (int)EnuCategoryStatus.FlatPanel)
				{
					this.TabPage_EWSStatus.Text = ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_OtherSetting");
					this.btnEWSStatus.Visible = false;
					return;
				}
				this.TabControl_ProjectorProperty.TabPages.Remove(this.TabPage_EWSStatus);
			}
		}
		/// <summary>
		/// Each eye icon is shown only when its password box has text. The box narrows from 157 to
		/// 139 pixels to make room for the icon, and stays 157 wide when empty.
		/// </summary>
		private void SetPasswordIcon()
		{
			if (this.TextBox_Password.Text.Length == 0)
			{
				this.brirorenPassword_eye.Visible = false;
				this.TextBox_Password.Size = new Size(157, 20);
			}
			else
			{
				this.brirorenPassword_eye.Visible = true;
				this.TextBox_Password.Size = new Size(139, 20);
			}
			if (this.TextBox_PJLinkPassword.Text.Length == 0)
			{
				this.syvaLinPassword_eye.Visible = false;
				this.TextBox_PJLinkPassword.Size = new Size(157, 20);
				return;
			}
			this.syvaLinPassword_eye.Visible = true;
			this.TextBox_PJLinkPassword.Size = new Size(139, 20);
		}
		/// <summary>
		/// Copies the editable fields from Orginfo into targetinfo. The reference-type fields are
		/// assigned directly, so no new objects are made. EWSRigistSupport on the target is set to
		/// true whatever the source holds.
		/// </summary>
		private void SaveProjInfo(ClsProjectorInfo targetinfo, ClsProjectorInfo Orginfo)
		{
			targetinfo.IPAddress = Orginfo.IPAddress;
			targetinfo.KeyCode = Orginfo.KeyCode;
			targetinfo.User = Orginfo.User;
			targetinfo.Password = Orginfo.Password;
			targetinfo.PJLinkPassword = Orginfo.PJLinkPassword;
			targetinfo.SignageSetting = Orginfo.SignageSetting;
			targetinfo.SignageUserName = Orginfo.SignageUserName;
			targetinfo.SignagePassword = Orginfo.SignagePassword;
			targetinfo.Memo = Orginfo.Memo;
			targetinfo.Memo2 = Orginfo.Memo2;
			targetinfo.EWSRigistSupport = true;
			targetinfo.CategoryStatus = Orginfo.CategoryStatus;
		}
		/// <summary>
		/// Blocks the calling thread until the remote service finishes refreshing this projector,
		/// so it should not run on the UI thread.
		/// </summary>
		private void GetProjInfoToUpdateEWSInfo(TALTEREL.RemoteInterface.Data.RemoteProjectorInfo ewsInfo)
		{
			TALTEREL.AppCommunicator.PJAWServiceSender.UpdateProjectorInfo(new List<Guid>
			{
				ewsInfo.Id
			});
			// Starting at Unknown forces at least one QueryState call. Polling then repeats every
			// 100 ms while the state is Running or Unknown and has no timeout.
			TALTEREL.RemoteInterface.Data.QueryStateInfo queryStateInfo = new TALTEREL.RemoteInterface.Data.QueryStateInfo
			{
				State = TALTEREL.RemoteInterface.Data.InvokeState.Unknown
			};
			while (TALTEREL.RemoteInterface.Data.InvokeState.Running == queryStateInfo.State || queryStateInfo.State == TALTEREL.RemoteInterface.Data.InvokeState.Unknown)
			{
				TALTEREL.AppCommunicator.PJAWServiceSender.QueryState(TALTEREL.RemoteInterface.Data.QueryStateRequestType.Running, out queryStateInfo);
				Thread.Sleep(100);
			}
			// The refreshed record from the database is applied through UpdateEWStoProj. Name and
			// model name are then taken from the ewsInfo passed in, not from this refreshed copy.
			TALTEREL.RemoteInterface.Data.RemoteProjectorInfo ewsInfo2;
			TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjector(ewsInfo.Id, out ewsInfo2);
			this.UpdateEWStoProj(ewsInfo2);
			this._ProjInfo.Name = ewsInfo.Name;
			this._ProjInfo.ModelName = ewsInfo.ModelName;
			FrmPropertyProj._DataControl.ProjectorInfo.UpdateProjectorModelName(this._ProjInfo);
			FrmPropertyProj._DataControl.ProjectorInfo.UpdateProjectorName(this._ProjInfo);
			// A known model sets the category from its model info. Otherwise, only a projector
			// with InfoStatus OK and a real model name (not "---" and not empty) is given the
			// FlatPanel_Projector category; all other cases leave the category unchanged.
			ClsBRIRORENModelInfo modelInfo = ClsBRIRORENDataControl.GetInstance().ModelInfo.GetModelInfo(this._ProjInfo.ModelName);
			if (modelInfo != null)
			{
				this._ProjInfo.CategoryStatus = Convert.ToInt32(modelInfo.CategoryStatus);
				FrmPropertyProj._DataControl.ProjectorInfo.UpdateProjectorCategory(this._ProjInfo);
				return;
			}
			if (this._ProjInfo.InfoStatus == EnuInfoStatus.OK && this._ProjInfo.ModelName != "---" && this._ProjInfo.ModelName != string.Empty)
			{
				this._ProjInfo.CategoryStatus = Convert.ToInt32(EnuCategoryStatus.FlatPanel_Projector);
				FrmPropertyProj._DataControl.ProjectorInfo.UpdateProjectorCategory(this._ProjInfo);
			}
		}
	}
}
