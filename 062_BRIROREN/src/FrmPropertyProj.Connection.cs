/*
 * Handles the connection and credential part of the projector property form: input filters for the
 * address, password and signage fields, moving keywords between two lists, and the worker that
 * tests and registers a projector. Most edit handlers end in TabPagePropertyInfoChanged or
 * ButtonUpdatePropertyEnabled, so any edit re-enables the update button. TestPJLinkThreadCore runs
 * off the UI thread and talks to the form only through the Invoke helpers; it tries an HTTP check
 * first and falls back to PJLink. In create mode it then registers with the EWS service, copies
 * the test data into _ProjInfo, saves it and closes the form. _TestProjInfo holds the edited
 * values, and _ProjInfo and _ModelInfo hold the projector being saved and its model data, shared
 * by the helpers here.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Resources;
using System.Text;
using System.Diagnostics;
using System.Threading;
using System.Data;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using BRIROREN.Controls;

namespace BRIROREN
{
	/// <summary>
	/// Input of projector information (for add, and delete)
	/// </summary>
	public partial class FrmPropertyProj : TALTEREL.Gui.Window.AdvanceWarningBaseForm
	{
		/// <summary>
		/// Keeps the last address octet box to half-width digits. Each rejected edit drops the last
		/// character, and setting Text raises this handler again, so a bad tail is cut one
		/// character per pass. For example "1.2" passes NumericCheck but contains a dot and becomes
		/// "1.", then "1" on the next pass.
		/// </summary>
		private void TextBox_IP4_TextChanged(object sender, System.EventArgs e)
		{
			// Runs before the filtering so the form is marked changed even when the edit is then
			// undone.
			this.TabPagePropertyInfoChanged();
			// 半角数値以外は排除する
			if(this.TextBox_IP4.Text != String.Empty && NumericCheck(this.TextBox_IP4.Text) == false)
			{
				// Removes only the final character, which is where a typed character normally
				// lands.
				int length = this.TextBox_IP4.Text.Length;
				string bef = this.TextBox_IP4.Text.Substring(0, length - 1);
				this.TextBox_IP4.Text = bef;
			}
			// NumericCheck lets '.' through, so dots are rejected separately here because one
			// octet box must not hold a separator.
			if (this.TextBox_IP4.Text.IndexOf(".") >= 0)
			{
				int length = this.TextBox_IP4.Text.Length;
				string bef = this.TextBox_IP4.Text.Substring(0, length - 1);
				this.TextBox_IP4.Text = bef;
			}
		}

		/// <summary>
		/// Returns true when every character is an ASCII digit or a dot. An empty string gives true
		/// because the loop never runs; "12a" gives false because 'a' is byte 97, outside 48 to 57,
		/// and is not '.'.
		/// </summary>
		private bool NumericCheck(string str)
		{
			bool bReturn = true;
			// ASCII encoding turns a non-ASCII character into a replacement byte, which then fails
			// the digit range test.
			byte[] b = System.Text.Encoding.ASCII.GetBytes(str);
			for (int i = 0; i < str.Length; i++)
			{
				// 48 and 57 are the ASCII codes of '0' and '9'.
				if (b[i] < 48 || b[i] > 57) 
				{
					if (b[i] != '.')
					{
						bReturn = false;
					}
				}
			}

			return bReturn;
		}
		
		/// <summary>
		/// Only marks the property page changed; user names are not filtered.
		/// </summary>
		private void TextBox_UserName_TextChanged(object sender, System.EventArgs e)
		{
			this.TabPagePropertyInfoChanged();
		}
		
		/// <summary>
		/// Any character outside the allowed set clears the whole password, not just the bad
		/// character. The trailing * in the pattern lets an empty box match, so clearing does not
		/// loop.
		/// </summary>
		private void TextBox_Password_TextChanged(object sender, System.EventArgs e)
		{
			// The pattern is anchored at both ends, so the full text must consist of characters
			// from the class.
			if (!System.Text.RegularExpressions.Regex.IsMatch(this.TextBox_Password.Text, "^[a-zA-Z0-9-+=:,_$; \\\\\"^./@()#%'`~{}<>?*]*$"))
			{
				this.TextBox_Password.Text = string.Empty;
			}
			// Shows or hides the password eye icon for the new text.
			this.SetPasswordIcon();
			this.TabPagePropertyInfoChanged();
		}

		/// <summary>
		/// Runs the check again on key release, without marking the page changed.
		/// </summary>
		private void TextBox_Password_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// This pattern has no trailing * or end anchor, so only the first character is tested.
			// An empty box fails the match and is set to empty again.
			if (!System.Text.RegularExpressions.Regex.IsMatch(this.TextBox_Password.Text, "^[a-zA-Z0-9-+=:,_$; \\\\\"^./@()#%'`~{}<>?*]"))
			{
				this.TextBox_Password.Text = string.Empty;
			}
			this.SetPasswordIcon();
		}

		/// <summary>
		/// Applies the same clear-on-invalid rule as the login password to the PJLink password,
		/// then marks the page changed.
		/// </summary>
		private void TextBox_PJLinkPassword_TextChanged(object sender, System.EventArgs e)
		{
			if (!System.Text.RegularExpressions.Regex.IsMatch(this.TextBox_PJLinkPassword.Text, "^[a-zA-Z0-9-+=:,_$; \\\\\"^./@()#%'`~{}<>?*]*$"))
			{
				this.TextBox_PJLinkPassword.Text = string.Empty;
			}
			this.SetPasswordIcon();
			this.TabPagePropertyInfoChanged();
		}

		/// <summary>
		/// Toggles masking of the PJLink password. Nothing happens while the box is disabled, so a
		/// locked field cannot be unmasked.
		/// </summary>
		private void syvaLinPassword_eye_Click(object sender, System.EventArgs e)
		{
			if (!this.TextBox_PJLinkPassword.Enabled)
			{
				return;
			}
			// A PasswordChar of (char)0 shows the text in plain form; '*' masks it again.
			if (this.TextBox_PJLinkPassword.PasswordChar == '*')
			{
				this.TextBox_PJLinkPassword.PasswordChar = (char)0;
			}
			else
			{
				this.TextBox_PJLinkPassword.PasswordChar = '*';
			}
		}

		/// <summary>
		/// First-character check on key release for the PJLink password, as in
		/// TextBox_Password_KeyUp.
		/// </summary>
		private void TextBox_PJLinkPassword_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (!System.Text.RegularExpressions.Regex.IsMatch(this.TextBox_PJLinkPassword.Text, "^[a-zA-Z0-9-+=:,_$; \\\\\"^./@()#%'`~{}<>?*]"))
			{
				this.TextBox_PJLinkPassword.Text = string.Empty;
			}
			this.SetPasswordIcon();
		}

		/// <summary>
		/// Memo edits only mark the page changed.
		/// </summary>
		private void TextBox_Memo_TextChanged(object sender, System.EventArgs e)
		{
			this.TabPagePropertyInfoChanged();
		}

		private void TextBox_Memo2_TextChanged(object sender, System.EventArgs e)
		{
			this.TabPagePropertyInfoChanged();
		}

		private void ComboBox_BrightnessControl_TextChanged(object sender, System.EventArgs e)
		{
			this.TabPagePropertyInfoChanged();
		}

		/// <summary>
		/// Moves the selected keyword from the available list to the assigned list, and does
		/// nothing when no item is selected.
		/// </summary>
		private void Button_SetKeyword_Click(object sender, System.EventArgs e)
		{
			if( ListBox_KeywordList.SelectedItem != null )
        	{
				// The item is added before it is removed because, after Remove, SelectedItem no
				// longer refers to the moved item.
				ListBox_SettingKeywordList.Items.Add(ListBox_KeywordList.SelectedItem);
				ListBox_KeywordList.Items.Remove(ListBox_KeywordList.SelectedItem);
				this.TabPagePropertyInfoChanged();
	        }
		}

		/// <summary>
		/// Reverse of Button_SetKeyword_Click: returns the selected assigned keyword to the
		/// available list, in the same add-then-remove order.
		/// </summary>
		private void Button_RemoveKeyword_Click(object sender, System.EventArgs e)
		{
			if( ListBox_SettingKeywordList.SelectedItem != null )
    	    {
				ListBox_KeywordList.Items.Add(ListBox_SettingKeywordList.SelectedItem);
				ListBox_SettingKeywordList.Items.Remove(ListBox_SettingKeywordList.SelectedItem);
				this.TabPagePropertyInfoChanged();
	        }
		}

		/// <summary>
		/// Switches between the default signage credentials and custom ones, and writes the choice
		/// straight into _TestProjInfo.
		/// </summary>
		private void _chkUseDefaultSignageSetting_CheckedChanged(object sender, System.EventArgs e)
		{
			// Passes true to the signage controls' enable helper before the checkbox state is
			// applied below.
			this.setEnabledSignageSettingInvoke(true);
			this._TestProjInfo.UseDefaultSignageSetting = this._chkUseDefaultSignageSetting.Checked;
			// With the default setting, the stored custom user name and password are cleared and
			// the labels are dimmed. Both labels stay enabled in either branch; only their colour
			// changes.
			if (this._chkUseDefaultSignageSetting.Checked)
			{
				this._TestProjInfo.SignageUserName = string.Empty;
				this._TestProjInfo.SignagePassword = string.Empty;
				this._lblSignageUserName.Enabled = true;
				this._lblSignageUserName.ForeColor = Color.DimGray;
				this._lblSignagePassword.Enabled = true;
				this._lblSignagePassword.ForeColor = Color.DimGray;
			}
			else
			{
				this._lblSignageUserName.Enabled = true;
				this._lblSignageUserName.ForeColor = Color.White;
				this._lblSignagePassword.Enabled = true;
				this._lblSignagePassword.ForeColor = Color.White;
			}
			// Any change here enables the update button.
			this.ButtonUpdatePropertyEnabled(true);
		}

		/// <summary>
		/// Copies each keystroke into _TestProjInfo, so the test object always matches the box.
		/// </summary>
		private void _txtSignageUserName_TextChanged(object sender, System.EventArgs e)
		{
			this._TestProjInfo.SignageUserName = this._txtSignageUserName.Text;
			this.ButtonUpdatePropertyEnabled(true);
		}

		/// <summary>
		/// Same live copy for the signage password.
		/// </summary>
		private void _txtSignagePassword_TextChanged(object sender, System.EventArgs e)
		{
			this._TestProjInfo.SignagePassword = this._txtSignagePassword.Text;
			this.ButtonUpdatePropertyEnabled(true);
		}

		/// <summary>
		/// Shows the eye icon only when the password box has text. The box narrows from 157 to 139
		/// pixels so the 18-pixel-wide gap leaves room for the icon.
		/// </summary>
		private void _txtSignagePassword_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (this._txtSignagePassword.Text.Length == 0)
			{
				this.brirorenSignagePassword_eye.Visible = false;
				this._txtSignagePassword.Size = new System.Drawing.Size(157, 20);
			}
			else
			{
				this.brirorenSignagePassword_eye.Visible = true;
				this._txtSignagePassword.Size = new System.Drawing.Size(139, 20);
			}
		}

		/// <summary>
		/// Toggles masking of the signage password, but only while the checkbox accepts clicks and
		/// custom credentials are selected.
		/// </summary>
		private void brirorenSignagePassword_eye_Click(object sender, System.EventArgs e)
		{
			// A checkbox with AutoCheck off means the signage section is locked, so the toggle is
			// ignored.
			if (!this._chkUseDefaultSignageSetting.AutoCheck)
			{
				return;
			}
			if (this._chkUseDefaultSignageSetting.Checked)
			{
				return;
			}
			// Both the system password character and PasswordChar are switched so the two settings
			// never disagree.
			if (this._txtSignagePassword.UseSystemPasswordChar)
			{
				this._txtSignagePassword.UseSystemPasswordChar	= false;
				this._txtSignagePassword.PasswordChar			= (char)0;
			} 
			else
			{
				this._txtSignagePassword.UseSystemPasswordChar	= true;
				this._txtSignagePassword.PasswordChar			= '*';
			}
		}

		// タブページのプロパティ情報に変更があったとき 
		private void TabPagePropertyInfoChanged()
		{
			// In RENEW mode both surrounding-device views are disabled. Otherwise their enabled
			// state follows the EWS registration checkbox, and _bActivationValid is passed to
			// both.
			if (this._PropertyMode == EnuPropertyMode.RENEW)
			{
				this._ucnAroundDeviceSettinsView.SetAroundDeviceSettingsEnable(false, this._bActivationValid);
				this._ucnAroundDeviceRegistView.SetAroundDeviceRegistsEnable(false, this._bActivationValid);
			}
			else
			{
				this._ucnAroundDeviceSettinsView.SetAroundDeviceSettingsEnable(this.chkEWSRegist.Checked, this._bActivationValid);
				this._ucnAroundDeviceRegistView.SetAroundDeviceRegistsEnable(this.chkEWSRegist.Checked, this._bActivationValid);
			}
			this.ButtonUpdatePropertyEnabled(true);
		}

		/// <summary>
		/// Get Serial Number.
		/// </summary>
		private void GetSerialNumber()
		{
			// Reloads _ModelInfo from the projector's model name. The shared field is also read
			// later by AddErrorProjInfo.
			this._ModelInfo = _DataControl.ModelInfo.GetModelInfo(this._ProjInfo.ModelName);
			// An unknown model gives null, and the request is skipped without any message.
			if(this._ModelInfo == null)return ;
			// call NT control
			_BRIRORENCommand.GetHttpSerialNumber(this._ProjInfo, this._ModelInfo);
		}
		/// <summary>
		/// Get an input signal.
		/// </summary>
		private void GetInputSignal()
		{
			// Same model lookup and silent skip as GetSerialNumber, before the input-signal
			// request.
			this._ModelInfo = _DataControl.ModelInfo.GetModelInfo(this._ProjInfo.ModelName);
			if(this._ModelInfo == null)return ;
			// call NT control
			_BRIRORENCommand.GetHttpInputSignal(this._ProjInfo, this._ModelInfo);
		}
		/// <summary>
		/// Records a projector's error state: it builds an error record, adds it to the shared
		/// error list, writes the error log, shows it in the form and plays the exclamation sound.
		/// </summary>
		private void AddErrorProjInfo(ClsProjectorInfo projInfo)
		{
			ClsErrorProjectorInfo errInfo = new ClsErrorProjectorInfo();
			errInfo.ProjIndex = projInfo.Index;	
			// The check time is the local clock, formatted as year/month/day and 24-hour time.
			errInfo.CheckedTime = String.Format("{0:yyyy/MM/dd HH:mm:ss}", DateTime.Now);
			errInfo.ErrorStatus = projInfo.ErrorInfo ;
			errInfo.SelfTest = GetSelfDiagnoses(projInfo);
			errInfo.SerialNo = projInfo.SerialNumber;
			// Uses _ModelInfo as it was last loaded, together with the error-code table for this
			// projector's model.
			errInfo.SelfDiagnosis = ClsBRIRORENMisc.GetSelfDiagnosisStr(projInfo, this._ModelInfo, _DataControl.ModelInfo.GetErrCodeInfo(projInfo.ModelName),"");
			_DataControl.ErrorInfo.ErrProjList.Add(errInfo);
			_DataControl.ErrorInfo.CreateErrorLogInfo(errInfo);
			this.AddProjErrInfo(errInfo);
			
			// The sound plays only after the record has been stored and displayed.
			System.Media.SystemSounds.Exclamation.Play();
		}

		/// <summary>
		/// This thread tries to make a PJLinkObject.
		/// Check whether proj name and Ip address are valid.
		/// If they are, this thread register them on projector based DataControl.
		/// </summary>
		private void TestPJLinkThread()
		{
			// Entry point of the worker thread. The finally block clears _thread on every exit,
			// including an exception that escapes the core method.
			try
			{
				TestPJLinkThreadCore();
			}
			finally
			{
				// A null _thread is what marks the test as no longer running.
				this._thread = null;
			}
		}

		/// <summary>
		/// 実際のスレッド処理
		/// </summary>
		private void TestPJLinkThreadCore()
		{
			// 正常数値は0、初期値は-1
			int iResult = -1;
            // 初期パスワードを変更していないフラグ
            int notInitialPassword = 0;
			// Decides whether the HTTP and PJLink checks must also confirm the model. RENEW mode
			// never asks for this.
			bool checkModel = false;

			// UI操作不能にする
			this._SetEnableInvoke(false, false);

			try
			{
                _TestProjInfo.ModelName = null;

                if (!string.IsNullOrEmpty(_TestProjInfo.ModelName))
                {
                    checkModel = true;
                }
                if (_PropertyMode == EnuPropertyMode.RENEW)
                {
                    checkModel = false;
                }

                // 設定パスワード未設定チェック
                notInitialPassword = this.CheckSetInitialPassword(this._TestProjInfo.IPAddressStr);
                // A result of 1 means the projector still needs its initial password set. The user
                // may open its web page, and the test stops in either case.
                if (notInitialPassword == 1)
                {
                    if (BRIROREN.Window.IxritecMessageBox.Show(BRIROREN.Resource.ClsZendaRa.GetString("FrmPropertyProj.NotSetInitialPassword"),
                        BRIROREN.Resource.ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                    {
                        System.Text.StringBuilder url = new System.Text.StringBuilder();
                        url.Append("http://");
                        url.Append(this._TestProjInfo.IPAddressStr);
                        System.Diagnostics.Process.Start(url.ToString());
                    }
                    // Each early return re-enables the UI itself, because the enable call at the
                    // end of the method is skipped.
                    this._SetEnableInvoke(true, this._UpdateButtonEnable);
                    return;

                }

                int checkHttpAuthority;
                int tempAuthorized = 0;
                // The HTTP check runs only when both user name and password are filled in.
                // Otherwise iResult stays -1 and the PJLink branch below is taken.
                if ( (!string.IsNullOrEmpty(this._TestProjInfo.User)) && (!string.IsNullOrEmpty(this._TestProjInfo.Password)))
                {
                    // HTTP通信で認証チェックを行う
                    iResult = this.TryGetNTControlInfo(this._TestProjInfo, checkModel);
                }

                // 0 means HTTP access worked. The admin-login check then fills tempAuthorized with
                // a detail code that later picks the error message.
                if (iResult == 0)
                {
                    bool doGet = true;
                    // ログイン管理者モードチェック
                    checkHttpAuthority = this.GetAdminLoginStatus(this._TestProjInfo, checkModel, doGet, out tempAuthorized);

                    // Only for the two developer values named here, an admin check result of -1
                    // can stop the test. With initial-password state 1 or 2 it stops, with a
                    // message chosen by tempAuthorized; otherwise it stops only when the code is
                    // -15.
                    if ((this._ProjInfo.Developer == "Lorvolin" || this._ProjInfo.Developer == "VALVILIA") && checkHttpAuthority == -1)
                    {
                        // A non-zero tempAuthorized is mapped through GetErrorMessageResource;
                        // zero falls back to the general ID/password failure message.
                        if (notInitialPassword == 1 || notInitialPassword == 2)
                        {
                            if (tempAuthorized != 0)
                            {
                                _ShowMessageInvoke(GetErrorMessageResource(tempAuthorized), "Msg.Title"
                                , MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else
                            {
                                _ShowMessageInvoke("Msg.FrmPropertyProj.IdPassFailed_CreateProjector", "Msg.Title"
                                    , MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            this._SetEnableInvoke(true, this._UpdateButtonEnable);
                            return;
                        }
                        else
                        {
                            // Code -15 maps to the access-forbidden message.
                            if (tempAuthorized == -15)
                            {
                                _ShowMessageInvoke(GetErrorMessageResource(tempAuthorized), "Msg.Title"
                                , MessageBoxButtons.OK, MessageBoxIcon.Error);

                                this._SetEnableInvoke(true, this._UpdateButtonEnable);
                                return;
                            }
                        }
                    }
                }
                else
                {
                    // PJLink fallback. The 200 ms pause follows the PJLink check before any
                    // further request to the projector.
                    iResult = _BRIRORENCommand.CheckConnectPJLink(this._TestProjInfo, checkModel);
                    System.Threading.Thread.Sleep(200);
                    if (iResult == 0)
                    {
                        // ログイン管理者モードチェック
                        checkHttpAuthority = this.GetAdminLoginStatus(this._TestProjInfo, checkModel, false, out tempAuthorized);

                        string warningMessage;
                        // All three conditions must hold to stop: the model is known, the admin
                        // check reported a detail code, and the NT control model query fails. A
                        // warning text from that query is inserted into the message when there is
                        // one.
                        if (_DataControl.ModelInfo.GetModelInfo(this._ProjInfo.ModelName) != null && tempAuthorized != 0
                            && _BRIRORENCommand.GetNTControlModelInfo(this._TestProjInfo, null, checkModel, out warningMessage) != 0)
                        {
                            if (warningMessage != string.Empty)
                            {
                                _ShowMessageInsertInvoke("Msg.FrmPropertyProj.AuthErrorWarning"
                                    , "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Error, warningMessage, false);
                            }
                            else
                            {
                                _ShowMessageInvoke("Msg.FrmPropertyProj.IdPassFailed_CreateProjector"
                                , "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }

                            this._SetEnableInvoke(true, this._UpdateButtonEnable);
                            return;
                        }
                    }
                    else
                    {
                        // In the PJLink branch, -13 selects the user name or password message, a
                        // warning in RENEW mode and an error otherwise. Any other failure shows
                        // the network message.
                        if (iResult == -13)
                        {
                            if (EnuPropertyMode.RENEW == this._PropertyMode)
                            {
                                this._ShowMessageInvoke("Msg.FrmPropertyProj.FailedUserNameOrPassWordPJLinkTestRenewProjector"
                                    , "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            else
                            {
                                this._ShowMessageInvoke("Msg.FrmPropertyProj.IdPassFailed_PJLinkTest"
                                    , "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        else
                        {
                            this._ShowMessageInvoke("Msg.FrmPropertyProj.NetworkFailed_PJLinkTest"
                                , "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        this._thread = null;
                        this._SetEnableInvoke(true, this._UpdateButtonEnable);
                        return;
                    }
                }

                // Registration runs only for a known model whose name does not contain "YFB200".
                // Other projectors fall through to the iResult-based message in the else branch.
                if (_ProjInfo.ModelName != null && _ProjInfo.ModelName.IndexOf("YFB200") < 0)
                {
                    // EWS登録する

                    TALTEREL.RemoteInterface.Data.RemoteAroundDeviceInfo remoteRegistInfo = new TALTEREL.RemoteInterface.Data.RemoteAroundDeviceInfo();

                    // Only CREATE mode registers with EWS and closes the form. Other modes fetch
                    // the key code below and keep the form open.
                    if (this._PropertyMode == EnuPropertyMode.CREATE)
                    {
                        if (this.chkEWSRegist.Checked)
                        {
                            // Surrounding-device data comes from the registration view only while
                            // EWS registration is checked. Otherwise both devices are sent as
                            // unused with empty credentials.
                            ClsProjectorInfo aroundDeviceInfo = this._ucnAroundDeviceRegistView.GetAroundDeviceInfo();
                            // カメラ情報
                            remoteRegistInfo.NetworkCameraInfo.Use = aroundDeviceInfo.ValidNetworkCamera;
                            remoteRegistInfo.NetworkCameraInfo.TargetId = BRIROREN.ClsBRIRORENDefine.NEW_SESSION_ID;
                            // A disabled camera still gets empty user and password strings. Its IP
                            // address is left as the object's default.
                            if (aroundDeviceInfo.ValidNetworkCamera == true)
                            {
                                remoteRegistInfo.NetworkCameraInfo.IpAddr = aroundDeviceInfo.NetworkCameraIP;
                                remoteRegistInfo.NetworkCameraInfo.User = aroundDeviceInfo.NetworkCameraUserName;
                                remoteRegistInfo.NetworkCameraInfo.Password = aroundDeviceInfo.NetworkCameraPassword;
                                remoteRegistInfo.NetworkCameraInfo.DioSetting = null;
                            }
                            else
                            {
                                remoteRegistInfo.NetworkCameraInfo.User = string.Empty;
                                remoteRegistInfo.NetworkCameraInfo.Password = string.Empty;
                                remoteRegistInfo.NetworkCameraInfo.DioSetting = null;
                            }

                            // DLボックス情報
                            remoteRegistInfo.DigitalLinkSwitcherInfo.Use = aroundDeviceInfo.ValidDigitalLinkBox;
                            if (aroundDeviceInfo.ValidDigitalLinkBox == true)
                            {
                                remoteRegistInfo.DigitalLinkSwitcherInfo.IpAddr = aroundDeviceInfo.DigitalLinkBoxIP;
                                remoteRegistInfo.DigitalLinkSwitcherInfo.User = aroundDeviceInfo.DigitalLinkBoxUserName;
                                remoteRegistInfo.DigitalLinkSwitcherInfo.Password = aroundDeviceInfo.DigitalLinkBoxPassword;
                            }
                            else
                            {
                                remoteRegistInfo.DigitalLinkSwitcherInfo.IpAddr = string.Empty;
                                remoteRegistInfo.DigitalLinkSwitcherInfo.User = string.Empty;
                                remoteRegistInfo.DigitalLinkSwitcherInfo.Password = string.Empty;
                            }


                        }
                        else
                        {
                            // Unchecked registration: camera and link box are both marked unused,
                            // and all their strings are cleared.
                            remoteRegistInfo.NetworkCameraInfo.Use = false;
                            remoteRegistInfo.NetworkCameraInfo.User = string.Empty;
                            remoteRegistInfo.NetworkCameraInfo.Password = string.Empty;
                            remoteRegistInfo.NetworkCameraInfo.DioSetting = null;
                            remoteRegistInfo.DigitalLinkSwitcherInfo.Use = false;
                            remoteRegistInfo.DigitalLinkSwitcherInfo.IpAddr = string.Empty;
                            remoteRegistInfo.DigitalLinkSwitcherInfo.User = string.Empty;
                            remoteRegistInfo.DigitalLinkSwitcherInfo.Password = string.Empty;
                        }

                        // EWS登録
                        TALTEREL.AppCommunicator.PJAWServiceSender.AddProjector(this._ewsRegistInfo.ParentID,
                            this.chkEWSRegist.Checked, this._TestProjInfo.IPAddressStr, this._TestProjInfo.User, this._TestProjInfo.Password,
                            this._TestProjInfo.PJLinkPassword, this._TestProjInfo.Memo, this._TestProjInfo.Memo2, remoteRegistInfo);
                        // The state starts as Aborted so the polling loop queries at least once.
                        TALTEREL.RemoteInterface.Data.QueryStateInfo state = new TALTEREL.RemoteInterface.Data.QueryStateInfo();
                        state.State = TALTEREL.RemoteInterface.Data.InvokeState.Aborted;
                        // Polls the add-projector task every 100 ms until it is neither Running
                        // nor Aborted. The thread blocks here with no limit on the number of
                        // polls.
                        while (state.State == TALTEREL.RemoteInterface.Data.InvokeState.Running || state.State == TALTEREL.RemoteInterface.Data.InvokeState.Aborted)
                        {
                            // 値を取ってくる
                            TALTEREL.AppCommunicator.PJAWServiceSender.QueryState(TALTEREL.RemoteInterface.Data.QueryStateRequestType.AddProjectorTask, out state);
                            System.Threading.Thread.Sleep(100);
                        }

                        // Picks the failure message in this order: the admin check result, then
                        // two specific service result names, then the tempAuthorized code, then
                        // the generic ID/password message.
                        if (state.Result != TALTEREL.ErrorId.Ok)
                        {
                            // A result of 1 shows the service error by name through an
                            // "ErrorMessage." resource key. A result of 0 shows an authentication
                            // message instead.
                            if (checkHttpAuthority == 1)
                            {
                                _ShowMessageInvoke("ErrorMessage." + state.Result.ToString(), "Msg.Title"
                                    , MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else if (checkHttpAuthority == 0)
                            {
                                if (tempAuthorized != 0)
                                {
                                    _ShowMessageInvoke(GetErrorMessageResource(tempAuthorized), "Msg.Title"
                                        , MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                else
                                {
                                    _ShowMessageInvoke("Msg.FrmPropertyProj.AuthenticationError", "Msg.Title"
                                    , MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                }

                            }
                            else if (state.Result.ToString() == "CannotAddEwsProjector" )
                            {
                                _ShowMessageInvoke("ErrorMessage." + state.Result.ToString(), "Msg.Title"
                                    , MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else if (state.Result.ToString() == "DuplicateDeviceId")
                            {
                                _ShowMessageInvoke("ErrorMessage.AlreadyExistsProjector", "Msg.Title"
                                    , MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else if (tempAuthorized != 0)
                            {
                                _ShowMessageInvoke(GetErrorMessageResource(tempAuthorized), "Msg.Title"
                                    , MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else
                            {
                                _ShowMessageInvoke("Msg.FrmPropertyProj.IdPassFailed_CreateProjector", "Msg.Title"
                                    , MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }

                            this._SetEnableInvoke(true, this._UpdateButtonEnable);
                            return;
                        }

                        // After a successful add, the service's projector list is searched by IP
                        // address to learn the EWS device ID.
                        List<TALTEREL.RemoteInterface.Data.ProjectorListInfo> projectorList;

                        TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjectorList(out projectorList);

                        if (projectorList != null)
                        {
                            foreach (TALTEREL.RemoteInterface.Data.ProjectorListInfo listinfo in projectorList)
                            {
                                // Every entry with a matching IP is loaded and applied, so if
                                // several match, the last one wins.
                                if (this._TestProjInfo.IPAddressStr == listinfo.IpAddress)
                                {
                                    TALTEREL.RemoteInterface.Data.RemoteProjectorInfo projectorInfo;

                                    TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjector(listinfo.DeviceId, out projectorInfo);

                                    if (projectorInfo != null)
                                    {
                                        this.UpdateEWStoProj(projectorInfo);
                                        this._ProjInfo.EWSDeviceID = projectorInfo.Id.ToString();
                                    }
                                }
                            }
                        }

                        // An index already on _ProjInfo is kept. The test object's index is used
                        // only when none exists yet.
                        if (string.IsNullOrEmpty(this._ProjInfo.Index))
                        {
                            this._ProjInfo.Index = this._TestProjInfo.Index;
                        }
                        // Copies the tested connection values into the projector being saved, then
                        // takes the camera and link-box values from the data sent to the service.
                        this._ProjInfo.IPAddress = this._TestProjInfo.IPAddress;
                        this._ProjInfo.User = this._TestProjInfo.User;
                        this._ProjInfo.Password = this._TestProjInfo.Password;
                        this._ProjInfo.PJLinkPassword = this._TestProjInfo.PJLinkPassword;
                        this._ProjInfo.Memo = this._TestProjInfo.Memo;
                        this._ProjInfo.Memo2 = this._TestProjInfo.Memo2;

                        // Marks the projector as registered through EWS.
                        this._ProjInfo.EWSRigistSupport = true;
                        this._ProjInfo.ValidNetworkCamera = remoteRegistInfo.NetworkCameraInfo.Use;
                        this._ProjInfo.NetworkCameraIP = remoteRegistInfo.NetworkCameraInfo.IpAddr;
                        this._ProjInfo.NetworkCameraUserName = remoteRegistInfo.NetworkCameraInfo.User;
                        this._ProjInfo.NetworkCameraPassword = remoteRegistInfo.NetworkCameraInfo.Password;
                        this._ProjInfo.NetworkCameraJudgment = this._TestProjInfo.NetworkCameraJudgment;
                        this._ProjInfo.ValidDigitalLinkBox = remoteRegistInfo.DigitalLinkSwitcherInfo.Use;
                        this._ProjInfo.DigitalLinkBoxIP = remoteRegistInfo.DigitalLinkSwitcherInfo.IpAddr;
                        this._ProjInfo.DigitalLinkBoxUserName = remoteRegistInfo.DigitalLinkSwitcherInfo.User;
                        this._ProjInfo.DigitalLinkBoxPassword = remoteRegistInfo.DigitalLinkSwitcherInfo.Password;

                        // アド用の時だけ各機種のサイネージ情報をプロジェクタ情報に反映するように修正する
                        setProjectorInfoSignageSetting(ref this._ProjInfo);

                        // プッシュ通知を有効化するかどうか変更
                        int ret = SetPushNotification(this._ProjInfo, this.chkPushNotification.Checked);

                        // Stores the new projector only after the signage and push-notification
                        // settings above are applied.
                        RegistNewProjInfo();

                        // The error information was recording.
                        if (this._ProjInfo.ErrorState != EnuErrorStates.Normal)
                        {
                            // Only non-normal states produce an error record.
                            AddErrorProjInfo(this._ProjInfo);
                        }	

                        // The success text is followed by a push-notification note chosen by ret.
                        string msgStr = string.Format("{0}\r\n",BRIROREN.Resource.ClsZendaRa.GetString("Msg.FrmPropertyProj.Success_CreateProjector"));
                        string msgSupportStr = string.Empty;

                        // ret picks the push flag and the note: -1 means the model cannot push, so
                        // false; 0 means the change worked, so true; 1 means it failed, so false;
                        // 2 means no note, so the checkbox value is kept. Any other value sets
                        // false and shows no note.
                        if (ret == -1)
                        {
                            msgSupportStr = string.Format("{0}\r\n",BRIROREN.Resource.ClsZendaRa.GetString("Msg.FrmPropertyProj.NotPushNotificationModel"));
                            this._ProjInfo.PushNotification = false;
                            this.BeginInvoke(new PushNoticeDelegate(this.PushNotice), new object[] { false });
                        }
                        else if (ret == 0)
                        {
                            msgSupportStr = string.Format("{0}\r\n",BRIROREN.Resource.ClsZendaRa.GetString("Msg.FrmPropertyProj.ChangePushNotification"));
                            this._ProjInfo.PushNotification = true;
                            this.BeginInvoke(new PushNoticeDelegate(this.PushNotice), new object[] { this.chkPushNotification.Checked });
                        }
                        else if (ret == 1)
                        {
                            msgSupportStr = string.Format("{0}\r\n",BRIROREN.Resource.ClsZendaRa.GetString("Msg.FrmPropertyProj.FailedChangePushNotification"));
                            this._ProjInfo.PushNotification = false;
                            this.BeginInvoke(new PushNoticeDelegate(this.PushNotice), new object[] { false });
                        }
                        else if (ret == 2)
                        {
                            msgSupportStr = string.Empty;
                            this._ProjInfo.PushNotification = this.chkPushNotification.Checked;
                            this.BeginInvoke(new PushNoticeDelegate(this.PushNotice), new object[] { this.chkPushNotification.Checked });
                        }
                        else
                        {
                            msgSupportStr = string.Empty;
                            this._ProjInfo.PushNotification = false;
                        }

                        // Success in creating projector.
                        BRIROREN.Window.IxritecMessageBox.Show(msgStr + msgSupportStr, BRIROREN.Resource.ClsZendaRa.GetString("Msg.Title"),
                            MessageBoxButtons.OK, MessageBoxIcon.Information);

                        // Traces the route to the projector and keeps a copy of each hop, with the
                        // highest hop ID seen.
                        List<TracertEntry> lstData = new List<TracertEntry>();
                        int maxHop = 0;
                        // The 10 and 1000 passed to Tracert are its call arguments here. The loop
                        // stops after the first hop that times out, and that hop is still kept.
                        foreach (TracertEntry e in Tracert(this._ProjInfo.IPAddressStr, 10, 1000))
                        {
                            TracertEntry entry = new TracertEntry();
                            entry.Address = e.Address;
                            entry.HopID = e.HopID;
                            entry.Hostname = e.Hostname;
                            entry.HostIP = e.HostIP;
                            entry.ReplyStatus = e.ReplyStatus;
                            entry.ReplyTime = e.ReplyTime;
                            lstData.Add(entry);

                            if (maxHop < entry.HopID)
                            {
                                maxHop = entry.HopID;
                            }

                            // Example: hops 1 and 2 reply and hop 3 times out, so three entries
                            // are kept and maxHop is 3.
                            if (entry.ReplyStatus == System.Net.NetworkInformation.IPStatus.TimedOut)
                            {
                                break;
                            }
                        }

                        // OSがWinXPの場合、Maxのhop数(マイナス値)が返ってくるため以下のような対応を行う
                        this._ProjInfo.RouteMaxHopID = 0;
                        this._ProjInfo.LstRouteEntry.Clear();

                        // The route is stored only when maxHop is positive. Otherwise the list
                        // stays cleared and RouteMaxHopID stays 0.
                        if (maxHop > 0)
                        {
                            // 経路情報を保存
                            for (int loop = 0; loop < lstData.Count; loop++)
                            {
                                this._ProjInfo.LstRouteEntry.Add(lstData[loop]);
                            }
                            this._ProjInfo.RouteMaxHopID = maxHop;
                        }

                        // DBに反映処理
                        _DataControl.ProjectorInfo.UpdateProjectorInfo(this._ProjInfo);

                        // 通知先の登録
                        if (ret == 0 || ret == 2)
                        {
                            // Status-notification settings are pushed to the service only when
                            // notification was accepted (ret 0 or 2), the box is checked, and the
                            // app config does not yet use status notification.
                            if (chkPushNotification.Checked == true)
                            {
                                // bool.Parse throws on a value other than true or false; the outer
                                // catch would then show the network failure message.
                                if(!bool.Parse(ClsAppConfig.UseStatusNotification))
                                {
                                    TALTEREL.RemoteInterface.Data.GeneralSetting genaralSetting = new TALTEREL.RemoteInterface.Data.GeneralSetting();
                                    TALTEREL.AppCommunicator.PJAWServiceSender.GetGeneralSetting(out genaralSetting);

                                    TALTEREL.RemoteInterface.Data.GeneralSetting setGeneraSetting = new TALTEREL.RemoteInterface.Data.GeneralSetting();
                                    // The new general setting is built from the app config, and
                                    // self-notification is always turned on.
                                    setGeneraSetting.Interval = (uint)ClsAppConfig.CheckProjInfoIntervalTime;
                                    setGeneraSetting.SaveLimit = uint.Parse(ClsAppConfig.LimitStoredErrorLog);
                                    // 入力された情報をEWSへ送信
                                    setGeneraSetting.NtControlPortNumber = uint.Parse(ClsAppConfig.CommandPortNo);
                                    setGeneraSetting.SelfNotificationPortNumber = uint.Parse(ClsAppConfig.StatusNotificationPortNo);
                                    setGeneraSetting.SelfNotificationEnabled = true;
                                    // Both the current and the new settings are passed to the
                                    // service.
                                    TALTEREL.AppCommunicator.PJAWServiceSender.SetGeneralSetting(genaralSetting, setGeneraSetting);

                                    // Writes back the values just sent, so the app config records
                                    // self-notification as on and later runs skip this block.
                                    ClsAppConfig.CheckProjInfoIntervalTime = (int)setGeneraSetting.Interval;
                                    ClsAppConfig.LimitStoredErrorLog = setGeneraSetting.SaveLimit.ToString();
                                    ClsAppConfig.CommandPortNo = setGeneraSetting.NtControlPortNumber.ToString();
                                    ClsAppConfig.StatusNotificationPortNo = setGeneraSetting.SelfNotificationPortNumber.ToString();
                                    ClsAppConfig.UseStatusNotification = setGeneraSetting.SelfNotificationEnabled.ToString();
                                    ClsAppConfig.SaveConfig();
                                }
                            }
                        }

                        // The thread reference is cleared before the form closes; TestPJLinkThread
                        // clears it again in its finally block.
                        this._thread = null;
                        // プロジェクタ登録完了を知らせて、終了する	
                        this.SetUpdateEnableInvoke(false);
                        // Disables updating and closes the form; the EWS refresh below still runs
                        // on this thread.
                        this._CloseFormInvoke();

                        // 最新のプロジェクタ情報が必要
                        List<ClsProjectorInfo> lstEWSTargetProjInfo = _DataControl.ProjectorInfo.GetProjListByGroup(this._ProjInfo.ParentGroupIndex);
                        _BRIRORENThread.SetEWSTargetProjList(lstEWSTargetProjInfo);
                        // ここで情報取得スレッドを開始させる(EWS)
                        _BRIRORENThread.UpdateEWSDeviceInformation(EnuDeviceUpdateType.SelectDeviceUpdate);
                        return;
                    }

                    // Outside CREATE mode, the device's key code is fetched by IP address and
                    // applied to the form.
                    string keyCode = BRIROREN.ClsBRIRORENMisc.GetKeyCode(this._TestProjInfo.IPAddressStr);
                    this.setKeyCode(keyCode);
                }
                else
                {
                    // For a missing or "YFB200" model name the message depends on iResult: -13
                    // means a credential failure, and any other value, even 0, shows the network
                    // failure message.
                    if (iResult == -13)
                    {
                        if (EnuPropertyMode.RENEW == this._PropertyMode)
                        {
                            this._ShowMessageInvoke("Msg.FrmPropertyProj.FailedUserNameOrPassWordPJLinkTestRenewProjector"
                                , "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            this._ShowMessageInvoke("Msg.FrmPropertyProj.IdPassFailed_PJLinkTest"
                                , "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        this._ShowMessageInvoke("Msg.FrmPropertyProj.NetworkFailed_PJLinkTest"
                            , "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    this._thread = null;
                }
			}
			catch
			{
				//エラー時
				//プロジェクタ情報の取得に失敗したとき
				//プロジェクタ登録できなかったことを知らせて、終了する
				this._ShowMessageInvoke("Msg.FrmPropertyProj.NetworkFailed_PJLinkTest"
					, "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			
			// UI操作可能にする
			this._SetEnableInvoke(true, this._UpdateButtonEnable);
			return ;
		}
		
		/// <summary>
		/// Is authorized.
		/// </summary>
		private bool IsAuthorized(int authResult)
		{
			// Codes -14, -15 and -11 count as not authorized; every other value, including
			// positive ones, counts as authorized.
			bool bReturn = true;

            if ((authResult == -14) ||
                (authResult == -15) ||
                (authResult == -11) 
                )
			{
				bReturn = false;
			}

			return bReturn;
		}
		
		/// <summary>
		/// Get error message resource.
		/// </summary>
		private string GetErrorMessageResource(int errId)
		{
			string ret;

			// Maps a detail code to a message resource key: -14 to the ID/password failure, -15 to
			// access forbidden, and -11 or any other code to the network failure.
			switch (errId)
			{
                case -14:
					ret = "Msg.FrmPropertyProj.IdPassFailed_CreateProjector";
					break;
                case -15:
					ret = "Msg.FrmPropertyProj.AccessForbidden_CreateProjector";
					break;
                case -11:
					ret = "Msg.FrmPropertyProj.NetworkFailed_CreateProjector";
					break;
				default:
					ret = "Msg.FrmPropertyProj.NetworkFailed_CreateProjector";
					break;
			}
				
			return ret;
		}

		/// <summary>
		/// Try get NT control info.
		/// </summary>
		private int TryGetNTControlInfo(ClsProjectorInfo pInfo, bool checkModel)
		{
			// Copies the test values into _ProjInfo before the check, so _ProjInfo holds the new
			// credentials even if the test later fails. An existing index is kept.
			if (string.IsNullOrEmpty(this._ProjInfo.Index))
			{
				this._ProjInfo.Index = pInfo.Index;
			}
			this._ProjInfo.IPAddress = pInfo.IPAddress;
			this._ProjInfo.User = pInfo.User;
			this._ProjInfo.Password = pInfo.Password;
			this._ProjInfo.PJLinkPassword = pInfo.PJLinkPassword;
			this._ProjInfo.Memo = pInfo.Memo;
			this._ProjInfo.Memo2 = pInfo.Memo2;

			// Without model name, can't test.
			if (string.IsNullOrEmpty(this._ProjInfo.ModelName))
			{
				// Without a model name there is nothing to compare, so the model check is dropped.
				checkModel = false;
			}

            // The command's return code is passed back unchanged. The caller treats 0 as success.
            int retVal = _BRIRORENCommand.TryGetNTControlInfo(this._ProjInfo, checkModel);

			return retVal;
		}
	}
}
