/*
 * Moves a schedule entry between the edit form's controls and its stored data, in both directions.
 * drawActionViewCore parses the first command's number and checks the matching mode button,
 * passing that command's Data object to the matching view. For operation commands,
 * drawOperationCommand resets the power, AV mute and input panels and then draws up to three
 * ordered command slots through drawCommandInfo, which sends each one to a per-category setter.
 * Going the other way, GetDateSetting checks the time and repeat controls and writes Date, Time,
 * RepeatIndex and Week into ScheduleInfo, and makeCommandStr turns the panel that owns an order
 * slot back into a command string. The bValidPowerFlag, bValidAVMuteFlag and bValidInputFlag
 * fields are shared: drawOperationCommand clears them, drawCommandInfo sets them, and
 * SetCommandInfoPower reads its flag to decide between selecting and greying the power buttons.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using BRIROREN;
using Ionic.Zip;
using SyvaLin;
using TALTEREL.Gui.Window;
using TelopXml;
using TelopDataManager;
using SignageDataManager;
using SignageXml;
using FlatContentsDataManager;
using FlatContentXml;
using System.Xml.Serialization;
using BRIROREN.Data;
using BRIROREN.View;


namespace BRIROREN
{
    public partial class FrmScheduleEdit : TALTEREL.Gui.Window.AdvanceWarningBaseForm
    {
        #region プライベートメソッド

        /// <summary>
        /// 詳細
        /// </summary>
        /// <param name="_ScheduleInfo">_ScheduleInfo</param>
        private bool drawActionViewCore(ScheduleInfo scheduleInfo)
        {
            // Only the first command entry decides which mode is shown. An empty or null command
            // string returns false before any control is changed.
            if (string.IsNullOrEmpty(scheduleInfo.CommandInfos[0].CmdStr))
            {
                return false;
            }
            EnuPJLinkCommand commandType;
            // int.Parse throws on text that is not a number or does not fit an int, and the catch
            // turns that into false. The two direct-button checks come before the plain enum cast
            // because those commands are recognised by the helpers from the number, not by a
            // single enum value. Any other number is cast to EnuPJLinkCommand even if no member
            // has that value, and such values fall through to the default case below.
            try
            {
                int cmdNumber = int.Parse(scheduleInfo.CommandInfos[0].CmdStr);
                if (ClsBRIRORENMisc.IsInputByDirectButtonPJLinkFromCmdStr(cmdNumber))
                {
                    commandType = EnuPJLinkCommand.CmdInputSelectDirect;
                }
                else if (ClsBRIRORENMisc.IsInputByDirectButtonDigitalLinkBoxFromCmdStr(cmdNumber))
                {
                    commandType = EnuPJLinkCommand.CmdDirectButtonDigitalLinkBox;
                }
                else
                {
                    commandType = (EnuPJLinkCommand)cmdNumber;
                }
            }
            catch
            {
                return false;
            }

            // Stays true for every listed command; only the default case sets it to false.
            bool result = true;
            switch (commandType)
            {
                //Order
                case EnuPJLinkCommand.CmdPowerON:
                // All plain PJLink operations share one operation view. drawOperationCommand fills
                // its power, AV mute and input panels from CommandInfos[0] to [2] before the
                // operation mode button is checked.
                case EnuPJLinkCommand.CmdPowerOFF:
                case EnuPJLinkCommand.CmdInputSelect:
                case EnuPJLinkCommand.CmdInputSelect1:
                case EnuPJLinkCommand.CmdInputSelect2:
                case EnuPJLinkCommand.CmdInputSelect3:
                case EnuPJLinkCommand.CmdInputSelect4:
                case EnuPJLinkCommand.CmdAVMuteAudioIsON:
                case EnuPJLinkCommand.CmdAVMuteAudioIsOFF:
                case EnuPJLinkCommand.CmdAVMuteVideoShutterIsON:
                case EnuPJLinkCommand.CmdAVMuteVideoShutterIsOFF:
                case EnuPJLinkCommand.CmdAVMuteONForAudioAndVideo:
                case EnuPJLinkCommand.CmdAVMuteOFFForAudioAndVideo:
                case EnuPJLinkCommand.CmdAVMuteVideoShutterON:
                case EnuPJLinkCommand.CmdAVMuteVideoShutterOFF:
                case EnuPJLinkCommand.CmdInputSelectDirect:
                    drawOperationCommand(scheduleInfo);
                    _operationButton.Checked = true;
                    break;
                // A digital link box direct button is drawn the same way as the PJLink operations
                // above, through the three order slots.
                case EnuPJLinkCommand.CmdDirectButtonDigitalLinkBox:
                    drawOperationCommand(scheduleInfo);
                    _operationButton.Checked = true;
                    break;
                //AutoAdjustment
                case EnuPJLinkCommand.CmdAutoAdjustment:
                    _brightnessButton.Checked = true;
                    break;
                //ImageDistribution
                case EnuPJLinkCommand.CmdImageDistribution:
                    // The setting is read from the form's ScheduleInfo property, while the image
                    // files are looked up by the parameter's ScheduleIndex. The as cast gives null
                    // when Data holds another type; in that case the view is left as it is, but
                    // the mode button is still checked.
                    ImageDistSetting imageDistSetting = this.ScheduleInfo.CommandInfos[0].Data as ImageDistSetting;
                    if (imageDistSetting != null)
                    {
                        Image img = null;
                        Image tmpImg = null;
                        // Load returns both images through out parameters, and both are handed to
                        // the view together with a Clone of the setting.
                        _brirorenDataControl.Schedule.ImageDistFileManager.Load(scheduleInfo.ScheduleIndex, out img, out tmpImg);
                        this._imageDistributionView.Setting = imageDistSetting.Clone();
                        this._imageDistributionView.SetBaseImage(img, tmpImg);
                    }
                    _imageDistButton.Checked = true;
                    break;
                //ImageDelete
                case EnuPJLinkCommand.CmdImageDelete:
                    _imageDeleteButton.Checked = true;
                    break;
                //OrderCommand
                case EnuPJLinkCommand.CmdOrderCommand:
                    OrderCommandSetting orderCommandSetting = this.ScheduleInfo.CommandInfos[0].Data as OrderCommandSetting;
                    if (orderCommandSetting != null)
                    {
                        this._orderCommandSettingView.SetOrderCommandSetting(orderCommandSetting);
                    }
                    _orderCommandButton.Checked = true;
                    break;
                //SendContents
                case EnuPJLinkCommand.CmdSendContents:
                    ContentDeliveryInformationArgs sendContentsInfo = this.ScheduleInfo.CommandInfos[0].Data as ContentDeliveryInformationArgs;
                    if (sendContentsInfo != null)
                    {
                        this._sendContentsView.SetContentsInfo(sendContentsInfo);
                    }
                    _sendContentsButton.Checked = true;
                    break;
                //FlatContents
                case EnuPJLinkCommand.CmdFlatContentsDistribution:
                    // Each delivery entry is matched to the target device list by DeviceIP. A
                    // match copies the delivery fields, plus PJInfo taken from the matching target
                    // device, into an FPDeviceInfo that is added to settingFpList. Delivery
                    // entries whose IP is not in the target list add nothing.
                    FPDeviceDeliveryInfoList flatContentsInfo = this.ScheduleInfo.CommandInfos[0].Data as FPDeviceDeliveryInfoList;
                    FPDeviceList settingFpList = new FPDeviceList();
                    foreach (FPDeviceDeliveryInfo infomation in flatContentsInfo)
                    {
                        FPDeviceInfo settingFPInfomation = new FPDeviceInfo();
                        for (int i = 0; i < this._fpTargetDevicelist.Count; i++)
                        {
                            if (infomation.DeviceIP == this._fpTargetDevicelist[i].DeviceIP)
                            {
                                //情報格納
                                settingFPInfomation.ContentListName = infomation.ContentListName;
                                settingFPInfomation.DeviceIP = infomation.DeviceIP;
                                settingFPInfomation.DeviceListNo = infomation.DeviceListNo;
                                settingFPInfomation.DeviceName = infomation.DeviceName;
                                settingFPInfomation.GroupParent = infomation.GroupParent;
                                settingFPInfomation.PlaybackGroup = infomation.PlaybackGroup;
                                settingFPInfomation.PlaybackMode = infomation.PlaybackMode;
                                settingFPInfomation.ScheduleNo = infomation.ScheduleNo;
                                settingFPInfomation.PJInfo = _fpTargetDevicelist[i].PJInfo;
                                settingFpList.Add(settingFPInfomation);
                            }
                        }

                    }
                    //表示モードを選択
                    _flatContentButton.Checked = true;
                    break;
                //LightIDControl
                case EnuPJLinkCommand.CmdLightIDControl:
                    ClsLightIDInformation lightIDInfo = this.ScheduleInfo.CommandInfos[0].Data as ClsLightIDInformation;
                    if (lightIDInfo != null)
                    {
                        _lightIDControlScheduleView.SetSelectLightIDInfo(lightIDInfo);
                    }
                    _lightIDControlButton.Checked = true;
                    break;
                //TelopReservation
               
                case EnuPJLinkCommand.CmdTelopTransfer:
                    // The same matching by DeviceIP is done for telop delivery, against
                    // _fpTelopTargetDevicelist. Here the delivery's TelopListName is stored in
                    // ContentListName, and no playback fields are copied.
                    FPTelopDeviceDeliveryInfoList telopContentsInfo = this.ScheduleInfo.CommandInfos[0].Data as FPTelopDeviceDeliveryInfoList;
                    FPTelopDeviceList settingFpTelopList = new FPTelopDeviceList();
                    foreach (FPTelopDeviceDeliveryInfo infomation in telopContentsInfo)
                    {
                        FPTelopDeviceInfo settingFPTelopInfomation = new FPTelopDeviceInfo();
                        for (int i = 0; i < this._fpTelopTargetDevicelist.Count; i++)
                        {
                            if (infomation.DeviceIP == this._fpTelopTargetDevicelist[i].DeviceIP)
                            {
                                //情報格納
                                settingFPTelopInfomation.ContentListName = infomation.TelopListName;
                                settingFPTelopInfomation.DeviceIP = infomation.DeviceIP;
                                settingFPTelopInfomation.DeviceListNo = infomation.DeviceListNo;
                                settingFPTelopInfomation.DeviceName = infomation.DeviceName;
                                settingFPTelopInfomation.ScheduleNo = infomation.ScheduleNo;
                                settingFPTelopInfomation.PJInfo = _fpTelopTargetDevicelist[i].PJInfo;
                                settingFpTelopList.Add(settingFPTelopInfomation);
                            }
                        }

                    }
                    _telopDistButton.Checked = true;
                    break;
                //TelopDelete
                case EnuPJLinkCommand.CmdTelopDelete:
                    _telopDeleteButton.Checked = true;
                    break;
                //Reservation Multi in One
                case EnuPJLinkCommand.CmdReservationMultiInOne:
                    // If Data holds a CommandListSetting, it goes to the command list view through
                    // its Invoke-named setter. The command list mode button is checked either way.
                    CommandListSetting commandListSetting = this.ScheduleInfo.CommandInfos[0].Data as CommandListSetting;
                    if (commandListSetting != null)
                    {
                        this._commandListScheduleView.SetCommnadListSettingInvoke(commandListSetting);
                    }
                    _commandListButton.Checked = true;
                    break;
                // Commands with no view here, including undefined enum values from the cast above,
                // return false and check no mode button.
                default:
                    result = false;
                    break;
            }

            return result;
        }
        /// <summary>
        /// command操作の内容を表示
        /// </summary>
        /// <param name="_ScheduleInfo"></param>
        private void drawOperationCommand(ScheduleInfo scheduleInfo)
        {
            //電源
            //AVミュート
            //入力切替
            try
            {
                // The three CheckedChanged handlers are detached so the resets below do not fire
                // them. The finally block reattaches them even if a setter throws, so the handlers
                // are not left detached.
                this.CheckBox_Vaild_Power.CheckedChanged -= new System.EventHandler(this.CheckBox_Vaild_Power_CheckedChanged);
                this.CheckBox_Vaild_Input.CheckedChanged -= new System.EventHandler(this.CheckBox_Vaild_Input_CheckedChanged);
                this.CheckBox_Vaild_AVMute.CheckedChanged -= new System.EventHandler(this.CheckBox_Vaild_AVMute_CheckedChanged);
                // Puts the panels back to their defaults before the saved slots are drawn: power
                // OFF in order 0, video shutter OFF in order 1, and PJLink direct button 0 in
                // order 2. Then all three valid boxes are cleared and greyed and the order combos
                // are disabled. SetCommandInfoPower here acts on whatever bValidPowerFlag holds at
                // this point, because the flags are cleared only after this block.
                this.SetCommandInfoPower(EnuPJLinkCommand.CmdPowerOFF, 0); this.SetCommandInfoAVMute(EnuPJLinkCommand.CmdAVMuteVideoShutterOFF, 1); this.SetCommandDirectButtonPJLink(2, 0); this.CheckBox_Vaild_Power.Checked = false; this.CheckBox_Vaild_AVMute.Checked = false; this.CheckBox_Vaild_Input.Checked = false; this.CheckBox_Vaild_Power.ForeColor = System.Drawing.Color.Gray; this.CheckBox_Vaild_AVMute.ForeColor = System.Drawing.Color.Gray; this.CheckBox_Vaild_Input.ForeColor = System.Drawing.Color.Gray; this.Panel_Command_Power.ForeColor = System.Drawing.Color.Gray; this.Panel_Command_AVMute.ForeColor = System.Drawing.Color.Gray; this.Panel_Command_Input.ForeColor = System.Drawing.Color.Gray; this.ComboBox_Order_Power.Enabled = false; this.ComboBox_Order_AVMute.Enabled = false; this.ComboBox_Order_Input.Enabled = false;
            }
            finally
            {
                this.CheckBox_Vaild_Power.CheckedChanged += new System.EventHandler(this.CheckBox_Vaild_Power_CheckedChanged);
                this.CheckBox_Vaild_Input.CheckedChanged += new System.EventHandler(this.CheckBox_Vaild_Input_CheckedChanged);
                this.CheckBox_Vaild_AVMute.CheckedChanged += new System.EventHandler(this.CheckBox_Vaild_AVMute_CheckedChanged);
            }

            // いずれかに設定がなされているかどうか
            bValidPowerFlag = false;
            // Each flag is set again by drawCommandInfo when a slot of its category is found, so a
            // category with no saved slot keeps false.
            bValidAVMuteFlag = false;
            bValidInputFlag = false;
            
            // Order0
            if (!drawCommandInfo(scheduleInfo.CommandInfos[0], scheduleInfo.InputIndex, 0))
            {
                // Drawing stops at the first slot that is empty, does not parse, or has an unknown
                // command. For example, if slot 1 is empty, slot 2 is not drawn even when it holds
                // a command. The return value of drawOperationCommand does not report this.
                return;
            }

            // Order1
            if (!drawCommandInfo(scheduleInfo.CommandInfos[1], scheduleInfo.InputIndex, 1))
            {
                return;
            }

            // Order2
            if (!drawCommandInfo(scheduleInfo.CommandInfos[2], scheduleInfo.InputIndex, 2))
            {
                return;
            }
         }
        /// <summary>
        /// コマンド情報表示
        /// </summary>
        /// <param name="_CommandInfo">_CommandInfo</param>
        /// <param name="_InputIndex">_InputIndex</param>
        /// <param name="_OrderIndex">_OrderIndex</param>
        private bool drawCommandInfo(ScheduleCommandInfo commandInfo, string inputIndex, int orderIndex)
        {
            // Uses the same parsing as drawActionViewCore, but for a single slot. orderIndex (0 to
            // 2) is the slot's position and becomes the order combo selection in the setter.
            if (string.IsNullOrEmpty(commandInfo.CmdStr))
            {
                return false;
            }
            int cmdNumber;
            EnuPJLinkCommand commandType;
            try
            {
                cmdNumber = int.Parse(commandInfo.CmdStr);
                if (ClsBRIRORENMisc.IsInputByDirectButtonPJLinkFromCmdStr(cmdNumber))
                {
                    commandType = EnuPJLinkCommand.CmdInputSelectDirect;
                }
                else if (ClsBRIRORENMisc.IsInputByDirectButtonDigitalLinkBoxFromCmdStr(cmdNumber))
                {
                    commandType = EnuPJLinkCommand.CmdDirectButtonDigitalLinkBox;
                }
                else
                {
                    commandType = (EnuPJLinkCommand)cmdNumber;
                }
            }
            catch
            {
                return false;
            }
            bool result = true;

            switch (commandType)
            {
                //power
                case EnuPJLinkCommand.CmdPowerON:
                case EnuPJLinkCommand.CmdPowerOFF:
                    // The flag must be set before SetCommandInfoPower runs, because that method
                    // selects the ON or OFF button only when bValidPowerFlag is true.
                    bValidPowerFlag = true;
                    SetCommandInfoPower(commandType, orderIndex);
                    break;
                case EnuPJLinkCommand.CmdAVMuteAudioIsON:
                case EnuPJLinkCommand.CmdAVMuteAudioIsOFF:
                case EnuPJLinkCommand.CmdAVMuteVideoShutterIsON:
                case EnuPJLinkCommand.CmdAVMuteVideoShutterIsOFF:
                case EnuPJLinkCommand.CmdAVMuteONForAudioAndVideo:
                case EnuPJLinkCommand.CmdAVMuteOFFForAudioAndVideo:
                case EnuPJLinkCommand.CmdAVMuteVideoShutterOFF:
                case EnuPJLinkCommand.CmdAVMuteVideoShutterON:
                    bValidAVMuteFlag = true;
                    SetCommandInfoAVMute(commandType, orderIndex);
                    break;
                //Input
                case EnuPJLinkCommand.CmdInputSelect:
                case EnuPJLinkCommand.CmdInputSelect1:
                case EnuPJLinkCommand.CmdInputSelect2:
                case EnuPJLinkCommand.CmdInputSelect3:
                case EnuPJLinkCommand.CmdInputSelect4:
                    bValidInputFlag = true;
                    SetCommandInfoInput(commandType, orderIndex, inputIndex);
                    break;
                case EnuPJLinkCommand.CmdInputSelectDirect:
                    bValidInputFlag = true;
                    // The helper gives the button index as a string, which is parsed to int here.
                    // This parse sits outside the try above.
                    SetCommandDirectButtonPJLink(orderIndex,
                        int.Parse(ClsBRIRORENMisc.ToDirectButtonPJLinkIndexFromCmdStr(commandInfo.CmdStr)));
                    break;
                case EnuPJLinkCommand.CmdDirectButtonDigitalLinkBox:
                    bValidInputFlag = true;
                    SetCommandDirectButtonDigitalLinkBox(orderIndex,
                        int.Parse(ClsBRIRORENMisc.ToDirectButtonDigitalLinkBoxIndexFromCmdStr(commandInfo.CmdStr)));
                    break;
                default:
                    result = false;
                    break;
            }

            return result;
        }

        /// <summary>
        /// 詳細
        /// </summary>
        /// <param name="_Command">_Command</param>
        /// <param name="_OrderIndex">_OrderIndex</param>
        private void SetCommandInfoPower(EnuPJLinkCommand command, int orderIndex)
        {
            // With the flag set, the valid box is checked and ON or OFF is chosen; any other
            // command is treated as OFF. Without the flag, both power buttons are unchecked and
            // shown grey with the disabled background image.
            if (bValidPowerFlag)
            {
                this.CheckBox_Vaild_Power.Checked = true;

                this.ComboBox_Order_Power.SelectedIndex = orderIndex;
                switch (command)
                {
                    // powerButtonClicked is called with the button as sender, as a click would, so
                    // the display follows the Checked value set just before it.
                    case EnuPJLinkCommand.CmdPowerON: this.CheckBox_PowerON.Checked = true; powerButtonClicked(this.CheckBox_PowerON, EventArgs.Empty); break;
                    case EnuPJLinkCommand.CmdPowerOFF: this.CheckBox_PowerOFF.Checked = true; powerButtonClicked(this.CheckBox_PowerOFF, EventArgs.Empty); break;
                    default:
                        {
                            this.CheckBox_PowerOFF.Checked = true;
                            powerButtonClicked(this.CheckBox_PowerOFF, EventArgs.Empty);
                        } break;
                }
            }
            else
            {
                this.CheckBox_Vaild_Power.Checked = false;
                this.CheckBox_PowerOFF.Checked = false;
                this.CheckBox_PowerON.Checked = false;
                this.CheckBox_PowerON.BackgroundImage = Properties.Resources.btn84_28_a_d;
                this.CheckBox_PowerOFF.BackgroundImage = Properties.Resources.btn84_28_a_d;
                this.CheckBox_PowerON.ForeColor = Color.Gray;
                this.CheckBox_PowerOFF.ForeColor = Color.Gray;
            }


        }
        /// <summary>
        /// 詳細
        /// </summary>
        /// <param name="_Command">_Command</param>
        /// <param name="_OrderIndex">_OrderIndex</param>
        private void SetCommandInfoAVMute(EnuPJLinkCommand command, int orderIndex)
        {
            // Unlike power, there is no flag check here: the AV mute valid box is checked on every
            // call, including the reset call in drawOperationCommand.
            this.CheckBox_Vaild_AVMute.Checked = true;

            this.ComboBox_Order_AVMute.SelectedIndex = orderIndex;
            switch (command)
            {
                case EnuPJLinkCommand.CmdAVMuteAudioIsON:
                case EnuPJLinkCommand.CmdAVMuteAudioIsOFF:
                    // Function combo index 1 means audio, 2 means video shutter and 3 means both;
                    // status index 1 means ON and 2 means OFF. This matches
                    // GetPJLinkCommandAVMute. For example, CmdAVMuteAudioIsOFF sets function 1 and
                    // status 2, and reading the combos back gives enableFlag false, which yields
                    // CmdAVMuteAudioIsOFF again.
                    this.ComboBox_Function_AVMute.SelectedIndex = 1;
                    this.ComboBox_Status_AVMute.SelectedIndex = command == EnuPJLinkCommand.CmdAVMuteAudioIsON ? 1 : 2;
                    break;
                case EnuPJLinkCommand.CmdAVMuteVideoShutterIsON:
                case EnuPJLinkCommand.CmdAVMuteVideoShutterIsOFF:
                    this.ComboBox_Function_AVMute.SelectedIndex = 2;
                    this.ComboBox_Status_AVMute.SelectedIndex = command == EnuPJLinkCommand.CmdAVMuteVideoShutterIsON ? 1 : 2;
                    break;
                case EnuPJLinkCommand.CmdAVMuteONForAudioAndVideo:
                case EnuPJLinkCommand.CmdAVMuteOFFForAudioAndVideo:
                    this.ComboBox_Function_AVMute.SelectedIndex = 3;
                    this.ComboBox_Status_AVMute.SelectedIndex = command == EnuPJLinkCommand.CmdAVMuteONForAudioAndVideo ? 1 : 2;
                    break;
                // The shutter ON and OFF commands use the toggle buttons instead of the combos.
                // This matches function index 0 in GetPJLinkCommandAVMute, which reads
                // CheckBox_MuteShutterON. This method does not set the function combo for these
                // commands.
                case EnuPJLinkCommand.CmdAVMuteVideoShutterON:
                    this.CheckBox_MuteShutterON.Checked = true;
                    avMuteButtonClicked(this.CheckBox_MuteShutterON, EventArgs.Empty);
                    break;
                case EnuPJLinkCommand.CmdAVMuteVideoShutterOFF:
                    this.CheckBox_MuteShutterOFF.Checked = true;
                    avMuteButtonClicked(this.CheckBox_MuteShutterOFF, EventArgs.Empty);
                    break;
                default:
                    this.CheckBox_MuteShutterOFF.Checked = true;
                    avMuteButtonClicked(this.CheckBox_MuteShutterOFF, EventArgs.Empty);
                    break;
            }
        }
        /// <summary>
        /// 詳細
        /// </summary>
        /// <param name="_Command">_Command</param>
        /// <param name="_OrderIndex">_OrderIndex</param>
        /// <param name="_InputIndex">_InputIndex</param>
        private void SetCommandInfoInput(EnuPJLinkCommand command, int orderIndex, string inputIndex)
        {
            this.CheckBox_Vaild_Input.Checked = true;

            this.ComboBox_Order_Input.SelectedIndex = orderIndex;
            switch (command)
            {
                // Function indices 1 to 5 map to InputSelect through InputSelect4. Index 0 is left
                // for direct buttons, which GetPJLinkCommandInput reads as CmdInputSelectDirect.
                // Any other command leaves the function combo unchanged.
                case EnuPJLinkCommand.CmdInputSelect: this.ComboBox_Function_Input.SelectedIndex = 1; break;
                case EnuPJLinkCommand.CmdInputSelect1: this.ComboBox_Function_Input.SelectedIndex = 2; break;
                case EnuPJLinkCommand.CmdInputSelect2: this.ComboBox_Function_Input.SelectedIndex = 3; break;
                case EnuPJLinkCommand.CmdInputSelect3: this.ComboBox_Function_Input.SelectedIndex = 4; break;
                case EnuPJLinkCommand.CmdInputSelect4: this.ComboBox_Function_Input.SelectedIndex = 5; break;
            }

            int comboIndex;
            // The saved InputIndex text picks the status combo entry. Text that is not a number,
            // or a value outside 0 to 9, falls back to 0; for example "3" selects 3, while "12"
            // and "" both select 0.
            try
            {
                comboIndex = int.Parse(inputIndex);
                if (comboIndex < 0 || comboIndex > 9)
                {
                    comboIndex = 0;
                }
            }
            catch
            {
                comboIndex = 0;
            }

            this.ComboBox_Status_Input.SelectedIndex = comboIndex;

        }
        /// <summary>
        /// 詳細
        /// </summary>
        /// <param name="_OrderIndex">_OrderIndex</param>
        /// <param name="_SelectedIndex">_SelectedIndex</param>
        private void SetCommandDirectButtonPJLink(int orderIndex, int selectedIndex)
        {
            this.CheckBox_Vaild_Input.Checked = true;

            this.ComboBox_Order_Input.SelectedIndex = orderIndex;
            // selectedIndex indexes the defined group names directly, so it must be below that
            // list's count.
            string groupName = _brirorenDataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupDefinedNameList[selectedIndex];
            // 新しいボタン配置を取得する
            int newButtonListNo = 0;
            bool subFlag = false;
            // Looks for the button slot by substring (IndexOf), searching sub-button names first
            // and taking the first entry that contains groupName. Only if none matches are the
            // main button names searched the same way. If neither list matches, newButtonListNo
            // stays 0.
            for (int i = 0; i < _brirorenDataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupSubButtonNameList.Count; i++)
            {
                if (_brirorenDataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupSubButtonNameList[i].IndexOf(groupName) != -1)
                {
                    newButtonListNo = i;
                    subFlag = true;
                    break;
                }
            }
            if (!subFlag)
            {
                for (int i = 0; i < _brirorenDataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupButtonList.Count; i++)
                {
                    if (_brirorenDataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupButtonList[i].IndexOf(groupName) != -1)
                    {
                        newButtonListNo = i;
                        break;
                    }
                }
            }


            // Every direct button is unchecked first, so that only the slot checked after
            // relabelling is on.
            foreach (Privatra.Windows.Forms.ColorCheckButton cb in this._directBtnPJLinkList)
            {
                cb.Checked = false;
            }

            // ボタン配置を変更する
            int j = 0;
            // Buttons are relabelled by position. A button whose text equals the target slot's
            // current text gets groupName; every other button gets ChCtrlGroupButtonList at the
            // same position j, so that list needs an entry for each button. Because the match is
            // by text, any button sharing the target's label is also renamed.
            foreach (Privatra.Windows.Forms.ColorCheckButton cb in this._directBtnPJLinkList)
            {
                if (cb.Text == this._directBtnPJLinkList[newButtonListNo].Text)
                {
                    cb.Text = groupName;
                }
                else
                {
                    cb.Text = _brirorenDataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupButtonList[j];
                }

                j++;
            }

            this._directBtnPJLinkList[newButtonListNo].Checked = true;

            // A temporary button carries groupName and selectedIndex (in Tag) to
            // directButtonPJLinkClicked, so the handler sees the group index rather than the
            // slot's own Tag. It is disposed right after the call. The real slot button was
            // already checked above.
            Privatra.Windows.Forms.ColorCheckButton dummyCb = new Privatra.Windows.Forms.ColorCheckButton();
            dummyCb.Text = groupName;
            dummyCb.Tag = selectedIndex;
            directButtonPJLinkClicked(dummyCb, EventArgs.Empty);
            dummyCb.Dispose();

        }
        /// <summary>
        /// 詳細
        /// </summary>
        /// <param name="_OrderIndex">_OrderIndex</param>
        /// <param name="_SelectedIndex">_SelectedIndex</param>
        private void SetCommandDirectButtonDigitalLinkBox(int orderIndex, int selectedIndex)
        {
            // Digital link box buttons are not relabelled: selectedIndex indexes the button list
            // directly and must be below its count.
            this.CheckBox_Vaild_Input.Checked = true;

            this.ComboBox_Order_Input.SelectedIndex = orderIndex;

            // ボタン配置を変更する
            this._directBtnDigitalLinkBoxList[selectedIndex].Checked = true;

            directButtonDigitalLinkBoxClicked(this._directBtnDigitalLinkBoxList[selectedIndex], EventArgs.Empty);
        }
        /// <summary>
        /// 開始時間、日時を正しく指定しているかどうか(時間は直接編集中に変更すると不正値になる可能性を考慮)
        /// </summary>
        /// <returns>開始時間、日時を正しく指定しているかどうか</returns>
        private bool CheckStartTime()
        {
            // The minute is checked only if the hour passed. Bounds are inclusive (0 to HOUR_MAX,
            // 0 to MINUTE_MAX), and empty or non-numeric text fails the parse and gives false.
            bool success = true;
            // 時間の範囲外かどうか
            try
            {
                int hour = int.Parse(this.TextBox_Hour.Text);
                if (hour < 0 || hour > HOUR_MAX)
                {
                    success = false;
                }
            }
            catch
            {
                success = false;
            }
            if (success)
            {
                try
                {
                    int minute = int.Parse(this.TextBox_Minute.Text);
                    if (minute < 0 || minute > MINUTE_MAX)
                    {
                        success = false;
                    }
                }
                catch
                {
                    success = false;
                }
            }

            return success;
        }
        /// <summary>
        /// 詳細
        /// </summary>
        /// <returns>戻り値</returns>
        private string MakeWeekStr()
        {
            // Builds seven characters from Sunday to Saturday, with '1' for a checked day. For
            // example, Monday and Friday only gives "0100010".
            StringBuilder result = new StringBuilder();
            result.Append(this.CheckBox_Sunday.Checked ? "1" : "0");
            result.Append(this.CheckBox_Monday.Checked ? "1" : "0");
            result.Append(this.CheckBox_Tuesday.Checked ? "1" : "0");
            result.Append(this.CheckBox_Wednesday.Checked ? "1" : "0");
            result.Append(this.CheckBox_Thursday.Checked ? "1" : "0");
            result.Append(this.CheckBox_Friday.Checked ? "1" : "0");
            result.Append(this.CheckBox_Saturday.Checked ? "1" : "0");
            return result.ToString();

        }
        /// <summary>
        /// 詳細
        /// </summary>
        /// <returns>戻り値</returns>
        private bool GetDateSetting()
        {
            // The time check comes first, so the later int.Parse and DateTime.Parse calls work on
            // text already known to hold valid numbers. Every failure shows a message and returns
            // false.
            if (!CheckStartTime())
            {
                ClsBRIRORENMisc.ShowMessage("Msg.FrmScheduleEdit.InvalidStartTime", "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            DateTime nowDate;
            if (this.RadioButton_SpecifyDate.Checked)
            {
                // The date comes from the picker and the time from the text boxes, with seconds
                // set to 0. The result must not be earlier than DateTime.Now; for example, today
                // at a minute that has already passed is rejected. A valid one-off date is stored
                // with RepeatIndex "0".
                nowDate = DateTimePicker_SpecifyDate.Value;
                DateTime specifyDate = new DateTime(nowDate.Year, nowDate.Month, nowDate.Day, int.Parse(TextBox_Hour.Text), int.Parse(TextBox_Minute.Text), 0);
                if (specifyDate < DateTime.Now)
                {
                    ClsBRIRORENMisc.ShowMessage("Msg.FrmScheduleEdit.InvalidSpecifyDate", "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                this.ScheduleInfo.RepeatIndex = "0";
                this.ScheduleInfo.Date = specifyDate;
            }
            else if (this.RadioButton_Everyday.Checked)
            {
                // Repeating schedules store a default DateTime in Date, because only Time and
                // RepeatIndex (and Week for weekly) describe when they run.
                this.ScheduleInfo.RepeatIndex = "1";
                this.ScheduleInfo.Date = new DateTime();
            }
            else if (this.RadioButton_Weekly.Checked)
            {
                // Weekly with no day ticked is rejected before ScheduleInfo is written in this
                // branch.
                if (!this.CheckBox_Sunday.Checked &&
                    !this.CheckBox_Monday.Checked &&
                    !this.CheckBox_Tuesday.Checked &&
                    !this.CheckBox_Wednesday.Checked &&
                    !this.CheckBox_Thursday.Checked &&
                    !this.CheckBox_Friday.Checked &&
                    !this.CheckBox_Saturday.Checked)
                {
                    ClsBRIRORENMisc.ShowMessage("Msg.FrmScheduleEdit.NoSetWeek", "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                // Ticking all seven days is stored as the everyday repeat "1", and Week is not
                // written. Any other subset stores "2" together with the MakeWeekStr pattern.
                if (this.CheckBox_Sunday.Checked &&
                    this.CheckBox_Monday.Checked &&
                    this.CheckBox_Tuesday.Checked &&
                    this.CheckBox_Wednesday.Checked &&
                    this.CheckBox_Thursday.Checked &&
                    this.CheckBox_Friday.Checked &&
                    this.CheckBox_Saturday.Checked)
                {
                    this.ScheduleInfo.RepeatIndex = "1";
                }
                else
                {
                    this.ScheduleInfo.RepeatIndex = "2";
                    this.ScheduleInfo.Week = MakeWeekStr();
                }
                this.ScheduleInfo.Date = new DateTime();
            }

            // Time is parsed from "hour:minute" text. A time-only string gets the current date
            // from DateTime.Parse, so only the time of day matters here. If none of the three
            // radio buttons is checked, only Time is written.
            this.ScheduleInfo.Time = DateTime.Parse(this.TextBox_Hour.Text + ":" + this.TextBox_Minute.Text);

            return true;
        }

        /// <summary>
        /// 詳細
        /// </summary>
        private EnuPJLinkCommand GetPJLinkCommandPower()
        {
            // Returns ON only when the ON box is checked. Any other state, including neither box
            // checked, gives OFF.
            if (!this.CheckBox_PowerON.Checked)
            {
                return EnuPJLinkCommand.CmdPowerOFF;
            }
            else
            {
                return EnuPJLinkCommand.CmdPowerON;
            }

        }
        /// <summary>
        /// 詳細
        /// </summary>
        private EnuPJLinkCommand GetPJLinkCommandAVMute()
        {
            // Starts as both-OFF, which is returned when the function index is not 0 to 3, for
            // example -1 with nothing selected. Any status other than 1 leaves enableFlag false
            // and so gives the OFF variant.
            EnuPJLinkCommand command = EnuPJLinkCommand.CmdAVMuteOFFForAudioAndVideo;
            bool enableFlag = false;

            if (this.ComboBox_Status_AVMute.SelectedIndex == 1) enableFlag = true;
            if (this.ComboBox_Status_AVMute.SelectedIndex == 2) enableFlag = false;

            switch (this.ComboBox_Function_AVMute.SelectedIndex)
            {
                case 0: command = this.CheckBox_MuteShutterON.Checked ? EnuPJLinkCommand.CmdAVMuteVideoShutterON : EnuPJLinkCommand.CmdAVMuteVideoShutterOFF; break; //VideoShutter
                case 1: command = enableFlag ? EnuPJLinkCommand.CmdAVMuteAudioIsON : EnuPJLinkCommand.CmdAVMuteAudioIsOFF; break; //オーディオ
                case 2: command = enableFlag ? EnuPJLinkCommand.CmdAVMuteVideoShutterIsON : EnuPJLinkCommand.CmdAVMuteVideoShutterIsOFF;break;
                case 3: command = enableFlag ? EnuPJLinkCommand.CmdAVMuteONForAudioAndVideo : EnuPJLinkCommand.CmdAVMuteOFFForAudioAndVideo; break;
            }

            return command;

        }
        /// <summary>
        /// 詳細
        /// </summary>
        private EnuPJLinkCommand GetPJLinkCommandInput()
        {
            EnuPJLinkCommand command = EnuPJLinkCommand.CmdInputSelect;

            // InputIndex is set from the status combo text on every call. For direct buttons
            // (function 0) it is cleared, so later drawing uses the button string instead.
            this.ScheduleInfo.InputIndex = ComboBox_Status_Input.Text;

            switch (this.ComboBox_Function_Input.SelectedIndex)
            {
                case 0: command = EnuPJLinkCommand.CmdInputSelectDirect; this.ScheduleInfo.InputIndex = string.Empty; break;
                case 1: command = EnuPJLinkCommand.CmdInputSelect; break;
                case 2: command = EnuPJLinkCommand.CmdInputSelect1; break;
                case 3: command = EnuPJLinkCommand.CmdInputSelect2; break;
                case 4: command = EnuPJLinkCommand.CmdInputSelect3; break;
                case 5: command = EnuPJLinkCommand.CmdInputSelect4; break;
            }

            return command;
        }
        /// <summary>
        /// diect button 用のコマンド文字列を作る
        /// </summary>
        /// <returns>DB用の文字列</returns>
        private string makeInputCommandStr()
        {
            // PJLink direct buttons take precedence. The first checked one has its Tag parsed as
            // the index, which must be below ChCtrlButtonNo. Only if none qualifies are the
            // digital link box buttons tried, against DigitalBoxControlButtonNumber. If neither
            // gives an index in range, the empty string is returned.
            string result = string.Empty;

            // PJLINK
            int indexPJLink = -1;
            foreach (Privatra.Windows.Forms.ColorCheckButton _cb in this._directBtnPJLinkList)
            {
                if (_cb.Checked)
                {
                    indexPJLink = int.Parse(_cb.Tag.ToString());
                    break;
                }
            }
            if (0 <= indexPJLink && indexPJLink < _brirorenDataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlButtonNo)
            {
                // The button index becomes a virtual number, and then a command string through
                // ToCmsStrFromVirtualNumber with the second argument 50. The digital link box
                // branch below passes 1000 instead.
                result = ClsBRIRORENMisc.ToCmsStrFromVirtualNumber(ClsBRIRORENMisc.ToVirtualNumberFromDirectButtonPJLinkIndex(indexPJLink), 50);
                return result;
            }

            // DigitalLinkBox
            int indexDigitalLink = -1;
            foreach (Privatra.Windows.Forms.ColorCheckButton _cb in this._directBtnDigitalLinkBoxList)
            {
                if (_cb.Checked)
                {
                    indexDigitalLink = int.Parse(_cb.Tag.ToString());
                    break;
                }
            }
            if (0 <= indexDigitalLink && indexDigitalLink < _brirorenDataControl.ModelInfo.BRIRORENModelGeneral.DigitalBoxControlButtonNumber)
            {
                result = ClsBRIRORENMisc.ToCmsStrFromVirtualNumber(ClsBRIRORENMisc.ToVirtualNumberFromDirectButtonDigitalLinkBoxIndex(indexDigitalLink), 1000);
                return result;
            }

            return result;
        }

        /// <summary>
        /// Each order slot belongs to at most one panel, through the _OrderIndex_ fields, and the
        /// if-else chain checks power, then AV mute, then input. If the owning panel's valid box is
        /// unchecked, or no panel owns the slot, the command stays CmdNone and null is returned.
        /// Direct input gives the button string from makeInputCommandStr; every other command gives
        /// its enum value as decimal text, which drawCommandInfo later parses and casts back.
        /// </summary>
        private string makeCommandStr(int orderIndex)
        {
            string result = string.Empty;
            EnuPJLinkCommand command = EnuPJLinkCommand.CmdNone;

            if (this._OrderIndex_Power == orderIndex)
            {
                if (this.CheckBox_Vaild_Power.Checked)
                {
                    command = this.GetPJLinkCommandPower();
                }
            }
            else if (this._OrderIndex_AVMute == orderIndex)
            {
                if (this.CheckBox_Vaild_AVMute.Checked)
                {
                    command = this.GetPJLinkCommandAVMute();
                }
            }
            else if (this._OrderIndex_Input == orderIndex)
            {
                if (this.CheckBox_Vaild_Input.Checked)
                {
                    command = this.GetPJLinkCommandInput();
                }
            }

            if (command == EnuPJLinkCommand.CmdNone)
            {
                result = null;
            }
            else if (command == EnuPJLinkCommand.CmdInputSelectDirect)
            {
                result = this.makeInputCommandStr();
            }
            else
            {
                // For example, CmdPowerON is stored as the decimal text of its enum value, so
                // saving and drawing use the same EnuPJLinkCommand numbering.
                result = ((int)command).ToString();
            }

            return result;
        }
        #endregion


    }
}
