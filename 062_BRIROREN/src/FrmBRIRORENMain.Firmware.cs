/*
 * Extends the main form with handlers that pull command-list schedules from the EWS service into
 * the local schedule store, run network diagnostics and traceroute, start firmware updates and
 * react to push notifications. Schedule sync flows from GetEWSCommandScheduleInfo, which converts
 * each remote entry, into UpdateCommandScheduleInfo, which adds, updates or deletes one local
 * entry and rebuilds the schedule list. GetCommandListSetting builds the command payload for those
 * entries. Firmware updates take the selected projector-category devices and let the user set
 * values in a dialog. Only update tools whose Authenticode signature WinVerifyTrust accepts are
 * then queued on the worker thread. Shared state lives in _BRIRORENMainControl for data and
 * selection and in _BRIRORENThread for background work.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using TALTEREL.AppCommunicator;
using BRIROREN.AppCommunicator;
using BRIROREN.Data;
using BRIROREN.Window;
using SyvaLin;
using TALTEREL.Gui.Window;
using TALTEREL.RemoteInterface.Data;
using Ionic.Zip;
using CommandListScheduleInfo = BRIROREN.CommandListScheduleInfo;

namespace BRIROREN
{
    /// <summary>
    /// BRIROREN Main Form Class
    /// </summary>
    public partial class FrmBRIRORENMain : AdvanceWarningBaseForm
    {
        /// <summary>
        /// Fetches the pending command-list schedules and one action code from the EWS service,
        /// converts each schedule to the local CommandListScheduleInfo shape and applies it. The
        /// action is stored in the _scheduleAction field and is applied to every entry in the
        /// batch; on any error code the method returns before changing anything locally.
        /// </summary>
        private void GetEWSCommandScheduleInfo()
        {
            List<TALTEREL.RemoteInterface.Data.CommandListScheduleInfo> commandLists = new List<TALTEREL.RemoteInterface.Data.CommandListScheduleInfo>();

            // EWSにコマンドリスト登録情報を送信する
            if (PJAWServiceSender.GetUpdateIxritecCommandScheduleInfo(out _scheduleAction, out commandLists) != TALTEREL.ErrorId.ERR_NONE)
            {
                return;
            }

            // アクションによって、EWSに登録したコマンドリスト情報をACT-MMSのコマンドリストに反映させる
            for (int i = 0; i < commandLists.Count; i++)
            {
                // DeviceID becomes a string so it can be compared with each group's EwsGroupId,
                // and the remote RepeatSetting is carried over as RepeatIndex.
                CommandListScheduleInfo rScheduleInfo = new CommandListScheduleInfo();
                rScheduleInfo.ScheduleIndex = commandLists[i].ScheduleIndex;
                rScheduleInfo.DeviceID = commandLists[i].DeviceID.ToString();
                rScheduleInfo.RepeatIndex = commandLists[i].RepeatSetting;
                rScheduleInfo.ActionDate = commandLists[i].ActionDate;
                rScheduleInfo.ActionWeek = commandLists[i].ActionWeek;
                rScheduleInfo.ActionTime = commandLists[i].ActionTime;

                List<TALTEREL.RemoteInterface.Data.CommandListInfo> sendCommandList = commandLists[i].CommandList;
                List<CommandData> receiveCommandList = new List<CommandData>();
                // Each remote command's Time becomes the local Interval, and the commands keep
                // their original order.
                for (int cnt = 0; cnt < sendCommandList.Count; cnt++)
                {
                    CommandData rData = new CommandData();
                    rData.Command = sendCommandList[cnt].Command;
                    rData.Interval = sendCommandList[cnt].Time;
                    receiveCommandList.Add(rData);
                }
                rScheduleInfo.lstCommandList = receiveCommandList;
                // Entries are applied one at a time, so each call reloads the store and rebuilds
                // the schedule list again.
                UpdateCommandScheduleInfo(rScheduleInfo, _scheduleAction);
            }
        }

        /// <summary>
        /// Applies one schedule change to the local store: Add gets a fresh index, Update reuses
        /// setting.ScheduleIndex, Delete removes by index, and any other action value changes
        /// nothing. The add and update branches build the entry in the same way, so a change to one
        /// of them usually belongs in the other too.
        /// </summary>
        private void UpdateCommandScheduleInfo(CommandListScheduleInfo setting, int action)
        {
            // Reloads schedule info first so that GetNewIndex and the later update or delete work
            // on the current store.
            _BRIRORENMainControl.BRIRORENDataControl.Schedule.GetScheduleInfo();

            ScheduleInfo newInfo = new ScheduleInfo();
            //setting.RepeatIndex 1:一回のみ　2:指定曜日　3:指定日　 4:毎日　
            if (action == (int)ECommandScheduleAction.Add)
            {
                newInfo.ScheduleIndex = _BRIRORENMainControl.BRIRORENDataControl.Schedule.GetNewIndex();

                // This value is kept when no group's EwsGroupId equals the DeviceID; otherwise the
                // first matching group wins.
                string groupIndex = "20000";
                for (int i = 0; i < _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GroupList.Count; i++)
                {
                    if (_BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GroupList[i].EwsGroupId == setting.DeviceID)
                    {
                        groupIndex = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GroupList[i].Index;
                        break;
                    }
                }
                newInfo.SettingIndex = groupIndex;
                newInfo.RepeatIndex = setting.RepeatIndex.ToString();
                // An empty ActionDate gives DateTime(0), which is tick zero, 1 January of year 1.
                // A non-empty date that DateTime.Parse cannot read throws FormatException out of
                // this method.
                if (setting.ActionDate != string.Empty)
                {
                    newInfo.Date = DateTime.Parse(setting.ActionDate);
                }
                else
                {
                    newInfo.Date = new DateTime(0);
                }
                newInfo.Week = setting.ActionWeek;
                // ActionTime is always parsed, so an empty or malformed time throws here instead
                // of falling back to a default.
                newInfo.Time = DateTime.Parse(setting.ActionTime);
                Data.CommandListSetting commandListSetting = GetCommandListSetting(setting.lstCommandList);
                // The command list goes into the first CommandInfos slot together with the fixed
                // command string "2002".
                newInfo.CommandInfos[0].Data = commandListSetting;
                newInfo.CommandInfos[0].CmdStr = 2002.ToString();

                _BRIRORENMainControl.BRIRORENDataControl.Schedule.AddScheduleInfo(newInfo);

            }
            else if (action == (int)ECommandScheduleAction.Update)
            {
                // Update reuses the index received from EWS instead of allocating a new one.
                newInfo.ScheduleIndex = setting.ScheduleIndex.ToString();

                string groupIndex = "20000";
                for (int i = 0; i < _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GroupList.Count; i++)
                {
                    if (_BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GroupList[i].EwsGroupId == setting.DeviceID)
                    {
                        groupIndex = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GroupList[i].Index;
                        break;
                    }
                }
                newInfo.SettingIndex = groupIndex;
                newInfo.RepeatIndex = setting.RepeatIndex.ToString();
                if (setting.ActionDate != string.Empty)
                {
                    newInfo.Date = DateTime.Parse(setting.ActionDate);
                }
                else
                {
                    newInfo.Date = new DateTime(0);
                }
                newInfo.Week = setting.ActionWeek;
                newInfo.Time = DateTime.Parse(setting.ActionTime);
                Data.CommandListSetting commandListSetting = GetCommandListSetting(setting.lstCommandList);
                newInfo.CommandInfos[0].Data = commandListSetting;
                newInfo.CommandInfos[0].CmdStr = 2002.ToString();

                _BRIRORENMainControl.BRIRORENDataControl.Schedule.UpdateScheduleInfo(newInfo);
            }
            else if (action == (int)ECommandScheduleAction.Delete)
            {
                _BRIRORENMainControl.BRIRORENDataControl.Schedule.DeleteByScheduleIndex(setting.ScheduleIndex.ToString());
            }

            // Runs after every branch, including an unknown action, to rebuild the schedule list
            // from the store.
            _BRIRORENMainControl.BRIRORENDataControl.Schedule.MakeScheduleList();
        }

        /// <summary>
        /// Copies each CommandData's Command and Interval, in order, into ClsCommandListInfo and
        /// wraps the list in a single OneCommandListSetting. An empty input yields a setting with
        /// an empty InputCommand list, and a null list throws.
        /// </summary>
        public Data.CommandListSetting GetCommandListSetting(List<CommandData> lstCommandList)
        {
            List<ClsCommandListInfo> lstInputCommandData = new List<ClsCommandListInfo>();
            for (int i = 0; i < lstCommandList.Count; i++)
            {
                ClsCommandListInfo rData = new ClsCommandListInfo();
                rData.Command = lstCommandList[i].Command;
                rData.Interval = lstCommandList[i].Interval;
                lstInputCommandData.Add(rData);
            }
            Data.OneCommandListSetting oneCommandListSetting = new Data.OneCommandListSetting();
            oneCommandListSetting.InputCommand = lstInputCommandData;

            return new Data.CommandListSetting(oneCommandListSetting);
        }

        /// <summary>
        /// ネットワーク診断実行メニューイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SubMenuItem_Diag_Click(object sender, System.EventArgs e)
        {
            // Button2 makes Cancel the default, so pressing Enter does not start the diagnosis;
            // any answer other than OK aborts.
            if (ClsBRIRORENMisc.ShowMessage("Msg.FrmBRIRORENMain.AskNetworkDiagExecute", "Msg.Title", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.OK)
            {
                return;
            }

            // ネットワーク診断フォームを起動
            using (NetworkDiagForm diagForm = new NetworkDiagForm())
            {
                // The dialog receives the current selection, and the using block disposes it after
                // ShowDialog returns.
                diagForm.SetProjectorListInfo(_BRIRORENMainControl.SelectedProjInfoList);
                diagForm.ShowDialog();
            }
        }
        /// <summary>
        /// ネットワークアダプタ情報の取得
        /// </summary>
        private void GetNetworkStatistics()
        {
            NetworkInterface[] adapters = NetworkInterface.GetAllNetworkInterfaces();

            foreach (NetworkInterface adapter in adapters)
            {
                // Only adapters that are up and are neither loopback nor tunnel interfaces are
                // examined.
                if (adapter.OperationalStatus == OperationalStatus.Up)
                {
                    if (adapter.NetworkInterfaceType == NetworkInterfaceType.Loopback ||
                         adapter.NetworkInterfaceType == NetworkInterfaceType.Tunnel)
                    {
                        continue;
                    }

                    IPInterfaceProperties adapterProperties = adapter.GetIPProperties();

                    if (adapterProperties != null)
                    {
                        foreach (var item2 in adapterProperties.UnicastAddresses)
                        {
                        }
                        foreach (IPAddress item in adapterProperties.DnsAddresses)
                        {
                        }
                        foreach (IPAddress item in adapterProperties.DhcpServerAddresses)
                        {
                        }
                        foreach (GatewayIPAddressInformation item in adapterProperties.GatewayAddresses)
                        {
                        }
                        foreach (IPAddress item in adapterProperties.WinsServersAddresses)
                        {
                        }


                    }

                    // IPv4 statistics are read only for adapters that report IPv4 support.
                    if (adapter.Supports(NetworkInterfaceComponent.IPv4))
                    {
                        IPv4InterfaceStatistics ver4 = adapter.GetIPv4Statistics();
                    }
                }
            }
        }

        /// <summary>
        /// IP統計情報の取得
        /// </summary>
        /// <param name="version"></param>
        private void GetIPStatictics(NetworkInterfaceComponent version)
        {
            IPGlobalProperties properties = IPGlobalProperties.GetIPGlobalProperties();

            // Components other than IPv4 and IPv6 throw ArgumentException, so the TCP statistics
            // below are read only for those two.
            switch (version)
            {
                case NetworkInterfaceComponent.IPv4:
                    IPGlobalStatistics v4 = properties.GetIPv4GlobalStatistics();
                    break;
                case NetworkInterfaceComponent.IPv6:
                    IPGlobalStatistics v6 = properties.GetIPv4GlobalStatistics();
                    break;
                default:
                    throw new ArgumentException("version");
            }

            TcpStatistics tcpStats = properties.GetTcpIPv4Statistics();
        }


        /// <summary>
        /// Tracertスレッド関数
        /// </summary>
        /// <param name="ipAddress"></param>
        /// <param name="maxHops"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        private IEnumerable<TracertEntry> Tracert(string ipAddress, int maxHops, int timeout)
        {
            // Because this method is an iterator, none of these checks run until the caller starts
            // enumerating. A bad address or limit therefore surfaces at the first MoveNext, not at
            // the call.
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
            using (Ping pinger = new Ping())
            {
                // Starts at TTL 1 with don't-fragment set. Each pass raises TTL by one, so the
                // next probe expires one hop further away.
                PingOptions pingerOptions = new PingOptions(1, true);
                Stopwatch sw = new Stopwatch();
                PingReply reply;
                do
                {
                    sw.Start();
                    // A one-byte payload is sent each time. The timeout is in milliseconds and
                    // bounds how long a single hop can take.
                    reply = pinger.Send(ip, timeout, new byte[1], pingerOptions);
                    sw.Stop();

                    // The reverse lookup runs after the stopwatch stops, so DNS time is not
                    // counted in ReplyTime. A SocketException or a missing reply address leaves
                    // the hostname empty.
                    string hostname = string.Empty;
                    if (reply.Address != null)
                    {
                        try
                        {
                            hostname = Dns.GetHostEntry(reply.Address).HostName;
                        }
                        catch (SocketException)
                        {
                        }
                    }

                    // HopID is the TTL used for this probe, and a probe without a reply address
                    // reports N/A.
                    yield return new TracertEntry
                    {
                        HopID = pingerOptions.Ttl,
                        Address = reply.Address == null ? "N/A" : reply.Address.ToString(),
                        Hostname = hostname,
                        ReplyTime = sw.ElapsedMilliseconds,
                        ReplyStatus = reply.Status
                    };

                    // The loop ends on the first successful reply or after maxHops probes. For
                    // example, with maxHops 3 and no success, TTLs 1, 2 and 3 are sent and the
                    // loop stops when Ttl becomes 4.
                    pingerOptions.Ttl++;
                    // Reset clears the elapsed time so that each hop measures only its own send.
                    sw.Reset();
                }

                while (reply.Status != IPStatus.Success && pingerOptions.Ttl <= maxHops);
            }
        }

        /// <summary>
        /// ファームウェアアップデートメニューイベント
        /// </summary>
        private void ContextMenu_Tree_FirmwareUpdate_Click(object sender, EventArgs e)
        {
            // Nothing happens without a worker thread and a selected tree node that carries data.
            // The targets themselves come from SelectedProjInfoList, not from the node.
            if (_BRIRORENThread == null || TreeView_Main == null || TreeView_Main.SelectedNode == null || TreeView_Main.SelectedNode.Tag == null)
            {
                return;
            }

            // 確認メッセージ
            DialogResult ret = ClsBRIRORENMisc.ShowMessage("Msg.FrmBRIRORENMain.ConfirmSetFirmwareUpdate", "Msg.Title", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            // OKCancel returns only OK or Cancel, so this check is enough to stop when the user
            // refuses.
            if (ret == DialogResult.Cancel)
            {
                return;
            }
            // アップデート対象のプロジェクター情報リストを作成
            List<ClsProjectorInfo> projInfo = new List<ClsProjectorInfo>();
            for (int i = 0; i < _BRIRORENMainControl.SelectedProjInfoList.Count; i++)
            {
                ClsProjectorInfo rInfo = _BRIRORENMainControl.SelectedProjInfoList[i];
                ClsBRIRORENModelInfo modelInfo = _BRIRORENMainControl.BRIRORENDataControl.ModelInfo.GetModelInfo(rInfo.ModelName);
                // Devices whose model is unknown or not in the Projector category are skipped. If
                // none remain, a message is shown and the method stops before the dialog opens.
                if (modelInfo == null || modelInfo.CategoryStatus != EnuCategoryStatus.Projector)
                {
                    continue;
                }
                projInfo.Add(rInfo);
            }
            if (projInfo.Count == 0)
            {
                ret = ClsBRIRORENMisc.ShowMessage("Msg.FrmBRIRORENMain.NotFoundFirmwareUpdatelist", "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                return;
            }

            // ファームウェアアップデート指示値設定画面起動
            using (FirmUpdateControlForm firmUpdateForm = new FirmUpdateControlForm())
            {
                // 設定対象のプロジェクター情報を設定
                firmUpdateForm.SetTargetProjectorList(projInfo);

                // Only OK proceeds, and the values are read from the dialog before the using block
                // disposes it.
                if (firmUpdateForm.ShowDialog() == DialogResult.OK)
                {
                    // ファームウェアアップデート指示値の取得
                    List<FirmwareUpdate> firmUpdateList = firmUpdateForm.GetFirmUpdateList();

                    //デジタル署名の確認
                    List<FirmwareUpdate> executionList = new List<FirmwareUpdate>();
                    for(int i = 0; i < firmUpdateList.Count; i++)
                    {
                        // Each tool is checked separately: failing ones are logged under their
                        // model name and dropped, while the rest still run.
                        if (VerifyDigitalSignature(firmUpdateList[i].ToolPath))
                        {
                            executionList.Add(firmUpdateList[i]);
                        }
                        else
                        {
                            _AddBRIRORENLog(firmUpdateList[i].ModelName, "FirmwareUpdate", false, true, "The file cannot be executed.");
                        }
                    }
                    // ファームウェアアップデート実行スレッドにアップデート実行処理を設定
                    if (executionList.Count > 0)
                    {
                        // The worker thread receives the list only if at least one tool passed the
                        // check.
                        _BRIRORENThread.SetFirmwareUpdate(executionList);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when WinVerifyTrust reports zero for the file. It builds
        /// WINTRUST_FILE_INFO and WINTRUST_DATA by hand in unmanaged memory, using offsets derived
        /// from the pointer size p.
        /// </summary>
        private bool VerifyDigitalSignature(string filepath)
        {
            bool ret = false;

            // WINTRUST_ACTION_GENERIC_VERIFY_V2
            Guid action = new Guid("00AAC56B-CD44-11d0-8CC2-00C04FC295EE");
            int p = IntPtr.Size;
            // With 8-byte pointers, fileInfoSize is 32, unionOffset is (24+12+7)/8*8 = 40,
            // stateOffset 48, handleOffset (48+4+7)/8*8 = 56, and dataSize 56+16+8 = 80. With
            // 4-byte pointers the values are 16, 24, 28, 32 and 48. The round-up formula aligns
            // pointer fields that follow 4-byte fields.
            int fileInfoSize = 4 * p;
            int unionOffset = (3 * p + 12 + p - 1) / p * p;
            int stateOffset = unionOffset + p;
            int handleOffset = (stateOffset + 4 + p - 1) / p * p;
            int dataSize = handleOffset + 2 * p + 8;
            IntPtr path = IntPtr.Zero;
            IntPtr fileInfo = IntPtr.Zero;
            IntPtr data = IntPtr.Zero;

            try
            {
                // 署名が正しいか検証する。
                // Authenticode署名(ファイルのハッシュと証明書チェーン)をWinVerifyTrustで検証する。
                path = Marshal.StringToHGlobalUni(filepath);

                // WINTRUST_FILE_INFO
                fileInfo = Marshal.AllocHGlobal(fileInfoSize);
                // Both blocks are zeroed in 4-byte steps, which covers them exactly because every
                // size above is a multiple of 4. Fields not written later therefore stay zero or
                // null.
                for (int i = 0; i < fileInfoSize; i += 4)
                {
                    Marshal.WriteInt32(fileInfo, i, 0);
                }
                // The first field holds the structure size, and the path pointer follows at offset
                // p.
                Marshal.WriteInt32(fileInfo, 0, fileInfoSize);
                Marshal.WriteIntPtr(fileInfo, p, path);

                // WINTRUST_DATA
                data = Marshal.AllocHGlobal(dataSize);
                for (int i = 0; i < dataSize; i += 4)
                {
                    Marshal.WriteInt32(data, i, 0);
                }
                Marshal.WriteInt32(data, 0, dataSize);
                // The three 4-byte choice fields sit directly after the size field and two
                // pointers, starting at 3*p.
                Marshal.WriteInt32(data, 3 * p, 2);      // WTD_UI_NONE
                Marshal.WriteInt32(data, 3 * p + 4, 0);  // WTD_REVOKE_NONE
                Marshal.WriteInt32(data, 3 * p + 8, 1);  // WTD_CHOICE_FILE
                Marshal.WriteIntPtr(data, unionOffset, fileInfo);
                Marshal.WriteInt32(data, stateOffset, 1); // WTD_STATEACTION_VERIFY

                // Only a zero return counts as valid, so any error or trust failure leaves ret
                // false.
                ret = (WinVerifyTrust(IntPtr.Zero, action, data) == 0);

                // A second call with the close state action releases the state kept by the first
                // call; its result is ignored.
                Marshal.WriteInt32(data, stateOffset, 2); // WTD_STATEACTION_CLOSE
                WinVerifyTrust(IntPtr.Zero, action, data);
            }
            catch (Exception)
            {
                ret = false; // デジタル署名なし
            }
            finally
            {
                // Each block is freed only if it was allocated, so a failure partway through never
                // frees an unassigned pointer.
                if (data != IntPtr.Zero) Marshal.FreeHGlobal(data);
                if (fileInfo != IntPtr.Zero) Marshal.FreeHGlobal(fileInfo);
                if (path != IntPtr.Zero) Marshal.FreeHGlobal(path);
            }

            return ret;
        }

        [DllImport("wintrust.dll", CharSet = CharSet.Unicode)]
        private static extern int WinVerifyTrust(IntPtr hwnd, [MarshalAs(UnmanagedType.LPStruct)] Guid pgActionID, IntPtr pWVTData);

        /// <summary>
        /// Asks the shell for the stock shield icon. A failing HRESULT is turned into an exception,
        /// and that or any other exception here makes the method return null.
        /// </summary>
        private Icon getShieldIcon(bool isSmall)
        {
            try
            {
                SHSTOCKICONINFO info = new SHSTOCKICONINFO();
                // cbSize must carry the structure size before the shell call reads it.
                info.cbSize = (uint)Marshal.SizeOf(typeof(SHSTOCKICONINFO));

                // SHGSI_ICON | (SHGSI_SMALLICON or SHGSI_LARGEICON)
                var flags = 0x100u | (isSmall ? 0x1u : 0x0u);
                var hResult = SHGetStockIconInfo(SIID_SHIELD, flags, ref info);
                if (hResult != 0) Marshal.ThrowExceptionForHR(hResult);

                return Icon.FromHandle(info.hIcon);
            }
            catch (Exception)
            {
                return null;
            }
        }

        private void SubSubMenuItem_SmartPJControlExport_Click(object sender, EventArgs e)
        {
            // The export dialog is not opened while simple info output is running.
            if (_BRIRORENThread.IsSimpleInfoOutput == true)
            {
                return;
            }

            ExportToSmartProjectorControlApp exportSmartPJControlApp = new ExportToSmartProjectorControlApp(_BRIRORENThread, _BRIRORENMainControl);
            exportSmartPJControlApp.StartPosition = FormStartPosition.Manual;
            // The dialog is centred over the main form by hand, using the form's own position and
            // size.
            exportSmartPJControlApp.Left = this.Left + (this.Width - exportSmartPJControlApp.Width) / 2;
            exportSmartPJControlApp.Top = this.Top + (this.Height - exportSmartPJControlApp.Height) / 2;
            exportSmartPJControlApp.ShowDialog();
            // The dialog is disposed explicitly once the modal dialog has closed.
            exportSmartPJControlApp.Dispose();
        }

        #region 通知処理

        /// <summary>
        /// プロジェクタ全体アップデート完了処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAllProjectorUpdateCompleted(object sender, EventArgs e)
        {
            // After all projectors finish updating, the worker is asked to refresh EWS device
            // information with the all-device update type.
            _BRIRORENThread.UpdateEWSDeviceInformation(EnuDeviceUpdateType.AllDeviceUpdate);
        }

        /// <summary>
        /// スケジュール更新完了処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnScheduleUpdated(object sender, EventArgs e)
        {
            // The refresh runs on a thread-pool task, so the notifier returns without waiting for
            // it.
            Task.Run(() =>
            {
                _NotifiedUpdateScheduleListInvoke();
            });
        }

        /// <summary>
        /// ログ表示処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLogDisplayRequested(object sender, PushNotificationEventArgs e)
        {
            // Notifications whose data is not AddBRIRORENLogData are ignored.
            AddBRIRORENLogData data = e.RecvData as AddBRIRORENLogData;
            if (data != null)
            {
                // IsExecute chooses between a command log line with its success and support flags,
                // and a no-execute schedule log stamped with the time the notification arrived.
                if (data.IsExecute)
                { // コマンド実行・レスポンスログを表示する
                    _AddBRIRORENLogInvoke(data.ProjName, data.CommandName, data.Success, data.IsSupport, data.Message);
                }
                else
                { // 「何もしない」実行ログを表示する
                    _AddNoExecuteScheduleLogInvoke(data.Message, DateTime.Now);
                }
            }
        }
        #endregion
    }
}
