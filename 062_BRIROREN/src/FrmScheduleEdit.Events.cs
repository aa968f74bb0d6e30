/************************************************************************/
/*! @file FrmScheduleEdit.cs
    @brief スケジュール編集画面
 */
/************************************************************************/
using System;
using System.Drawing;
using System.Security.Principal;
using System.Windows.Forms;
using System.Xml.Serialization;
using BRIROREN;
using BRIROREN.Data;
using BRIROREN.Resource;
using BRIROREN.Window;
using SyvaLin;
using TALTEREL.Gui.Window;
using BRIRORENProjectorProfile;
using Privatra.Windows.Forms;
using FlatContentsDataManager;
namespace BRIROREN {
    public partial class FrmScheduleEdit : AdvanceWarningBaseForm {
        #region ■EventHandle

        /****************************************************
       @brief [EventHandle]OK
       @param sender
       @param e
       @return なし
       @retval
       @note [EventHandle]OKボタン押下時
       *****************************************************/
        private void Button_OK_Click(object sender, EventArgs e) {
            //スケジュール編集モードの場合
            if (_EditMode == EnuEditMode.EDIT) {
                //スケジュール情報一覧で指定のスケジュールが無い場合
                if (!_brirorenDataControl.Schedule.FindScheduleInfo(_scheduleInfo)) {
                    //メッセージ表示「他のクライアント経由で削除等が行われたため
                    //編集することができません。最新の状態に更新致しますので、初めから編集画面を開きなおしてください」
                    ClsBRIRORENMisc.ShowMessage("Msg.FrmScheduleEdit.Schedule_CannotEditAlreadyDelete",
                                "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // The dialog result is set to OK even though nothing was saved in this case,
                    // so whatever the opener does after an OK result also runs when the schedule
                    // has vanished from the schedule list.
                    DialogResult = DialogResult.OK;
                    //スケジュール編集画面を閉じる
                    Close();
                    // Returning here skips date validation, the confirmation prompts and every
                    // save below, so the deleted schedule is never written back.
                    return;
                }
            }

            // When GetDateSetting reports false the handler stops and the dialog stays open with
            // nothing stored. It runs before the disk-space check and the confirmation prompts, so
            // those only appear once the date input has been accepted.
            if (!GetDateSetting()) {
                return;
            }
            //画像配信転送シビアダイアログ start 2013.06.26
            if (_imageDistButton.Checked) {
                //ハードディスクの空き容量を取得する
                System.IO.DriveInfo driveInfo =
                    new System.IO.DriveInfo(System.IO.Path.GetPathRoot(ClsBRIRORENDataControl.GetInstance().PjmcFolderPath));

                //空き容量が100MB未満だったら
                if (driveInfo.AvailableFreeSpace < 1024 * 1024 * 100) {
                    // 100MB未満のエラーメッセージ
                    IxritecMessageBox.Show(ClsZendaRa.GetString("LackCapacityHDD") + ClsZendaRa.GetString("CannotImageDist"), ClsZendaRa.GetString("Msg.Title"),
                                         MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // The limit checked above is 1024 * 1024 * 100 = 104,857,600 bytes free on the
                    // root drive of PjmcFolderPath. For example, 90 MB free shows the warning and
                    // returns here with the dialog still open, while 150 MB goes on to the
                    // image-distribution confirmation.
                    return;
                }
                //100M未満ではない場合
                if (ClsBRIRORENMisc.ShowMessage("Msg.Ask_ChangeNetworkScheduleImageDist", "Msg.Title", 
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel) {
                    //メッセージボックスでキャンセルされた場合
                    return;
                }
            }

            //既に登録されている画像の削除のチェック
            if (_imageDeleteButton.Checked) {
                // This prompt is independent of the image-distribution prompt above, so if both
                // buttons are checked the user is asked twice. Cancel on either prompt abandons
                // the whole save.
                if (ClsBRIRORENMisc.ShowMessage("Msg.Ask_ChangeNetworkScheduleImageDistClear", "Msg.Title",
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel) {
                    //メッセージボックスでキャンセルされた場合
                    return;
                }
            }
            //画像配信転送シビアダイアログ end 2013.06.26

            //V5.02 start
            //映像入力切り替え指示登録時，何も選択していない場合は登録できないとする 
            if (_sendContentsButton.Checked && !_sendContentsView.CheckInput()) {
                // The && short-circuits, so CheckInput on the content view is only consulted when
                // the send-contents command is checked. A false result returns without saving and
                // leaves the dialog open.
                return;
            }
            //V5.02 end

            getOperationSetting();
            // getOperationSetting runs before this try, so an exception it raises is not shown by
            // the message box below. Any exception thrown from here until the dialog result is set
            // shows its message and keeps the dialog open.
            try {
                // Only a new schedule receives indices here. In EDIT mode the ScheduleIndex and
                // SettingIndex loaded with the schedule are kept, so UpdateScheduleInfo below
                // works on the same entry.
                if (_EditMode == EnuEditMode.CREATE) {

                    // The target comes from _TreeIndex. This value is used as-is only when no
                    // device or group map targets exist; the per-target copies replace it.
                    _scheduleInfo.SettingIndex = _TreeIndex;
                    // The new ScheduleIndex has to be assigned before the image-distribution
                    // branch, because ImageDistFileManager.Save below stores the files under this
                    // index.
                    _scheduleInfo.ScheduleIndex = _brirorenDataControl.Schedule.GetNewIndex();

                }

                // img and wideImg are declared outside the command branches because the per-device
                // and per-group copies below save them again. They stay null unless the first
                // command is ImageDist.
                Image img = null;
                Image wideImg = null;
                // V5.0 START 画像配信機能
                if (ClsBRIRORENMisc.GetEnuPJLinkCommand(_scheduleInfo.CommandInfos[0].CmdStr) == EnuPJLinkCommand.ImageDist) {
                    // 画像配信

                    ImageDistSetting dispSetting = _imageDistributionView.Setting;
                    // Both images are taken from the distribution view. They are reused unchanged
                    // for every copy made in CREATE mode.
                    img = _imageDistributionView.NormBaseImage;
                    wideImg = _imageDistributionView.WideBaseImage;

                    // The setting and both images are first handed to the ImageDist manager. Then
                    // the setting is stored as the command payload, and the images are saved under
                    // this schedule's index.
                    _brirorenDataControl.ImageDist.SaveSchedule(dispSetting, img, wideImg);
                    // The Setting property is read again here rather than reusing dispSetting. The
                    // payload is stored in the first command entry, which is the entry the branch
                    // tests checked.
                    _scheduleInfo.CommandInfos[0].Data = _imageDistributionView.Setting;

                    // In CREATE mode this uses the index from GetNewIndex above; in EDIT mode it
                    // uses the existing index, so the images for that schedule are saved again.
                    _brirorenDataControl.Schedule.ImageDistFileManager.Save(
                    _scheduleInfo.ScheduleIndex, img, wideImg);

                } else if (ClsBRIRORENMisc.GetEnuPJLinkCommand(_scheduleInfo.CommandInfos[0].CmdStr) == EnuPJLinkCommand.OrderCommand) {
                    //順次実行指示登録
                    OrderCommandSetting orderCommandSetting = this._orderCommandSettingView.GetOrderCommandSetting();
                    // The order-command payload is whatever the order view builds at the moment OK
                    // is pressed.
                    this._scheduleInfo.CommandInfos[0].Data = orderCommandSetting;
                } else if (ClsBRIRORENMisc.GetEnuPJLinkCommand(_scheduleInfo.CommandInfos[0].CmdStr) == EnuPJLinkCommand.SendContent) {
                    //V5.0 START 映像入力切り替え指示登録
                    //映像入力切り替え指示登録
                    SignageDataManager.ContentDeliveryInformationArgs info = this._sendContentsView.GetContentsInfo();
                    // The delivery information is marked as a SCHEDULE operation before it is
                    // recorded as the last delivery on the signage manager and stored as the
                    // payload. Both of those consumers therefore see the same OpeType.
                    info.OpeType = SignageDataManager.OperationType.SCHEDULE;
                    _brirorenDataControl.Signage.SetLastContentDeliveryInformation(info);
                    this._scheduleInfo.CommandInfos[0].Data = info;
                    //V5.0 END　映像入力切り替え指示登録
                } else if (ClsBRIRORENMisc.GetEnuPJLinkCommand(_scheduleInfo.CommandInfos[0].CmdStr) == EnuPJLinkCommand.FlatOperation) {
                    // V5.0 START FP連携
                    var msgResult = ClsBRIRORENMisc.ShowMessage("Msg.FlatContentsView.Ask_SingleMultiPlaySetting", "Msg.Title", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    // Cancel on the single/multi play question returns before anything is saved
                    // for this command, and the dialog stays open.
                    if (msgResult == DialogResult.Cancel) return;

                    // The FP operation type becomes SCHEDULE here. It is set back to EDITOR only
                    // when OK completes below or the Cancel button is clicked, so it remains
                    // SCHEDULE if the save below fails and the dialog stays open.
                    _brirorenDataControl.FPContents.SetFlatOperationType(FlatOperationType.SCHEDULE);
                    // The delivery list is read before SaveDeviceInfoList(false) runs. A false
                    // result from the save returns without storing the schedule.
                    var data = this._fpContentsListView.GetFPDeviceDeliveryList();
                    var ret = this._fpContentsListView.SaveDeviceInfoList(false); 
                    if (!ret) return;

                    // The list read before the save becomes the command payload.
                    this._scheduleInfo.CommandInfos[0].Data = data;
                    // V5.0 END FP連携
                }
                else if (ClsBRIRORENMisc.GetEnuPJLinkCommand(_scheduleInfo.CommandInfos[0].CmdStr) == EnuPJLinkCommand.LightID_ControlStyle) {
                    // V6.0 START LightID連携

                    ClsLightIDInformation lightIDInformation = new ClsLightIDInformation();

                    // The selection returned by the LightID view replaces the instance created
                    // just above.
                    lightIDInformation = this._lightIDControlScheduleView.GetSelectLightIDInfo();

                    // A null LightIDOnOff counts as no LightID chosen. In that case a warning is
                    // shown and the handler returns with the dialog open and nothing saved.
                    if (lightIDInformation.LightIDOnOff != null) {
                        this._scheduleInfo.CommandInfos[0].Data = lightIDInformation;
                    } else {
                        IxritecMessageBox.Show(ClsZendaRa.GetString("Msg.FrmScheduleSetting.Schedule_NoSetLightID"),
                            ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // V6.0 END LightID連携
                    //V5.0 START スケジュール機能
                } else if (ClsBRIRORENMisc.GetEnuPJLinkCommand(_scheduleInfo.CommandInfos[0].CmdStr) == EnuPJLinkCommand.TelopOperation) {
                    //リモートテロッパー制御関連動作
                    // テロップ連携
                    _brirorenDataControl.TelopContents.SetTelopOperationType(TelopDataManager.TelopOperationType.SCHEDULE);
                    // Remote telop control follows the same pattern as the FP branch: set the
                    // operation type to SCHEDULE, read the list, save the device info, and return
                    // on failure.
                    var data = this._telopDistributionListView.GetFPTelopDeviceDeliveryList();
                    var ret = this._telopDistributionListView.SaveDeviceInfoList(false);
                    if (!ret) return;

                    this._scheduleInfo.CommandInfos[0].Data = data;
                } else if (ClsBRIRORENMisc.GetEnuPJLinkCommand(_scheduleInfo.CommandInfos[0].CmdStr) == EnuPJLinkCommand.OnlyTelopOperation) {
                    //テロッパー本体制御関連動作
                    // テロップ連携
                    _brirorenDataControl.TelopContents.SetTelopOperationType(TelopDataManager.TelopOperationType.SCHEDULE);
                    // For telop-unit-only control the device list is read but SaveDeviceInfoList
                    // is not called, so there is no failure return in this branch.
                    var data = this._telopDistributionListView.GetFPTelopDeviceDeliveryList();

                    // The telop device list becomes the payload of the first command entry.
                    this._scheduleInfo.CommandInfos[0].Data = data;
                } else if (ClsBRIRORENMisc.GetEnuPJLinkCommand(_scheduleInfo.CommandInfos[0].CmdStr) == EnuPJLinkCommand.CommandListOperation) {
                    //コマンド一覧実行指示
                    CommandListSetting commandListSetting = this._commandListScheduleView.GetConnmadListSetting();
                    // The command-list setting comes from GetConnmadListSetting and is stored as
                    // the payload.
                    this._scheduleInfo.CommandInfos[0].Data = commandListSetting;
                    // V5.0 END スケジュール機能

                } else {
                    // Any other command carries only its command strings. Data is cleared on every
                    // CommandInfos entry, so a payload built for a command chosen earlier in this
                    // dialog is not saved with it.
                    for (int i = 0; i < _scheduleInfo.CommandInfos.Length; i++)
                    {
                        this._scheduleInfo.CommandInfos[i].Data = null;
                    }
                }
                // V5.0 END 画像配信機能

                if (_EditMode == EnuEditMode.CREATE) {
                    //マップ情報リセットして再登録
                    _scheduleInfoMap.Clear();
                    // A new schedule with map targets is stored as one copy per device plus one
                    // per group, and _scheduleInfo itself is not added. For example, 2 devices and
                    // 1 group give 3 stored schedules, each with its own new index.
                    if (_targetMapDevicelist.Count > 0 || _targetMapGrouplist.Count > 0) {
                        foreach (ClsProjectorInfo cData in _targetMapDevicelist) {
                            // The copy below reads and writes CommandInfos entries 0 to 2, so
                            // ScheduleInfo must provide at least three command entries.
                            ScheduleInfo temp = new ScheduleInfo();
                            //項目のコピー
                            temp.CommandInfos[0].Data   = _scheduleInfo.CommandInfos[0].Data;
                            temp.CommandInfos[0].CmdStr = _scheduleInfo.CommandInfos[0].CmdStr;
                            temp.CommandInfos[1].Data   = _scheduleInfo.CommandInfos[1].Data;
                            temp.CommandInfos[1].CmdStr = _scheduleInfo.CommandInfos[1].CmdStr;
                            temp.CommandInfos[2].Data   = _scheduleInfo.CommandInfos[2].Data;
                            temp.CommandInfos[2].CmdStr = _scheduleInfo.CommandInfos[2].CmdStr;
                            temp.Date = _scheduleInfo.Date;
                            temp.Delete = _scheduleInfo.Delete;
                            temp.InputIndex = _scheduleInfo.InputIndex;
                            temp.InvalidIndexList = _scheduleInfo.InvalidIndexList;
                            temp.RepeatIndex = _scheduleInfo.RepeatIndex;
                            temp.ScheduleIndex = _scheduleInfo.ScheduleIndex;
                            temp.SettingIndex = _scheduleInfo.SettingIndex;
                            temp.Time = _scheduleInfo.Time;
                            temp.Week = _scheduleInfo.Week;


                            // The copied ScheduleIndex and SettingIndex are replaced. Each copy
                            // takes a fresh index from GetNewIndex and targets the device's Index
                            // instead of _TreeIndex.
                            temp.ScheduleIndex = _brirorenDataControl.Schedule.GetNewIndex();
                            temp.SettingIndex = cData.Index;
                            // Image files are saved once per copy under that copy's own index,
                            // reusing the images taken from the distribution view earlier in this
                            // handler.
                            if (ClsBRIRORENMisc.GetEnuPJLinkCommand(temp.CommandInfos[0].CmdStr) == EnuPJLinkCommand.ImageDist) {
                                _brirorenDataControl.Schedule.ImageDistFileManager.Save(temp.ScheduleIndex, img, wideImg);
                            }
                            // Each copy is recorded both in _scheduleInfoMap, which was cleared
                            // above, and in the schedule store.
                            _scheduleInfoMap.Add(temp);
                            // Every copy is added to the schedule store as it is built, so with N
                            // devices the store gains N entries from this loop.
                            _brirorenDataControl.Schedule.AddScheduleInfo(temp);
                        }

                        // Groups are handled exactly like devices, except that SettingIndex comes
                        // from the group's Index.
                        foreach (ClsGroupInfo cData in _targetMapGrouplist) {
                            ScheduleInfo temp = new ScheduleInfo();
                            //項目のコピー
                            temp.CommandInfos[0].Data   = _scheduleInfo.CommandInfos[0].Data;
                            temp.CommandInfos[0].CmdStr = _scheduleInfo.CommandInfos[0].CmdStr;
                            temp.CommandInfos[1].Data   = _scheduleInfo.CommandInfos[1].Data;
                            temp.CommandInfos[1].CmdStr = _scheduleInfo.CommandInfos[1].CmdStr;
                            temp.CommandInfos[2].Data   = _scheduleInfo.CommandInfos[2].Data;
                            temp.CommandInfos[2].CmdStr = _scheduleInfo.CommandInfos[2].CmdStr;
                            temp.Date = _scheduleInfo.Date;
                            temp.Delete = _scheduleInfo.Delete;
                            temp.InputIndex = _scheduleInfo.InputIndex;
                            temp.InvalidIndexList = _scheduleInfo.InvalidIndexList;
                            temp.RepeatIndex = _scheduleInfo.RepeatIndex;
                            temp.ScheduleIndex = _scheduleInfo.ScheduleIndex;
                            temp.SettingIndex = _scheduleInfo.SettingIndex;
                            temp.Time = _scheduleInfo.Time;
                            temp.Week = _scheduleInfo.Week;


                            // Each group copy draws its own index from GetNewIndex. With 2 devices
                            // and 1 group, this loop makes the third GetNewIndex call of the map
                            // path.
                            temp.ScheduleIndex = _brirorenDataControl.Schedule.GetNewIndex();
                            temp.SettingIndex = cData.Index;
                            // As with devices, the image files are stored again under the group
                            // copy's new index only when the first command is ImageDist.
                            if (ClsBRIRORENMisc.GetEnuPJLinkCommand(temp.CommandInfos[0].CmdStr) == EnuPJLinkCommand.ImageDist) {
                                _brirorenDataControl.Schedule.ImageDistFileManager.Save(temp.ScheduleIndex, img, wideImg);
                            }
                            // Group copies are recorded in _scheduleInfoMap and the schedule store
                            // in the same order as the device copies.
                            _scheduleInfoMap.Add(temp);
                            _brirorenDataControl.Schedule.AddScheduleInfo(temp);
                        }
                    }
                    else {
                    // With no map targets, the edited schedule itself is added, using the indices
                    // assigned at the start of CREATE.
                    _brirorenDataControl.Schedule.AddScheduleInfo(_scheduleInfo);
                    }

                }
                else {
                    // EDIT mode passes the schedule with the indices it was loaded with, and no
                    // copies are made for map targets.
                    _brirorenDataControl.Schedule.UpdateScheduleInfo(_scheduleInfo);
                }
                // The OK result is set only after every store call has returned. An exception
                // before this point therefore leaves the dialog open with the error message.
                DialogResult = DialogResult.OK;

                //V5.0 START FP連携
                _fpContentsListView.SetFPContentOperationType(FlatOperationType.EDITOR);
                //V5.0 END FP連携
                // V5.0 START スケジュール機能
                _telopDistributionListView.SetFPTelopOperationType(TelopDataManager.TelopOperationType.EDITOR);
                // V5.0 END スケジュール機能

                Close();
            } catch (Exception ex) {
                //例外メッセージ表示
                IxritecMessageBox.Show(ex.Message, ClsZendaRa.GetString("Msg.Title"),
                                     MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /****************************************************
       @brief [EventHandle]Cancel
       @param sender
       @param e
       @return なし
       @retval
       @note [EventHandle]Cancelボタン押下時
       *****************************************************/
        private void Button_Cancel_Click(object sender, EventArgs e) {

            //V5.0 START FP連携
            _fpContentsListView.SetFPContentOperationType(FlatOperationType.EDITOR);
            //V5.0 END FP連携
            // V5.0 START スケジュール機能
            _telopDistributionListView.SetFPTelopOperationType(TelopDataManager.TelopOperationType.EDITOR);
            // V5.0 END スケジュール機能

            Close();
        }

        /****************************************************
       @brief [EventHandle]日付指定チェンジ
       @param sender
       @param e
       @return なし
       @retval
       @note [EventHandle]日付指定ラジオボタンが変更された時
       *****************************************************/
        private void RadioButton_SpecifyDate_CheckedChanged(object sender, EventArgs e) {
            // The date picker can be edited only while the specific-date radio button is checked.
            DateTimePicker_SpecifyDate.Enabled = RadioButton_SpecifyDate.Checked;
        }

        /****************************************************
       @brief [EventHandle]毎日実行指定チェンジ
       @param sender
       @param e
       @return なし
       @retval
       @note [EventHandle]毎日実行指定ラジオボタンが変更された時
       *****************************************************/
        private void RadioButton_Everyday_CheckedChanged(object sender, EventArgs e) {

        }

        /****************************************************
       @brief [EventHandle]毎週実行指定チェンジ
       @param sender
       @param e
       @return なし
       @retval
       @note [EventHandle]毎週実行指定ラジオボタンが変更された時
       *****************************************************/
        private void RadioButton_Weekly_CheckedChanged(object sender, EventArgs e) {
            // status is true only while weekly repetition is selected. It drives both the click
            // behavior and the text color of all seven weekday boxes.
            bool status = RadioButton_Weekly.Checked;
            CheckBox[] weekCheckBoxes = {
                CheckBox_Sunday, CheckBox_Monday, CheckBox_Tuesday, CheckBox_Wednesday,
                CheckBox_Thursday, CheckBox_Friday, CheckBox_Saturday
            };

            //利用状態の変更（毎週指定時のみチェック操作可能）
            foreach (CheckBox checkBox in weekCheckBoxes) {
                // The boxes stay enabled in every mode. Only AutoCheck follows the weekly radio,
                // so outside weekly mode a click does not toggle a box and any existing checks are
                // kept, shown in gray.
                checkBox.Enabled = true;
            }
            foreach (CheckBox checkBox in weekCheckBoxes) {
                checkBox.AutoCheck = status;
            }
            //文字色の変更
            foreach (CheckBox checkBox in weekCheckBoxes) {
                // White text marks the boxes as usable for weekly selection; gray marks them as
                // inactive.
                checkBox.ForeColor = status ? Color.White : Color.Gray;
            }
        }

        /****************************************************
       @brief [EventHandle]パワー項目有効変更
       @param sender
       @param e
       @return なし
       @retval
       @note [EventHandle]有効チェックボックスが変更された時
       *****************************************************/
        private void CheckBox_Vaild_Power_CheckedChanged(object sender, EventArgs e) {
            // status is the new state of the power row's valid checkbox. It is written to
            // bValidPowerFlag before changeOrderIndexFromVaild is asked about the other two rows.
            bool status = CheckBox_Vaild_Power.Checked;

            bValidPowerFlag = status;

            //全てfalseになったらtrueに戻す
            if (changeOrderIndexFromVaild(ComboBox_Order_Power, status, CheckBox_Vaild_AVMute.Checked,
                CheckBox_Vaild_Input.Checked)) {
                // Setting Checked back to true raises this CheckedChanged handler again with
                // status true, and that call applies the enabled colors and images. The flag is
                // set once more and this call returns without touching the controls.
                CheckBox_Vaild_Power.Checked = true;
                bValidPowerFlag = true;
                return;
            }

            //入力パラメータの有効変更
            ComboBox_Order_Power.Enabled = status;

            //文字色の変更
            CheckBox_PowerOFF.ForeColor = status ? Color.White : Color.Gray;
            // Both power buttons and the valid checkbox turn gray together whenever the row is
            // disabled.
            CheckBox_PowerON.ForeColor = status ? Color.White : Color.Gray;
            CheckBox_Vaild_Power.ForeColor = status ? Color.White : Color.Gray;

            // The _s image marks the checked power button and _n the unchecked one. When the row
            // is disabled, both buttons show _d.
            if (status) {
                // An enabled row with neither ON nor OFF checked defaults to OFF, so an enabled
                // power row always has a selected state.
                if (!CheckBox_PowerON.Checked && !CheckBox_PowerOFF.Checked) {
                    //全部チェック入っていない場合はOFFをチェック
                    CheckBox_PowerOFF.Checked = true;
                    CheckBox_PowerOFF.BackgroundImage = Properties.Resources.btn84_28_a_s;
                    CheckBox_PowerON.BackgroundImage = Properties.Resources.btn84_28_a_n;
                }
                else if (CheckBox_PowerOFF.Checked) {
                    CheckBox_PowerOFF.BackgroundImage = Properties.Resources.btn84_28_a_s;
                    CheckBox_PowerON.BackgroundImage = Properties.Resources.btn84_28_a_n;
                }
                else if (CheckBox_PowerON.Checked) {
                    CheckBox_PowerOFF.BackgroundImage = Properties.Resources.btn84_28_a_n;
                    CheckBox_PowerON.BackgroundImage = Properties.Resources.btn84_28_a_s;
                }
            }
            else {
                CheckBox_PowerOFF.BackgroundImage = Properties.Resources.btn84_28_a_d;
                CheckBox_PowerON.BackgroundImage = Properties.Resources.btn84_28_a_d;
            }
        }

        /// <summary>
        /// Handles the AV mute row's valid checkbox the same way as the power row, and additionally
        /// enables or disables the row's function and status combo boxes.
        /// </summary>
        private void CheckBox_Vaild_AVMute_CheckedChanged(object sender, EventArgs e) {
            bool status = CheckBox_Vaild_AVMute.Checked;

            // The flag follows the checkbox first and is forced back to true below if
            // changeOrderIndexFromVaild rejects the change.
            bValidAVMuteFlag = status;

            //全てfalseになったらtrueに戻す
            if (changeOrderIndexFromVaild(ComboBox_Order_AVMute, status, CheckBox_Vaild_Power.Checked,
                CheckBox_Vaild_Input.Checked)) {
                // As with power, this assignment re-raises the handler with status true before the
                // return below.
                CheckBox_Vaild_AVMute.Checked = true;
                bValidAVMuteFlag = true;
                return;
            }

            //入力パラメータの有効変更
            ComboBox_Order_AVMute.Enabled = status;
            ComboBox_Function_AVMute.Enabled = status;
            // The combo boxes are painted black with white text whether they end up enabled or
            // disabled.
            ComboBox_Function_AVMute.BackColor = Color.Black;
            ComboBox_Function_AVMute.ForeColor = Color.White;
            ComboBox_Status_AVMute.Enabled = status;
            ComboBox_Status_AVMute.BackColor = Color.Black;
            ComboBox_Status_AVMute.ForeColor = Color.White;

            //文字色の変更
            CheckBox_MuteShutterOFF.ForeColor = status ? Color.White : Color.Gray;
            CheckBox_MuteShutterON.ForeColor = status ? Color.White : Color.Gray;
            CheckBox_Vaild_AVMute.ForeColor = status ? Color.White : Color.Gray;

            // Button images depend on the function and status combos as well as on the two
            // checkboxes. When neither combo is at index 0 and one shutter button is checked, no
            // branch matches and the images stay as they were.
            if (status) {
                // OFF becomes the default only when nothing at all is chosen: both buttons
                // unchecked and both combos at index 0.
                if (!CheckBox_MuteShutterON.Checked &&
                    !CheckBox_MuteShutterOFF.Checked &&
                    ComboBox_Function_AVMute.SelectedIndex == 0 &&
                    ComboBox_Status_AVMute.SelectedIndex == 0) {
                    CheckBox_MuteShutterOFF.Checked = true;
                    CheckBox_MuteShutterOFF.BackgroundImage = Properties.Resources.btn84_28_a_s;
                    CheckBox_MuteShutterON.BackgroundImage = Properties.Resources.btn84_28_a_n;
                }
                else if (CheckBox_MuteShutterOFF.Checked && ComboBox_Function_AVMute.SelectedIndex == 0 &&
                    ComboBox_Status_AVMute.SelectedIndex == 0) {
                    CheckBox_MuteShutterOFF.BackgroundImage = Properties.Resources.btn84_28_a_s;
                    CheckBox_MuteShutterON.BackgroundImage = Properties.Resources.btn84_28_a_n;
                }
                else if (CheckBox_MuteShutterON.Checked && ComboBox_Function_AVMute.SelectedIndex == 0 &&
                    ComboBox_Status_AVMute.SelectedIndex == 0) {
                    CheckBox_MuteShutterOFF.BackgroundImage = Properties.Resources.btn84_28_a_n;
                    CheckBox_MuteShutterON.BackgroundImage = Properties.Resources.btn84_28_a_s;
                }
                else if (!CheckBox_MuteShutterOFF.Checked && !CheckBox_MuteShutterON.Checked) {
                    CheckBox_MuteShutterOFF.BackgroundImage = Properties.Resources.btn84_28_a_n;
                    CheckBox_MuteShutterON.BackgroundImage = Properties.Resources.btn84_28_a_n;
                }
            }
            else {
                CheckBox_MuteShutterOFF.BackgroundImage = Properties.Resources.btn84_28_a_d;
                CheckBox_MuteShutterON.BackgroundImage = Properties.Resources.btn84_28_a_d;
            }
        }

        /****************************************************
       @brief [EventHandle]入力項目有効変更
       @param sender
       @param e
       @return なし
       @retval
       @note [EventHandle]有効チェックボックスが変更された時
       *****************************************************/
        private void CheckBox_Vaild_Input_CheckedChanged(System.Object sender, System.EventArgs e) {
            // status is the new state of the input row's valid checkbox. It drives the flag, the
            // combos, the colors and the button images below.
            bool status = CheckBox_Vaild_Input.Checked;

            bValidInputFlag = status;

            //全てfalseになったらtrueに戻す
            if (changeOrderIndexFromVaild(ComboBox_Order_Input, status, CheckBox_Vaild_Power.Checked,
                CheckBox_Vaild_AVMute.Checked)) {
                // Re-checking the box re-raises this handler, which then runs the enabled branch
                // before this call returns.
                CheckBox_Vaild_Input.Checked = true;
                bValidInputFlag = true;
                return;
            }

            //入力パラメータの有効変更
            ComboBox_Order_Input.Enabled = status;
            ComboBox_Function_Input.Enabled = status;
            ComboBox_Function_Input.BackColor = Color.Black;
            ComboBox_Function_Input.ForeColor = Color.White;
            ComboBox_Status_Input.Enabled = status;
            ComboBox_Status_Input.BackColor = Color.Black;
            ComboBox_Status_Input.ForeColor = Color.White;

            //文字色の変更
            _directBtnPJLinkList.ForEach(item => {
                // Every PJLink direct button follows the row's enabled state in its text color.
                item.ForeColor = status ? Color.White : Color.Gray;
            });
            _directBtnDigitalLinkBoxList.ForEach(item => { item.ForeColor = status ? Color.White : Color.Gray; });
            _lblInputSelect.ForeColor = status ? Color.White : Color.Gray;
            _lblDigitalLink.ForeColor = status ? Color.White : Color.Gray;
            _lblFunction.ForeColor = status ? Color.White : Color.Gray;
            _lblStatus.ForeColor = status ? Color.White : Color.Gray;
            CheckBox_Vaild_Input.ForeColor = status ? Color.White : Color.Gray;

            // When the row is enabled, all buttons are first painted unchecked. Then only the
            // first checked button found is painted selected.
            if (status) {
                // ボタンを未チェック状態にしてから
                foreach (var btn in _directBtnPJLinkList) {
                    btn.BackgroundImage = Properties.Resources.btn178_28_c_n;
                }
                foreach (var btn in _directBtnDigitalLinkBoxList) {
                    btn.BackgroundImage = Properties.Resources.btn178_28_c_n;
                }

                // チェックされているボタンが一つも無い場合は先頭のボタン(RGB/COMPUTER1)をチェック状態にする
                bool IsChecked = false;
                foreach (var btn in _directBtnPJLinkList) {
                    if (btn.Checked) {
                        IsChecked = true;
                        // If the checked PJLink button still shows the first entry of
                        // ChCtrlGroupButtonList, its text is replaced with "RGB/COMPUTER1". The
                        // disabled branch below restores that text.
                        if (btn.Text == _brirorenDataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupButtonList[0]) {
                            btn.Text = "RGB/COMPUTER1";
                        }
                        btn.BackgroundImage = Properties.Resources.btn178_28_c_s;
                        break;
                    }
                }

                // DigitalLink buttons are searched only when no PJLink button is checked, so at
                // most one button is painted selected.
                if (!IsChecked) {
                    foreach (var btn in _directBtnDigitalLinkBoxList) {
                        if (btn.Checked) {
                            IsChecked = true;
                            btn.BackgroundImage = Properties.Resources.btn178_28_c_s;
                            break;
                        }
                    }
                }

                //function,statusが指定されていた場合は未チェック扱いにしない
                if (!IsChecked &&
                    ComboBox_Function_Input.SelectedIndex != 0 &&
                    ComboBox_Status_Input.SelectedIndex != 0) {
                    IsChecked = true;
                }

                //全て未チェックだったら
                if (!IsChecked && _directBtnPJLinkList.Count > 0) {
                    if (_directBtnPJLinkList[0] != null) {
                        _directBtnPJLinkList[0].Checked = true;
                    }
                    var btn = _directBtnPJLinkList[0];
                    btn.Text = "RGB/COMPUTER1";
                    btn.BackgroundImage = Properties.Resources.btn178_28_c_s;
                }
            }
            else {
                //全て灰色
                var idx = 0;
                // idx walks ChCtrlGroupButtonList in step with the PJLink buttons. The list must
                // therefore have at least as many entries as there are buttons, and each button
                // gets back the text at its position.
                foreach (var btn in _directBtnPJLinkList) {
                    btn.Text = _brirorenDataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupButtonList[idx];
                    btn.Checked = false;
                    btn.BackgroundImage = Properties.Resources.btn178_28_c_d;
                    idx++;
                }
                // Disabling the row unchecks every DigitalLink button as well, so no input
                // selection survives while the row is invalid.
                foreach (var btn in _directBtnDigitalLinkBoxList) {
                    btn.Checked = false;
                    btn.BackgroundImage = Properties.Resources.btn178_28_c_d;
                }
            }
        }

        /****************************************************
       @brief [EventHandle]パワー項目有効変更
       @param sender
       @param e
       @return なし
       @retval
       @note [EventHandle]パワー項目順序変更
       *****************************************************/
        private void ComboBox_Order_Power_SelectedIndexChanged(object sender, EventArgs e) {
            // The changed combo box comes first and the other two rows' combo boxes follow. The
            // row's stored order index is passed by ref so orderSelectedIndexChanged can update
            // it.
            orderSelectedIndexChanged(ComboBox_Order_Power, ComboBox_Order_AVMute, ComboBox_Order_Input, ref _OrderIndex_Power);
        }

        /****************************************************
       @brief [EventHandle]シャッター項目有効変更
       @param sender
       @param e
       @return なし
       @retval
       @note [EventHandle]シャッター項目順序変更
       *****************************************************/
        private void ComboBox_Order_AVMute_SelectedIndexChanged(object sender, EventArgs e) {
            // Same call as for power, with the AV mute combo first and _OrderIndex_AVMute passed
            // by ref.
            orderSelectedIndexChanged(ComboBox_Order_AVMute, ComboBox_Order_Power, ComboBox_Order_Input, ref _OrderIndex_AVMute);
        }

        /****************************************************
       @brief [EventHandle]入力項目有効変更
       @param sender
       @param e
       @return なし
       @retval
       @note [EventHandle]入力項目順序変更
       *****************************************************/
        private void ComboBox_Order_Input_SelectedIndexChanged(object sender, EventArgs e) {
            // Same call with the input combo first and _OrderIndex_Input passed by ref.
            orderSelectedIndexChanged(ComboBox_Order_Input, ComboBox_Order_Power, ComboBox_Order_AVMute, ref _OrderIndex_Input);
        }
        #endregion

        #region ■private function
        /****************************************************
       @brief [private function]日付指定ラジオボタンのチェック
       @param enuDate 
       @return なし
       @retval
       @note [private function] 日付指定ラジオボタンのチェック、有効無効変更
       *****************************************************/
        private void ChangeRadioButtonChecked(EnuDateStatus enuDate) {
            // status is always true, so each case checks exactly one of the three radio buttons
            // and unchecks the other two. Any other enum value changes nothing.
            bool status = true;
            switch (enuDate) {
                case EnuDateStatus.SPECIFY:
                    this.RadioButton_SpecifyDate.Checked = status;
                    this.RadioButton_Everyday.Checked = !status;
                    this.RadioButton_Weekly.Checked = !status;
                    break;
                case EnuDateStatus.EVERYDAY:
                    this.RadioButton_SpecifyDate.Checked = !status;
                    this.RadioButton_Everyday.Checked = status;
                    this.RadioButton_Weekly.Checked = !status;
                    break;
                case EnuDateStatus.EVERYWEEK:
                    this.RadioButton_SpecifyDate.Checked = !status;
                    this.RadioButton_Everyday.Checked = !status;
                    this.RadioButton_Weekly.Checked = status;
                    break;
            }
        }

        /****************************************************
       @brief [private function]日付セット
       @param なし
       @return なし
       @retval
       @note [private function] 実行日程の日付セット
       *****************************************************/
        private void SetDateInfo() {
            int index;
            try {
                // RepeatIndex is stored as text and is cast to EnuDateStatus after parsing.
                index = int.Parse(_scheduleInfo.RepeatIndex);
            } catch {
                // Any parse failure, including null or non-numeric text, falls back to 0. That
                // value is then matched against the enum like any other.
                index = 0;
            }
            switch ((EnuDateStatus)index) {
                case EnuDateStatus.SPECIFY:
                    // The stored Date is shown in the picker only for a specific-date schedule.
                    // The picker is not touched in the other modes.
                    DateTime now = _scheduleInfo.Date;
                    this.RadioButton_SpecifyDate.Checked = true;
                    this.DateTimePicker_SpecifyDate.Value = now;
                    break;
                case EnuDateStatus.EVERYDAY:
                    this.RadioButton_Everyday.Checked = true;
                    break;
                case EnuDateStatus.EVERYWEEK:
                    this.RadioButton_Weekly.Checked = true;
                    // The weekday boxes are loaded from Week only for weekly schedules. Other
                    // modes leave the boxes as they are.
                    SetWeekInfo();
                    break;
                default:
                    // Any number that matches no EnuDateStatus case is shown as every day.
                    this.RadioButton_Everyday.Checked = true;
                    break;
            }
        }

        /****************************************************
       @brief [private function]チェックされている曜日チェック
       @param なし
       @return bool値
       @retval
       @note [private function] チェックされている曜日を調べる
       *****************************************************/
        private bool CheckWeek(int index) {
            bool ret = false;
            try {
                // Only the character '1' at the position counts as checked; any other character
                // means unchecked. An index past the end, or a null Week, throws and is caught
                // below as unchecked. For example, with Week "0100000" only index 1 returns true,
                // which SetWeekInfo maps to Monday.
                if (_scheduleInfo.Week[index] == '1') {
                    ret = true;
                }
            } catch {
                ret = false;
            }
            return ret;
        }

        /****************************************************
       @brief [private function]曜日選択
       @param なし
       @return なし
       @retval
       @note [private function] 曜日のチェック
       *****************************************************/
        private void SetWeekInfo() {
            // Positions 0 to 6 of Week map to Sunday through Saturday in this order.
            this.CheckBox_Sunday.Checked = CheckWeek(0);		// 日曜日
            this.CheckBox_Monday.Checked = CheckWeek(1);		// 月曜日
            this.CheckBox_Tuesday.Checked = CheckWeek(2);		// 火曜日
            this.CheckBox_Wednesday.Checked = CheckWeek(3);		// 水曜日
            this.CheckBox_Thursday.Checked = CheckWeek(4);		// 木曜日
            this.CheckBox_Friday.Checked = CheckWeek(5);		// 金曜日
            this.CheckBox_Saturday.Checked = CheckWeek(6);		// 土曜日

        }

        /****************************************************
       @brief [private function]実行時間設定
       @param なし
       @return なし
       @retval
       @note [private function] 設定の時間テキスト変更
       *****************************************************/
        private void SetTimeInfo() {
            try {
                // The hour is written without padding and the minute is padded to two digits. For
                // example, 9:05 shows as "9" and "05".
                TextBox_Hour.Text = _scheduleInfo.Time.Hour.ToString();
                TextBox_Minute.Text = _scheduleInfo.Time.Minute.ToString("00");
            } catch {
                // If reading Time throws, both boxes fall back to 0:00 instead of propagating the
                // exception.
                TextBox_Hour.Text = "0";
                TextBox_Minute.Text = "00";
            }

        }


        /****************************************************
		@brief [private function] アクション内容の描画
		@param なし
		@return なし
		@retval
		@note [private function]  アクション内容の描画
		*****************************************************/
        private bool drawActionView(ScheduleInfo scheduleInfo) {
            // Returns drawActionViewCore's result unchanged for the given schedule.
            return this.drawActionViewCore(scheduleInfo);
        }

        #endregion
    }
}
