/*
 * Runs the main form's timer callbacks and a few UI helpers. The form timer Timer_Schedule_Tick
 * does the once-a-minute work: the maintenance file, the PJAW interval, license state and the
 * registered count. It also starts a network analysis task on a 30-second boundary and polls image
 * adjustment progress. SchduleThreadingTimerCallback stays idle until that tick has fired, then
 * runs schedules when the minute changes; it shares _NowMinute with the tick.
 * Timer_SelfGetInfo_Tick requests device updates from _BRIRORENThread and re-arms itself from the
 * configured check interval. The other threading-timer callbacks pass their UI work to the form
 * thread through BeginInvoke, and the window helpers load and store layout in ClsAppConfig.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using BRIROREN.AppCommunicator;
using BRIROREN.Common;
using BRIROREN.Data;
using BRIROREN.Resource;
using BRIROREN.Window;
using TALTEREL.AppCommunicator;
using TALTEREL.Gui.Control;
using TALTEREL.Gui.Window;

namespace BRIROREN
{
    /// <summary>
    /// ＰＣＴサービス画面です。
    /// </summary>
    public partial class FrmBRIRORENMain : AdvanceWarningBaseForm
    {
        #region メソッド

        /// <summary>
        /// エラープロジェクタ一覧右クリック処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataGridView_ErrorProjector_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // The log target list is replaced with the full projector list before the busy and
            // button checks, so even an ignored click changes it; Timer_SelfGetInfo_Tick later
            // sets it back to the selected projectors.
            _BRIRORENThread.SetEWSTargetProjList(_BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.ProjectorList);    // Log登録プロジェクタを選ぶ為
            // 多重起動を抑止
            if (!_BRIRORENThread.IsEWSProcExecuting() && e.Button == MouseButtons.Right && e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                // 右クリックされた行を選択状態にする
                DataGridView_ErrorProjector.Rows[e.RowIndex].Selected = true;
                // 右クリックメニューを制御

                // ブラウザ起動は以下の状態のみ起動可
                ContextMenu_ErrorInfo_WebControl.Enabled = false;
                // Both menu items start disabled, and only the status switch below turns them back
                // on. A row with an empty Tag or an unknown index therefore opens the menu with
                // both items off.
                ContextMenu_ErrorInfo_Property.Enabled = false;
                ClsProjectorInfo projInfo = null;
                // The selected row's Tag holds the index string that GetProjInfo uses as its key.
                // A null or empty Tag skips the lookup and leaves projInfo null.
                string index = (string)DataGridView_ErrorProjector.SelectedRows[0].Tag;
                if (!string.IsNullOrEmpty(index))
                {
                    projInfo = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GetProjInfo(index);
                }

                if (projInfo != null)
                {
                    // NO_INFO and NETWORK_ERROR enable only Property, OK enables both Property and
                    // the web control, and MODEL_DIFFERENT or any other status leaves both
                    // disabled.
                    switch (projInfo.InfoStatus)
                    {
                        case EnuInfoStatus.NO_INFO:
                            ContextMenu_ErrorInfo_Property.Enabled = true;
                            break;

                        case EnuInfoStatus.MODEL_DIFFERENT:
                            break;

                        case EnuInfoStatus.NETWORK_ERROR:
                            ContextMenu_ErrorInfo_Property.Enabled = true;
                            break;

                        case EnuInfoStatus.OK:
                            ContextMenu_ErrorInfo_WebControl.Enabled = true;
                            ContextMenu_ErrorInfo_Property.Enabled = true;
                            break;
                        default:
                            break;
                    }
                }

                // The menu opens at the screen cursor position whether or not a projector was
                // found.
                ContextMenu_ErrorInfo.Show(Control.MousePosition);
            }
        }
        /// <summary>
        /// 個別ステータス数値取得タイマー処理 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Timer_SelfGetInfo_Tick(object sender, EventArgs e)
        {
            // 画面閉じ込み時は無処理
            if (_bFormClosing)
            {
                // Once closing has started, no update is requested and the timer interval is not
                // recalculated.
                return;
            }
            // データ更新起動
            _BRIRORENThread.IsInterval = true;
            // The interval and error-display flags are set before any update request, so the
            // worker treats this refresh as a periodic one that shows no error dialogs.
            _BRIRORENThread.IsDispError = false;
            _BRIRORENThread.SetEWSTargetProjList(_BRIRORENMainControl.SelectedProjInfoList);    // Log登録プロジェクタを選ぶ為
            // 再読み込み完了時点で最新ログを登録に変更
            SaveCommlogListForSend();
            // 強制更新処理 プロジェクタやグループ選択状態の変更で強制更新
            if (_updateForceFlag)
            {
                // １回処理
                if (_BRIRORENThread.IsEWSProcExecuting())
                {
                    // While the worker is busy, the selected-device update is sent only when no
                    // telop, flat content, image distribution, signage, cloning or schedule job is
                    // running. Otherwise the request is dropped, but the force flag is still
                    // cleared below.
                    if (!_BRIRORENThread.IsTelopProcess && !_BRIRORENThread.IsFlatContentProcess && !_BRIRORENThread.IsImageDistProcess && !_BRIRORENThread.IsSignageProcess && !_BRIRORENThread.IsCloningProcess() && !_BRIRORENThread.IsScheduleExecute)
                    {
                        _BRIRORENThread.UpdateEWSDeviceInformation(EnuDeviceUpdateType.SelectDeviceUpdate);
                    }
                }
                else
                {
                    // When the worker is idle, the Force variant of the selected-device update is
                    // used.
                    _BRIRORENThread.UpdateEWSDeviceInformation(EnuDeviceUpdateType.SelectDeviceUpdateForce);
                }
                // Clearing the flag makes the next tick do the all-device update unless something
                // sets the flag again before then.
                _updateForceFlag = false;
            }
            else
            {
                // A tick with no pending forced refresh updates every device.
                _BRIRORENThread.UpdateEWSDeviceInformation(EnuDeviceUpdateType.AllDeviceUpdateOtherDetail);
            }

            // ステータス更新
            if (_frmBRIRORENSettingDummy != null)
            {
                // The dummy settings form, when it exists, is told whether the worker is busy.
                _frmBRIRORENSettingDummy.UpdateStatusInfo(_BRIRORENThread.IsEWSProcExecuting());
            }

            // 各PCTプロジェクタインフォメーション登録状態
            try
            {
                // The timer is re-armed only when at least one projector is registered; with an
                // empty list it keeps its current interval.
                if (_BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.ProjectorList.Count > 0)
                {
                    // The configured check interval is in minutes and TIMER_ONE_MINUTES scales it
                    // to the timer's millisecond interval.
                    int intervalTime = ClsAppConfig.CheckProjInfoIntervalTime * TIMER_ONE_MINUTES;
                    if (intervalTime < ClsAppConfig.CheckProjInfoIntervalTime * TIMER_ONE_MINUTES)
                    {
                        Timer_SelfGetInfo.Enabled = false;
                        Timer_SelfGetInfo.Interval = intervalTime;
                        Timer_SelfGetInfo.Enabled = true;
                        Timer_SelfGetInfo.Start();
                        _updateForceFlag = true;
                    }
                    else
                    {
                        _updateForceFlag = false;
                        // The age of the data is measured from the first projector's
                        // LastUpdateDate only.
                        DateTime dtOld = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.ProjectorList[0].LastUpdateDate;
                        TimeSpan tsHav = DateTime.Now - dtOld;
                        TimeSpan tsRet = new TimeSpan(0, ClsAppConfig.CheckProjInfoIntervalTime, 0);
                        // TimeSpan.Minutes is the whole-minute component (0–59), not TotalMinutes.
                        // For example, with an interval of 5 and an age of 3 min 20 s, 3 < 6 so
                        // this branch runs; tsDif is 1 min 40 s, giving Minutes = 1, and the next
                        // interval is (5 − 1 + 1) = 5 minutes.
                        if (tsHav.Minutes < tsRet.Minutes + 1)
                        {
                            TimeSpan tsDif = tsRet - tsHav;
                            if (tsDif.Minutes > (ClsAppConfig.CheckProjInfoIntervalTime + 1))
                            {
                                // Disabling the timer before changing Interval and enabling it
                                // afterwards makes the countdown start again from the new value.
                                Timer_SelfGetInfo.Enabled = false;
                                Timer_SelfGetInfo.Interval = ClsAppConfig.CheckProjInfoIntervalTime * TIMER_ONE_MINUTES;
                                Timer_SelfGetInfo.Enabled = true;
                                Timer_SelfGetInfo.Start();
                            }
                            else
                            {
                                Timer_SelfGetInfo.Enabled = false;
                                // Subtracting the minutes still remaining and adding one minute is
                                // meant to line the next tick up with the projectors' update
                                // cycle.
                                Timer_SelfGetInfo.Interval = (ClsAppConfig.CheckProjInfoIntervalTime - tsDif.Minutes + 1) * TIMER_ONE_MINUTES;
                                Timer_SelfGetInfo.Enabled = true;
                                Timer_SelfGetInfo.Start();
                            }
                        }
                        else if (tsHav.Minutes > tsRet.Minutes + 1)
                        {
                            // When the data is older than one interval plus a minute, the
                            // remainder gives the position within the cycle. For example, with an
                            // interval of 5 and an age of 13 minutes, mod = 3 and the next tick
                            // comes in (5 − 3 + 1) = 3 minutes.
                            int mod = tsHav.Minutes % tsRet.Minutes;
                            Timer_SelfGetInfo.Enabled = false;
                            Timer_SelfGetInfo.Interval = (ClsAppConfig.CheckProjInfoIntervalTime - mod + 1) * TIMER_ONE_MINUTES;
                            Timer_SelfGetInfo.Enabled = true;
                            Timer_SelfGetInfo.Start();
                        }
                        else
                        {
                            // Reached when the age is exactly one interval plus one minute; the
                            // full interval is used.
                            Timer_SelfGetInfo.Enabled = false;
                            Timer_SelfGetInfo.Interval = ClsAppConfig.CheckProjInfoIntervalTime * TIMER_ONE_MINUTES;
                            Timer_SelfGetInfo.Enabled = true;
                            Timer_SelfGetInfo.Start();
                        }
                    }
                }
            }
            catch
            {
                // Do_NOtHING
            }
        }

        /// <summary>
        /// 指定時刻処理用タイマー処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Timer_Schedule_Tick(object sender, EventArgs e)
        {
            // 画面閉じ込み時は無処理
            if (_bFormClosing)
            {
                return;
            }
            // These flags gate SchduleThreadingTimerCallback. _bOrgTickTimerStart lets it run at
            // all, and _bTickTimer, set again on every tick, makes its next call return early.
            _bOrgTickTimerStart = true;
            _bTickTimer = true;

            // 1分毎の処理
            int nowMinute = DateTime.Now.Minute;
            // _NowMinute is shared with SchduleThreadingTimerCallback, and whichever sees the new
            // minute first stores it. If the callback gets there first, this block does not run
            // for that minute.
            if (_NowMinute != nowMinute)
            {
                _NowMinute = nowMinute;
                // Resetting the slot to 0 means the first half of the new minute matches and
                // starts no analysis. The task is then launched once, when the seconds reach
                // 30–59.
                _i30secondOver = 0;
                // メンテナンス情報の手動取得時は対象外
                if (ClsAppConfig.SettingAutomaticAcquirementMaintenance)
                {
                    _BRIRORENThread.CreateMaintenanceInfomationFile();
                }
                //pjawInfomationの最新取得
                CheckPJAWInterval();
                // CheckLicenseManagerInfo refreshes license data and menu visibility before the
                // status list is read again here.
                CheckLicenseManagerInfo();
                _lstLicenseStatusInfo = _BRIRORENMainControl.BRIRORENDataControl.GetLicenseStatusInfo();
                // 0101の登録台数数値を表示する処理
                displayCurrentEWSRegisteredNum();
            }
            else
            {
                // For example, second 12 gives slot 0 and second 47 gives slot 1; an analysis
                // starts only when the slot differs from the one stored.
                int dispCheckNumber = DateTime.Now.Second / 30;          // 0〜29 , 30〜59 で区切る
                if (!_bNetworkAnalizeExecuteFlag && _i30secondOver != dispCheckNumber)
                {
                    // The busy flag is set on the UI thread before the task starts and cleared
                    // inside the task, so a second analysis cannot start while one is still
                    // running.
                    _bNetworkAnalizeExecuteFlag = true;
                    _i30secondOver = dispCheckNumber;
                    // NetworkAnalysis runs on a thread-pool thread, not the UI thread.
                    Task.Run(() =>
                    {
                        // 30秒毎にチェック
                        NetworkAnalysis();
                        _bNetworkAnalizeExecuteFlag = false;
                    });
                }
            }

            // CUK画像調整中の場合，画像調整完了を確認
            int dispNumber = DateTime.Now.Second / CUK_STATUS_COUNT;
            // Dividing the seconds by CUK_STATUS_COUNT gives a slice number, so the adjustment
            // state is queried only when a new slice begins.
            if (_NowSecondCnt != dispNumber)
            {
                _NowSecondCnt = dispNumber;
                // Polling happens only while a recalibration is flagged as started and a project
                // name is recorded; clearing either one stops it.
                if (_geometryManagerRecalibStartFlag && !string.Empty.Equals(_geoCUKExecuteProject) && _geoCUKExecuteProject != null)
                {
                    // 画像調整実行中
                    _selectedCUKProject.projectName = _geoCUKExecuteProject;
                    CUKWebStateResponse ret = GetCUKProjectState(_selectedCUKProject);
                    // This message is appended in brackets to the completion log line whenever it
                    // is not empty.
                    string messageLog = CreateCUKResultMessage(ret);

                    if (ret != null)
                    {
                        // Only a result of "0" is acted on. Any other result, or a null response,
                        // leaves the flags set so the next slice polls again.
                        if (ret.result == "0")
                        {
                            if (ret.info != null)
                            {
                                // When progress changes, a value below 100 logs the percentage and
                                // resets the completion count. Reaching 100 with a count above
                                // zero logs Completed and stops polling, and reaching 100 with a
                                // zero count only increments the count.
                                if (_geoRecalibProgressOld != ret.info.progress)
                                {
                                    _geoRecalibProgressOld = ret.info.progress;
                                    // 進捗が変更した，または完了以外は進捗状況をログ出力
                                    if (int.Parse(ret.info.progress) < 100)
                                    {
                                        string progress = string.Format("progress: {0} %", ret.info.progress);
                                        // For example, a progress of 40 logs "progress: 40 %"
                                        // against the adjusted project.
                                        _AddBRIRORENLog("IMAGE ADJUST",                             // イメージ調整
                                                   _selectedCUKProject.projectName,           // 対象機器名
                                                   true,
                                                   true,
                                                   progress);
                                        _geoRecalibCompleteCount = 0;
                                    }
                                    else if (_geoRecalibCompleteCount > 0)
                                    {
                                        _AddBRIRORENLog("IMAGE ADJUST",                             // イメージ調整
                                                   _selectedCUKProject.projectName,           // 対象機器名
                                                   true,
                                                   true,
                                                   "Completed");
                                        _geometryManagerRecalibStartFlag = false;             // イメージ調整中フラグをfalse
                                        _geoCUKExecuteProject = string.Empty;
                                    }
                                    else
                                    {
                                        _geoRecalibCompleteCount++;
                                    }
                                }
                                else if (int.Parse(ret.info.progress) == 100)
                                {
                                    // 変化がなく調整が完了(1回は行う。出力までの時間差や調整開始直後に進捗100が返るため)
                                    string result = string.Empty;
                                    if (_geoRecalibCompleteCount > 0)
                                    {
                                        // A null lastResult2 selects the single-unit result codes;
                                        // any other value selects the multi-unit codes.
                                        if (ret.info.lastResult2 == null)
                                        {
                                            #region 1台調整
                                            // Single unit: "0" gives DONE0 and "3" gives DONE1.
                                            // "1" gives ERROR when a JP notification message is
                                            // present, otherwise DONE2. "4" or "5" gives INTRPT,
                                            // and anything else gives ERROR.
                                            if (ret.info.lastResult == "0")
                                            {
                                                result = "DONE0";
                                            }
                                            else if (ret.info.lastResult == "3")
                                            {
                                                result = "DONE1";
                                            }
                                            else if (ret.info.lastResult == "1")
                                            {
                                                if (ret.info.Notification.Messages.JP_Message != string.Empty)
                                                {
                                                    result = "ERROR";
                                                }
                                                else
                                                {
                                                    result = "DONE2";
                                                }
                                            }
                                            else if (ret.info.lastResult == "4"
                                                  || ret.info.lastResult == "5")
                                            {
                                                // プロジェクタ補正、電源OFFかリトライ（100%になるためログに記録）
                                                result = "INTRPT";
                                            }
                                            else
                                            {
                                                result = "ERROR";
                                            }
                                            #endregion
                                        }
                                        else
                                        {
                                            #region 複数台調整
                                            // Multi-unit: "0" gives DONE, "1" gives WARNING, and
                                            // any other value gives ERROR.
                                            if (ret.info.lastResult2 == "0")
                                            {
                                                result = "DONE";
                                            }
                                            else if (ret.info.lastResult2 == "1")
                                            {
                                                result = "WARNING";
                                            }
                                            else
                                            {
                                                result = "ERROR";
                                            }
                                            #endregion
                                        }

                                        string resultErrorMsg = string.Empty;
                                        if (messageLog != string.Empty)
                                        {
                                            // For example, DONE0 with a message "x" is logged as "
                                            // DONE0 Completed:[x]", and without a message as "
                                            // DONE0 Completed".
                                            resultErrorMsg = string.Format(" {0} Completed:[{1}]", result, messageLog);
                                        }
                                        else
                                        {
                                            resultErrorMsg = string.Format(" {0} Completed", result);
                                        }
                                        _AddBRIRORENLog("IMAGE ADJUST",                             // イメージ調整
                                                   _selectedCUKProject.projectName,           // 対象機器名
                                                   true,
                                                   true,
                                                   resultErrorMsg);
                                        // Clearing both the flag and the project name ends
                                        // polling, because the guard above needs both.
                                        _geometryManagerRecalibStartFlag = false;             // イメージ調整中フラグをfalse
                                        _geoCUKExecuteProject = string.Empty;
                                    }
                                    else
                                    {
                                        _geoRecalibCompleteCount++;
                                    }
                                }
                            }
                            else
                            {
                                string result = string.Empty;
                                if (ret.info != null && (ret.info.lastResult == "0"
                                    || ret.info.lastResult == "3"))
                                {
                                    result = "OK";
                                }
                                // プロジェクタ補正、電源OFFかリトライ中断(どのみちコアスでは処理を継続しないので異常で情報出力しない)
                                else if (ret.info != null && (ret.info.lastResult == "4"
                                        || ret.info.lastResult == "5"))
                                {
                                    result = "Interrupted";
                                }
                                else
                                {
                                    result = "NG";
                                }

                                string resultErrorMsg = string.Empty;
                                if (messageLog != string.Empty)
                                {
                                    resultErrorMsg = string.Format(" {0} Completed:[{1}]", result, messageLog);
                                }
                                else
                                {
                                    resultErrorMsg = string.Format(" {0} Completed", result);
                                }
                                _AddBRIRORENLog("IMAGE ADJUST",                             // イメージ調整
                                           _selectedCUKProject.projectName,           // 対象機器名
                                           true,
                                           true,
                                           resultErrorMsg);
                                // A response without info ends the adjustment here after one log
                                // line, without waiting for a second pass.
                                _geometryManagerRecalibStartFlag = false;             // イメージ調整中フラグをfalse
                                _geoCUKExecuteProject = string.Empty;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>予約を最後に実行した分</summary>
        private int _scheduleMinute = DateTime.Now.Minute;

        /// <summary>
        /// 指定時刻処理用スレッドタイマーコールバック
        /// </summary>
        /// <param name="obj"></param>
        private void SchduleThreadingTimerCallback(Object obj)
        {
            // Nothing runs until Timer_Schedule_Tick has fired at least once.
            if (!_bOrgTickTimerStart)
            {
                return;
            }
            if (_bTickTimer)
            {
                // 一回目はスルー、指定時刻処理の1分以内に登録する為
                _bTickTimer = false;
                // Because every tick sets _bTickTimer again, a callback that follows a tick
                // returns here. Only a callback with no tick since the previous callback goes on
                // to the minute checks.
                return;
            }
            // 0秒になったら処理を実行
            int nowMinute = DateTime.Now.Minute;
            // Schedules run here on the minute change detected by the threading timer, not on
            // the form timer tick. Their minute is kept apart from _NowMinute, which the form
            // timer tick also takes, so a tick that sees the new minute first does not skip them.
            if (_scheduleMinute != nowMinute)
            {
                // The minute is stored before ExecuteSchedule runs, so each minute value triggers
                // schedules once. Since the field starts at the minute of construction, the first
                // run comes at the next minute change.
                _scheduleMinute = nowMinute;
                _BRIRORENThread.ExecuteSchedule();
            }
            if (_NowMinute != nowMinute)
            {
                // Taking _NowMinute here stops Timer_Schedule_Tick from running its per-minute
                // block for this minute; only the maintenance file is created on this path.
                _NowMinute = nowMinute;

                // メンテナンス情報の手動取得時は対象外
                if (ClsAppConfig.SettingAutomaticAcquirementMaintenance)
                {
                    _BRIRORENThread.CreateMaintenanceInfomationFile();
                }
            }
        }

        /// <summary>
        /// pjawinfomation情報を最新にする処理
        /// </summary>
        private void CheckPJAWInterval()
        {
            try
            {
                TALTEREL.RemoteInterface.Data.GeneralSetting setting = new TALTEREL.RemoteInterface.Data.GeneralSetting();
                // The out parameter replaces the instance created above; a null result leaves the
                // configuration unchanged.
                PJAWServiceSender.GetGeneralSetting(out setting);
                if (setting != null)
                {
                    // The interval from the service is written to ClsAppConfig, where
                    // Timer_SelfGetInfo_Tick reads it when re-arming. Any exception here leaves
                    // the old value in place.
                    if (ClsAppConfig.CheckProjInfoIntervalTime != setting.Interval)
                    {
                        ClsAppConfig.CheckProjInfoIntervalTime = (int)setting.Interval;
                    }
                }
            }
            catch
            {
                // 何もしない
            }
        }

        /// <summary>
        /// LicenseManagerから最新の情報を取得する処理
        /// </summary>
        private void CheckLicenseManagerInfo()
        {
            // ライセンス情報の最新情報を取得
            _BRIRORENMainControl.BRIRORENDataControl.GetCurrentLicenseInfo();
            
            // データ最新情報を取得
            _lstLicenseStatusInfo = _BRIRORENMainControl.BRIRORENDataControl.GetLicenseStatusInfo();

            // Diag menu visibility follows the remote maintenance permission that
            // GetCurrentLicenseInfo has just refreshed.
            if(_BRIRORENMainControl.BRIRORENDataControl.IsRemoteMaintenance)
            {
                //リモート保守が許可されている場合の処理
                SubMenuItem_Diag.Visible = true;
            }
            else
            {
                //リモート保守が許可されていない場合の処理
                SubMenuItem_Diag.Visible = false;
            }
            RmiaPeripheralRegistrationJudgement();
        }

        /// <summary>
        /// カメラ画像表示タイマーコールバック
        /// </summary>
        /// <param name="obj"></param>
        private void CameraImageTimerCallback(Object obj)
        {
            // BeginInvoke posts UpdateCameraImage to the form's thread and returns without
            // waiting, so the timer thread never touches controls.
            BeginInvoke(new UpdateCameraImageDelegate(UpdateCameraImage));
        }

        /// <summary>
        /// プレビュー画像表示タイマーコールバック
        /// </summary>
        /// <param name="obj"></param>
        private void PreviewImageTimerCallback(Object obj)
        {
            // The preview update is posted to the form's thread in the same way and runs there
            // later.
            BeginInvoke(new UpdatePreviewImageDelegate(UpdatePreviewImage));
        }

        /// <summary>
        /// システム履歴ファイル管理タイマーコールバック
        /// </summary>
        /// <param name="obj"></param>
        private void SaveSystemHistoryTimerCallback(System.Object obj)
        {
            // 画面終了時
            if (_bFormClosing)
            {
                return;
            }
            // After posting the update, the timer is re-armed with a period of -1, so it fires
            // once and each callback schedules the next. Returning early while closing therefore
            // stops the cycle.
            BeginInvoke(new UpdateSystemHistoryTimerDelegate(UpdateSystemHistoryTimer));

            // 登録ループ用
            _saveSystemHistoryTimer.Change(SAVE_SYSTEM_HISTORY_TIME, -1);
        }

        /// <summary>
        /// Push通知ポーリングコールバック
        /// </summary>
        /// <param name="obj"></param>
        private void PushPollingTimerCallback(System.Object obj)
        {
            // 画面終了時
            if (_bFormClosing)
            {
                return;
            }

            // The push check itself runs on the form's thread; this callback only posts it.
            BeginInvoke(new CheckPushNotifyDelegate(CheckPushNotify));
        }

        /// <summary>
        /// OIGW接続状況表示タイマーコールバック
        /// </summary>
        /// <param name="obj"></param>
        private void DisplayConnectionStatusCallback(System.Object obj)
        {
            // 画面終了時
            if (_bFormClosing)
            {
                return;
            }

            bool bConnect;
            string adress;
            // The gateway status is read on the timer thread, and only the display is posted, with
            // both values passed as BeginInvoke arguments.
            AppCommReciever.Instance.GetGwConnectStatus(out bConnect, out adress);

            BeginInvoke(new DisplayConnectionStatusDelegate(DisplayConnectionStatus), bConnect, adress);
        }

        /// <summary>
        /// 通信解析情報取得
        /// </summary>
        private void NetworkAnalysis()
        {
            // 2回に1回
            if (++_networkAnalysisCount % 2 != 0)
            {
                return;
            }
            // The counter is incremented before the test, so call 1 returns and call 2 resets it
            // and runs. Combined with one launch per minute from Timer_Schedule_Tick, diagnostics
            // run about every two minutes.
            _networkAnalysisCount = 0;
            // Both forms are created on the thread-pool thread, are not shown here, and are
            // disposed when their using blocks end. They serve only to collect and pass on the
            // diagnostic log info.
            using (NetworkDiagForm networkDiagForm = new NetworkDiagForm())
            {
                networkDiagForm.SetProjectorListInfo(_BRIRORENMainControl.SelectedProjInfoList); // 表示されているプロジェクタ一覧
                networkDiagForm.GetNetworkDiag();

                NetworkDiagLogInfo info = networkDiagForm.GetNetworkDiagLogInfo();

                using (NetworkTopologyForm networkTopologyForm = new NetworkTopologyForm())
                {
                    // The diagnostic log info from the first form is handed to the topology form
                    // before both are disposed.
                    networkTopologyForm.SetDiagLogInfo(info);
                }
            }

        }
        /// <summary>
        /// ウィンドウ初期サイズ設定
        /// </summary>
        private void SetWindowInitializeInfo()
        {
            // Any exception, such as a splitter distance the control rejects, is swallowed, and
            // the settings after the failing line are not applied.
            try
            {
                // ウィンドウ位置
                if (ClsAppConfig.WindowInfoMaximized)
                {
                    // A maximized window ignores the saved size and location.
                    WindowState = FormWindowState.Maximized;
                }
                else
                {
                    Width = ClsAppConfig.FormWidth;
                    Height = ClsAppConfig.FormHeight;
                    Rectangle screenBounds = Screen.PrimaryScreen.Bounds;
                    // The saved location is applied only when X and Y are below the primary
                    // screen's width and height; otherwise the form keeps its default position.
                    if (ClsAppConfig.LocationX < screenBounds.Width && ClsAppConfig.LocationY < screenBounds.Height)
                    {
                        this.SetDesktopLocation(ClsAppConfig.LocationX, ClsAppConfig.LocationY);
                    }
                }
                // The status bar menu check is taken from the bar's visibility so the two start in
                // step.
                MainStrip_Status.Visible = ClsAppConfig.WindowInfoStatusBarEnable;
                SubMenuItem_StatusBar.Checked = this.MainStrip_Status.Visible;
                SubMenuItem_EWSMessage.Checked = ClsAppConfig.WindowInfoEWSStatusEnable;
                SplitContainer_ProjectorControl.SplitterDistance = ClsAppConfig.SplitterDistanceTreeView;
                SplitContainer_Info.SplitterDistance = ClsAppConfig.SplitterDistanceProjInfo;
            }
            catch
            {
                // 何もしない
            }
        }

        /// <summary>
        /// ウィンドウ情報保存
        /// </summary>
        private void SaveWindowInfo()
        {
            // Maximized is stored as a flag, while size and location are taken from the current
            // bounds.
            ClsAppConfig.WindowInfoMaximized = (WindowState == FormWindowState.Maximized);
            // When the window is minimized, the live size and location are not read, and fixed
            // fallback values are stored instead.
            ClsAppConfig.FormWidth = (WindowState != FormWindowState.Minimized) ? Width : 1366;
            ClsAppConfig.FormHeight = (WindowState != FormWindowState.Minimized) ? Height : 768;
            ClsAppConfig.LocationX = (WindowState != FormWindowState.Minimized) ? Location.X : 280;
            ClsAppConfig.LocationY = (WindowState != FormWindowState.Minimized) ? Location.Y : 257;
            ClsAppConfig.WindowInfoStatusBarEnable = MainStrip_Status.Visible;
            ClsAppConfig.WindowInfoEWSStatusEnable = SubMenuItem_EWSMessage.Checked;
            ClsAppConfig.SplitterDistanceTreeView = SplitContainer_ProjectorControl.SplitterDistance;
            ClsAppConfig.SplitterDistanceProjInfo = SplitContainer_Info.SplitterDistance;
            // Nothing is persisted until SaveConfig writes the updated values.
            ClsAppConfig.SaveConfig();
        }

        /// <summary>
        /// Rmia周辺機器ならばTrueを返す
        /// </summary>
        /// <param name="treeIndex">TreeViewで選択されたグループのインデックス</param>
        /// <returns>Rmia周辺機器ならばTrue</returns>
        private bool IsRmiaPeripheral(string treeIndex)
        {
            bool is_RmiaPeripheral = false;

            // A null or empty index returns false without a group lookup.
            if (String.IsNullOrEmpty(treeIndex))
            {
                return is_RmiaPeripheral;
            }

            ClsGroupInfo targetGroup = null;

            // An index that matches no group gives null, which also yields false.
            targetGroup = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GetGroupInfo(treeIndex);

            if (targetGroup != null)
            {
                // Only the LED controller, computer and camera RMIA categories count; every other
                // category returns false.
                if (targetGroup.CategoryStatus == (int)EnuCategoryStatus.RMIA_LEDController || targetGroup.CategoryStatus == (int)EnuCategoryStatus.RMIA_Computer ||
                    targetGroup.CategoryStatus == (int)EnuCategoryStatus.RMIA_Camera)
                {
                    is_RmiaPeripheral = true;
                }
            }

            return is_RmiaPeripheral;
        }

        /// <summary>
        /// 右クリックメニューのEnable指定する処理
        /// </summary>
        /// <param name="selectIndex"></param>
        private void SetEnableContextMenuTreeForUpdate(string selectIndex)
        {
            // 右クリックメニューを制御
            ContextMenu_Tree_CreateNewProjector.Enabled = false;
            // Every item is disabled first, and the switch then enables only what the selected
            // node kind allows. Brightness, renew, image distribution, content, signage, power
            // monitor, FP contents, telop, cloning and firmware items are never enabled by this
            // method.
            ContextMenu_Tree_CreateNewGroup.Enabled = false;
            ContextMenu_Tree_Delete.Enabled = false;
            ContextMenu_Tree_Schedule.Enabled = false;
            ContextMenu_Tree_Brightness.Enabled = false;
            ContextMenu_Tree_Property.Enabled = false;
            ContextMenu_Tree_RenewProjector.Enabled = false;
            ContextMenu_Tree_ImageDist.Enabled = false;
            ContextMenu_Tree_ImageDistClear.Enabled = false;
            ContextMenu_Tree_SendContents.Enabled = false;
            ContextMenu_Tree_SignageUpload.Enabled = false;
            ContextMenu_Tree_ElectricPowerMonitor.Enabled = false;
            ContextMenu_Tree_FPContents.Enabled = false;
            ContextMenu_Tree_TelopDelivery.Enabled = false;
            ContextMenu_Tree_TelopStop.Enabled = false;
            ContextMenu_Tree_SetDataCloning.Enabled = false;
            ContextMenu_Tree_FirmwareUpdate.Enabled = false;

            // ツリービュー右クリックメニューを使用状態を更新
            switch (ClsBRIRORENMisc.GetTreeKind(selectIndex))
            {
                // ツリービューグループルート右クリック
                case EnuTreeKind.GROUP_ROOT:
                    {

                        // The group root enables new group, schedule, delete and new projector.
                        ContextMenu_Tree_CreateNewGroup.Enabled = true;
                        ContextMenu_Tree_Schedule.Enabled = true;
                        ContextMenu_Tree_Delete.Enabled = true;
                        ContextMenu_Tree_CreateNewProjector.Enabled = true;
                        break;
                    }

                // ツリービューグループ右クリック
                case EnuTreeKind.GROUP:
                    {

                        // An ordinary group gets the group root's items plus Property.
                        ContextMenu_Tree_CreateNewGroup.Enabled = true;
                        ContextMenu_Tree_Delete.Enabled = true;
                        ContextMenu_Tree_Schedule.Enabled = true;
                        ContextMenu_Tree_Property.Enabled = true;
                        ContextMenu_Tree_CreateNewProjector.Enabled = true;
                        break;
                    }


                // Keyword nodes allow schedule and Property only.
                case EnuTreeKind.KEYWORD:
                    {

                        ContextMenu_Tree_Schedule.Enabled = true;
                        ContextMenu_Tree_Property.Enabled = true;
                        break;
                    }

                // ツリービュープロジェクタ右クリック
                case EnuTreeKind.PROJECTOR:
                    {

                        // Projector nodes allow only the schedule item.
                        ContextMenu_Tree_Schedule.Enabled = true;
                        break;
                    }
                // ツリービュー調光右クリック
                case EnuTreeKind.BRIGHTNESSCONTROL:
                    {
                        ContextMenu_Tree_Schedule.Enabled = true;
                        ContextMenu_Tree_Property.Enabled = true;
                        break;
                    }
                // Any other node kind, including an index GetTreeKind does not recognize, leaves
                // every item disabled.
                default:
                    {
                        break;
                    }
            }

            // 遠隔応答機能使用設定が有効の場合のみ表示
            if (_BRIRORENMainControl.BRIRORENDataControl.IsActiveEWS)
            {
                // Visibility depends only on the remote response setting and is separate from the
                // Enabled state set above, so these items can be shown but disabled.
                ContextMenu_Tree_Separator5.Visible = true;
                ContextMenu_Tree_ImageDist.Visible = true;
                ContextMenu_Tree_ImageDistClear.Visible = true;
                toolStripSeparator8.Visible = true;
                ContextMenu_Tree_SendContents.Visible = true;
                ContextMenu_Tree_SignageUpload.Visible = true;
                toolStripSeparator11.Visible = true;
                ContextMenu_Tree_ElectricPowerMonitor.Visible = true;
            }
            else
            {
                ContextMenu_Tree_Separator5.Visible = false;
                ContextMenu_Tree_ImageDist.Visible = false;
                ContextMenu_Tree_ImageDistClear.Visible = false;
                toolStripSeparator8.Visible = false;
                ContextMenu_Tree_SendContents.Visible = false;
                ContextMenu_Tree_SignageUpload.Visible = false;
                toolStripSeparator11.Visible = false;
                ContextMenu_Tree_ElectricPowerMonitor.Visible = false;
            }
        }

        #endregion
    }
}
