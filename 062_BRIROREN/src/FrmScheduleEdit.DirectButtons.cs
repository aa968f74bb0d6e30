/*
 * Builds and drives the schedule editor's direct input buttons and related controls. The create
 * methods lay out one ColorCheckButton per configured input on the PJLink and DigitalLinkBox
 * panels, each tagged with its index. makeDirectButtonList must then run so that the two button
 * lists, indexed by those tags, exist before any click handler iterates them. Clicks keep one
 * button selected across both panels and reset the Function/Status input combo boxes. A PJLink
 * group with several sub-inputs opens PJLinkCommandSubWnd and re-enters the click handler with the
 * chosen sub-input. Other handlers keep the AV mute and input combo pairs consistent, and the form
 * hides the EWS-only buttons and disposes the image distribution setting on close.
 */
using System;
using System.Collections.Generic;
using BRIROREN.Command;
using System.Windows.Forms;
using System.Drawing;

using TALTEREL.Resource;
using TALTEREL.Gui.Window;
using BRIROREN.View;
using Privatra.Windows.Forms;

namespace BRIROREN
{
    public partial class FrmScheduleEdit : AdvanceWarningBaseForm
    {
        /// <summary>
        /// Disposes the image distribution view's Setting, when there is one, before the base close
        /// processing runs.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            // スケジュール画像配信アクセサを切る
            if (_imageDistributionView.Setting != null)
            {
                _imageDistributionView.Setting.Dispose();
            }
            base.OnClosed(e);
        }

        /// <summary>
        /// When EWS is inactive, hides the image distribution, image delete and send contents
        /// buttons and their two separators, then shifts the remaining buttons into the freed
        /// positions.
        /// </summary>
        private void SetEWSActiveSetting()
        {
            if (!_brirorenDataControl.IsActiveEWS)
            {
                this._imageDistButton.Visible = false;
                this._imageDeleteButton.Visible = false;
                this._sendContentsButton.Visible = false;
                this.Label_Separator5.Visible = false;
                this.Label_Separator6.Visible = false;
                // フリーコンテンツボタンをテロップ配信ボタンの位置へ
                this._flatContentButton.Location = this._telopDistButton.Location;
                // 輝度ボタンをコンテンツ配信ボタンの位置へ
                this._brightnessButton.Location = this._sendContentsButton.Location;
                // テロップボタンを画像配信ボタンの位置へ
                this._telopDistButton.Location = this._imageDistButton.Location;
                this._telopDeleteButton.Location = this._imageDeleteButton.Location;
            }
        }

        /// <summary>
        /// 輝度調整スケジュールの登録内容チェックを行います。
        /// </summary>
        private bool checkBrightnessControlSchedule()
        {
            // Returns true when any child of the brightness control root node has a Tag whose
            // string equals _TreeIndex. It returns false when the root is not found or when no
            // child matches.
            bool flag = false;

            // 輝度調整スケジュールノードを検査する
            TreeNodeEx brightnessNode = ClsBRIRORENMisc.GetRootNode(_MainControl.BrightnessControlRootIndex, _TreeView);

            //見つかった
            if (brightnessNode != null)
            {
                foreach (TreeNodeEx node in brightnessNode.Nodes)
                {
                    if (node.Tag.ToString() == _TreeIndex)
                    {
                        // 同じ登録内容が存在
                        flag = true;
                        break;
                    }
                }
            }

            return flag;
        }

        #region スケジュール用ボタン作成
        /// <summary>
        /// Runs only when ChCtrlButtonNo is non-zero. The button count and captions come from the
        /// group list (ChCtrlGroupButtonNo and ChCtrlGroupButtonList), tab indexes start at 0, and
        /// ext is true so arrow images may be added.
        /// </summary>
        private void createDirectButtonPJLink()
        {
            if (_brirorenDataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlButtonNo != 0)
            {
                //projectorSetting.txtの設定値からユーザーが任意で設定したソースを設定を使ってボタンを作成します
                int x = 0;
                int y = 0;
                int space = 8;
                int oCount = 0;
                EventHandler eh = new EventHandler(directButtonPJLinkClicked);
                KeyEventHandler keh = new KeyEventHandler(directButtonPJLinkEnterClicked);
                int buttonNum = _brirorenDataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupButtonNo;
                createInputSelectCheckBoxButtons(x, y, space, buttonNum, eh, keh, this._pnlDirectButtonPJLink, oCount, _brirorenDataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupButtonList, true);
            }
        }

        private void createDirectButtonDigitalLinkBox()
        {
            if (_brirorenDataControl.ModelInfo.BRIRORENModelGeneral.DigitalBoxControlButtonNumber != 0)
            {
                //DigitalLinkBox用
                //projectorSetting.txtの設定値からユーザーが任意で設定したボタンを作成します
                int x = 0;
                int y = 0;
                int space = 8;
                int PJLinkButtonCount = _brirorenDataControl.ModelInfo.BRIRORENModelGeneral.DigitalBoxControlButtonNumber;
                // DigitalLinkBox tab indexes start right after the PJLink ones; for example, with
                // ChCtrlButtonNo 12 the first box button gets tab index 13.
                int oCount = _brirorenDataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlButtonNo + 1;
                EventHandler eh = new EventHandler(directButtonDigitalLinkBoxClicked);
                KeyEventHandler keh = new KeyEventHandler(directButtonDigitalLinkBoxEnterClicked);
                createInputSelectCheckBoxButtons(x, y, space, PJLinkButtonCount, eh, keh, this._pnlDirectButtonDigitalLinkBox, oCount, _brirorenDataControl.ModelInfo.BRIRORENModelGeneral.DigitalBoxControlButtonList, false);
            }
        }

        /// <summary>
        /// Static, so it also assigns the shared _brirorenDataControl from the singleton. It places
        /// num 178x28 buttons left to right with space pixels between them and wraps to a new row
        /// when the next button would not fit. Example on a 400 px panel with space 8: x=0
        /// (0+178&lt;400), then x=186 (364&lt;400), then 372+178 &gt;= 400 wraps to x=0, y=36,
        /// giving two per row. Captions missing from btnNameList become empty, and each Tag is the
        /// loop index as a string.
        /// </summary>
        public static void createInputSelectCheckBoxButtons(int x, int y, int space, int num, EventHandler eh, KeyEventHandler keh, System.Windows.Forms.Control control, int tabIndex, List<String> btnNameList, bool ext)
        {
            _brirorenDataControl = ClsBRIRORENDataControl.GetInstance();
            int width = 178;
            int height = 28;
            int tX = x;
            int tY = y;
            for (int ii = 0; ii < num; ii++)
            {
                string btnName = string.Empty;
                if (ii < btnNameList.Count)
                {
                    btnName = btnNameList[ii];
                }

                string chkName = ii.ToString();

                // The wrap test also runs before the first button, so on a panel no wider than 178
                // px even the first button starts on the second row (y = height + space). Touching
                // the right edge exactly also wraps, because the test uses <=.
                if (control.Width <= tX + width)
                {
                    tX = x;
                    tY = tY + height + space;
                }

                ColorCheckButton cb = createCheckBoxButton(width, height, tX, tY, btnName, chkName, true, eh, keh, control, tabIndex + ii, ext);

                control.Controls.Add(cb);

                tX = tX + width + space;
            }

            return;
        }

        /// <summary>
        /// Builds one flat check-style button. AutoCheck is off, so only the click handlers change
        /// Checked. Every colour is the same dark grey, so state is shown only by the background
        /// image, which the handlers swap between btn178_28_c_n, _c_s and _c_d. The Name is
        /// "CheckBox_" plus the caption, so equal captions give equal names.
        /// </summary>
        public static ColorCheckButton createCheckBoxButton(int w, int h, int x, int y, string text,
                                                string key, bool enabled, EventHandler eh, KeyEventHandler keh, System.Windows.Forms.Control control, int tabIndex, bool ext)
        {
            ColorCheckButton _cbtn = new ColorCheckButton();

            string name = "CheckBox_" + text;

            _cbtn.Name = name;
            _cbtn.Text = text;
            _cbtn.TextAlign = ContentAlignment.MiddleCenter;
            _cbtn.Tag = key;
            _cbtn.Location = new Point(x, y);
            _cbtn.Width = w;
            _cbtn.Height = h;
            _cbtn.TabIndex = tabIndex;
            _cbtn.Click += eh;
            _cbtn.Enabled = enabled;
            _cbtn.BackColor = Color.FromArgb(26, 26, 26);
            _cbtn.ForeColor = Color.White;
            _cbtn.AutoCheck = false;
            _cbtn.BackgroundImage = Properties.Resources.btn178_28_c_n;
            _cbtn.BackgroundImageLayout = ImageLayout.Stretch;
            _cbtn.CheckedColor = Color.FromArgb(26, 26, 26);
            _cbtn.UncheckedColor = Color.FromArgb(26, 26, 26);
            _cbtn.DisabledColor = Color.FromArgb(26, 26, 26);
            _cbtn.FlatAppearance.BorderColor = Color.FromArgb(26, 26, 26);
            _cbtn.FlatAppearance.CheckedBackColor = Color.FromArgb(26, 26, 26);
            _cbtn.FlatAppearance.MouseDownBackColor = Color.FromArgb(26, 26, 26);
            _cbtn.FlatAppearance.MouseOverBackColor = Color.FromArgb(26, 26, 26);
            _cbtn.FlatStyle = FlatStyle.Flat;
            _cbtn.UseVisualStyleBackColor = false;
            _cbtn.KeyDown += new KeyEventHandler(keh);

            //文字サイズはOSにかかわらず、アプリケーション定義どうりにしたい
            Font font = ResourceManager.Instance.GetLocalizeFont();
            AdvanceWarningBaseForm af = control.FindForm() as AdvanceWarningBaseForm;
            // Undoes system DPI scaling of the localized font size; for example, 12 at SystemDpi
            // 144 gives 8. af is dereferenced, so control must already belong to an
            // AdvanceWarningBaseForm when buttons are created.
            float size = font.Size * 96 / af.SystemDpi;
            // Only the size comes from the localized font; the family and unit come from the
            // container control's font.
            _cbtn.Font = new Font(control.Font.FontFamily, size, control.Font.Unit);
            if (ext)
            {
                // For ext buttons, tab indexes below 9 or above 20 get a down-arrow image on the
                // right, and indexes 9 to 20 get none.
                if (tabIndex < 9 || tabIndex > 20)
                {
                    _cbtn.Image = Properties.Resources.Downside_s;
                    _cbtn.ImageAlign = ContentAlignment.MiddleRight;
                }
            }
            // The localized font is released here because only its Size was used.
            font.Dispose();
            return _cbtn;
        }
        #endregion

        #region 提案外ボタン作成
        /// <summary>
        /// Rebuilds both lists so that list[n] is the button whose Tag parses to n. Nulls are
        /// padded in first so a button can be stored at its index whatever order the panel returns
        /// them in; for example, tags 2, 0, 1 fill a list of three slots. A Tag that is not an
        /// integer makes int.Parse throw. Only PJLink buttons get the MouseHover handler.
        /// </summary>
        private void makeDirectButtonList()
        {
            _directBtnPJLinkList = new List<ColorCheckButton>();
            _directBtnDigitalLinkBoxList = new List<ColorCheckButton>();

            //PJLink用ボタンリスト作成
            foreach (System.Windows.Forms.Control control in _pnlDirectButtonPJLink.Controls)
            {
                ColorCheckButton colorCheckButton = control as ColorCheckButton;
                if (colorCheckButton != null)
                {
                    int num = int.Parse(control.Tag.ToString());
                    for (int i = _directBtnPJLinkList.Count; i <= num; i++)
                    {
                        _directBtnPJLinkList.Add(null);
                    }
                    _directBtnPJLinkList[num] = colorCheckButton;
                    colorCheckButton.MouseHover += btnSchedulePJLink_MouseHOver;
                }
            }
            //DigitalLinkBox用ボタンリスト作成
            foreach (System.Windows.Forms.Control control in _pnlDirectButtonDigitalLinkBox.Controls)
            {
                ColorCheckButton colorCheckButton = control as ColorCheckButton;
                if (colorCheckButton != null)
                {
                    int num = int.Parse(control.Tag.ToString());
                    for (int i = _directBtnDigitalLinkBoxList.Count; i <= num; i++)
                    {
                        _directBtnDigitalLinkBoxList.Add(null);
                    }
                    _directBtnDigitalLinkBoxList[num] = colorCheckButton;
                }
            }
        }

        /// <summary>
        /// Makes the power ON/OFF pair exclusive. It clears both buttons, then checks and
        /// highlights the sender when power is valid; otherwise it shows both with the _d image and
        /// grey text.
        /// </summary>
        private void powerButtonClicked(object sender, EventArgs e)
        {
            CheckBox_PowerON.Checked = false;
            CheckBox_PowerOFF.Checked = false;
            CheckBox_PowerON.BackgroundImage = BRIROREN.Properties.Resources.btn84_28_a_n;
            CheckBox_PowerOFF.BackgroundImage = BRIROREN.Properties.Resources.btn84_28_a_n;
            if (bValidPowerFlag)
            {
                ((CheckBox)sender).Checked = true;
                ((CheckBox)sender).BackgroundImage = BRIROREN.Properties.Resources.btn84_28_a_s;
                ((CheckBox)sender).ForeColor = Color.White;
            }
            else
            {
                CheckBox_PowerON.BackgroundImage = BRIROREN.Properties.Resources.btn84_28_a_d;
                CheckBox_PowerOFF.BackgroundImage = BRIROREN.Properties.Resources.btn84_28_a_d;
                CheckBox_PowerON.ForeColor = Color.Gray;
                CheckBox_PowerOFF.ForeColor = Color.Gray;
            }
        }

        /// <summary>
        /// Resetting both combo boxes to 0 can first fire their SelectedIndexChanged handlers,
        /// which select OFF. The lines that follow then clear both buttons again and mark only the
        /// sender.
        /// </summary>
        private void avMuteButtonClicked(object sender, EventArgs e)
        {
            ComboBox_Function_AVMute.SelectedIndex = 0;
            ComboBox_Status_AVMute.SelectedIndex = 0;

            CheckBox_MuteShutterON.Checked = false;
            CheckBox_MuteShutterOFF.Checked = false;
            CheckBox_MuteShutterON.BackgroundImage = BRIROREN.Properties.Resources.btn84_28_a_n;
            CheckBox_MuteShutterOFF.BackgroundImage = BRIROREN.Properties.Resources.btn84_28_a_n;
            if (bValidAVMuteFlag)
            {
                ((CheckBox)sender).Checked = true;
                ((CheckBox)sender).BackgroundImage = BRIROREN.Properties.Resources.btn84_28_a_s;
                ((CheckBox)sender).ForeColor = Color.White;
            }
            else
            {
                CheckBox_MuteShutterON.BackgroundImage = BRIROREN.Properties.Resources.btn84_28_a_d;
                CheckBox_MuteShutterOFF.BackgroundImage = BRIROREN.Properties.Resources.btn84_28_a_d;
                CheckBox_MuteShutterON.ForeColor = Color.Gray;
                CheckBox_MuteShutterOFF.ForeColor = Color.Gray;
            }
        }

        /// <summary>
        /// Keeps the AV mute combo pair either both at 0 or both non-zero. Function 0 forces Status
        /// 0 and selects OFF; any other Function lifts Status from 0 to 1. Because the paired
        /// assignment only changes a value that differs, the handlers do not loop.
        /// </summary>
        private void ComboBox_Function_AVMute_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckBox_MuteShutterON.Checked = false;
            CheckBox_MuteShutterOFF.Checked = false;
            CheckBox_MuteShutterON.BackgroundImage = BRIROREN.Properties.Resources.btn84_28_a_n;
            CheckBox_MuteShutterOFF.BackgroundImage = BRIROREN.Properties.Resources.btn84_28_a_n;
            if (ComboBox_Function_AVMute.SelectedIndex == 0)
            {
                ComboBox_Status_AVMute.SelectedIndex = 0;

                CheckBox_MuteShutterON.Checked = false;
                CheckBox_MuteShutterOFF.Checked = true;
                CheckBox_MuteShutterON.BackgroundImage = BRIROREN.Properties.Resources.btn84_28_a_n;
                CheckBox_MuteShutterOFF.BackgroundImage = BRIROREN.Properties.Resources.btn84_28_a_s;
            }
            else
            {
                if (ComboBox_Status_AVMute.SelectedIndex == 0)
                {
                    ComboBox_Status_AVMute.SelectedIndex = 1;
                }
            }
        }

        /// <summary>
        /// Mirror of the Function handler: Status 0 forces Function 0 and checks OFF, and a
        /// non-zero Status lifts Function from 0 to 1. Unlike the Function handler, it only changes
        /// Checked and leaves the background images alone.
        /// </summary>
        private void ComboBox_Status_AVMute_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckBox_MuteShutterON.Checked = false;
            CheckBox_MuteShutterOFF.Checked = false;

            if (ComboBox_Status_AVMute.SelectedIndex == 0)
            {
                ComboBox_Function_AVMute.SelectedIndex = 0;

                CheckBox_MuteShutterON.Checked = false;
                CheckBox_MuteShutterOFF.Checked = true;
            }
            else
            {
                if (ComboBox_Function_AVMute.SelectedIndex == 0)
                {
                    ComboBox_Function_AVMute.SelectedIndex = 1;
                }
            }
        }

        /// <summary>
        /// Nothing happens while the Input valid box is unchecked. On a normal click it resolves
        /// the group for the button's text; if the group has more than one sub-input, it opens the
        /// sub window and returns. Otherwise, or on the re-entrant call made after a sub-input is
        /// chosen, it resets both panels and both input combos and then selects the matching
        /// button.
        /// </summary>
        private void directButtonPJLinkClicked(object sender, EventArgs e)
        {
            //Input有効
            if (!CheckBox_Vaild_Input.Checked)
            {
                return;
            }

            // bSubWindowCmdInputFlag is set only by the recursive call below, so that call skips
            // the group lookup and the sub window.
            if (bSubWindowCmdInputFlag == false)
            {
                ColorCheckButton clickedCheckBox = (ColorCheckButton)sender;
                string fullInput = string.Empty;
                string subInput = string.Empty;
                int maxSubInput = 0;
                bool result = false;
                //TAG番号押下？ボタン押下が同時の場合はボタン押下優先
                for (int i = 0; i < _brirorenDataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupButtonNo; i++) {
                    // An exact caption match against the first ChCtrlGroupButtonNo group names
                    // wins. For example, a ChCtrlGroupButtonNumList entry of "3" gives maxSubInput
                    // 3 and opens the sub window, while "1" goes straight to selection.
                    if (clickedCheckBox.Text == _brirorenDataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupButtonList[i])
                    {
                        fullInput = _brirorenDataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupButtonList[i];
                        maxSubInput = int.Parse(_brirorenDataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupButtonNumList[i]);
                        subInput = _brirorenDataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupSubButtonNameList[i];
                        result = true;
                        break;
                    }
                }

                // Only for the Enter key path: a button renamed to a sub-input no longer equals
                // its group name, so a substring match is tried. The NETWORK/USB group is matched
                // explicitly because none of its four member captions contains the text
                // "NETWORK/USB".
                if (!result && bEnterkeyEventFlag == true)
                {
                    for (int i = 0; i < _brirorenDataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupButtonNo; i++)
                    {
                        //部分一致
                        if (clickedCheckBox.Text.IndexOf(_brirorenDataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupButtonList[i]) >= 0)
                        {
                            fullInput = _brirorenDataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupButtonList[i];
                            maxSubInput = int.Parse(_brirorenDataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupButtonNumList[i]);
                            subInput = _brirorenDataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupSubButtonNameList[i];
                            break;
                        }
                        else if (_brirorenDataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupButtonList[i] == "NETWORK/USB")
                        {
                            //NETWORKが含まれている場合
                            if (clickedCheckBox.Text == "NETWORK" ||
                                clickedCheckBox.Text == "USB" ||
                                clickedCheckBox.Text == "SIGNAGE" ||
                                clickedCheckBox.Text == "OpenPort PF")
                            {
                                fullInput = _brirorenDataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupButtonList[i];
                                maxSubInput = int.Parse(_brirorenDataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupButtonNumList[i]);
                                subInput = _brirorenDataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupSubButtonNameList[i];
                                break;
                            }
                        }
                    }
                }
                // Cleared at once so that the next mouse click uses exact matching only.
                bEnterkeyEventFlag = false;
                //サブ入力が存在
                if (maxSubInput > 1)
                {
                    // bSubWndDisplay stops a second sub window from opening while the modal one is
                    // showing.
                    if (bSubWndDisplay == false)
                    {
                        //タグ番号押下
                        Point p = clickedCheckBox.PointToScreen(new Point(0, 0));
                        p.X = p.X + 10;
                        p.Y = p.Y + 10;
                        subWnd = new PJLinkCommandSubWnd(frmPJLink, true);
                        subWnd.SetParamater(p, fullInput, maxSubInput);
                        subWnd.SetInput(subInput);
                        bSubWndDisplay = true;
                        subWnd.ShowDialog();
                        bSubWndDisplay = false;
                        string buttonName = string.Empty;
                        int schedulePJLinkInputNo = 0;
                        // After the dialog closes, the chosen sub-input's name and number are read
                        // back from the data control.
                        buttonName = _brirorenDataControl.GetSchedulePJLinkButtonName();
                        schedulePJLinkInputNo = _brirorenDataControl.GetSchedulePJLinkButtonNo();
                        // An empty name skips the re-entry, so the selection stays as it was and
                        // the method returns.
                        if (buttonName != string.Empty)
                        {
                            bSubWindowCmdInputFlag = true;

                            ColorCheckButton tmpButton = new Privatra.Windows.Forms.ColorCheckButton();
                            //タグ設定
                            tmpButton.Text = buttonName;
                            tmpButton.Tag = schedulePJLinkInputNo.ToString();
                            // A temporary, unparented button carries the chosen name and number
                            // into the re-entrant call, which then performs the selection update.
                            directButtonPJLinkClicked(tmpButton, e);
                        }
                    }
                    return;
                }
            }
            // Cleared here so that the next user click goes through the group lookup again.
            bSubWindowCmdInputFlag = false;
            // Setting these indexes can fire ComboBox_Function_Input_SelectedIndexChanged, whose
            // selection the loops below then override.
            ComboBox_Function_Input.SelectedIndex = 0;
            ComboBox_Status_Input.SelectedIndex = 0;

            int oCount = 0;
            foreach (ColorCheckButton btn in _directBtnPJLinkList)
            {
                // Restores captions by position, so list order must follow ChCtrlGroupButtonList
                // and the list must be no longer than it.
                btn.Text = _brirorenDataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupButtonList[oCount];
                btn.Checked = false;
                btn.BackgroundImage = Properties.Resources.btn178_28_c_n;
                oCount++;
            }
            foreach (ColorCheckButton btn in _directBtnDigitalLinkBoxList)
            {
                btn.Checked = false;
                btn.BackgroundImage = Properties.Resources.btn178_28_c_n;
            }

            //Input有効            
            if (bValidInputFlag)
            {
                ColorCheckButton clickedCheckBox = (ColorCheckButton)sender;

                bool flag = false;
                // Texts were just restored, so a match here means a group button itself was
                // clicked.
                foreach (ColorCheckButton btn in _directBtnPJLinkList)
                {
                    if (clickedCheckBox.Text == btn.Text)
                    {
                        clickedCheckBox.Checked = true;
                        flag = true;
                    }
                }

                //大項目から小項目をクリックした場合、ボタン名を小項目へ変更する
                if (!flag)
                {
                    string tmp_Text = string.Empty;
                    int count;

                    // A sub-input name from the sub window is mapped to the first group whose
                    // ChCtrlGroupSubButtonNameList entry contains it.
                    for (int i = 0; i < _brirorenDataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupSubButtonNameList.Count; i++)
                    {
                        if (_brirorenDataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupSubButtonNameList[i].IndexOf(clickedCheckBox.Text) != -1)
                        {
                            tmp_Text = _brirorenDataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupButtonList[i];
                            break;
                        }
                    }

                    // If no entry contained the text, tmp_Text stays empty and, with captions
                    // restored to group names, only a button with an empty caption could be
                    // selected.
                    count = 0;
                    foreach (ColorCheckButton btn in _directBtnPJLinkList)
                    {
                        // The group's button takes the sub-input caption and tag (the sub window's
                        // input number), so it now stands for that sub-input.
                        if (tmp_Text == btn.Text)
                        {
                            btn.Text = clickedCheckBox.Text;
                            btn.Tag = clickedCheckBox.Tag;
                            btn.Checked = true;
                            btn.BackgroundImage = Properties.Resources.btn178_28_c_s;

                        }
                        else
                        {
                            btn.Text = _brirorenDataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupButtonList[count];
                        }
                        count++;
                    }

                }
                else
                {
                    foreach (ColorCheckButton btn in _directBtnPJLinkList)
                    {

                        if (clickedCheckBox.Text == btn.Text)
                        {
                            int tag = 0;
                            // Tag becomes the caption's position in ChCtrlGroupDefinedNameList, or
                            // 0 when it is not listed; for example, a third entry gives Tag 2.
                            for (int j = 0; j < _brirorenDataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupDefinedNameList.Count; j++)
                            {
                                if (btn.Text == _brirorenDataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupDefinedNameList[j])
                                {
                                    tag = j;
                                    break;
                                }
                            }
                            btn.Tag = tag;
                            btn.Checked = true;
                            btn.BackgroundImage = Properties.Resources.btn178_28_c_s;
                            break;
                        }

                    }
                }

            }
            //Input無効時
            else
            {
                // With input invalid, every button gets the _d image; Checked was already cleared
                // above.
                foreach (ColorCheckButton btn in _directBtnPJLinkList)
                {
                    btn.BackgroundImage = Properties.Resources.btn178_28_c_d;
                }

                foreach (ColorCheckButton btn in _directBtnDigitalLinkBoxList)
                {
                    btn.BackgroundImage = Properties.Resources.btn178_28_c_d;
                }
            }
        }

        /// <summary>
        /// Only Return is handled. It sets bEnterkeyEventFlag so that the click handler also tries
        /// substring matching, and it passes null event args.
        /// </summary>
        private void directButtonPJLinkEnterClicked(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Return)
            {
                //タグ番号選択とキーイベント押下が同時の場合はタグ選択優先
                bEnterkeyEventFlag = true;
                directButtonPJLinkClicked(sender, null);
            }
        }

        /// <summary>
        /// The same guard on the Input valid box applies, but there is no bValidInputFlag check and
        /// no sub window. It clears every button in both panels, restores the PJLink captions and
        /// selects only the sender.
        /// </summary>
        private void directButtonDigitalLinkBoxClicked(object sender, EventArgs e)
        {
            //Input有効
            if (!CheckBox_Vaild_Input.Checked)
            {
                return;
            }

            ComboBox_Function_Input.SelectedIndex = 0;
            ComboBox_Status_Input.SelectedIndex = 0;
            int oCount = 0;
            foreach (ColorCheckButton btn in _directBtnPJLinkList)
            {
                btn.Text = _brirorenDataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupButtonList[oCount];
                btn.Checked = false;
                btn.BackgroundImage = Properties.Resources.btn178_28_c_n;
                oCount++;
            }
            foreach (ColorCheckButton btn in _directBtnDigitalLinkBoxList)
            {
                btn.Checked = false;
                btn.BackgroundImage = Properties.Resources.btn178_28_c_n;
            }
            ((ColorCheckButton)sender).Checked = true;
            ((ColorCheckButton)sender).BackgroundImage = Properties.Resources.btn178_28_c_s;
        }

        /// <summary>
        /// Return on a DigitalLinkBox button acts like a click, with null event args.
        /// </summary>
        private void directButtonDigitalLinkBoxEnterClicked(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Return)
            {
                directButtonDigitalLinkBoxClicked(sender, null);
            }
        }

        /// <summary>
        /// Resets both panels first. With input valid, Function 0 forces Status 0 and selects the
        /// first PJLink button under the fixed caption "RGB/COMPUTER1"; any other Function lifts
        /// Status from 0 to 1.
        /// </summary>
        private void ComboBox_Function_Input_SelectedIndexChanged(object sender, EventArgs e)
        {
            int count = 0;
            foreach (ColorCheckButton btn in _directBtnPJLinkList)
            {
                btn.Text = _brirorenDataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupButtonList[count];
                btn.Checked = false;
                btn.BackgroundImage = Properties.Resources.btn178_28_c_n;
                count++;
            }
            foreach (ColorCheckButton btn in _directBtnDigitalLinkBoxList)
            {
                btn.Checked = false;
                btn.BackgroundImage = Properties.Resources.btn178_28_c_n;
            }

            //Input有効
            if (bValidInputFlag)
            {
                if (ComboBox_Function_Input.SelectedIndex == 0)
                {
                    ComboBox_Status_Input.SelectedIndex = 0;
                    //Function index 0
                    if (_directBtnPJLinkList.Count > 0 && _directBtnPJLinkList[0] != null)
                    {
                        _directBtnPJLinkList[0].Checked = true;
                        _directBtnPJLinkList[0].Text = "RGB/COMPUTER1";
                        _directBtnPJLinkList[0].BackgroundImage = Properties.Resources.btn178_28_c_s;
                    }
                }
                else
                {
                    if (ComboBox_Status_Input.SelectedIndex == 0)
                    {
                        ComboBox_Status_Input.SelectedIndex = 1;
                    }
                }
            }
        }

        /// <summary>
        /// Unchecks every button but leaves images and captions as they are. Status 0 forces
        /// Function 0 and checks the first PJLink button, and a non-zero Status lifts Function from
        /// 0 to 1. That change fires the Function handler, which resets images and captions.
        /// </summary>
        private void ComboBox_Status_Input_SelectedIndexChanged(object sender, EventArgs e)
        {
            foreach (ColorCheckButton btn in _directBtnPJLinkList)
            {
                btn.Checked = false;
            }
            foreach (ColorCheckButton btn in _directBtnDigitalLinkBoxList)
            {
                btn.Checked = false;
            }
            if (ComboBox_Status_Input.SelectedIndex == 0)
            {
                ComboBox_Function_Input.SelectedIndex = 0;
                //Function index 0
                if (_directBtnPJLinkList.Count > 0 && _directBtnPJLinkList[0] != null)
                {
                    _directBtnPJLinkList[0].Checked = true;
                }
            }
            else
            {
                if (ComboBox_Function_Input.SelectedIndex == 0)
                {
                    ComboBox_Function_Input.SelectedIndex = 1;
                }
            }
        }
        #endregion 提案外ボタン作成
    }
}
