/*
 * Keeps flat-panel displays in step with the program and runs telop and content jobs for them. It
 * polls each flat-panel display's USB media mode or telop status, using a bounded set of worker
 * slots in `_UpdateThreadList`, and copies the answers back into the shared `ProjectorList`. It
 * starts telop delivery, telop clear and content-copy jobs on their own threads, and it sends
 * light ID commands. Each job thread follows the same order: raise its busy flag, `Reset`
 * `_maintenanceProcessLock`, set a status label and call `ProcessStarted`, do the work, then in
 * `finally` lower the flag, call `ProcessEnded` and `Set` the lock. Event handlers from the telop,
 * clear and light ID executors turn each per-projector result into a log entry and a progress
 * step.
 */
using System;
using System.IO;
using System.Collections.Generic;

using System.Text;
using System.Threading;
using System.Windows.Forms;

using BRIROREN.Proc;
using BRIROREN.Proc.OrderCommand;
using BRIROREN.Proc.TelopProcess;
using BRIROREN.Resource;
using BRIROREN.Window;
using TelopDataManager;
using SyvaLin;

namespace BRIROREN
{
    /// <summary>
    /// PCTメインコントロールクラス：メインスレッド
    /// </summary>
    public partial class ClsBRIRORENThread
    {
        #region プロジェクタ情報更新メソッド

        /// <summary>
        /// ディスプレイ情報更新スレッド処理
        /// </summary>
        private void updateInfoFlatPanelControlThreadCore()
        {
            #region 実行スレッド数の取得

            // 実行スレッド数の取得
            int maxThreadCountValue;
            // Reads the worker limit from configuration. A value of 0, a negative value or one
            // above 128 becomes 1, so a setting of "200" gives one worker.
            try
            {
                //	実行可能なスレッド数をセット
                maxThreadCountValue = Int32.Parse(ClsAppConfig.ProjectorControlThreadCount);

                // スレッド数が範囲外であれば、1に切り替え
                if ((maxThreadCountValue <= 0) || (maxThreadCountValue > 128)) maxThreadCountValue = 1;
            }
            catch
            {
                // A missing or non-numeric setting makes `Int32.Parse` throw, and the run falls
                // back to a single worker.
                maxThreadCountValue = 1;
            }

            #endregion

            // ディスプレイ対象とするプロジェクターを取得
            List<ClsProjectorInfo> updTgtPjInfos = new List<ClsProjectorInfo>();
            // Only projectors whose model lookup succeeds and reports the `FlatPanel` category are
            // polled. An unknown model returns null and that projector is skipped.
            foreach (ClsProjectorInfo pjInfo in _BRIRORENDataControl.ProjectorInfo.ProjectorList)
            {
                // The model is looked up by the projector's `ModelName`, so a projector whose name
                // has no entry in `ModelInfo` never reaches the target list.
                ClsBRIRORENModelInfo modelInfo = _BRIRORENDataControl.ModelInfo.GetModelInfo(pjInfo.ModelName);
                if (modelInfo != null && modelInfo.CategoryStatus == EnuCategoryStatus.FlatPanel)
                {
                    updTgtPjInfos.Add(pjInfo);
                }
            }

            // プロジェクタ情報参照スレッド数取得
            int updateScreenThreadCount;
            // The slot count is the smaller of the target count and the limit. For example, 3
            // displays with a limit of 8 give 3 slots, and 10 displays with a limit of 4 give 4
            // slots. No flat panels means zero slots, and both loops below do nothing.
            updateScreenThreadCount = ((updTgtPjInfos.Count < maxThreadCountValue) ? updTgtPjInfos.Count : maxThreadCountValue);
            for (int i = 0; i < updateScreenThreadCount; ++i)
            {
                // New slots are appended, and indexes 0 to count-1 below address the first entries
                // of `_UpdateThreadList`, so the list must be empty when this method starts.
                ClsUpdateThreadInfo updateThreadInfo = new ClsUpdateThreadInfo();
                _UpdateThreadList.Add(updateThreadInfo);
            }

            // スレッド生成
            for (int i = 0; i < updTgtPjInfos.Count; ++i)
            {
                // -1 marks that no free slot has been found yet for display i.
                int screenThreadIndex = -1;
                // Polls until a slot frees up or `Canceled` is raised, sleeping `LOOP_WAIT`
                // between full scans of the slots.
                while (true)
                {
                    // 中止ならスレッドを生成しない
                    if (Canceled)
                    {
                        break;
                    }

                    // 空きスロットを探し、スレッド番号を確定.
                    for (int j = 0; j < updateScreenThreadCount; ++j)
                    {
                        // スレッドを保持していないならば空きとみなす
                        if (_UpdateThreadList[j].UpdateInfoThread == null)
                        {
                            // A slot that has never held a thread is free.
                            screenThreadIndex = j;
                            break;
                        }

                        // スレッドが終了してしまっているならば空きとみなす.
                        if (!_UpdateThreadList[j].UpdateInfoThread.IsAlive)
                        {
                            // A slot whose worker has finished is cleared and reused. This lets,
                            // for example, display 5 run in the slot display 1 used, while at most
                            // `updateScreenThreadCount` workers run at once.
                            _UpdateThreadList[j].UpdateInfoThread = null;
                            screenThreadIndex = j;
                            break;
                        }
                    }
                    // 空きがあればループを抜ける
                    if (screenThreadIndex != -1)
                    {
                        // A slot was found, so the wait ends and the thread for display i is
                        // created.
                        break;
                    }

                    // 空きがないか、処理中ならここで一旦スリープ
                    Thread.Sleep(ClsBRIRORENThread.LOOP_WAIT);
                }

                // 中止が行われたら、以降のスレッドは追加しない
                if (Canceled)
                {
                    // Once cancelled, no further displays are started, but workers already running
                    // are still joined below.
                    break;
                }

                // `ProjInfo` must be set before `Start`, because the worker reads it from the same
                // slot object passed as its parameter.
                _UpdateThreadList[screenThreadIndex].ProjInfo = updTgtPjInfos[i];
                // Each display gets its own thread running the USB-mode worker, with the slot as
                // its argument.
                _UpdateThreadList[screenThreadIndex].UpdateInfoThread = new Thread(new ParameterizedThreadStart(updateFlatPanelInformationThread));
                // Background threads do not keep the process alive if the application exits while
                // polling.
                _UpdateThreadList[screenThreadIndex].UpdateInfoThread.IsBackground = true;
                // The slot object itself is the thread argument, so the worker and this loop share
                // it.
                _UpdateThreadList[screenThreadIndex].UpdateInfoThread.Start(_UpdateThreadList[screenThreadIndex]);
            }

            // 最後まで起動したスレッドの終了を監視
            try
            {
                // Waits for every slot still holding a thread, so the method returns only after
                // all started workers end. Any exception during the joins is swallowed.
                for (int i = 0; i < updateScreenThreadCount; ++i)
                {
                    // すべて走っていたならば、処理の終了を待つ
                    if (_UpdateThreadList[i].UpdateInfoThread != null)
                    {
                        // `Join` blocks until this worker finishes its query, including the retry
                        // wait of about 21 seconds used for standby displays.
                        _UpdateThreadList[i].UpdateInfoThread.Join();
                        // Clearing the reference leaves the slot marked free, as at the start.
                        _UpdateThreadList[i].UpdateInfoThread = null;
                    }
                }
            }
            catch
            {
                // 握りつぶし
            }
        }

        /// <summary>
        /// プロジェクタ情報更新スレッド
        /// </summary>
        /// <param name="objParam">={objThreadInfo:object:更新スレッドの管理情報}</param>
        private void updateFlatPanelInformationThread(object objParam)
        {
            // 実行情報を復元
            ClsUpdateThreadInfo objThreadInfo = (ClsUpdateThreadInfo)objParam;
            // `projInfo` is the entry taken from `ProjectorList` itself, so the assignments below
            // already change that list entry.
            ClsProjectorInfo projInfo = objThreadInfo.ProjInfo;
            string ipaddress = projInfo.Name;

            // 返却用リスト
            List<ClsProjectorInfo> retryProjInfos = new List<ClsProjectorInfo>();

            #region 「一時記憶⇒USBモード調査」「一週目実施後にエラー対象への再調査」

            // プロジェクタモードを確認
            string modeAns = _BRIRORENCommand.GetFlatContentsUSBMediaInfo(projInfo, true);
            // The raw reply is stored whatever its content, so callers can see it even when no
            // mode is recognised.
            projInfo.FP_UsbInfo = modeAns;

            // Markers are tested in order: `MPM` (master), then `MPS` (slave), then `STBY`. The
            // group is the three characters at positions 3 to 5, so a reply such as "MPMabc" gives
            // "abc". A matching reply shorter than six characters makes `Substring` throw.
            if (modeAns.IndexOf("MPM") >= 0)
            {
                // 正常取得できたらマスタ再生中
                projInfo.FP_MasterSetting = true;
                // Master playback: the group code follows the three-letter marker.
                projInfo.FP_MultiGroup = modeAns.Substring(3, 3);
            }
            else if (modeAns.IndexOf("MPS") >= 0)
            {
                // 正常取得できたらスレーブ再生中
                projInfo.FP_MasterSetting = false;
                // Slave playback uses the same group position as master.
                projInfo.FP_MultiGroup = modeAns.Substring(3, 3);
            }
            else if (modeAns.IndexOf("STBY") >= 0)
            {
                // 電源切断中はいったん通過しない
                retryProjInfos.Add(projInfo);
            }
            else
            {
                // STANDBY_CUTする機種は「スタンバイ」モードになります。
                projInfo.FP_MasterSetting = false;
                // Any other reply counts as non-master with no group.
                projInfo.FP_MultiGroup = String.Empty;
            }

            #endregion

            #region 調査対象リストのデータをリストに公開・・・

            // Copies the three values to every list entry with the same `IPAddressStr`, which
            // includes `projInfo` itself and any duplicate entries for that address.
            foreach (ClsProjectorInfo pjInfo in _BRIRORENDataControl.ProjectorInfo.ProjectorList)
            {
                if (projInfo.IPAddressStr == pjInfo.IPAddressStr)
                {
                    // Same-address entries receive the master setting found for this display.
                    pjInfo.FP_MasterSetting = projInfo.FP_MasterSetting;
                    // The group code (empty for unrecognised replies) is copied along with the
                    // master setting.
                    pjInfo.FP_MultiGroup = projInfo.FP_MultiGroup;
                    // The raw reply is copied too, so every same-address entry shows the same USB
                    // answer.
                    pjInfo.FP_UsbInfo = projInfo.FP_UsbInfo;
                }
            }

            #endregion


            #region 「二週目以降のUSB調査対象（電源切断中）」

            // The retry list holds at most this one display, added only by the `STBY` branch.
            if (retryProjInfos.Count > 0)
            {
                // USBをリセット
                foreach (ClsProjectorInfo projInfo2 in retryProjInfos)
                {
                    // Raises `_isFlatSTBInfo` before sending the USB reset to the standby display.
                    this._isFlatSTBInfo = true;
                    // Sends the USB media reset to the display that answered `STBY`, before the
                    // timed wait.
                    _BRIRORENCommand.SetFlatContentsUSBMediaReset(projInfo2, true);
                }

                // 起動時間対応済
                int count = 20;
                // The loop sleeps once for each count value from 20 down to 0: 21 one-second
                // sleeps, about 21 seconds. The status label is refreshed each second.
                while (count >= 0)
                {
                    // Each pass waits one second before refreshing the label.
                    Thread.Sleep(1000);

                    // ステータスバーの更新
                    this.SetStatusLabel("FrmBRIRORENMain.StatusLabel_UpdateProjInfo");

                    // Decrementing from 0 to -1 ends the wait after the 21st sleep.
                    if (--count < 0)
                    {
                        // Leaves the wait loop once the count passes below zero.
                        break;
                    }
                }

                // USB情報の再調査
                foreach (ClsProjectorInfo projInfo2 in retryProjInfos)
                {
                    // Queries the mode again after the reset wait and overwrites the stored reply.
                    modeAns = _BRIRORENCommand.GetFlatContentsUSBMediaInfo(projInfo2, true);
                    projInfo2.FP_UsbInfo = modeAns;

                    // NPTならもう一度取得
                    if (modeAns.IndexOf("NPT") >= 0)
                    {
                        // The short pause comes before the single extra query.
                        Thread.Sleep(500);
                        // 失敗時の修復行動
                        modeAns = _BRIRORENCommand.GetFlatContentsUSBMediaInfo(projInfo2, true);
                        projInfo2.FP_UsbInfo = modeAns;
                    }
                    // マスター設定
                    if (modeAns.IndexOf("MPM") >= 0)
                    {
                        // Master on retry: same group extraction as the first pass.
                        projInfo2.FP_MasterSetting = true;
                        projInfo2.FP_MultiGroup = modeAns.Substring(3, 3);
                    }
                    // スレーブ設定
                    else if (modeAns.IndexOf("MPS") >= 0)
                    {
                        // Slave on retry: the group is taken from positions 3 to 5.
                        projInfo2.FP_MasterSetting = false;
                        projInfo2.FP_MultiGroup = modeAns.Substring(3, 3);
                    }
                    else
                    {
                        // STANDBY_CUTする機種は「スタンバイ」モードになります。
                        projInfo2.FP_MasterSetting = false;
                        // An unrecognised retry reply clears the group.
                        projInfo2.FP_MultiGroup = String.Empty;
                    }

                    #region データのリストへの反映

                    // Publishes the retry result to every entry with the same address, as the
                    // first pass does.
                    foreach (ClsProjectorInfo pjInfo in _BRIRORENDataControl.ProjectorInfo.ProjectorList)
                    {
                        if (projInfo2.IPAddressStr == pjInfo.IPAddressStr)
                        {
                            pjInfo.FP_MasterSetting = projInfo2.FP_MasterSetting;
                            pjInfo.FP_MultiGroup = projInfo2.FP_MultiGroup;
                            pjInfo.FP_UsbInfo = projInfo2.FP_UsbInfo;
                        }
                    }

                    #endregion
                }
            }

            #endregion
            // Advances the shared progress bar once per display, after both passes.
            this.UpdateProgress();
        }

        #endregion

        #region プロジェクタ情報管理メソッド

        /// <summary>
        /// テロップ配信のスレッドを開始
        /// </summary>
        public bool BeginFPSendTelopList(FPTelopDeviceList deviceList)
        {
            // A null list starts nothing and reports failure.
            if (deviceList == null)
            {
                return false;
            }
            // The return value only says whether the thread started. The delivery outcome is shown
            // later through the status label.
            bool result = true;
            try
            {
                // This thread is a foreground thread, unlike the polling workers, and the
                // reference is kept in `_telopSendThread` until the run ends.
                _telopSendThread = new Thread(new ParameterizedThreadStart(FPSendTelopDeviceListThreadMethod));
                _telopSendThread.Start(deviceList);
            }
            catch (Exception)
            {
                // Failure to create or start the thread is turned into a false return instead of
                // an exception.
                result = false;
            }
            return result;
        }

        /// <summary>
        /// テロップ配信のスレッド
        /// </summary>
        private void FPSendTelopDeviceListThreadMethod(object obj)
        {
            // Stays false if `executeSendTelopDeviceList` throws, so `finally` then shows the
            // failure label.
            bool result = false;
            // 引数の設定
            FPTelopDeviceList deviceList = (FPTelopDeviceList)obj;
            // If there is no data control, a new `TelopList` is used instead of loaded telop data.
            TelopList teloptList = new TelopList();
            if (_BRIRORENDataControl != null)
            {
                // Loads the telop contents to deliver from the data control.
                teloptList = _BRIRORENDataControl.FPTelopInfo.GetContentsListInfo();
            }

            try
            {
                // `_isTelopProcess`, the delivering marker 1 and the lock `Reset` are set before
                // any work. Anything waiting on `_maintenanceProcessLock` stays blocked until
                // `finally` calls `Set`.
                this._isTelopProcess = true;
                // Marker 1 is paired with marker 2 in `finally`, so it is cleared whatever the
                // outcome.
                ClsBRIRORENMisc.SetTelopDelivering(1);
                // Blocks maintenance waiters until `finally` calls `Set`.
                this._maintenanceProcessLock.Reset();

                // ステータスバーの更新
                this.SetStatusLabel("StatusLabel_DuringSendTelop");
                // 開始イベントを通知
                this.ProcessStarted(this, EventArgs.Empty);

                // デバイス一覧配信の実行
                result = this.executeSendTelopDeviceList(deviceList, teloptList, TelopDataManager.TelopOperationType.Delivery);
            }
            finally
            {
                // Success needs both a true result and `_telopErrExist` unset. A true result with
                // that flag set still shows the failure label.
                if (result)
                {
                    // A true result with no recorded per-device error shows the ready label.
                    if (!this._telopErrExist)
                    {
                        // ステータスバーの更新
                        this.SetStatusLabel("FrmBRIRORENMain.StatusLabel_Ready");
                    }
                    else
                    {
                        // The call succeeded overall, but at least one device error was recorded.
                        this.SetStatusLabel("StatusLabel_FailedSendTelop");
                    }
                }
                else
                {
                    // A false or missing result, for example from empty lists, shows the same
                    // failure label.
                    this.SetStatusLabel("StatusLabel_FailedSendTelop");
                }
                // フラグを下ろす
                this._isTelopProcess = false;
                // Clears the delivering marker set to 1 at the start.
                ClsBRIRORENMisc.SetTelopDelivering(2);
                // Drops the thread reference so a later run starts from a clean field.
                _telopSendThread = null;

                // 終了イベントを通知
                this.ProcessEnded(this, EventArgs.Empty);
                // `Set` comes last, after `ProcessEnded`, so waiters resume only once the end has
                // been announced.
                this._maintenanceProcessLock.Set();
            }
        }

        /// <summary>
        /// デバイスリストを送信する
        /// </summary>
        /// <param name="devicelist">デバイスリスト</param>
        /// <returns></returns>
        private bool executeSendTelopDeviceList(FPTelopDeviceList devicelist, TelopList teloplist, TelopDataManager.TelopOperationType opeType)
        {
            // 戻り値結果の宣言
            bool result = false;
            // Empty or null device or telop lists return false without querying any device.
            if (devicelist == null || devicelist.Count == 0)
            {
                return result;
            }
            // No telop content means nothing to send, so the method returns false.
            if (teloplist == null || teloplist.Count == 0)
            {
                return result;
            }

            // 配信可能な機器のリスト
            FPTelopDeviceList existslist = new FPTelopDeviceList();
            // 配信対象外の機器のリスト
            FPTelopDeviceList resultlist = new FPTelopDeviceList();
            // Initialised here but not returned by this method.
            string resultMessage = String.Empty;

            // スタンバイ状態フラグをクリア
            this._isFlatStandbyMode = false;

            // Sorts each device with a `PJInfo` by power. A failed power query excludes it,
            // `POWER_ON` includes it, and any other state excludes it and raises
            // `_isFlatStandbyMode`. Devices without `PJInfo` are skipped entirely.
            foreach (FPTelopDeviceInfo deviceInfo in devicelist)
            {
                // A device entry without projector info is ignored.
                if (deviceInfo.PJInfo != null)
                {
                    // Queries power first, because sending to a display that is not on is avoided.
                    bool bPowerStatus = _BRIRORENCommand.GetPowerInfo(deviceInfo.PJInfo);
                    // A false return means the power query itself failed, so the device cannot be
                    // judged.
                    if (bPowerStatus == false)
                    {
                        // なにもできないので次の行へ。。。
                        resultlist.Add(deviceInfo);
                    }
                    else
                    {
                        // Only `POWER_ON` counts as deliverable. Any other reported state is
                        // treated as standby.
                        if (deviceInfo.PJInfo.PowerInfo == EnmPowerInfos.POWER_ON)
                        {
                            // 電源ONの機器は配信対象
                            existslist.Add(deviceInfo);
                        }
                        else
                        {
                            // スタンバイ中は送信してはいけないため。。。
                            this._isFlatStandbyMode = true;

                            // 待機中
                            resultlist.Add(deviceInfo);
                        }
                    }
                }
            }

            // Only the powered-on devices are handed to the manager, and its result becomes the
            // return value. For example, with 3 devices of which one is off, 2 are sent and the
            // standby flag is raised.
            result = _telopProcessManager.SendFPDeviceList(existslist, teloplist, opeType);
            return result;
        }

        /// <summary>
        /// テロップ送信プロセス開始前の処理
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベント引数</param>
        void _telopProcessManager_SendTelopBeforeChecked(object sender, TelopProcessBase.BeforeCheckedEventArgs e)
        {
            // Logs the pre-check result under the `INST_STILL` command with no appended text.
            this.telopProcessBeforeCheckedDisplayLog(e.PjInfo.Name, EnuPJLinkCommand.INST_STILL, string.Empty, e.ExecuteResult);
        }

        /// <summary>
        /// スチル配信開始前の表示メッセージ
        /// </summary>
        /// <param name="projectorname">プロジェクタ名</param>
        /// <param name="command">コマンド</param>
        /// <param name="appendstr">アペンド文字列</param>
        /// <param name="processresult">処理結果</param>
        private void telopProcessBeforeCheckedDisplayLog(string projectorname, SyvaLin.EnuPJLinkCommand command, string appendstr, BRIROREN.Proc.TelopProcess.TelopProcessResults processresult)
        {
            // Defaults are overwritten in every branch that logs.
            bool tempResult = true;
            bool tempIsDispMsg = true;

            // Capacity and free-space errors become plain message-log text, unknown or unsupported
            // displays are logged as failed with no pop-up, `Completed` logs nothing, and every
            // other result is logged as failed with a pop-up.
            switch (processresult)
            {
                // A full content area is reported as readable text rather than a command log line.
                case BRIROREN.Proc.TelopProcess.TelopProcessResults.Error_CapacityOver:
                    // ユーザーへ分かりやすくするためにメッセージとして表示
                    this.AddMessageLog(projectorname, ClsZendaRa.GetString("Msg.ClsBRIRORENThread.DownloadCapacityFull"));   // コンテンツエリアがいっぱいです。不要な動画・静止画を削除してください。
                    return;
                // No free space is also reported as readable text.
                case BRIROREN.Proc.TelopProcess.TelopProcessResults.Error_NoFreeSpace:
                    // ユーザーへ分かりやすくするためにメッセージとして表示
                    this.AddMessageLog(projectorname, ClsZendaRa.GetString("Msg.ClsBRIRORENThread.NotEmptyDriveRemain"));  // 空きスペースがありません。何かコンテンツ（映像データ）を削除してください。
                    return;
                // Unknown-projector and unsupported-telop results share this branch.
                case BRIROREN.Proc.TelopProcess.TelopProcessResults.Error_UnknownProjector:
                case BRIROREN.Proc.TelopProcess.TelopProcessResults.Error_TelopNotSupport:
                    // Logged as a failure, with `tempIsDispMsg` false so no message is shown to
                    // the user.
                    tempResult = false;
                    tempIsDispMsg = false;
                    this.AddPJLinkLog(projectorname, ClsBRIRORENMisc.GetPJLinkCommandStr(command, appendstr), tempResult, tempIsDispMsg, string.Empty);
                    return;
                // A passed pre-check adds nothing to the log. The success line is written after
                // sending.
                case BRIROREN.Proc.TelopProcess.TelopProcessResults.Completed:
                    return;
                // Invalid content joins the default branch and is shown to the user as a failure.
                case TelopProcessResults.Error_ContentInvalid:
                default:
                    tempResult = false;
                    tempIsDispMsg = true;
                    this.AddPJLinkLog(projectorname, ClsBRIRORENMisc.GetPJLinkCommandStr(command, appendstr), tempResult, tempIsDispMsg, string.Empty);
                    return;
            }
        }
        /// <summary>
        /// テロップ送信プロセス完了以後の処理
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベント引数</param>
        void _telopProcessManager_SendTelopDone(object sender, BRIROREN.Proc.TelopProcess.SendTelopProcess.SendTelopEventArgs e)
        {
            // Logs the send result under `INST_STILL`, passing the manager's error text through.
            this.telopProcessResultDisplayLog(e.PjInfo.Name, EnuPJLinkCommand.INST_STILL, string.Empty, e.ExecuteResult, e.ErrorProcMsg);
        }

        /// <summary>
        /// スチル配信処理結果状態ごとの表示処理
        /// </summary>
        /// <param name="projectorname">プロジェクタ名</param>
        /// <param name="command">コマンド</param>
        /// <param name="appendstr">アペンド文字列</param>
        /// <param name="processresult">処理結果</param>
        /// <param name="msg">メッセージ</param>
        private void telopProcessResultDisplayLog(string projectorname, SyvaLin.EnuPJLinkCommand command, string appendstr, BRIROREN.Proc.TelopProcess.TelopProcessResults processresult, string msg)
        {
            // Defaults are overwritten in every branch that logs.
            bool tempResult = true;
            bool tempIsDispMsg = true;

            // Unlike the pre-check, `Completed` writes a success line, and every failure branch
            // passes the error text `msg` to the log.
            switch (processresult)
            {
                // Success is logged and shown.
                case BRIROREN.Proc.TelopProcess.TelopProcessResults.Completed:
                    tempResult = true;
                    tempIsDispMsg = true;
                    this.AddPJLinkLog(projectorname, ClsBRIRORENMisc.GetPJLinkCommandStr(command, appendstr), tempResult, tempIsDispMsg, String.Empty);
                    return;
                // Same readable capacity message as the pre-check.
                case BRIROREN.Proc.TelopProcess.TelopProcessResults.Error_CapacityOver:
                    // ユーザーへ分かりやすくするためにメッセージとして表示
                    this.AddMessageLog(projectorname, ClsZendaRa.GetString("Msg.ClsBRIRORENThread.DownloadCapacityFull"));   // コンテンツエリアがいっぱいです。不要な動画・静止画を削除してください。
                    return;
                case BRIROREN.Proc.TelopProcess.TelopProcessResults.Error_NoFreeSpace:
                    // ユーザーへ分かりやすくするためにメッセージとして表示
                    this.AddMessageLog(projectorname, ClsZendaRa.GetString("Msg.ClsBRIRORENThread.NotEmptyDriveRemain"));  // 空きスペースがありません。何かコンテンツ（映像データ）を削除してください。
                    return;
                // `Aborted`, every listed error and any value not named fall through to one
                // failure log line with the error text.
                case BRIROREN.Proc.TelopProcess.TelopProcessResults.Aborted:
                case BRIROREN.Proc.TelopProcess.TelopProcessResults.Error_UnknownProjector:
                case BRIROREN.Proc.TelopProcess.TelopProcessResults.Error_TelopNotSupport:
                case BRIROREN.Proc.TelopProcess.TelopProcessResults.Error_ModelDifferent:
                case BRIROREN.Proc.TelopProcess.TelopProcessResults.Error_ContentNotFound:
                case BRIROREN.Proc.TelopProcess.TelopProcessResults.Error_ContentInvalid:
                case BRIROREN.Proc.TelopProcess.TelopProcessResults.Error_Invalid:
                case BRIROREN.Proc.TelopProcess.TelopProcessResults.Undifined:
                default:
                    tempResult = false;
                    tempIsDispMsg = true;
                    this.AddPJLinkLog(projectorname, ClsBRIRORENMisc.GetPJLinkCommandStr(command, appendstr), tempResult, tempIsDispMsg, msg);
                    return;
            }
        }

        /// <summary>
        /// テロップ配信の処理進捗状況更新を行う処理
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベント引数</param>
        void _telopProcessManager_SendTelopProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Forwards the manager's progress under this object as sender.
            this.ProgressChanged(this, e);
        }

        #endregion

        #region プロジェクタ情報最新化のスレッドを開始処理

        /// <summary>
        /// ディスプレイのテロップ情報更新スレッドを開始
        /// </summary>
        public void UpdateTelopInformationFP()
        {
            // With no projectors registered, no refresh thread is started.
            if (_BRIRORENDataControl.ProjectorInfo.ProjectorList.Count == 0)
            {
                return;
            }

            // Each busy flag below means another job is running. The refresh is silently skipped
            // rather than queued, so the caller must ask again later.
            if (this._isScheduleExecute)
            {
                // スケジュール実行中
                return;
            }
            if (this._isBrightnessControl)
            {
                // 輝度制御をアプリ内実行中
                return;
            }
            // Telop clear also raises `_isImageDist`, so a refresh is skipped while a clear is
            // running.
            if (this._isImageDist)
            {
                // 画像配信中
                return;
            }
            if (this._isElectricPowerMonitor)
            {
                // 消費電力管理情報取得中
                return;
            }
            if (this._isSignageProcess)
            {
                //デジタルサイネージコンテンツ設定中
                return;
            }
            // Raised by the content-copy thread, so a refresh is skipped during a copy.
            if (this._isFlatContentProcess)
            {
                //フラットパネルディスプレイコンテンツ設定中
                return;
            }

            // Starts a refresh only when none is already marked as running. The flag itself is
            // raised inside the new thread.
            if (!this._isFlatPanelInfoUpdate)
            {
                // A background thread runs the telop-status refresh.
                this._UpdateInfoFlatPanelControlThread = new Thread(UpdateTelopInfoFlatPanelControlThread);
                this._UpdateInfoFlatPanelControlThread.IsBackground = true;
                this._UpdateInfoFlatPanelControlThread.Start();
            }
        }


        /// <summary>
        /// ディスプレイ情報更新スレッド
        /// </summary>
        private void UpdateTelopInfoFlatPanelControlThread()
        {
            // The refresh first resets the lock, raises `_isFlatPanelInfoUpdate`, sets the label
            // and start event, and empties `_UpdateThreadList`. That empty list is what the core's
            // slot indexes rely on. It then sets the progress range to the total projector count
            // and clears `_isFlatSTBInfo`.
            try
            {
                // Blocks maintenance waiters until `finally` releases them.
                this._maintenanceProcessLock.Reset();
                // プロジェクタ情報取得中フラグをON
                this._isFlatPanelInfoUpdate = true;

                // ステータスバーの更新
                this.SetStatusLabel("FrmBRIRORENMain.StatusLabel_UpdateProjInfo");
                // 開始イベントを通知
                this.ProcessStarted(this, EventArgs.Empty);

                // プロジェクタ情報更新スレッド管理情報リストクリア
                this._UpdateThreadList.Clear();

                // 詳細情報参照対象となるプロジェクタ数（ラベル用）
                this.SetStatusProgressEnable(true, _BRIRORENDataControl.ProjectorInfo.ProjectorList.Count);

                // プロジェクタ情報の更新を行う
                this._isFlatSTBInfo = false;

                // 情報取得処理実行
                this.updateTelopInfoFlatPanelControlThreadCore();
            }
            finally
            {
                // プロジェクタ機種情報IsDirtyチェック
                if (_BRIRORENDataControl.ModelInfo.IsDirty)
                {
                    // Model data changed during the run is saved to XML before anything else in
                    // `finally`.
                    _BRIRORENDataControl.ModelInfo.SaveXml();
                }

                // プロジェクタ情報取得中フラグをOFF
                this._isFlatPanelInfoUpdate = false;

                // ステータスバーの更新
                if (this._IsDispError)
                {
                    // 接続不可であり、ダイアログが1つでも表示されていたら
                    this.SetStatusLabel("Msg.ClsBRIRORENMainControl.NotConnectionProjectorExist");
                }
                else
                {
                    // Ready label when no connection-error dialog was flagged.
                    this.SetStatusLabel("FrmBRIRORENMain.StatusLabel_Ready");
                }
                // Hides the progress bar whatever the outcome.
                this.SetStatusProgressEnable(false, 0);

                // 終了イベントを通知
                this.ProcessEnded(this, EventArgs.Empty);

                // Releases waiters after `ProcessEnded`, in the same order as the other job
                // threads.
                this._maintenanceProcessLock.Set();

                // The completion event fires after the lock is released.
                this.UpdateFlatPanelTelopInfomationCompleted(this, EventArgs.Empty);

                // Reloads projector information last, after every flag, label and event has been
                // handled.
                this.ReloadProjectorInfomation();
            }
        }

        /// <summary>
        /// プロジェクタ情報更新スレッド処理
        /// </summary>
        private void updateTelopInfoFlatPanelControlThreadCore()
        {
            // 実行スレッド数をアプリケーションの設定ファイルから取得して決める
            // スレッド数を0以下か128より大きく設定した場合は、1に置き換える
            int maxThreadCountValue;
            // Same limit rule as the USB-mode refresh: parsed values outside 1 to 128, or
            // unparsable ones, become 1.
            try
            {
                // 実行可能なスレッド数をセット
                maxThreadCountValue = Int32.Parse(ClsAppConfig.ProjectorControlThreadCount);

                // スレッド数が範囲外であれば、1に切り替え
                if ((maxThreadCountValue <= 0) || (maxThreadCountValue > 128)) maxThreadCountValue = 1;
            }
            catch
            {
                // Any parse failure falls back to one worker.
                maxThreadCountValue = 1;
            }

            // プロジェクタ情報参照対象とするプロジェクタリスト作成
            List<ClsProjectorInfo> updTgtPjInfos = new List<ClsProjectorInfo>();
            // Targets are limited to projectors whose model resolves to the `FlatPanel` category.
            foreach (ClsProjectorInfo pjInfo in _BRIRORENDataControl.ProjectorInfo.ProjectorList)
            {
                ClsBRIRORENModelInfo modelInfo = _BRIRORENDataControl.ModelInfo.GetModelInfo(pjInfo.ModelName);
                // A null model lookup leaves the projector out.
                if (modelInfo != null && modelInfo.CategoryStatus == EnuCategoryStatus.FlatPanel)
                {
                    updTgtPjInfos.Add(pjInfo);
                }
            }

            // プロジェクタ情報参照スレッド数取得
            int updateScreenThreadCount;
            // Slots are the smaller of display count and limit, for example 6 displays with limit
            // 4 give 4 slots.
            updateScreenThreadCount = ((updTgtPjInfos.Count < maxThreadCountValue) ? updTgtPjInfos.Count : maxThreadCountValue);
            for (int i = 0; i < updateScreenThreadCount; ++i)
            {
                // One slot object per concurrent worker. The list was emptied by the caller, so
                // indexes start at 0.
                ClsUpdateThreadInfo updateThreadInfo = new ClsUpdateThreadInfo();
                _UpdateThreadList.Add(updateThreadInfo);
            }

            // スレッド生成
            for (int i = 0; i < updTgtPjInfos.Count; ++i)
            {
                // 起動可能なスレッドインデックスを取得
                int screenThreadIndex = -1;
                // Waits for a free slot, checking `Canceled` before each scan.
                while (true)
                {
                    // 中止ならスレッドを生成しない
                    if (Canceled)
                    {
                        // Leaves the wait. The check after the loop then stops all further starts.
                        break;
                    }

                    // 空きスロットを探す
                    for (int j = 0; j < updateScreenThreadCount; ++j)
                    {
                        // A slot without a thread has never been used in this run.
                        if (_UpdateThreadList[j].UpdateInfoThread == null)
                        {
                            // そのスレッド用の領域を使用していないので
                            // 利用可能なスレッド番号とみなす
                            screenThreadIndex = j;
                            // The first free slot is taken, so lower slots are reused first.
                            break;
                        }

                        // １スレッドの実行終了の形跡があるならば
                        if (!_UpdateThreadList[j].UpdateInfoThread.IsAlive)
                        {
                            // 不要になったスレッド領域を破棄
                            _UpdateThreadList[j].UpdateInfoThread = null;

                            // 利用可能なスレッド番号とみなす
                            screenThreadIndex = j;
                            // The finished worker's slot is cleared and reused for the next
                            // display.
                            break;
                        }
                    }

                    // スレッド番号が確定していれば、ループを抜けて、スレッドを起動とする。
                    // この時点で空きのスレッド番号が確定しないならば、空くまで待つ。
                    if (screenThreadIndex != -1)
                    {
                        // A slot was found, so the thread for display i can start.
                        break;
                    }

                    // 空きがないか、処理中ならここで一旦スリープ
                    Thread.Sleep(ClsBRIRORENThread.LOOP_WAIT);
                }

                // 中止が行われたら、以降のスレッドは追加しない
                if (Canceled)
                {
                    // No further displays start after cancellation. Running ones are still joined.
                    break;
                }

                // Set before `Start`, since the worker reads `ProjInfo` from this slot.
                _UpdateThreadList[screenThreadIndex].ProjInfo = updTgtPjInfos[i];
                // Each display gets the telop-status worker rather than the USB-mode worker.
                _UpdateThreadList[screenThreadIndex].UpdateInfoThread = new Thread(new ParameterizedThreadStart(updateFlatPanelTelopInformationThread));
                // A background thread does not hold the process open.
                _UpdateThreadList[screenThreadIndex].UpdateInfoThread.IsBackground = true;
                // The slot is passed as the thread argument.
                _UpdateThreadList[screenThreadIndex].UpdateInfoThread.Start(_UpdateThreadList[screenThreadIndex]);
            }

            // 最後まで起動したスレッドの終了を監視
            try
            {
                // Joins every slot still holding a thread, so `finally` in the caller runs only
                // after all workers end. Join exceptions are swallowed.
                for (int i = 0; i < updateScreenThreadCount; ++i)
                {
                    // すべて走っていたならば、処理の終了を待つ
                    if (_UpdateThreadList[i].UpdateInfoThread != null)
                    {
                        // Blocks until this display's status query returns.
                        _UpdateThreadList[i].UpdateInfoThread.Join();
                        // Marks the slot free again after its worker ends.
                        _UpdateThreadList[i].UpdateInfoThread = null;
                    }
                }
            }
            catch
            {
                // 握りつぶし
            }
        }


        /// <summary>
        /// プロジェクタ情報更新スレッド
        /// </summary>
        /// <param name="objParam">={objThreadInfo:object:更新スレッドの管理情報}</param>
        private void updateFlatPanelTelopInformationThread(object objParam)
        {
            // 実行情報を復元
            ClsUpdateThreadInfo objThreadInfo = (ClsUpdateThreadInfo)objParam;
            // This is the `ProjectorList` entry itself, taken from the slot.
            ClsProjectorInfo ProjInfo = objThreadInfo.ProjInfo;
            string ipaddress = ProjInfo.Name;

            #region テロップ配信状態
            // A non-zero answer replaces the telop status with "---". On zero the status stays as
            // it is after the call.
            int ans = _BRIRORENCommand.GetNTControlTelopStatus(ProjInfo, true);
            // Only a non-zero result changes the displayed status here.
            if (ans != 0)
            {
                // "---" marks a display whose telop status could not be read.
                ProjInfo.TelopStatus = "---";
            }


            #region データのリストへの反映

            // Copies the status to the first entry with the same address and stops there. The
            // USB-mode worker, by contrast, updates every matching entry.
            foreach (ClsProjectorInfo pjInfo in _BRIRORENDataControl.ProjectorInfo.ProjectorList)
            {
                // Matching is by `IPAddressStr`, not by object.
                if (ProjInfo.IPAddressStr == pjInfo.IPAddressStr)
                {
                    pjInfo.TelopStatus = ProjInfo.TelopStatus;
                    // Stops at the first match.
                    break;
                }
            }
            #endregion


            #endregion

            // One progress step per display processed.
            this.UpdateProgress();
        }
        #endregion

        #region テロップクリア
        /// <summary>
        /// テロップクリアの開始
        /// </summary>
        public bool BeginTelopClear(ClsProjectorInfo[] projInfos)
        {
            // A null or empty selection counts as success with nothing to do, and no thread
            // starts.
            if (projInfos == null || projInfos.Length == 0)
            {
                return true;
            }
            // Becomes true only once `Start` returns without throwing.
            bool result = false;
            try
            {
                // The clear thread is a foreground thread kept in `_telopClearThread`.
                _telopClearThread = new Thread(new ParameterizedThreadStart(telopClearThreadMethod));
                // The projector array is the thread argument.
                _telopClearThread.Start(projInfos);
                // Reached only when `Start` succeeded.
                result = true;
            }
            catch (Exception)
            {
            }
            // A failure to start leaves the result false, with the exception swallowed.
            return result;
        }

        /// <summary>
        /// テロップクリア
        /// </summary>
        public void telopClearThreadMethod(object obj)
        {
            // Stays false if `executeTelopClear` throws, so the failure label is shown.
            bool result = false;
            // Recovers the array passed by `BeginTelopClear`.
            ClsProjectorInfo[] projInfos = (ClsProjectorInfo[])obj;

            // Raises `_isImageDist` for the whole clear, which also makes
            // `UpdateTelopInformationFP` skip.
            try
            {
                // Shares the image-distribution busy flag rather than having a flag of its own.
                this._isImageDist = true;
                // Blocks maintenance waiters until `finally` calls `Set`.
                this._maintenanceProcessLock.Reset();
                // ステータスバーの更新
                this.SetStatusLabel("StatusLabel_DuringTelopClear");
                // 開始イベントを通知
                this.ProcessStarted(this, EventArgs.Empty);

                // The result decides which label `finally` shows.
                result = this.executeTelopClear(projInfos);
            }
            finally
            {
                // Ready label only when the executor reported success.
                if (result)
                {
                    // ステータスバーの更新
                    this.SetStatusLabel("FrmBRIRORENMain.StatusLabel_Ready");
                }
                else
                {
                    // False or exception shows the clear-failed label.
                    this.SetStatusLabel("StatusLabel_FailedTelopClear");
                }
                // フラグを下ろす
                this._isImageDist = false;

                // 終了イベントを通知
                this.ProcessEnded(this, EventArgs.Empty);

                // Releases waiters after `ProcessEnded`, as in the other job threads.
                this._maintenanceProcessLock.Set();
            }
        }

        /// <summary>
        /// テロップクリア
        /// </summary>
        private bool executeTelopClear(ClsProjectorInfo[] projInfos)
        {
            // Repeats the empty check for direct callers: nothing to clear counts as success.
            if (projInfos == null || projInfos.Length == 0)
            {
                return true;
            }
            // Remains false if the executor throws.
            bool result = false;

            // The progress bar is hidden in `finally` even if the executor throws.
            try
            {
                // The range is one more than the projector count, and the next line takes that
                // extra step at once. For example, 3 projectors give a range of 4, with 1 step
                // used before any clear.
                this.SetStatusProgressEnable(true, projInfos.Length + 1);
                // The first step is taken before any clear starts.
                this.UpdateProgress();
                // Runs the clear through `_telopClearExecutor`. Each per-projector step is logged
                // through `telopClearExecutor_DoneOnce`.
                result = _telopClearExecutor.Execute(projInfos);
            }
            finally
            {
                // Always disables the progress bar, success or not.
                this.SetStatusProgressEnable(false, 0);
            }
            // Returns the executor's result unchanged.
            return result;
        }

        /// <summary>
        /// テロップクリア１つ分終了イベント
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベント引数</param>
        private void telopClearExecutor_DoneOnce(object sender, BRIROREN.Proc.TelopClearExecuteProcess.DoneOnceEventArgs e)
        {
            // These defaults remain for any result value not named in the switch, which is then
            // logged as a shown success.
            bool tempResult = true;
            bool tempIsDispMsg = true;

            // `Complete` is logged as success, `Error` as a shown failure, and `NotSupporting` as
            // a failure with no message shown.
            switch (e.Result)
            {
                // Success, shown to the user.
                case TelopClearExecuteProcess.DoneOnceEventArgs.Results.Complete:
                    tempResult = true;
                    tempIsDispMsg = true;
                    break;
                // Failure, shown to the user.
                case TelopClearExecuteProcess.DoneOnceEventArgs.Results.Error:
                    tempResult = false;
                    tempIsDispMsg = true;
                    break;
                // Unsupported display: failed, with no message shown.
                case TelopClearExecuteProcess.DoneOnceEventArgs.Results.NotSupporting:
                    tempResult = false;
                    tempIsDispMsg = false;
                    break;

            }
            // Logs under the telop-clear command key with no appended text.
            this.AddPJLinkLog(e.ProjInfo.Name, ClsBRIRORENMisc.GetPJLinkCommandStr(BRIRORENIniFileController.CMDKEY_TELOP_CLEAR, string.Empty), tempResult, tempIsDispMsg, String.Empty);
            // Each finished projector advances the bar by one step.
            this.UpdateProgress();
        }
        #endregion

        /// <summary>
        /// ライトID取得・表示・点滅・消去コマンド発行
        /// </summary>
        /// <param name="obj"></param>
        public void SendLightIDCommand(object obj)
        {
            // Takes `object` so it can serve as a thread entry point. A wrong type gives null and
            // the call returns.
            OrderCommandExecuteData data = obj as OrderCommandExecuteData;
            // A null or wrong-type argument ends the call without sending.
            if (data == null)
            {
                return;
            }
            // No target projectors means no command is sent.
            if (data.ProjInfos == null || data.ProjInfos.Length == 0)
            {
                return;
            }
            // Runs synchronously on the calling thread. Per-projector results arrive through the
            // `StartOnce` and `DoneOnce` handlers.
            _lightIDCommandExecuter.Execute(data);
        }

        /// <summary>
        /// ライトIDコマンド送信：1プロジェクタ開始
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベント引数</param>
        private void _lightIDCommandExecuter_StartOnce(object sender, OrderCommandSender.OnceEventArgs e)
        {
            // Passes the start notice on unchanged to the shared order-command handler.
            this.SendOrderCommandStartOnce(sender, e);
        }

        /// <summary>
        /// ライトIDコマンド送信：1プロジェクタ終了
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベント引数</param>
        private void _lightIDCommandExecuter_DoneOnce(object sender, OrderCommandSender.OnceEventArgs e)
        {
            // Writes the light ID log line before the shared done handling runs.
            this.doneOnceLightID(sender, e);
            // Shared done handling for order commands, after the light ID log line.
            this.SendOrderCommandDoneOnce(sender, e);
        }

        /// <summary>
        /// Builds one log line per light ID result. Only `Lighting` counts as success, and the
        /// message is always shown.
        /// </summary>
        private void doneOnceLightID(object sender, OrderCommandSender.OnceEventArgs e)
        {
            // `_doneOnceLock` lets only one caller at a time build and write a light ID log line.
            lock (_doneOnceLock)
            {
                // Overwritten by the switch for every result.
                bool result = true;
                // Never changed, so every light ID result is shown.
                bool isDispMsg = true;
                switch (e.Result)
                {
                    // A lighting display is the only success case.
                    case OrderCommandSender.OnceEventArgs.Results.Lighting:
                        result = true;
                        break;
                    // Not found, unsupported, error and any other value all count as failure.
                    case OrderCommandSender.OnceEventArgs.Results.ProjectorNotFound:
                    case OrderCommandSender.OnceEventArgs.Results.NotSupported:
                    case OrderCommandSender.OnceEventArgs.Results.Error:
                    default:
                        result = false;
                        break;
                }
                // The command entered for this setting is appended to the lamp ID command text in
                // the log.
                string cmd = e.OneSetting.InputCommand;

                // Logs under the lamp ID command key together with the entered command.
                this.AddPJLinkLog(e.ProjInfo.Name, ClsBRIRORENMisc.GetPJLinkCommandStr(BRIRORENIniFileController.CMDKEY_LAMP_ID, cmd), result, isDispMsg, string.Empty);
            }
        }

        /// <summary>
        /// コンテンツファイルを指定フォルダへコピーする
        /// </summary>
        /// <param name="fpContentsList"></param>
        /// <returns></returns>
        public bool FPContentsFileCopy(FPContentsList fpContentsList)
        {
            // Stays false unless the copy thread is actually started.
            bool result = false;
            // チェックボックスが未選択の場合
            if (fpContentsList.Count == 0)
            {
                // An empty selection returns false without showing a dialog.
                return result;
            }

            // コンテンツのサイズ取得
            long contensSize = 0;
            // Declared here but not filled by this method.
            FPContentsList noFileList = new FPContentsList();
            // Totals the sizes of the files that exist. Missing files add nothing, so they do not
            // block the free-space check.
            foreach (FPContentsFileInfo finfo in fpContentsList)
            {
                // Files that do not exist are left out of the size total.
                if (System.IO.File.Exists(finfo.FilePath))
                {
                    System.IO.FileInfo fileinfo = new System.IO.FileInfo(finfo.FilePath);
                    // The total is in bytes, matching `AvailableFreeSpace` below.
                    contensSize = contensSize + fileinfo.Length;
                }
            }

            // コンテンツのダウンロード先のフォルダの選択を促すためのフォームダイアログ宣言
            System.Windows.Forms.FolderBrowserDialog dlgFolder = new System.Windows.Forms.FolderBrowserDialog();
            // タイトル設定
            dlgFolder.Description = ClsZendaRa.GetString("FrmBRIRORENMain.FolderBrowserDialog_Export");
            // ルートフォルダ
            dlgFolder.RootFolder = System.Environment.SpecialFolder.Desktop;
            // フォルダ追加可能にする
            dlgFolder.ShowNewFolderButton = true;
            // Cancel returns false after disposing the dialog.
            if (DialogResult.Cancel == dlgFolder.ShowDialog())
            {
                // キャンセルボタン押下
                dlgFolder.Dispose();
                // The dialog is already disposed on this path.
                return result;
            }

            // 出力先指定
            string exportPath = string.Empty;
            // Set only when the checks finish without an exception.
            bool isVerify = false;
            // Any path or drive exception below leaves the result false.
            try
            {
                // ダイアログに入力された値を取得
                exportPath = dlgFolder.SelectedPath;
                // `_outputName` is a shared field that the copy thread reads, so it must be set
                // before the thread starts.
                _outputName = exportPath;
                // Ensures a trailing backslash, so "D:\Export" becomes "D:\Export\" while "D:\"
                // stays unchanged. An empty selected path makes `Substring` throw, which the
                // general catch turns into false.
                if (exportPath.Substring(exportPath.Length - 1, 1) != "\\")
                {
                    // Adds the separator the copy target path needs.
                    _outputName = exportPath + "\\";
                }

                // コピー先ディレクトリ（ドライブ名取得）
                string path = exportPath;
                // `GetPathRoot("D:\Export")` gives "D:\". A path without a root gives an empty
                // string, and then nothing is started.
                _directryName = System.IO.Path.GetPathRoot(path);
                // No root means no drive to check, so the method returns false without a message.
                if (_directryName != string.Empty)
                {
                    // ドライブ情報を取得する
                    System.IO.DriveInfo drive = new System.IO.DriveInfo(_directryName);
                    
                    // Free space must be strictly greater than the total. For example, 500 bytes
                    // free with exactly 500 bytes of content shows the capacity message.
                    if (drive.AvailableFreeSpace > contensSize)
                    {
                        
                        // 送信予定のコンテンツダウンロードの開始
                        _flatContentFileCopyThread = new Thread(new ParameterizedThreadStart(flatContentFileCopyThreadMethod));
                        // The list is the thread argument. The copy's own success or failure is
                        // reported later by the thread.
                        _flatContentFileCopyThread.Start(fpContentsList);

                        // True means only that the copy thread was started.
                        result = true;
                    }
                    else
                    {   
                        // ドライブの空き容量を超えていた場合
                        // メッセージボックス生成
                        string errormessage = ClsZendaRa.GetString("LackCapacitySpace");
                        // Capacity shortfall: an information box is shown and the result stays
                        // false.
                        IxritecMessageBox.Show(String.Format(errormessage),
                            ClsZendaRa.GetString("Msg.Title"),
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Information);
                    }
                }
                // Reached whether the thread started or space was short.
                isVerify = true;
            }
            catch (System.IO.PathTooLongException)
            {
                // 長いパスのエラー: 
                ClsZendaRa.GetString("Msg.ClsBRIRORENMainControl.ErrorPathLength");    // パスの長さが255文字を超えています。
            }
            catch (System.Exception)
            {
                // Any other exception, such as one from `DriveInfo` or `Substring`, gives false.
                result = false;
            }

            // The dialog is disposed on every path that reaches here.
            dlgFolder.Dispose();
            // Returns false unless the thread was started.
            return result;
        }

        // ここからデバイスのコンテンツ配送処理
        public bool FPDeviceContentsFileCopy(FPDeviceInfo fpDeviceList)
        {
            // Stays false unless the device copy thread starts.
            bool result = false;
            // コンテンツリストが選択されていない場合
            if (fpDeviceList.ContentListName == null || fpDeviceList.ContentListName == "Content_00")
            {
                // コンテンツ未選択メッセージ
                IxritecMessageBox.Show(String.Format(ClsZendaRa.GetString("FPContentsListView.NotSelectContents")),
                    ClsZendaRa.GetString("Msg.Title"),
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Exclamation);
                // A null list name, or "Content_00", counts as no selection: a warning is shown
                // and the method returns false.
                return result;
            }

            // コンテンツ情報リストの取得
            FPContentManagementList ContensInfolist = new FPContentManagementList();
            // Without data control the new empty list is used, and no content can match.
            if (_BRIRORENDataControl != null)
            {
                // Loads every managed content entry for matching by list name.
                ContensInfolist = _BRIRORENDataControl.FPContentsInfo.GetContentsListInfo();
            }


            // リストからデバイス選択したものだけピックアップ（名称の比較で）
            FPContentManagementList HitContentslist = new FPContentManagementList();
            // Matches each entry by rebuilding its list name from `ContentNo` plus one, padded to
            // two digits: `ContentNo` 0 gives "Content_01", and 9 gives "Content_10".
            foreach (FPContentListInfo minfo in ContensInfolist)
            {
                // 選択されたコンテンツリスト名を作り直す
                string ListName = String.Format("Content_{0}", (minfo.ContentNo + 1).ToString("D2"));

                // String comparison against the device's chosen list name.
                if (fpDeviceList.ContentListName == ListName)
                {
                    // Several entries can share one list name, and all of them are collected.
                    HitContentslist.Add(minfo);
                }
            }

            // コンテンツファイルに実態があるかどうかチェック
            if (HitContentslist.Count == 0)
            {
                // コンテンツなしメッセージ
                IxritecMessageBox.Show(String.Format(ClsZendaRa.GetString("FPDeviceListSettingForm.ContentsNotExist"), fpDeviceList.ContentListName),
                                    ClsZendaRa.GetString("Msg.Title"),
                                    System.Windows.Forms.MessageBoxButtons.OK,
                                    System.Windows.Forms.MessageBoxIcon.Exclamation);
                // No matching content shows a message naming the list and returns false.
                return result;
            }
            else
            {
                // Every matched file must exist. The first missing one stops the whole copy with a
                // message giving its file name.
                foreach (FPContentListInfo minfo in HitContentslist)
                {
                    // Existence is checked before any size is summed.
                    if (System.IO.File.Exists(minfo.FilePath) == false)
                    {
                        // Only the file name, not the full path, appears in the message.
                        string HitFileName = System.IO.Path.GetFileName(minfo.FilePath);
                        // ファイル未検出メッセージ
                        IxritecMessageBox.Show(String.Format("{0}[{1}]", String.Format(ClsZendaRa.GetString("SupportContents.ErrorId.ContentsNotFound")), HitFileName),
                                   ClsZendaRa.GetString("Msg.Title"),
                                   System.Windows.Forms.MessageBoxButtons.OK,
                                   System.Windows.Forms.MessageBoxIcon.Exclamation);
                        // Returns false at the first missing file, before any dialog opens.
                        return false;
                    }
                }
            }


            // コンテンツのサイズ取得
            long contensSize = 0;
            // Declared here but not filled by this method.
            FPContentsList noFileList = new FPContentsList();
            // Totals the byte sizes of the matched files, which all exist after the check above.
            foreach (FPContentListInfo minfo in HitContentslist)
            {
                if (System.IO.File.Exists(minfo.FilePath))
                {
                    System.IO.FileInfo fileinfo = new System.IO.FileInfo(minfo.FilePath);
                    // The running total is compared with drive free space below.
                    contensSize = contensSize + fileinfo.Length;
                }
            }

            // コンテンツのダウンロード先のフォルダの選択を促すためのフォームダイアログ宣言
            System.Windows.Forms.FolderBrowserDialog dlgFolder = new System.Windows.Forms.FolderBrowserDialog();
            // タイトル設定
            dlgFolder.Description = String.Format(ClsZendaRa.GetString("FPContentsListView.FolderBrowserDialog_DeviceList_Export"), fpDeviceList.DeviceName);
            // ルートフォルダ
            dlgFolder.RootFolder = System.Environment.SpecialFolder.Desktop;
            // フォルダ追加可能にする
            dlgFolder.ShowNewFolderButton = true;
            // Cancel disposes the dialog and returns false.
            if (DialogResult.Cancel == dlgFolder.ShowDialog())
            {
                // キャンセルボタン押下
                dlgFolder.Dispose();
                // The dialog is already disposed on this path.
                return result;
            }

            // 出力先指定
            string exportPath = string.Empty;
            // Set only when the checks finish without an exception.
            bool isVerify = false;
            try
            {
                // ダイアログに入力された値を取得
                exportPath = dlgFolder.SelectedPath;
                // Shared with the copy threads, so it is set before the thread starts.
                _outputName = exportPath;
                // Appends a backslash when missing. An empty path throws here and ends up as
                // false.
                if (exportPath.Substring(exportPath.Length - 1, 1) != "\\")
                {
                    _outputName = exportPath + "\\";
                }

                // コピー先ディレクトリの確認（ドライブ名取得）
                string path = exportPath;
                // The root of the chosen path selects the drive to check.
                _directryName = System.IO.Path.GetPathRoot(path);
                // A path with no root starts nothing and returns false.
                if (_directryName != string.Empty)
                {
                    // ドライブ情報を取得する
                    System.IO.DriveInfo drive = new System.IO.DriveInfo(_directryName);

                    // Strictly more free space than the total size is required.
                    if (drive.AvailableFreeSpace > contensSize)
                    {
                        // 送信予定のコンテンツダウンロードの開始
                        _flatDeviceContentFileCopyThread = new Thread(new ParameterizedThreadStart(flatDeviceContentFileCopyThreadMethod));
                        // The device record is the thread argument, not a file list.
                        _flatDeviceContentFileCopyThread.Start(fpDeviceList);

                        // True only means the thread started.
                        result = true;
                    }
                    else
                    {
                        // ドライブの空き容量を超えていた場合
                        // メッセージボックス生成
                        string errormessage = ClsZendaRa.GetString("LackCapacitySpace");
                        // Not enough space: an information box is shown and the result stays
                        // false.
                        IxritecMessageBox.Show(String.Format(errormessage),
                            ClsZendaRa.GetString("Msg.Title"),
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Information);
                    }
                }
                // Reached whether the thread started or space was short.
                isVerify = true;
            }
            catch (System.IO.PathTooLongException)
            {
                // 長いパスのエラー: 
                ClsZendaRa.GetString("Msg.ClsBRIRORENMainControl.ErrorPathLength");    // パスの長さが255文字を超えています。
            }
            catch (System.Exception)
            {
                // Any other exception during the path or drive checks gives false.
                result = false;
            }

            // The dialog is disposed on every path that reaches here.
            dlgFolder.Dispose();
            return result;
        }

        /// <summary>
        ///　ここでコンテンツをコピースレッドで配送
        /// </summary>
        /// <param name="obj"></param>
        private void flatContentFileCopyThreadMethod(object obj)
        {
            // Stays false if `executeCopyFlatContent` throws, so the failure message is shown.
            bool result = false;
            // 引数の設定
            FPContentsList fpContentsList = (FPContentsList)obj;

            // The copy reads `_outputName` as it stands when this thread runs.
            try
            {
                // Raises `_isFlatContentProcess`, which makes `UpdateTelopInformationFP` skip for
                // the duration of the copy.
                this._isFlatContentProcess = true;
                // Marker 1 is paired with marker 2 in `finally`.
                ClsBRIRORENMisc.SetFPContentsDelivering(1);

                // Blocks maintenance waiters until `finally` calls `Set`.
                this._maintenanceProcessLock.Reset();

                // ステータスバーの更新
                this.SetStatusLabel("StatusLabel_DuringFileCopy");
                // 開始イベントを通知
                this.ProcessStarted(this, EventArgs.Empty);

                // ダウンロード実行
                result = this.executeCopyFlatContent(fpContentsList, _outputName);
            }
            finally
            {
                // The success label and message need both a true result and no recorded content
                // error. Every other outcome shows the copy-failed label and message.
                if (result)
                {
                    // `_flatContentErrExist` set means at least one file failed even though the
                    // call returned true.
                    if (!this._flatContentErrExist)
                    {
                        // ステータスバーの更新
                        this.SetStatusLabel("FrmBRIRORENMain.StatusLabel_Ready");

                        // ダウンロード成功
                        this.ShowMessageEvent(
                            ClsZendaRa.GetString("Msg.ClsBRIRORENThread.Success_CopyContents"),
                            ClsZendaRa.GetString("Msg.Title"),
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        // At least one file error: the failure label and failure message are
                        // shown.
                        this.SetStatusLabel("StatusLabel_FailedFileCopy");
                        // ダウンロード失敗
                        this.ShowMessageEvent(
                            ClsZendaRa.GetString("Msg.ClsBRIRORENThread.Failed_CopyContents"),
                            ClsZendaRa.GetString("Msg.Title"),
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    // A false result or an exception gives the same failure label and message.
                    this.SetStatusLabel("StatusLabel_FailedFileCopy");

                    // ダウンロード失敗
                    this.ShowMessageEvent(
                        ClsZendaRa.GetString("Msg.ClsBRIRORENThread.Failed_CopyContents"),
                        ClsZendaRa.GetString("Msg.Title"),
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                // フラグを下ろす
                this._isFlatContentProcess = false;
                // Clears the delivering marker set to 1 at the start.
                ClsBRIRORENMisc.SetFPContentsDelivering(2);
                // Drops the thread reference once the copy has ended.
                _flatContentFileCopyThread = null;

                // 終了イベントを通知
                this.ProcessEnded(this, EventArgs.Empty);

                // `Set` comes last, after `ProcessEnded`, as in the other job threads.
                this._maintenanceProcessLock.Set();
            }
        }
    }
}
