/*
 * Holds the project property window's handlers for early-warning service registration, hotplug
 * signal control, push notification and route tracing. Registration updates find the projector in
 * the service database list by device ID or IP address and send the new settings to the service.
 * The plain update then polls the service until the call finishes and reloads the stored record
 * into the form. Push notification picks a local IPv4 address on the projector's subnet and posts
 * it to the projector as the notify target. Several checkbox handlers read the shared
 * bUpdateThreadProc flag and ignore or undo changes while it is set.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Text;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Diagnostics;
using TALTEREL.AppCommunicator;
using TALTEREL.RemoteInterface.Data;
using BRIROREN.Resource;
using BRIROREN.Window;
using TALTEREL;
using TALTEREL.RemoteInterface;
using System.Threading;

namespace BRIROREN
{
    /// <summary>
    /// Window Control IDC_PROP_PROJ's Form
    /// </summary>
    /// <remarks>
    /// プロジェクトのプロパティウィンドウ
    /// </remarks>
    public partial class FrmPropertyProj : TALTEREL.Gui.Window.AdvanceWarningBaseForm
    {
        /// <summary>
        /// Sends the edited projector settings to the service and blocks the calling thread until
        /// the service reports completion. It returns that result, or shows an error box and
        /// returns early on failure. Afterwards it reads the database again and copies every record
        /// whose IP address matches the found entry into the form through UpdateEWStoProj.
        /// </summary>
        private TALTEREL.ErrorId SetEWSRegistUpdate(ClsProjectorInfo projInfo)
        {
            // Default result for the case where no list entry matches, so no change is sent and
            // the state is never polled.
            QueryStateInfo _stateInfo = new QueryStateInfo();
            ProjectorListInfo listInfo = new ProjectorListInfo();
            List<ProjectorListInfo> listInfos;
            PJAWDatabaseSender.GetProjectorList(out listInfos);

            // The search matches by device ID only when the form's EWSDeviceID is set and is not
            // NEW_SESSION_ID. In that case any entry with another ID is skipped before the IP
            // check. Otherwise the first entry whose IP address equals projInfo.IPAddressStr is
            // taken.
            bool bFind = false;
            foreach (ProjectorListInfo tmpListInfo in listInfos) {
                if (this._ProjInfo.EWSDeviceID != string.Empty) {
                    if (this._ProjInfo.EWSDeviceID != ClsBRIRORENDefine.NEW_SESSION_ID.ToString()) {
                        if (tmpListInfo.DeviceId.ToString() != projInfo.EWSDeviceID) {
                            continue;
                        }
                        bFind = true;
                        listInfo = tmpListInfo;
                        break;
                    }
                }
                if ( tmpListInfo.IpAddress == projInfo.IPAddressStr ) {
                    bFind = true;
                    listInfo = tmpListInfo;
                    break;
                }
            }

            if ( bFind == true ) {
                TALTEREL.AppCommunicator.PJAWServiceSender.ChangeProjector(listInfo.DeviceId, projInfo.EWSRigistSupport, projInfo.IPAddressStr, projInfo.User, projInfo.Password, projInfo.PJLinkPassword, projInfo.Memo, projInfo.Memo2);
                // State is set to INVOKED before the loop so the loop runs at least once and
                // queries the real status.
                _stateInfo.State = InvokeState.INVOKED;
                // Polls every 100 ms until the service state is neither RUNNING nor INVOKED. The
                // loop has no timeout, so the UI thread stays blocked for as long as the service
                // keeps reporting either state.
                while (InvokeState.RUNNING == _stateInfo.State || _stateInfo.State == InvokeState.INVOKED) {
                    PJAWServiceSender.QueryState(QueryStateRequestType.EWS_STATUS, out _stateInfo);
                    Thread.Sleep(100);
                }
                if (_stateInfo.Result != TALTEREL.ErrorId.Success) {
                    // The error text is looked up by building a resource key from the ErrorId
                    // name, e.g. "ErrorMessage." followed by the enum member name.
                    IxritecMessageBox.Show(ClsZendaRa.GetString("ErrorMessage." + _stateInfo.Result.ToString()), ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Error, FormStartPosition.CenterScreen);
                    return _stateInfo.Result;
                }
            }

            // The list is fetched again after the change, so the record read back holds what the
            // service stored. The match uses the IP address of the entry found before the change.
            List<ProjectorListInfo> newListInfos;
            PJAWDatabaseSender.GetProjectorList(out newListInfos);
            if ( newListInfos != null ) {
                foreach (ProjectorListInfo newTmpListInfo in newListInfos) {
                    if ( listInfo.IpAddress == newTmpListInfo.IpAddress ) {
                        RemoteProjectorInfo updateProjectorInfo;
                        PJAWDatabaseSender.GetProjector(newTmpListInfo.DeviceId, out updateProjectorInfo);
                        if ( updateProjectorInfo != null ) {
                            UpdateEWStoProj(updateProjectorInfo);
                        }
                    }
                }
            }
            // On success, or when nothing was found, this returns the last polled result or the
            // default result of a fresh QueryStateInfo.
            return _stateInfo.Result;
        }

        /// <summary>
        /// Finds the database entry only by IP address and passes the device ID plus the form's
        /// credentials, model name, name and memos to UpdateDifferentDeviceInfo. When no entry has
        /// that IP address, nothing is sent and Success is returned.
        /// </summary>
        private TALTEREL.ErrorId SetEWSRegistRenewUpdate(ClsProjectorInfo projInfo)
        {
            TALTEREL.ErrorId _status = TALTEREL.ErrorId.Success;
            ProjectorListInfo listInfo = new ProjectorListInfo();
            List<ProjectorListInfo> listInfos;
            PJAWDatabaseSender.GetProjectorList(out listInfos);

            bool bFind = false;
            foreach (ProjectorListInfo tmpListInfo in listInfos)
            {
                if (tmpListInfo.IpAddress == projInfo.IPAddressStr)
                {
                    bFind = true;
                    listInfo = tmpListInfo;
                    break;
                }
            }

            if (bFind == true)
            {
                _status = TALTEREL.AppCommunicator.PJAWServiceSender.UpdateDifferentDeviceInfo(listInfo.DeviceId, projInfo.IPAddressStr, projInfo.User, projInfo.Password, projInfo.PJLinkPassword, projInfo.NewModelName, projInfo.Name,
                                                                                   projInfo.Memo, projInfo.Memo2);
            }
            return _status;
        }
        /// <summary>
        /// Check Box "Sign up to EWS" event handler
        /// </summary>
        /// <param name="sender">Event Send
        /// (<see cref="System.Object"/>)</param>
        /// <param name="e">Event Infomation
        /// (<see cref="System.EventArgs"/>)</param>
        /// <remarks>
        /// "EarlyWarning Software with登録"チェックボックスのクリックイベントハンドラ
        /// </remarks>
        private void chkEWSRegist_CheckedChanged(object sender, EventArgs e)
        {
            // While bUpdateThreadProc is set, the check change is not reported as a property edit.
            // This lets the checkbox be set in code without marking the page as changed.
            if (this.bUpdateThreadProc == true)
            {
                return;
            }

            this.TabPagePropertyInfoChanged();
        }

        private void chkPushNotification_CheckedChanged(object sender, EventArgs e)
        {
            // Same guard as the registration checkbox: a change made in code while
            // bUpdateThreadProc is set does not mark the tab page as changed.
            if ( this.bUpdateThreadProc == true ) {
                return;
            }

            this.TabPagePropertyInfoChanged();
        }

        /// <summary>
        /// Button For Confirming Monitoring Info Click button event handler
        /// </summary>
        /// <param name="sender">Event Send
        /// (<see cref="System.Object"/>)</param>
        /// <param name="e">Event Infomation
        /// (<see cref="System.EventArgs"/>)</param>
        /// <remarks>
        /// "EarlyWarning稼働状態確認"ボタンクリックイベントハンドラ
        /// </remarks>
        private void btnEWSStatus_Click(object sender, EventArgs e)
        {
            // Opens the status window for the projector currently shown in this form.
            _MainControl.ShowEWSControlWindow(_ProjInfo);
        }

        /// <summary>
        /// Text Box "Password" event handler
        /// </summary>
        /// <param name="sender">Event Send
        /// (<see cref="System.Object"/>)</param>
        /// <param name="e">Event Infomation
        /// (<see cref="System.EventArgs"/>)</param>
        /// <remarks>
        /// "パスワード"テキストボックスのイベントハンドラ
        /// </remarks>
        private void TextBox_Password_Enter(object sender, EventArgs e)
        {
            this.TextBox_Password.SelectAll();
        }

        /// <summary>
        /// Picture Box "Eye Icon" event handler
        /// </summary>
        /// <param name="sender">Event Send
        /// (<see cref="System.Object"/>)</param>
        /// <param name="e">Event Infomation
        /// (<see cref="System.EventArgs"/>)</param>
        /// <remarks>
        /// "ぱちくり目アイコン"ピクチャボックスのイベントハンドラ
        /// </remarks>
        private void brirorenPassword_eye_Click(object sender, EventArgs e)
        {
            // A disabled password box keeps its current masking, so the eye icon does nothing.
            if (!this.TextBox_Password.Enabled)
            {
                return;
            }

            // Toggles between masked and plain text. A PasswordChar of '\0' makes a WinForms
            // TextBox show the real characters.
            if (this.TextBox_Password.PasswordChar == '*')
            {
                this.TextBox_Password.PasswordChar = '\0';
            }
            else
            {
                this.TextBox_Password.PasswordChar = '*';
            }
        }

        /// <summary>
        /// Text Box "UserName" event handler
        /// </summary>
        /// <param name="sender">Event Send
        /// (<see cref="System.Object"/>)</param>
        /// <param name="e">Event Infomation
        /// (<see cref="System.EventArgs"/>)</param>
        /// <remarks>
        /// "ユーザ名"テキストボックスのイベントハンドラ
        /// </remarks>
        private void TextBox_UserName_Enter(object sender, EventArgs e)
        {
            this.TextBox_UserName.SelectAll();
        }

        /// <summary>
        /// Text Box "PJLink Password" event handler
        /// </summary>
        /// <param name="sender">Event Send
        /// (<see cref="System.Object"/>)</param>
        /// <param name="e">Event Infomation
        /// (<see cref="System.EventArgs"/>)</param>
        /// <remarks>
        /// "PJLinkパスワード"テキストボックスのイベントハンドラ
        /// </remarks>
        private void TextBox_PJLinkPassword_Enter(object sender, EventArgs e)
        {
            this.TextBox_PJLinkPassword.SelectAll();
        }

        /// <summary>
        /// Check Box "HotPlug Control" event handler
        /// </summary>
        /// <param name="sender">Event Send
        /// (<see cref="System.Object"/>)</param>
        /// <param name="e">Event Infomation
        /// (<see cref="System.EventArgs"/>)</param>
        /// <remarks>
        /// "ホットプラグ制御を行う"チェックボックスのクリックイベントハンドラ
        /// </remarks>
        private void CheckBox_HotplugControl_CheckedChanged(object sender, EventArgs e)
        {
            // While bUpdateThreadProc is set, the checkbox is forced back to match
            // _ProjInfo.HotplugControl. Setting Checked raises this event again, and that nested
            // call finds the state already matching and returns at the outer return.
            if ( this.bUpdateThreadProc == true ) {
                if (_ProjInfo.HotplugControl == EnuHotPlugControlType.Hotplug) {
                    if (CheckBox_HotplugControl.Checked != true) {
                        CheckBox_HotplugControl.Checked = true;
                        return;
                    }
                } else {
                    if (CheckBox_HotplugControl.Checked == true) {
                        CheckBox_HotplugControl.Checked = false;
                        return;
                    }
                }
                return;
            }

            // When the user checks this box, the power-on box is cleared, so at most one of the
            // two options is checked.
            if (CheckBox_HotplugControl.Checked == true) {
                CheckBox_PowerOnControl.Checked = false;
            }
        }

        /// <summary>
        /// Check Box "Power On Control" event handler
        /// </summary>
        /// <param name="sender">Event Send
        /// (<see cref="System.Object"/>)</param>
        /// <param name="e">Event Infomation
        /// (<see cref="System.EventArgs"/>)</param>
        /// <remarks>
        /// "ホットプラグ＋電源ON制御を行う"チェックボックスのクリックイベントハンドラ
        /// </remarks>
        private void CheckBox_PowerOnControl_CheckedChanged(object sender, EventArgs e)
        {
            // Mirror of the hotplug handler: while bUpdateThreadProc is set, the box is held to
            // whether _ProjInfo.HotplugControl is HotplugWithPower.
            if (this.bUpdateThreadProc == true)
            {
                if (_ProjInfo.HotplugControl == EnuHotPlugControlType.HotplugWithPower)
                {
                    if (CheckBox_PowerOnControl.Checked != true) {
                        CheckBox_PowerOnControl.Checked = true;
                        return;
                    }
                } else {
                    if (CheckBox_PowerOnControl.Checked == true) {
                        CheckBox_PowerOnControl.Checked = false;
                        return;
                    }
                }
                return;
            }

            // Checking power-on control clears plain hotplug control, keeping the two options
            // exclusive.
            if (CheckBox_PowerOnControl.Checked == true) {
                CheckBox_HotplugControl.Checked = false;
            }
        }

        /// <summary>
        /// Button For Hotplug Setting Click button event handler
        /// </summary>
        /// <param name="sender">Event Send
        /// (<see cref="System.Object"/>)</param>
        /// <param name="e">Event Infomation
        /// (<see cref="System.EventArgs"/>)</param>
        /// <remarks>
        /// "アドバンスウォーニング最終設定状態の保存(必須)"ボタンクリックイベントハンドラ
        /// </remarks>
        private void btnEarlyWarning_FailsafeSetting_Click(object sender, EventArgs e)
        {
            // Turns the two checkboxes into one service mode. The hotplug box is tested first, so
            // it wins if both are checked, and with neither checked the mode is None.
            // _ProjInfo.HotplugControl is changed here before the service call, but it is saved to
            // the data store only when the call succeeds.
            TALTEREL.ProjectorInformation.SignalControlMode hotplugControl = TALTEREL.ProjectorInformation.SignalControlMode.None;
            if (CheckBox_HotplugControl.Checked)
            {
                _ProjInfo.HotplugControl = EnuHotPlugControlType.Hotplug;
                hotplugControl = TALTEREL.ProjectorInformation.SignalControlMode.HOTPLUG_ONLY;
            }
            else if (CheckBox_PowerOnControl.Checked)
            {
                _ProjInfo.HotplugControl = EnuHotPlugControlType.HotplugWithPower;
                hotplugControl = TALTEREL.ProjectorInformation.SignalControlMode.HOTPLUG_WITH_POWER_ON;
            }
            else
            {
                _ProjInfo.HotplugControl = EnuHotPlugControlType.None;
                hotplugControl = TALTEREL.ProjectorInformation.SignalControlMode.None;
            }
            List<ProjectorListInfo> listInfos;
            PJAWDatabaseSender.GetProjectorList(out listInfos);

            // The device ID is taken from the service database entry whose DeviceId text equals
            // the form's EWSDeviceID. If none matches, the freshly constructed Guid is sent
            // unchanged.
            Guid project_id = new Guid();
            if (listInfos != null) {
                foreach (ProjectorListInfo tmpListInfo in listInfos) {
                    if (tmpListInfo.DeviceId.ToString() == _ProjInfo.EWSDeviceID) {
                        project_id = tmpListInfo.DeviceId;
                        break;
                    }
                }
            }

            TALTEREL.ErrorId result = TALTEREL.AppCommunicator.PJAWServiceSender.ChangeDeviceSetting(project_id, hotplugControl);
            
            // Only a successful service change is written to the local projector data. Both
            // outcomes are reported through _ShowMessageInvoke with a resource key.
            if (result == TALTEREL.ErrorId.Success)
            {
                _DataControl.ProjectorInfo.UpdateProjectorInfo(this._ProjInfo);
                _ShowMessageInvoke("Msg.FrmPropertyProj.Complete_UpdateHotplug", "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                _ShowMessageInvoke("ErrorMessage." + result.ToString(), "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Button For Outage Setting Click button event handler
        /// </summary>
        /// <param name="sender">Event Send
        /// (<see cref="System.Object"/>)</param>
        /// <param name="e">Event Infomation
        /// (<see cref="System.EventArgs"/>)</param>
        /// <remarks>
        /// "停電設定が登録されている場合の操作(任意)"ボタンクリックイベントハンドラ
        /// </remarks>
        private void btnMaintePeriod_Click(object sender, EventArgs e)
        {
            string password;
            // An empty administrator password stops the action with a warning, so the
            // maintenance-period window opens only when a password is set.
            TALTEREL.AppCommunicator.PJAWServiceSender.GetAdministratorPassword(out password);
            if (password == string.Empty) {
                IxritecMessageBox.Show(ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_AdminPasswordlabel"), ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Opens the settings window on the maintenance period page for this projector's device
            // ID, passing the form's _ewsRegistInfo.
            _MainControl.ShowEWSSettingWindow(_ewsRegistInfo, EnuEWSSettings.RMPF_MAINTEPERIOD, this._ProjInfo.EWSDeviceID);
        }

        /// <summary>
        /// Setting Checked raises chkPushNotification_CheckedChanged, which marks the page changed
        /// unless bUpdateThreadProc is set.
        /// </summary>
        private void PushNotice(bool bflag) {
            this.chkPushNotification.Checked = bflag;
        }

        /// <summary>
        /// Turns the projector's push notification to this PC on or off and returns a status code.
        /// The code is -1 when there are no credentials, no notice info, no local address on the
        /// projector's subnet, or a null post response. It is 0 when the post reply contains
        /// "success" and 1 for any other reply. It is 2 when nothing needed sending, the user
        /// cancelled, or the reply had no ret text.
        /// </summary>
        private int SetPushNotification(ClsProjectorInfo pjInfo, bool bPushFlag ) {

            // The call is skipped only when both user name and password are empty; one of them
            // alone is enough to continue.
            if (string.IsNullOrEmpty(pjInfo.User)
                && string.IsNullOrEmpty(pjInfo.Password)) {
                return -1;
            }

            int iReturn = -1;
            bool res = false;
            List<string> ipAdr = new List<string>();
            string ipAdr_forSetting = string.Empty;
            List<IPAddress> ipAdr_self = new List<IPAddress>();
            List<IPAddress> ipMask_self = new List<IPAddress>();
            List<IPAddress> ipNetwork_self = new List<IPAddress>();

            // Gathers every IPv4 unicast address on interfaces that are up, with its mask and
            // network address. The three lists share indexes, so entry i of each belongs to the
            // same address.
            foreach ( NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces() ) {
                if ( nic.OperationalStatus == OperationalStatus.Up ) {
                    foreach ( UnicastIPAddressInformation ip in nic.GetIPProperties().UnicastAddresses ) {
                        if ( ip.Address.AddressFamily == AddressFamily.InterNetwork ) {
                            ipAdr_self.Add(ip.Address);
                            ipMask_self.Add(ip.IPv4Mask);
                            byte[] _network = BitConverter.GetBytes(
                                                BitConverter.ToInt32(IPAddress.Parse(ip.Address.ToString()).GetAddressBytes(), 0)
                                                & BitConverter.ToInt32(IPAddress.Parse(ip.IPv4Mask.ToString()).GetAddressBytes(), 0));
                            ipNetwork_self.Add(IPAddress.Parse(string.Format("{0}.{1}.{2}.{3}",
                                                                _network[0],
                                                                _network[1],
                                                                _network[2],
                                                                _network[3])));
                        }
                    }
                }
            }

            for ( int selfNicCount = 0; selfNicCount < ipAdr_self.Count; selfNicCount++ ) {
                string[] sArryIpADdress = ipAdr_self[selfNicCount].ToString().Split('.');
                if ( sArryIpADdress.Length == 4 ) {
                    if ( sArryIpADdress[3] != "1" ) {
                        ipAdr.Add(ipAdr_self[selfNicCount].ToString());
                    }
                }
            }

            // Reads the projector's current push notice settings. push_notice_max_no is parsed as
            // an int and throws if it is not numeric.
            PushNoticeResponse pushNotifyRes = FrmPropertyProj._BRIRORENCommand.requestGetPushNotifyCommand(pjInfo);
            if ( int.Parse(pushNotifyRes.push_notice_max_no) != 0 ) {
                if ( pushNotifyRes.push_notice_info == null ) {
                    iReturn = -1;
                } else if ( pushNotifyRes.push_notice_info.push_notice_flag == "disable" ) {
                    if ( bPushFlag == true ) {
                        res = true;
                    } else {
                        res = false;
                    }
                    if ( ipAdr.Count > 0 ) {
                        ipAdr_forSetting = ipAdr[0];
                        bool bSelfNicFind = false;
                        for ( int ipAdrCount = 0; ipAdrCount < ipAdr.Count; ipAdrCount++ ) {
                            IPAddress pingAdr = IPAddress.Parse(ipAdr[ipAdrCount]);
                            for ( int ipAdrSelfCount = 0; ipAdrSelfCount < ipAdr_self.Count; ipAdrSelfCount++ ) {
                                if ( pingAdr.ToString() != ipAdr_self[ipAdrSelfCount].ToString() ) {
                                    continue;
                                }
                                int intPingAddr = BitConverter.ToInt32(IPAddress.Parse(ipAdr_self[ipAdrSelfCount].ToString()).GetAddressBytes(), 0)
                                                    & BitConverter.ToInt32(IPAddress.Parse(ipMask_self[ipAdrSelfCount].ToString()).GetAddressBytes(), 0);
                                int intPjAddr = BitConverter.ToInt32(IPAddress.Parse(pjInfo.IPAddressStr).GetAddressBytes(), 0)
                                                    & BitConverter.ToInt32(IPAddress.Parse(ipMask_self[ipAdrSelfCount].ToString()).GetAddressBytes(), 0);
                                if ( intPingAddr == intPjAddr ) {
                                    ipAdr_forSetting = ipAdr[ipAdrCount];
                                    bSelfNicFind = true;
                                    break;
                                }
                            }
                        }
                        // No local address shares the projector's subnet, so nothing is posted and
                        // -1 is returned.
                        if ( !bSelfNicFind ) {
                            return iReturn;
                        }
                        if ( res == true ) {
                            PushNoticeSetting setting = new PushNoticeSetting();
                            // Notice slot "1" is always written, with this PC's address on the
                            // projector's subnet and the configured status notification port.
                            setting.push_notice_no = "1";
                            setting.push_notice_flag = (bPushFlag == true) ? "enable" : "disable";
                            setting.push_notice_ip_address = ipAdr_forSetting;
                            setting.push_notice_port_no = ClsAppConfig.StatusNotificationPortNo;

                            PushNoticeSettingResponse pushNotifySetRes = FrmPropertyProj._BRIRORENCommand.requestPostPushNotifyCommand(pjInfo, setting);
                            if ( pushNotifySetRes != null ) {
                                if ( pushNotifySetRes.ret != null ) {
                                    // Any reply containing "success" counts as done; other replies
                                    // give 1, and a reply without ret gives 2.
                                    if ( pushNotifySetRes.ret.IndexOf("success") >= 0 ) {
                                        iReturn = 0;
                                    } else {
                                        iReturn = 1;
                                    }
                                } else {
                                    iReturn = 2;
                                }
                            }
                        } else {
                            iReturn = 2;
                        }
                    }
                } else {
                    // The same subnet search as in the disabled branch picks the local address to
                    // register or compare.
                    if ( ipAdr.Count >= 1 ) {
                        ipAdr_forSetting = ipAdr[0];
                        bool bSelfNicFind = false;
                        for ( int ipAdrCount = 0; ipAdrCount < ipAdr.Count; ipAdrCount++ ) {
                            IPAddress pingAdr = IPAddress.Parse(ipAdr[ipAdrCount]);
                            for ( int ipAdrSelfCount = 0; ipAdrSelfCount < ipAdr_self.Count; ipAdrSelfCount++ ) {
                                if ( pingAdr.ToString() != ipAdr_self[ipAdrSelfCount].ToString() ) {
                                    continue;
                                }
                                int intPingAddr = BitConverter.ToInt32(IPAddress.Parse(ipAdr_self[ipAdrSelfCount].ToString()).GetAddressBytes(), 0)
                                                    & BitConverter.ToInt32(IPAddress.Parse(ipMask_self[ipAdrSelfCount].ToString()).GetAddressBytes(), 0);
                                int intPjAddr = BitConverter.ToInt32(IPAddress.Parse(pjInfo.IPAddressStr).GetAddressBytes(), 0)
                                                    & BitConverter.ToInt32(IPAddress.Parse(ipMask_self[ipAdrSelfCount].ToString()).GetAddressBytes(), 0);
                                if ( intPingAddr == intPjAddr ) {
                                    ipAdr_forSetting = ipAdr[ipAdrCount];
                                    bSelfNicFind = true;
                                    break;
                                }
                            }
                        }
                        if ( !bSelfNicFind ) {
                            return iReturn;
                        }
                        // The registered address is already ours: enabling again posts nothing and
                        // returns 2, while disabling posts a disable request.
                        if ( pushNotifyRes.push_notice_info.push_notice_ip_address == ipAdr_forSetting ) {
                            if ( bPushFlag == true ) {
                                iReturn = 2;
                                res = false;
                            } else {
                                res = true;
                            }
                        } else {
                            // Notification points at another address, so the user is asked before
                            // it is overwritten with this PC's address. Cancel leaves the
                            // projector unchanged and returns 2.
                            if ( IxritecMessageBox.Show(ClsZendaRa.GetString("Msg.FrmPropertyProj.AskPushNotification"), ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK ) {
                                res = true;
                            } else {
                                res = false;
                            }
                        }

                        // The post is built the same way as in the disabled branch; the flag
                        // follows bPushFlag and the address is the chosen local one.
                        if ( res == true ) {
                            PushNoticeSetting setting = new PushNoticeSetting();
                            setting.push_notice_no = "1";
                            setting.push_notice_flag = (bPushFlag == true) ? "enable" : "disable";
                            setting.push_notice_ip_address = ipAdr_forSetting;
                            setting.push_notice_port_no = ClsAppConfig.StatusNotificationPortNo;

                            PushNoticeSettingResponse pushNotifySetRes = FrmPropertyProj._BRIRORENCommand.requestPostPushNotifyCommand(pjInfo, setting);
                            if ( pushNotifySetRes != null ) {
                                if ( pushNotifySetRes.ret != null ) {
                                    if ( pushNotifySetRes.ret.IndexOf("success") >= 0 ) {
                                        iReturn = 0;
                                    } else {
                                        iReturn = 1;
                                    }
                                } else {
                                    iReturn = 2;
                                }
                            }
                        } else {
                            iReturn = 2;
                        }
                    }
                }
            } else {
                // The projector reports no notice slots. A disable request is treated as done with
                // code 2, while an enable request keeps -1.
                if ( bPushFlag == false ) {
                    iReturn = 2;
                }
            }
            return iReturn;
        }

        /// <summary>
        /// Traces the route to an IPv4 or IPv6 address by sending pings with a TTL that grows by
        /// one from 1, yielding one entry per hop. As an iterator, its argument checks and pings
        /// run only when the caller enumerates the result. For example, with maxHops 3 and no reply
        /// from the target, hops 1, 2 and 3 are yielded and then it stops.
        /// </summary>
        private IEnumerable<TracertEntry> Tracert(string ipAddress, int maxHops, int timeout)
        {
            IPAddress ip;
            if (!IPAddress.TryParse(ipAddress, out ip))
            {
                throw new ArgumentException(string.Format("{0} is not a valid IP address.", ipAddress));
            }

            if (maxHops < 1)
            {
                throw new ArgumentException("Max hops can't be lower than 1.");
            }

            if (timeout < 1)
            {
                throw new ArgumentException("Timeout value must be higher than 0.");
            }

            using (Ping pingSender = new Ping())
            {
                // TTL starts at 1 with don't-fragment set, so the first reply normally comes from
                // the first router on the path.
                PingOptions pingOptions = new PingOptions(1, true);
                Stopwatch pingReplyTime = new Stopwatch();

                PingReply reply;

                do
                {
                    pingReplyTime.Start();
                    // A one-byte payload is sent. The Stopwatch times the whole Send call,
                    // including a full timeout when no reply arrives.
                    reply = pingSender.Send(ip, timeout, new byte[1], pingOptions);
                    pingReplyTime.Stop();
                    string hostname = string.Empty;
                    string hostip = string.Empty;

                    // Name lookup runs only when some host replied. A SocketException from DNS is
                    // swallowed, leaving hostname and hostip empty for that hop.
                    if (reply.Address != null)
                    {
                        try
                        {
                            // Resolve host name and ip address
                            IPHostEntry entry = Dns.GetHostEntry(reply.Address);
                            hostname = entry.HostName;

                            for (int i = 0; i < entry.AddressList.Length; i++)
                            {
                                if (entry.AddressList[i].AddressFamily == AddressFamily.InterNetwork)
                                {
                                    hostip = entry.AddressList[i].ToString();
                                    break;
                                }
                            }
                            // "---" marks a resolved host that has no IPv4 address in its entry.
                            hostip = hostip != string.Empty ? hostip : "---";
                        }
                        catch (SocketException)
                        {
                        }
                    }

                    // HopID is the TTL used for this probe, read before the increment below. A hop
                    // with no replying address is shown as "N/A".
                    yield return new TracertEntry {
                        HopID = pingOptions.Ttl,
                        Address = reply.Address == null ? "N/A" : reply.Address.ToString(),
                        Hostname = hostname,
                        HostIP = hostip,
                        ReplyTime = pingReplyTime.ElapsedMilliseconds,
                        ReplyStatus = reply.Status
                    };

                    // Stops after the target answers with Success or once the TTL passes maxHops.
                    // The Stopwatch is reset so each hop's time starts at zero.
                    pingOptions.Ttl++;
                    pingReplyTime.Reset();
                }while (reply.Status != IPStatus.Success && pingOptions.Ttl <= maxHops);

            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Components created by the designer are released only on an explicit Dispose, not
            // from a finalizer; the base form then releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
