/*
 * Sets how editable the projector property form's controls are, and moves UI calls onto the form's
 * thread. _SetEnable greys labels only by ForeColor while keeping them enabled, and sets whether
 * the inputs are enabled. It then calls GetFailSoftControl, which finds the projector in the
 * database by IP and sets up the fail-safe controls and _ProjInfo.HotplugControl from its
 * no-signal mode. _SetEnableRenew is the narrower variant picked in RENEW mode, and
 * _SetEnableInvoke chooses between the two by _PropertyMode. _SetDefaultSetting fills the inputs
 * from _ProjInfoOrg and then copies it into _ProjInfo through SaveProjInfo.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using TALTEREL.AppCommunicator;
using TALTEREL.ProjectorInformation;
using TALTEREL.RemoteInterface.Data;
using TALTEREL.Gui.Window;
using SignageDataManager;
using BRIROREN.Property.View;
using TALTEREL.UserManager;

namespace BRIROREN
{
	/// <summary>
	/// プロジェクタのプロパティ画面
	/// </summary>
	public partial class FrmPropertyProj : AdvanceWarningBaseForm
	{
		/// <summary>
		/// コントロール群のEnableを設定する
		/// </summary>
		/// <param name="enabled">設定値</param>
		/// <param name="updateEnable">アップデートボタン使用可</param>
		private void _SetEnable(bool enabled, bool updateEnable)
		{
			this.TabControl_ProjectorProperty.Enabled = true;	// foreをgrayにするためenabledではない

			this.Label_IPAddress.Enabled = true;
			// Labels keep Enabled = true and switch only their ForeColor between White and
			// DimGray, so the greyed look comes from the form's own colours rather than the
			// system's disabled rendering.
			this.Label_IPAddress.ForeColor = enabled ? Color.White : Color.DimGray;

			this.Label_UserName.Enabled = true;
			this.Label_UserName.ForeColor = enabled ? Color.White : Color.DimGray;

			this.Label_Password.Enabled = true;
			this.Label_Password.ForeColor = enabled ? Color.White : Color.DimGray;

			// [add] #12168 厳密化ラベル初期ForeColor - enabled
			this.Label_PJLinkPassword.Enabled = true;
			this.Label_PJLinkPassword.ForeColor = enabled ? Color.White : Color.DimGray;

			// When the shared signage setting is checked, the signage user and password labels are
			// DimGray even if enabled is true; otherwise they follow enabled like the other
			// labels.
			if (this._chkUseDefaultSignageSetting.Checked)
			{
				// チェックボックスがチェック済みなら読み取り専用
				this._lblSignageUserName.Enabled = true;
				this._lblSignageUserName.ForeColor = Color.DimGray;
				
				this._lblSignagePassword.Enabled = true;
				this._lblSignagePassword.ForeColor = Color.DimGray;
			}
			else
			{
				this._lblSignageUserName.Enabled = true;
				this._lblSignageUserName.ForeColor = enabled ? Color.White : Color.DimGray;

				this._lblSignagePassword.Enabled = true;
				this._lblSignagePassword.ForeColor = enabled ? Color.White : Color.DimGray;
			}
			
			this.Label_KeywordList.Enabled = true;
			this.Label_KeywordList.ForeColor = enabled ? Color.White : Color.DimGray;

			this.Label_BrightnessControl.Enabled = true;
			this.Label_BrightnessControl.ForeColor = enabled ? Color.White : Color.DimGray;

			this.Label_Memo.Enabled = true;
			this.Label_Memo.ForeColor = enabled ? Color.White : Color.DimGray;

			this.Label_Memo2.Enabled = true;
			this.Label_Memo2.ForeColor = enabled ? Color.White : Color.DimGray;

			this._gbxWebControl.Enabled = true;
			this._gbxWebControl.ForeColor = enabled ? Color.White : Color.DimGray;

			// These two labels only get a colour; their Enabled state is left as it was.
			this._lblWebControl.ForeColor = enabled ? Color.White : Color.DimGray;
			
			this._gbxSignageSetting.Enabled = true;
			this._gbxSignageSetting.ForeColor = enabled ? Color.White : Color.DimGray;

			this._lblSignageSetting.ForeColor = enabled ? Color.White : Color.DimGray;
			
			// This checkbox is set again further down, where AutoCheck is also tied to enabled;
			// that later block is what stops the user toggling it.
			this._chkUseDefaultSignageSetting.Enabled = true;
			this._chkUseDefaultSignageSetting.ForeColor = enabled ? Color.White : Color.DimGray;

			this.GroupBox_KeywordSetting.Enabled = true;
			this.GroupBox_KeywordSetting.ForeColor = enabled ? Color.White : Color.DimGray;

			this.Label_SettingKeywordList.Enabled = true;
			this.Label_SettingKeywordList.ForeColor = enabled ? Color.White : Color.DimGray;

			this.TextBox_IP1.Enabled = enabled;
			this.TextBox_IP2.Enabled = enabled;
			this.TextBox_IP3.Enabled = enabled;
			this.TextBox_IP4.Enabled = enabled;
			this.TextBox_UserName.Enabled = enabled;
			this.TextBox_Password.Enabled = enabled;
			this.TextBox_PJLinkPassword.Enabled = enabled;

			this.TextBox_Memo.Enabled = enabled;
			this.TextBox_Memo2.Enabled = enabled;
			this.ListBox_KeywordList.Enabled = enabled;
			this.ListBox_SettingKeywordList.Enabled = enabled;
			this.Button_SetKeyword.Enabled = enabled;

			this.Button_RemoveKeyword.Enabled = enabled;
			{
				// Signage設定共通仕様チェックボックスは編集可能にする
				this._chkUseDefaultSignageSetting.Enabled = true;
				// With AutoCheck false, clicks no longer change the check state, yet the control
				// stays enabled and keeps the custom ForeColor.
				this._chkUseDefaultSignageSetting.AutoCheck = enabled;
				this._chkUseDefaultSignageSetting.ForeColor = enabled ? Color.White : Color.DimGray;
			}
			this.ButtonTestEnabled(enabled);
			this.ButtonCloseEnabled(enabled);
			#region Add for[#593]PJ Aroundアプリ以外の遠隔管理システムは、プロジェクタ遠隔管理と分離する
			{
				// The EWS and push-notification checkboxes use the same pattern: always enabled,
				// with clickability controlled through AutoCheck.
				this.chkEWSRegist.Enabled = true;
				this.chkEWSRegist.AutoCheck = enabled;
				this.chkEWSRegist.ForeColor = enabled ? Color.White : Color.DimGray;

				this.chkPushNotification.Enabled = true;
				this.chkPushNotification.AutoCheck = enabled;
				this.chkPushNotification.ForeColor = enabled ? Color.White : Color.DimGray;
			}
			// [非表示]機能 -
			if (enabled == false)
			{
				// When disabling, both Around views get false. When enabling, they follow
				// chkEWSRegist.Checked, so they only become active while EWS registration is
				// checked. _bActivationValid is passed through unchanged.
				this._ucnAroundDeviceRegistView.SetAroundDeviceRegistsEnable(enabled, this._bActivationValid);
				this._ucnAroundDeviceSettinsView.SetAroundDeviceSettingsEnable(enabled, this._bActivationValid);
			}
			else
			{
				this._ucnAroundDeviceRegistView.SetAroundDeviceRegistsEnable(chkEWSRegist.Checked, this._bActivationValid);
				this._ucnAroundDeviceSettinsView.SetAroundDeviceSettingsEnable(chkEWSRegist.Checked, this._bActivationValid);
			}
			#endregion Add for[#593]
			// The update button is on only when both flags are true. For example, enabled=true
			// with updateEnable=false gives false, and enabled=false gives false whatever
			// updateEnable is.
			this.ButtonUpdatePropertyEnabled(enabled ? updateEnable : enabled);
			this.GetFailSoftControl(enabled);

			// [指]パスワード表示/非表示ボタンを画像で表現する
			this.brirorenPassword_eye.BackgroundImage = enabled ? Properties.Resources.pc_eye : Properties.Resources.pc_eye2;
			this.syvaLinPassword_eye.BackgroundImage = enabled ? Properties.Resources.pc_eye : Properties.Resources.pc_eye2;
			// When the shared signage setting is checked, the signage eye shows pc_eye_disable for
			// both values of enabled; otherwise it switches like the two eyes above.
			this.brirorenSignagePassword_eye.BackgroundImage = this._chkUseDefaultSignageSetting.Checked ? (enabled ? Properties.Resources.pc_eye_disable : Properties.Resources.pc_eye_disable) : (enabled ? Properties.Resources.pc_eye : Properties.Resources.pc_eye2);
		}

		/// <summary>
		/// Sets whether the Hotplug and PowerOn checkboxes and the fail-safe button can be used.
		/// When enabling, it also reloads the projector's no-signal mode to set their visibility,
		/// check state and _ProjInfo.HotplugControl. In CREATE mode it does nothing at all.
		/// </summary>
		private void GetFailSoftControl(bool bEnable)
		{
			// セッティングモードは対象外
			if (this._PropertyMode == EnuPropertyMode.CREATE)
			{
				return;
			}

			// ユーザーが持つ機能に紐づき3項を活性非活性にする

			if (bEnable == false)
			{
				// Disabling returns before any database lookup, so visibility, check states and
				// HotplugControl keep their earlier values.
				CheckBox_HotplugControl.AutoCheck = false;
				CheckBox_HotplugControl.ForeColor = Color.DimGray;
				CheckBox_PowerOnControl.AutoCheck = false;
				CheckBox_PowerOnControl.ForeColor = Color.DimGray;
				btnEarlyWarning_FailsafeSettinng.Enabled = false;
				btnEarlyWarning_FailsafeSettinng.BackColor = SystemColors.Control;
				btnEarlyWarning_FailsafeSettinng.ForeColor = Color.DimGray;
				return;
			}
			else
			{
				CheckBox_HotplugControl.AutoCheck = true;
				CheckBox_HotplugControl.ForeColor = Color.White;
				CheckBox_PowerOnControl.AutoCheck = true;
				CheckBox_PowerOnControl.ForeColor = Color.White;
				btnEarlyWarning_FailsafeSettinng.Enabled = true;
				btnEarlyWarning_FailsafeSettinng.BackColor = Color.Black;
				btnEarlyWarning_FailsafeSettinng.ForeColor = Color.White;
			}

			// If the list comes back null, nothing after this point runs.
			List<ProjectorListInfo> projList;
			PJAWDatabaseSender.GetProjectorList(out projList);
						
			Guid deviceId = new Guid();
			if (projList != null)
			{
				// The match is an exact string comparison with the form's IP, and the first match
				// wins. If nothing matches, deviceId keeps its default value and is still passed
				// to GetProjector.
				foreach (ProjectorListInfo p in projList)
				{
					if (p.IpAddress == this._ProjInfo.IPAddressStr)
					{
						deviceId = p.DeviceId;
						break;
					}
				}
				
				RemoteProjectorInfo peojectorInfo;
				PJAWDatabaseSender.GetProjector(deviceId, out peojectorInfo);
				if(peojectorInfo != null)
				{
					// DIT5.0対応
					if (!peojectorInfo.IsSignalControl)
					{
						this.GroupBox_FailSafeFunction.Visible = false;
						CheckBox_HotplugControl.Visible = false;
						CheckBox_PowerOnControl.Visible = false;
						btnEarlyWarning_FailsafeSettinng.Visible = false;

						this._ProjInfo.HotplugControl = EnuHotPlugControlType.None;
						return;
					}
                    
					this.GroupBox_FailSafeFunction.Visible = true;
					CheckBox_HotplugControl.Visible = true;
					CheckBox_PowerOnControl.Visible = true;
					btnEarlyWarning_FailsafeSettinng.Visible = true;

					// At most one box ends up checked. None gives neither box and None; HOT_PLUG
					// gives Hotplug only and Hotplug; HOT_PLUG_POWER_ON gives PowerOn only and
					// HotplugWithPower. Any other mode leaves both boxes and HotplugControl as
					// they were.
					if (peojectorInfo.NoSignalControl == SignalControlMode.None)
					{
						CheckBox_HotplugControl.Checked = false;
						CheckBox_PowerOnControl.Checked = false;

						this._ProjInfo.HotplugControl = EnuHotPlugControlType.None;
					}
					else if (peojectorInfo.NoSignalControl == SignalControlMode.ST_MODE_NO_SIGNAL_HOT_PLUG)
					{
						CheckBox_HotplugControl.Checked = true;
						CheckBox_PowerOnControl.Checked = false;

						this._ProjInfo.HotplugControl = EnuHotPlugControlType.Hotplug;
					}
					else if (peojectorInfo.NoSignalControl == SignalControlMode.ST_MODE_NO_SIGNAL_HOT_PLUG_POWER_ON)
					{
						CheckBox_HotplugControl.Checked = false;
						CheckBox_PowerOnControl.Checked = true;

						this._ProjInfo.HotplugControl = EnuHotPlugControlType.HotplugWithPower;
					}
				}
			}
		}

		/// <summary>
		/// [新規登録回避対応] プロパティ画面を起動するための前準備
		///   プロジェクタ情報から入力欄にDefaultSettingを埋め込む
		/// </summary>
		private void _SetDefaultSetting()
		{
			string[] ip_array = this._ProjInfoOrg.IPAddressStr.Split(new char[]{'.'});
			if (ip_array.Length == 4)
			{
				this.TextBox_IP1.Text = ip_array[0];
				this.TextBox_IP2.Text = ip_array[1];
				this.TextBox_IP3.Text = ip_array[2];
				this.TextBox_IP4.Text = ip_array[3];
			}
			else
			{
				return;
			}

			// A stored key code is preferred; when it is null or empty, one is derived from the IP
			// string instead.
			if (!string.IsNullOrEmpty(this._ProjInfoOrg.KeyCode))
			{
				this.setKeyCode(this._ProjInfoOrg.KeyCode);
			}
			else
			{
				string retval = ClsBRIRORENMisc.GetKeyCode(this._ProjInfoOrg.IPAddressStr);
				this.setKeyCode(retval);
			}

			this.TextBox_UserName.Text = this._ProjInfoOrg.User;
			this.TextBox_Password.Text = this._ProjInfoOrg.Password;
			this.TextBox_PJLinkPassword.Text = this._ProjInfoOrg.PJLinkPassword;
			this.TextBox_Memo.Text = this._ProjInfoOrg.Memo;
			this.TextBox_Memo2.Text = this._ProjInfoOrg.Memo2;

			setDisplaySignageSettingInvoke(this._ProjInfoOrg);

			this.chkEWSRegist.Checked = this._ProjInfoOrg.EWSRigistSupport;

			// this._ProjInfo.~~~これに_ProjInfoOrg.~~~を入れる
			this.SaveProjInfo(this._ProjInfo, this._ProjInfoOrg);
		}

		private void _SetDefaultSettingInvove()
		{
			// BeginInvoke is used without checking InvokeRequired, so even on the UI thread the
			// filling runs later rather than before this method returns.
			this.BeginInvoke(new SetDefaultSettingsDelegate(this._SetDefaultSetting));
		}

		/// <summary>
		/// [再検索対応]コントロール群のEnableを設定する
		/// </summary>
		/// <param name="enabled">設定値</param>
		private void _SetEnableRenew(bool enabled, bool updateEnable)
		{
			// Unlike _SetEnable, this leaves the label colours, the PJLink password box, the
			// signage labels, the fail-safe controls and the eye images untouched. The IP boxes
			// are disabled for both values of enabled.
			this.TabControl_ProjectorProperty.Enabled = true;	// foreをgrayにするためenabledではない

			this.TextBox_IP1.Enabled = false;
			this.TextBox_IP2.Enabled = false;
			this.TextBox_IP3.Enabled = false;
			this.TextBox_IP4.Enabled = false;
			this.TextBox_UserName.Enabled = enabled;
			this.TextBox_Password.Enabled = enabled;

			this.TextBox_Memo.Enabled = enabled;
			this.TextBox_Memo2.Enabled = enabled;
			this.ListBox_KeywordList.Enabled = enabled;
			this.ListBox_SettingKeywordList.Enabled = enabled;
			this.Button_SetKeyword.Enabled = enabled;

			this.Button_RemoveKeyword.Enabled = enabled;
			this.ButtonTestEnabled(enabled);
			this.ButtonCloseEnabled(enabled);
			this.ComboBox_BrightnessControl.Enabled = false;		// 再検索なので変更できないようにする
			{
				// Signage設定共通仕様チェックボックスは編集可能にする
				this._chkUseDefaultSignageSetting.Enabled = true;
				// AutoCheck, not Enabled, blocks toggling, as in _SetEnable.
				this._chkUseDefaultSignageSetting.AutoCheck = enabled;
				this._chkUseDefaultSignageSetting.ForeColor = enabled ? Color.White : Color.DimGray;
			}
			this.chkEWSRegist.Enabled = true;
			this.chkEWSRegist.AutoCheck = enabled;
			this.chkEWSRegist.ForeColor = enabled ? Color.White : Color.DimGray;

			this.chkPushNotification.Enabled = true;
			this.chkPushNotification.AutoCheck = enabled;
			this.chkPushNotification.ForeColor = enabled ? Color.White : Color.DimGray;

			#region Add for[#593]PJ Aroundアプリ以外の遠隔管理システムは、プロジェクタ遠隔管理と分離する
			// [非表示]機能 -
			if (enabled == false)
			{
				this._ucnAroundDeviceRegistView.SetAroundDeviceRegistsEnable(enabled, this._bActivationValid);
				this._ucnAroundDeviceSettinsView.SetAroundDeviceSettingsEnable(enabled, this._bActivationValid);
			}
			else
			{
				this._ucnAroundDeviceRegistView.SetAroundDeviceRegistsEnable(chkEWSRegist.Checked, this._bActivationValid);
				this._ucnAroundDeviceSettinsView.SetAroundDeviceSettingsEnable(chkEWSRegist.Checked, this._bActivationValid);
			}
            #endregion Add for[#593]
			// Same rule as in _SetEnable: the update button is on only when enabled and
			// updateEnable are both true.
			this.ButtonUpdatePropertyEnabled(enabled ? updateEnable : enabled);
		}

		private void _SetEnableInvoke(bool enabled, bool updateEnable)
		{
			// BeginInvoke returns before the controls change, so a worker-thread caller cannot
			// rely on the new state right after this returns.
			if (this.InvokeRequired == true)
			{
				if (this._PropertyMode == EnuPropertyMode.RENEW)
				{
					this.BeginInvoke(new SetEnableDelegate(this._SetEnableRenew), enabled, updateEnable);
				}
				else
				{
					this.BeginInvoke(new SetEnableDelegate(this._SetEnable), enabled, updateEnable);
				}
			}
			else
			{
				if (this._PropertyMode == EnuPropertyMode.RENEW)
				{
					this._SetEnableRenew(enabled, updateEnable);
				}
				else
				{
					this._SetEnable(enabled, updateEnable);
				}
			}
		}

		/// <summary>
		/// [再検索対応] 明るさ制御タイミングのリセットデリゲート
		/// </summary>
		private void resetBrightControl()
		{
			this.ComboBox_BrightnessControl.ResetText();
		}
		private void resetBrightControlInvoke()
		{
			// Acts only in RENEW mode; in any other mode the combo's text is left alone on both
			// threads.
			if (this.InvokeRequired == true)
			{
				if (this._PropertyMode == EnuPropertyMode.RENEW)
				{
					this.BeginInvoke(new resetBrightControlDelegate(this.resetBrightControl));
				}
			}
			else
			{
				if (this._PropertyMode == EnuPropertyMode.RENEW)
				{
					this.resetBrightControl();
				}
			}
		}
		
		private System.Windows.Forms.DialogResult _ShowMessage(string msg, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return ClsBRIRORENMisc.ShowMessage(msg, title, buttons, icon);
		}

		private System.Windows.Forms.DialogResult _ShowMessageInvoke(string msg, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			System.Windows.Forms.DialogResult dr;
			if (this.InvokeRequired == true)
			{
				// Invoke, not BeginInvoke, blocks the calling thread until the dialog closes so
				// the boxed DialogResult can be cast back and returned.
				dr = (System.Windows.Forms.DialogResult)this.Invoke(new ShowMessageDelegate(this._ShowMessage), msg, title, buttons, icon);
			}
			else
			{
				dr = this._ShowMessage(msg, title, buttons, icon);
			}
			return dr;
		}

		/// <summary>
		/// flag is not used; insert is forwarded with Button1 as the default button.
		/// </summary>
		private System.Windows.Forms.DialogResult _ShowMessageInsert(string msg, string title, MessageBoxButtons buttons, MessageBoxIcon icon, string insert,bool flag)
		{
			return ClsBRIRORENMisc.ShowMessage(msg, title, buttons, icon, MessageBoxDefaultButton.Button1, insert);
		}

		private System.Windows.Forms.DialogResult _ShowMessageInsertInvoke(string msg, string title, MessageBoxButtons buttons, MessageBoxIcon icon, string insert, bool flag)
		{
			System.Windows.Forms.DialogResult dr;
			if (this.InvokeRequired == true)
			{
				dr = (System.Windows.Forms.DialogResult)this.Invoke(new ShowMessageInsertDelegate(this._ShowMessageInsert), msg, title, buttons, icon, insert, flag);
			}
			else
			{
				dr = this._ShowMessageInsert(msg, title, buttons, icon, insert, flag);
			}
			return dr;
		}

		private void _CloseForm()
		{
			// DialogResult is set before Close so that a ShowDialog caller receives OK.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void _CloseFormInvoke()
		{
			if (this.InvokeRequired == true)
			{
				// BeginInvoke queues the close without waiting, so a worker-thread caller returns
				// before the form has closed.
				this.BeginInvoke(new CloseFormDelegate(this._CloseForm));
			}
			else
			{
				this._CloseForm();
			}
		}
	}
}
