/*
 * A WinForms dialog that sends TV tuner channel commands to a chosen set of projectors and lists a
 * result for each one. Commands come from three places: twelve preset slots loaded through the
 * shared data controller, a manual Analog/Digital and Air/Cable entry with numeric range checks,
 * and fixed up/down commands. All of them pass through SendCommandDirectKey, which validates the
 * string and starts at most one background send thread at a time. That thread wraps the command in
 * an order-command request and hooks the shared sender's per-projector start and done events while
 * SendOrderCommand runs. The done handler marshals each projector's result onto the grid, and onto
 * the owning FrmPJLink when one was given. SetProjectorList must be called before the form loads,
 * because Load builds one tagged grid row per projector, and results find their row through that
 * tag.
 */
using BRIROREN.Controls;
using BRIROREN.Data;
using BRIROREN.Proc;
using BRIROREN.Proc.OrderCommand;
using BRIROREN.Resource;
using BRIROREN.Window;
using TALTEREL;
using TALTEREL.Gui.Window;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace BRIROREN.Command
{
    /// <summary>
    /// Per-window send state lives in instance fields, while the data, command and thread
    /// controllers are held in static fields and so are shared by every instance.
    /// </summary>
    public class TVTunerInputWnd : AdvanceWarningBaseForm
    {
        #region 定数
        #endregion

        #region フィールド
        /// <summary>
        /// Static, so every instance shares this reference. It is assigned in Load and read by the
        /// click, hover and preset-editor handlers, which all assume Load has already run.
        /// </summary>
        private static ClsBRIRORENDataControl _DataControl;
        private static ClsBRIRORENCommand _BRIRORENCommand;
        private ValroLor.ValroLor _valroLor;
        /// <summary>
        /// Shared sender. The worker thread subscribes to its per-projector start and done events
        /// and calls SendOrderCommand on it.
        /// </summary>
        private static ClsBRIRORENThread _BRIRORENThread;
        private FrmPJLink frmPJLink;
        /// <summary>
        /// Non-null while a send is in progress. SendCommandDirectKey refuses new sends until the
        /// worker clears it in its finally block.
        /// </summary>
        private Thread _thread;
        /// <summary>
        /// Used only to build the twelve placeholder presets in Load when no saved presets exist.
        /// </summary>
        private List<TVChannelInfo> _lstTVChannelInfo = new List<TVChannelInfo>();
        /// <summary>
        /// Hands the command string from the UI thread to the worker thread. It is set before the
        /// thread starts and read by that thread.
        /// </summary>
        private string _directCommandStr = string.Empty;
        private List<ClsProjectorInfo> _selectProjectorList;
        /// <summary>
        /// One tooltip instance, reused for every preset button hover.
        /// </summary>
        private ToolTip _tooltip = new ToolTip();
        /// <summary>
        /// Collects the projectors whose send has started. It is emptied at the start of each send
        /// and appended from the start event.
        /// </summary>
        private List<ClsProjectorInfo> _orderComandSendedProjInfoList;
        #endregion

        #region プロパティ
        #region SelectProjectorList
        /// <summary>
        /// Must be called before the form loads: Load reads the list's Count, and the worker sends
        /// to exactly these projectors. Only the reference is stored, so later changes to the
        /// caller's list are seen here.
        /// </summary>
        public void SetProjectorList(List<ClsProjectorInfo> projList)
        {
            _selectProjectorList = projList;
        }
        #endregion
        #endregion

        #region プライベート変数
        /// <summary>
        /// Caption of the button whose tooltip was last shown. It stops repeated hover events on
        /// the same button from reshowing the tooltip, and is reset on mouse leave.
        /// </summary>
        string _channelOld = string.Empty;
        /// <summary>
        /// Allowed major channel range for manual entry. The initial 0..99999 only holds until Load
        /// runs the radio handlers, which set the Analog/Air range 2..69.
        /// </summary>
        private int _chMajor_Min;
        private int _chMajor_Max = 99999;
        /// <summary>
        /// Allowed minor range for manual entry. Every path that sets it uses 0..9999.
        /// </summary>
        private int _chMinor_Min;
        private int _chMinor_Max = 9999;
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TVTunerInputWnd(FrmPJLink frmPJLinkBase)
        {
            // The designer code attaches TVTunerInputWnd_Load here, so the projector list has to
            // be set between construction and showing the form.
            InitializeComponent();
            // May be null. The done handler forwards results to it only when it is set.
            frmPJLink = frmPJLinkBase;
        }

        /// <summary>
        /// Gets the shared controllers, fills the result grid from the projector list, sets the
        /// initial Analog/Air entry mode, and loads the presets, seeding twelve placeholders if
        /// none are stored.
        /// </summary>
        private void TVTunerInputWnd_Load(object sender, EventArgs e)
        {
            //データコントロールの生成
            _DataControl = ClsBRIRORENDataControl.GetInstance();

            //コマンドコントロールの生成
            _BRIRORENCommand = ClsBRIRORENCommand.GetInstance();

            // ネットワークコントロール
            _valroLor = new ValroLor.ValroLor();

            _BRIRORENThread = ClsBRIRORENThread.GetInstance();

            // Created fresh on every load, so it starts without entries from an earlier window.
            _orderComandSendedProjInfoList = new List<ClsProjectorInfo>();

            // 結果一覧を追加
            dataGridView_TVChannel.Rows.Clear();

            // An empty projector list leaves the grid with no rows, and later results then find
            // nothing to update.
            if (_selectProjectorList.Count > 0)
            {
                // Rows.Add(count) creates that many blank rows at once. The loop then writes the
                // name into column 0 and stores the projector Index in the row Tag, which
                // _UpdateResult compares as a string to find the row for each result.
                dataGridView_TVChannel.Rows.Add(_selectProjectorList.Count);
                for (int index = 0; index < _selectProjectorList.Count; index++)
                {
                    dataGridView_TVChannel[0, index].Value = _selectProjectorList[index].Name;
                    dataGridView_TVChannel.Rows[index].Tag = _selectProjectorList[index].Index;
                }
            }

            // The designer already checks both buttons, so these assignments change nothing and
            // raise no CheckedChanged. The handlers are therefore called directly, which hides the
            // minor box and sets the major range to 2..69.
            rbtnAnalog.Checked = true;
            rbtnAir.Checked = true;
            rbtnAnalog_CheckedChanged(sender, e);
            rbtnAir_CheckedChanged(sender, e);

            //TVChannelInfo取得
            _DataControl.ProjectorInfo.GetTVChannelInfo();

            //テレビチャンネルデータが1件もない場合はテスト登録する
            if (_DataControl.ProjectorInfo.TVChannelListInfo.Count == 0)
            {
                // With no saved presets, twelve placeholders named Channel1 to Channel12 are
                // written with an empty mode and empty numbers. Their empty AnalogInfo sends a
                // click down the digital branch, where the empty numbers stop it with "Command
                // Empty".
                for (int index = 0; index < 12; index++)
                {
                    TVChannelInfo ti = new TVChannelInfo();
                    ti.ChannelNo = (index + 1).ToString();               	//Channel No
                    ti.ChName = "Channel" + (index + 1).ToString();;     	//Channel Name
                    ti.AnalogInfo = string.Empty;                           //"Analog","Digital"
                    ti.AirInfo = string.Empty;                              //"Air","Cable"
                    ti.ChNumMajor = string.Empty;                           //Major（Analogチャンネル or Digitalチャンネル番)
                    ti.ChNumMinor = string.Empty;                           //Minor
                    _lstTVChannelInfo.Add(ti);
                }
                // The placeholders are persisted first, then read back, so TVChannelListInfo holds
                // the stored form of the twelve entries.
                _DataControl.ProjectorInfo.CreateTVChannelInfo(_lstTVChannelInfo);

                //TVChannelInfo取得
                _DataControl.ProjectorInfo.GetTVChannelInfo();
            }

        }

        #region チャンネルコントロールイベント

        /// <summary>
        /// Sends preset slot 0. An AnalogInfo of "Analog" selects the analog form, and anything
        /// else, including empty, is treated as digital. An AirInfo of "Cable" gives the flag 1,
        /// and any other value gives 0.
        /// </summary>
        private void btnChannel1_Click(object sender, EventArgs e)
        {
            // With fewer than twelve loaded entries, this and every other preset button return
            // without a message.
            if (_DataControl.ProjectorInfo.TVChannelListInfo.Count < 12)
                return;

            string inputCommand = string.Empty;

            if (_DataControl.ProjectorInfo.TVChannelListInfo[0].AnalogInfo == "Analog")
            {
                //Analogチャンネル
                string aircable = "0";
                if (_DataControl.ProjectorInfo.TVChannelListInfo[0].AirInfo == "Cable")
                {
                    aircable = "1";
                }

                // Analog needs only the major number. If it is empty, "Command Empty" is shown and
                // nothing is sent.
                if (_DataControl.ProjectorInfo.TVChannelListInfo[0].ChNumMajor == string.Empty)
                {
                    IxritecMessageBox.Show(string.Format("Command Empty"), ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, FormStartPosition.CenterScreen);
                    return;
                }

                // Example: Analog, Cable, major "12" gives "STV:AGC112". The stored text is
                // inserted as it is, with no separator or padding.
                inputCommand = String.Format("STV:AGC{0}{1}", aircable, _DataControl.ProjectorInfo.TVChannelListInfo[0].ChNumMajor);
            }
            else
            {
                //Digitalチャンネル
                string aircable = "0";
                if (_DataControl.ProjectorInfo.TVChannelListInfo[0].AirInfo == "Cable")
                {
                    aircable = "1";
                }

                // Digital needs both numbers. If either is empty, the button stops with "Command
                // Empty".
                if (_DataControl.ProjectorInfo.TVChannelListInfo[0].ChNumMajor == string.Empty ||
                    _DataControl.ProjectorInfo.TVChannelListInfo[0].ChNumMinor == string.Empty)
                {
                    IxritecMessageBox.Show(string.Format("Command Empty"), ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, FormStartPosition.CenterScreen);
                    return;
                }

                // Example: Digital, Air, major "7", minor "1" gives "STV:AGC071", so the major and
                // minor digits run together.
                inputCommand = String.Format("STV:AGC{0}{1}{2}", aircable, _DataControl.ProjectorInfo.TVChannelListInfo[0].ChNumMajor, _DataControl.ProjectorInfo.TVChannelListInfo[0].ChNumMinor);
            }

            _directCommandStr = inputCommand;
            SendCommandDirectKey(inputCommand);
        }

        /// <summary>
        /// Slot 1 of TVChannelListInfo, built and checked exactly as in btnChannel1_Click.
        /// </summary>
        private void btnChannel2_Click(object sender, EventArgs e)
        {
            if (_DataControl.ProjectorInfo.TVChannelListInfo.Count < 12)
                return;

            string inputCommand = string.Empty;

            if (_DataControl.ProjectorInfo.TVChannelListInfo[1].AnalogInfo == "Analog")
            {
                //Analogチャンネル
                string aircable = "0";
                if (_DataControl.ProjectorInfo.TVChannelListInfo[1].AirInfo == "Cable")
                {
                    aircable = "1";
                }

                if (_DataControl.ProjectorInfo.TVChannelListInfo[1].ChNumMajor == string.Empty)
                {
                    IxritecMessageBox.Show(string.Format("Command Empty"), ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, FormStartPosition.CenterScreen);
                    return;
                }

                inputCommand = String.Format("STV:AGC{0}{1}", aircable, _DataControl.ProjectorInfo.TVChannelListInfo[1].ChNumMajor);
            }
            else
            {
                //Digitalチャンネル
                string aircable = "0";
                if (_DataControl.ProjectorInfo.TVChannelListInfo[1].AirInfo == "Cable")
                {
                    aircable = "1";
                }

                if (_DataControl.ProjectorInfo.TVChannelListInfo[1].ChNumMajor == string.Empty ||
                    _DataControl.ProjectorInfo.TVChannelListInfo[1].ChNumMinor == string.Empty)
                {
                    IxritecMessageBox.Show(string.Format("Command Empty"), ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, FormStartPosition.CenterScreen);
                    return;
                }

                inputCommand = String.Format("STV:AGC{0}{1}{2}", aircable, _DataControl.ProjectorInfo.TVChannelListInfo[1].ChNumMajor, _DataControl.ProjectorInfo.TVChannelListInfo[1].ChNumMinor);
            }

            _directCommandStr = inputCommand;
            SendCommandDirectKey(inputCommand);
        }

        /// <summary>
        /// Slot 2. Example: an analog Air entry with major "5" sends "STV:AGC05".
        /// </summary>
        private void btnChannel3_Click(object sender, EventArgs e)
        {
            if (_DataControl.ProjectorInfo.TVChannelListInfo.Count < 12)
                return;

            string inputCommand = string.Empty;

            if (_DataControl.ProjectorInfo.TVChannelListInfo[2].AnalogInfo == "Analog")
            {
                //Analogチャンネル
                string aircable = "0";
                if (_DataControl.ProjectorInfo.TVChannelListInfo[2].AirInfo == "Cable")
                {
                    aircable = "1";
                }

                if (_DataControl.ProjectorInfo.TVChannelListInfo[2].ChNumMajor == string.Empty)
                {
                    IxritecMessageBox.Show(string.Format("Command Empty"), ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, FormStartPosition.CenterScreen);
                    return;
                }

                inputCommand = String.Format("STV:AGC{0}{1}", aircable, _DataControl.ProjectorInfo.TVChannelListInfo[2].ChNumMajor);
            }
            else
            {
                //Digitalチャンネル
                string aircable = "0";
                if (_DataControl.ProjectorInfo.TVChannelListInfo[2].AirInfo == "Cable")
                {
                    aircable = "1";
                }

                if (_DataControl.ProjectorInfo.TVChannelListInfo[2].ChNumMajor == string.Empty ||
                    _DataControl.ProjectorInfo.TVChannelListInfo[2].ChNumMinor == string.Empty)
                {
                    IxritecMessageBox.Show(string.Format("Command Empty"), ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, FormStartPosition.CenterScreen);
                    return;
                }

                inputCommand = String.Format("STV:AGC{0}{1}{2}", aircable, _DataControl.ProjectorInfo.TVChannelListInfo[2].ChNumMajor, _DataControl.ProjectorInfo.TVChannelListInfo[2].ChNumMinor);
            }

            _directCommandStr = inputCommand;
            SendCommandDirectKey(inputCommand);
        }

        /// <summary>
        /// Slot 3. A digital Cable entry with major "10" and minor "2" sends "STV:AGC1102".
        /// </summary>
        private void btnChannel4_Click(object sender, EventArgs e)
        {
            if (_DataControl.ProjectorInfo.TVChannelListInfo.Count < 12)
                return;

            string inputCommand = string.Empty;

            if (_DataControl.ProjectorInfo.TVChannelListInfo[3].AnalogInfo == "Analog")
            {
                //Analogチャンネル
                string aircable = "0";
                if (_DataControl.ProjectorInfo.TVChannelListInfo[3].AirInfo == "Cable")
                {
                    aircable = "1";
                }

                if (_DataControl.ProjectorInfo.TVChannelListInfo[3].ChNumMajor == string.Empty)
                {
                    IxritecMessageBox.Show(string.Format("Command Empty"), ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, FormStartPosition.CenterScreen);
                    return;
                }

                inputCommand = String.Format("STV:AGC{0}{1}", aircable, _DataControl.ProjectorInfo.TVChannelListInfo[3].ChNumMajor);
            }
            else
            {
                //Digitalチャンネル
                string aircable = "0";
                if (_DataControl.ProjectorInfo.TVChannelListInfo[3].AirInfo == "Cable")
                {
                    aircable = "1";
                }

                if (_DataControl.ProjectorInfo.TVChannelListInfo[3].ChNumMajor == string.Empty ||
                    _DataControl.ProjectorInfo.TVChannelListInfo[3].ChNumMinor == string.Empty)
                {
                    IxritecMessageBox.Show(string.Format("Command Empty"), ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, FormStartPosition.CenterScreen);
                    return;
                }

                inputCommand = String.Format("STV:AGC{0}{1}{2}", aircable, _DataControl.ProjectorInfo.TVChannelListInfo[3].ChNumMajor, _DataControl.ProjectorInfo.TVChannelListInfo[3].ChNumMinor);
            }

            _directCommandStr = inputCommand;
            SendCommandDirectKey(inputCommand);
        }

        /// <summary>
        /// Slot 4, with the same twelve-entry guard and the same empty-number checks as slot 0.
        /// </summary>
        private void btnChannel5_Click(object sender, EventArgs e)
        {
            if (_DataControl.ProjectorInfo.TVChannelListInfo.Count < 12)
                return;

            string inputCommand = string.Empty;

            if (_DataControl.ProjectorInfo.TVChannelListInfo[4].AnalogInfo == "Analog")
            {
                //Analogチャンネル
                string aircable = "0";
                if (_DataControl.ProjectorInfo.TVChannelListInfo[4].AirInfo == "Cable")
                {
                    aircable = "1";
                }

                if (_DataControl.ProjectorInfo.TVChannelListInfo[4].ChNumMajor == string.Empty)
                {
                    IxritecMessageBox.Show(string.Format("Command Empty"), ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, FormStartPosition.CenterScreen);
                    return;
                }

                inputCommand = String.Format("STV:AGC{0}{1}", aircable, _DataControl.ProjectorInfo.TVChannelListInfo[4].ChNumMajor);
            }
            else
            {
                //Digitalチャンネル
                string aircable = "0";
                if (_DataControl.ProjectorInfo.TVChannelListInfo[4].AirInfo == "Cable")
                {
                    aircable = "1";
                }

                if (_DataControl.ProjectorInfo.TVChannelListInfo[4].ChNumMajor == string.Empty ||
                    _DataControl.ProjectorInfo.TVChannelListInfo[4].ChNumMinor == string.Empty)
                {
                    IxritecMessageBox.Show(string.Format("Command Empty"), ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, FormStartPosition.CenterScreen);
                    return;
                }

                inputCommand = String.Format("STV:AGC{0}{1}{2}", aircable, _DataControl.ProjectorInfo.TVChannelListInfo[4].ChNumMajor, _DataControl.ProjectorInfo.TVChannelListInfo[4].ChNumMinor);
            }

            _directCommandStr = inputCommand;
            SendCommandDirectKey(inputCommand);
        }

        /// <summary>
        /// Slot 5. The mode and number come from the stored preset, not from the radio buttons or
        /// text boxes.
        /// </summary>
        private void btnChannel6_Click(object sender, EventArgs e)
        {
            if (_DataControl.ProjectorInfo.TVChannelListInfo.Count < 12)
                return;

            string inputCommand = string.Empty;

            if (_DataControl.ProjectorInfo.TVChannelListInfo[5].AnalogInfo == "Analog")
            {
                //Analogチャンネル
                string aircable = "0";
                if (_DataControl.ProjectorInfo.TVChannelListInfo[5].AirInfo == "Cable")
                {
                    aircable = "1";
                }

                if (_DataControl.ProjectorInfo.TVChannelListInfo[5].ChNumMajor == string.Empty)
                {
                    IxritecMessageBox.Show(string.Format("Command Empty"), ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, FormStartPosition.CenterScreen);
                    return;
                }

                inputCommand = String.Format("STV:AGC{0}{1}", aircable, _DataControl.ProjectorInfo.TVChannelListInfo[5].ChNumMajor);
            }
            else
            {
                //Digitalチャンネル
                string aircable = "0";
                if (_DataControl.ProjectorInfo.TVChannelListInfo[5].AirInfo == "Cable")
                {
                    aircable = "1";
                }

                if (_DataControl.ProjectorInfo.TVChannelListInfo[5].ChNumMajor == string.Empty ||
                    _DataControl.ProjectorInfo.TVChannelListInfo[5].ChNumMinor == string.Empty)
                {
                    IxritecMessageBox.Show(string.Format("Command Empty"), ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, FormStartPosition.CenterScreen);
                    return;
                }

                inputCommand = String.Format("STV:AGC{0}{1}{2}", aircable, _DataControl.ProjectorInfo.TVChannelListInfo[5].ChNumMajor, _DataControl.ProjectorInfo.TVChannelListInfo[5].ChNumMinor);
            }

            _directCommandStr = inputCommand;
            SendCommandDirectKey(inputCommand);
        }

        /// <summary>
        /// Slot 6, built as in btnChannel1_Click.
        /// </summary>
        private void btnChannel7_Click(object sender, EventArgs e)
        {
            if (_DataControl.ProjectorInfo.TVChannelListInfo.Count < 12)
                return;

            string inputCommand = string.Empty;

            if (_DataControl.ProjectorInfo.TVChannelListInfo[6].AnalogInfo == "Analog")
            {
                //Analogチャンネル
                string aircable = "0";
                if (_DataControl.ProjectorInfo.TVChannelListInfo[6].AirInfo == "Cable")
                {
                    aircable = "1";
                }

                if (_DataControl.ProjectorInfo.TVChannelListInfo[6].ChNumMajor == string.Empty)
                {
                    IxritecMessageBox.Show(string.Format("Command Empty"), ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, FormStartPosition.CenterScreen);
                    return;
                }

                inputCommand = String.Format("STV:AGC{0}{1}", aircable, _DataControl.ProjectorInfo.TVChannelListInfo[6].ChNumMajor);
            }
            else
            {
                //Digitalチャンネル
                string aircable = "0";
                if (_DataControl.ProjectorInfo.TVChannelListInfo[6].AirInfo == "Cable")
                {
                    aircable = "1";
                }

                if (_DataControl.ProjectorInfo.TVChannelListInfo[6].ChNumMajor == string.Empty ||
                    _DataControl.ProjectorInfo.TVChannelListInfo[6].ChNumMinor == string.Empty)
                {
                    IxritecMessageBox.Show(string.Format("Command Empty"), ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, FormStartPosition.CenterScreen);
                    return;
                }

                inputCommand = String.Format("STV:AGC{0}{1}{2}", aircable, _DataControl.ProjectorInfo.TVChannelListInfo[6].ChNumMajor, _DataControl.ProjectorInfo.TVChannelListInfo[6].ChNumMinor);
            }

            _directCommandStr = inputCommand;
            SendCommandDirectKey(inputCommand);
        }

        /// <summary>
        /// Slot 7. An entry left as a placeholder shows "Command Empty" here.
        /// </summary>
        private void btnChannel8_Click(object sender, EventArgs e)
        {
            if (_DataControl.ProjectorInfo.TVChannelListInfo.Count < 12)
                return;

            string inputCommand = string.Empty;

            if (_DataControl.ProjectorInfo.TVChannelListInfo[7].AnalogInfo == "Analog")
            {
                //Analogチャンネル
                string aircable = "0";
                if (_DataControl.ProjectorInfo.TVChannelListInfo[7].AirInfo == "Cable")
                {
                    aircable = "1";
                }

                if (_DataControl.ProjectorInfo.TVChannelListInfo[7].ChNumMajor == string.Empty)
                {
                    IxritecMessageBox.Show(string.Format("Command Empty"), ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, FormStartPosition.CenterScreen);
                    return;
                }

                inputCommand = String.Format("STV:AGC{0}{1}", aircable, _DataControl.ProjectorInfo.TVChannelListInfo[7].ChNumMajor);
            }
            else
            {
                //Digitalチャンネル
                string aircable = "0";
                if (_DataControl.ProjectorInfo.TVChannelListInfo[7].AirInfo == "Cable")
                {
                    aircable = "1";
                }

                if (_DataControl.ProjectorInfo.TVChannelListInfo[7].ChNumMajor == string.Empty ||
                    _DataControl.ProjectorInfo.TVChannelListInfo[7].ChNumMinor == string.Empty)
                {
                    IxritecMessageBox.Show(string.Format("Command Empty"), ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, FormStartPosition.CenterScreen);
                    return;
                }

                inputCommand = String.Format("STV:AGC{0}{1}{2}", aircable, _DataControl.ProjectorInfo.TVChannelListInfo[7].ChNumMajor, _DataControl.ProjectorInfo.TVChannelListInfo[7].ChNumMinor);
            }

            _directCommandStr = inputCommand;
            SendCommandDirectKey(inputCommand);
        }

        /// <summary>
        /// Slot 8, built as in btnChannel1_Click.
        /// </summary>
        private void btnChannel9_Click(object sender, EventArgs e)
        {
            if (_DataControl.ProjectorInfo.TVChannelListInfo.Count < 12)
                return;

            string inputCommand = string.Empty;

            if (_DataControl.ProjectorInfo.TVChannelListInfo[8].AnalogInfo == "Analog")
            {
                //Analogチャンネル
                string aircable = "0";
                if (_DataControl.ProjectorInfo.TVChannelListInfo[8].AirInfo == "Cable")
                {
                    aircable = "1";
                }

                if (_DataControl.ProjectorInfo.TVChannelListInfo[8].ChNumMajor == string.Empty)
                {
                    IxritecMessageBox.Show(string.Format("Command Empty"), ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, FormStartPosition.CenterScreen);
                    return;
                }

                inputCommand = String.Format("STV:AGC{0}{1}", aircable, _DataControl.ProjectorInfo.TVChannelListInfo[8].ChNumMajor);
            }
            else
            {
                //Digitalチャンネル
                string aircable = "0";
                if (_DataControl.ProjectorInfo.TVChannelListInfo[8].AirInfo == "Cable")
                {
                    aircable = "1";
                }

                if (_DataControl.ProjectorInfo.TVChannelListInfo[8].ChNumMajor == string.Empty ||
                    _DataControl.ProjectorInfo.TVChannelListInfo[8].ChNumMinor == string.Empty)
                {
                    IxritecMessageBox.Show(string.Format("Command Empty"), ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, FormStartPosition.CenterScreen);
                    return;
                }

                inputCommand = String.Format("STV:AGC{0}{1}{2}", aircable, _DataControl.ProjectorInfo.TVChannelListInfo[8].ChNumMajor, _DataControl.ProjectorInfo.TVChannelListInfo[8].ChNumMinor);
            }

            _directCommandStr = inputCommand;
            SendCommandDirectKey(inputCommand);
        }

        /// <summary>
        /// Slot 9, built as in btnChannel1_Click.
        /// </summary>
        private void btnChannel10_Click(object sender, EventArgs e)
        {
            if (_DataControl.ProjectorInfo.TVChannelListInfo.Count < 12)
                return;

            string inputCommand = string.Empty;

            if (_DataControl.ProjectorInfo.TVChannelListInfo[9].AnalogInfo == "Analog")
            {
                //Analogチャンネル
                string aircable = "0";
                if (_DataControl.ProjectorInfo.TVChannelListInfo[9].AirInfo == "Cable")
                {
                    aircable = "1";
                }

                if (_DataControl.ProjectorInfo.TVChannelListInfo[9].ChNumMajor == string.Empty)
                {
                    IxritecMessageBox.Show(string.Format("Command Empty"), ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, FormStartPosition.CenterScreen);
                    return;
                }

                inputCommand = String.Format("STV:AGC{0}{1}", aircable, _DataControl.ProjectorInfo.TVChannelListInfo[9].ChNumMajor);
            }
            else
            {
                //Digitalチャンネル
                string aircable = "0";
                if (_DataControl.ProjectorInfo.TVChannelListInfo[9].AirInfo == "Cable")
                {
                    aircable = "1";
                }

                if (_DataControl.ProjectorInfo.TVChannelListInfo[9].ChNumMajor == string.Empty ||
                    _DataControl.ProjectorInfo.TVChannelListInfo[9].ChNumMinor == string.Empty)
                {
                    IxritecMessageBox.Show(string.Format("Command Empty"), ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, FormStartPosition.CenterScreen);
                    return;
                }

                inputCommand = String.Format("STV:AGC{0}{1}{2}", aircable, _DataControl.ProjectorInfo.TVChannelListInfo[9].ChNumMajor, _DataControl.ProjectorInfo.TVChannelListInfo[9].ChNumMinor);
            }

            _directCommandStr = inputCommand;
            SendCommandDirectKey(inputCommand);
        }

        /// <summary>
        /// Slot 10, built as in btnChannel1_Click.
        /// </summary>
        private void btnChannel11_Click(object sender, EventArgs e)
        {
            if (_DataControl.ProjectorInfo.TVChannelListInfo.Count < 12)
                return;

            string inputCommand = string.Empty;

            if (_DataControl.ProjectorInfo.TVChannelListInfo[10].AnalogInfo == "Analog")
            {
                //Analogチャンネル
                string aircable = "0";
                if (_DataControl.ProjectorInfo.TVChannelListInfo[10].AirInfo == "Cable")
                {
                    aircable = "1";
                }

                if (_DataControl.ProjectorInfo.TVChannelListInfo[10].ChNumMajor == string.Empty)
                {
                    IxritecMessageBox.Show(string.Format("Command Empty"), ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, FormStartPosition.CenterScreen);
                    return;
                }

                inputCommand = String.Format("STV:AGC{0}{1}", aircable, _DataControl.ProjectorInfo.TVChannelListInfo[10].ChNumMajor);
            }
            else
            {
                //Digitalチャンネル
                string aircable = "0";
                if (_DataControl.ProjectorInfo.TVChannelListInfo[10].AirInfo == "Cable")
                {
                    aircable = "1";
                }

                if (_DataControl.ProjectorInfo.TVChannelListInfo[10].ChNumMajor == string.Empty ||
                    _DataControl.ProjectorInfo.TVChannelListInfo[10].ChNumMinor == string.Empty)
                {
                    IxritecMessageBox.Show(string.Format("Command Empty"), ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, FormStartPosition.CenterScreen);
                    return;
                }

                inputCommand = String.Format("STV:AGC{0}{1}{2}", aircable, _DataControl.ProjectorInfo.TVChannelListInfo[10].ChNumMajor, _DataControl.ProjectorInfo.TVChannelListInfo[10].ChNumMinor);
            }

            _directCommandStr = inputCommand;
            SendCommandDirectKey(inputCommand);
        }

        /// <summary>
        /// Slot 11, the last slot, which the twelve-entry guard keeps within range.
        /// </summary>
        private void btnChannel12_Click(object sender, EventArgs e)
        {
            if (_DataControl.ProjectorInfo.TVChannelListInfo.Count < 12)
                return;

            string inputCommand = string.Empty;

            if (_DataControl.ProjectorInfo.TVChannelListInfo[11].AnalogInfo == "Analog")
            {
                //Analogチャンネル
                string aircable = "0";
                if (_DataControl.ProjectorInfo.TVChannelListInfo[11].AirInfo == "Cable")
                {
                    aircable = "1";
                }

                if (_DataControl.ProjectorInfo.TVChannelListInfo[11].ChNumMajor == string.Empty)
                {
                    IxritecMessageBox.Show(string.Format("Command Empty"), ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, FormStartPosition.CenterScreen);
                    return;
                }

                inputCommand = String.Format("STV:AGC{0}{1}", aircable, _DataControl.ProjectorInfo.TVChannelListInfo[11].ChNumMajor);
            }
            else
            {
                //Digitalチャンネル
                string aircable = "0";
                if (_DataControl.ProjectorInfo.TVChannelListInfo[11].AirInfo == "Cable")
                {
                    aircable = "1";
                }
                if (_DataControl.ProjectorInfo.TVChannelListInfo[11].ChNumMajor == string.Empty ||
                    _DataControl.ProjectorInfo.TVChannelListInfo[11].ChNumMinor == string.Empty)
                {
                    IxritecMessageBox.Show(string.Format("Command Empty"), ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, FormStartPosition.CenterScreen);
                    return;
                }

                inputCommand = String.Format("STV:AGC{0}{1}{2}", aircable, _DataControl.ProjectorInfo.TVChannelListInfo[11].ChNumMajor, _DataControl.ProjectorInfo.TVChannelListInfo[11].ChNumMinor);
            }

            _directCommandStr = inputCommand;
            SendCommandDirectKey(inputCommand);
        }

        /// <summary>
        /// Fixed command with no preset or range check. It still passes through the validation and
        /// the single-send gate in SendCommandDirectKey.
        /// </summary>
        private void btnChannelUp_Click(object sender, EventArgs e)
        {
            string inputCommand = String.Format("STV:CUP");

            _directCommandStr = inputCommand;
            SendCommandDirectKey(inputCommand);
        }

        /// <summary>
        /// Counterpart of btnChannelUp_Click, sending the fixed down command.
        /// </summary>
        private void btnChannelDown_Click(object sender, EventArgs e)
        {
            string inputCommand = String.Format("STV:CDN");

            _directCommandStr = inputCommand;
            SendCommandDirectKey(inputCommand);
        }

        /// <summary>
        /// Opens the preset editor modally. The editor only writes the presets to the settings
        /// file, so they are read back into TVChannelListInfo, which the preset buttons read each
        /// time they are clicked.
        /// </summary>
        private void bynChannelSetting_Click(object sender, EventArgs e)
        {
            // The using block disposes the editor once ShowDialog returns, whatever result it
            // closes with.
            using (TVChannelSettingWnd fc = new TVChannelSettingWnd())
            {
                fc.ShowDialog();
            }
            // The list is re-read whether or not the editor saved anything, since its dialog
            // result is not checked.
            _DataControl.ProjectorInfo.GetTVChannelInfo();
        }

        /// <summary>
        /// ダイレクトキー入力コマンドをプロジェクターに送信
        /// </summary>
        /// <param name="command">入力コマンド</param>
        private void SendCommandDirectKey(string command)
        {
            // Only one send runs at a time. While a worker thread exists, the call is dropped
            // silently rather than queued.
            if (_thread != null)
                return;

            // For an empty command, nothing is sent and no message is shown.
            if (command == string.Empty)
                return;

            // When CheckInputCommand rejects the string, a warning is shown and no thread starts.
            if (BRIROREN.Data.OneOrderCommandSetting.CheckInputCommand(command) == false)
            {
                IxritecMessageBox.Show(ClsZendaRa.GetString("FrmPJLink.InsufficientLengthOrderCommand"), ClsZendaRa.GetString("Msg.Title"),
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            _directCommandStr = command;

            // _thread is assigned before Start, so the gate above is closed from the moment the
            // thread exists. IsBackground keeps the thread from holding the process open at exit.
            _thread = new Thread(new ThreadStart(sendDirectOrderCommandThread));
            _thread.IsBackground = true;
            _thread.Start();
        }

        /// <summary>
        /// オーダーコマンド送信スレッド処理
        /// </summary>
        private void sendDirectOrderCommandThread()
        {
            // try/finally detaches the handlers and clears _thread on every exit path, including
            // the early returns below, so the gate in SendCommandDirectKey reopens.
            try
            {
                // A null projector list or an empty command ends the send with nothing reported to
                // the grid.
                if (_selectProjectorList == null)
                    return;

                if (string.Empty == _directCommandStr)
                    return;

                //オーダーコマンド送信
                OrderCommandExecuteData data = new OrderCommandExecuteData(
                    new OrderCommandSetting(new OneOrderCommandSetting(_directCommandStr, false, false)), _selectProjectorList.ToArray());

                // The handlers are attached just before the send and removed once SendOrderCommand
                // returns. The done handler may run off the UI thread, which is why results go
                // through Invoke.
                _BRIRORENThread.SendOrderCommandStartOnce += new EventHandler<OrderCommandSender.OnceEventArgs>(_brirorenThread_SendOrderCommandStartOnce);
                _BRIRORENThread.SendOrderCommandDoneOnce += new EventHandler<OrderCommandSender.OnceEventArgs>(_brirorenThread_DoneOnce);
                // Cleared before sending, so the list holds only this send's projectors.
                _orderComandSendedProjInfoList.Clear();
                _BRIRORENThread.SendOrderCommand(data);
            }
            finally
            {
                // A new delegate for the same method and target is equal to the one added, so
                // these freshly created instances detach the handlers attached above.
                _BRIRORENThread.SendOrderCommandStartOnce -= new EventHandler<OrderCommandSender.OnceEventArgs>(_brirorenThread_SendOrderCommandStartOnce);
                _BRIRORENThread.SendOrderCommandDoneOnce -= new EventHandler<OrderCommandSender.OnceEventArgs>(_brirorenThread_DoneOnce);
                // Cleared last, which lets the next click start a new send.
                _thread = null;
            }
        }

        /// <summary>
        /// オーダーコマンド送信開始イベント
        /// </summary>
        /// <param name="sender">プロジェクター情報</param>
        /// <param name="e">イベント引数</param>
        void _brirorenThread_SendOrderCommandStartOnce(object sender, OrderCommandSender.OnceEventArgs e)
        {
            // Records each projector as its send starts.
            _orderComandSendedProjInfoList.Add(e.ProjInfo);
        }

        /// <summary>
        /// オーダーコマンド送信完了イベント
        /// </summary>
        /// <param name="sender">プロジェクター情報</param>
        /// <param name="e">イベント引数</param>
        void _brirorenThread_DoneOnce(object sender, OrderCommandSender.OnceEventArgs e)
        {
            // Maps the per-projector result to the codes _UpdateResult understands. Complete
            // becomes -2, which shows as sent with the response, and every other result becomes
            // -31, which shows as NG. isSupport stays true, so the unsupported text is never
            // chosen from here.
            int errInfo = -31;
            bool isSupport = true;
            switch (e.Result)
            {
                case OrderCommandSender.OnceEventArgs.Results.Complete:
                    errInfo = -2;
                    break;
                case OrderCommandSender.OnceEventArgs.Results.Unsupported:
                case OrderCommandSender.OnceEventArgs.Results.Cancel:
                case OrderCommandSender.OnceEventArgs.Results.Error:
                default:
                    errInfo = -31;
                    break;
            }

            // Results are mirrored to the owning FrmPJLink when one was passed to the constructor,
            // then written to this window's grid.
            if (frmPJLink != null)
            {
                frmPJLink._UpdateResultInvoke(e.ProjInfo, errInfo, isSupport, e.RecvInfo);
            }
            this._UpdateResultInvoke(e.ProjInfo, errInfo, isSupport, e.RecvInfo);
        }

        /// <summary>
        /// ボタンマウスオーバーイベント
        /// </summary>
        /// <param name="sender">見た目的に送信者</param>
        /// <param name="e">見た目的に引数</param>
        private void button_MouseHover(object sender, EventArgs e)
        {

            // The button caption is the lookup key, while the click handlers use a fixed slot. A
            // tooltip therefore appears only when a stored ChName equals the caption.
            string ButtonName = ((Button)sender).Text;

            // Further hover events for the same button are ignored until MouseLeave resets
            // _channelOld.
            if (_channelOld == ButtonName)
            {
                return;
            }
            else
            {
                _channelOld = ButtonName;
            }

            // The screen position is converted to this form's client coordinates, which is what
            // ToolTip.Show expects when given a window.
            Point pos = Cursor.Position;    //現在のマウス座標をClient座標に
            pos = PointToClient(pos);
            int X = pos.X;
            int Y = pos.Y;

            string toolTipStr = string.Empty;
            // All entries are scanned, and each name match shows the tooltip. With duplicate
            // names, the text of the last match is the one left visible.
            for (int index = 0; index < _DataControl.ProjectorInfo.TVChannelListInfo.Count; index++)
            {
                if (ButtonName == _DataControl.ProjectorInfo.TVChannelListInfo[index].ChName)
                {
                    // Same analog/digital split as the click handlers. Example: digital, Air,
                    // major 7, minor 1 shows "Digital(Air):7-1". Here any AirInfo other than "Air"
                    // is labelled Cable.
                    if (_DataControl.ProjectorInfo.TVChannelListInfo[index].AnalogInfo == "Analog")
                    {
                        if (_DataControl.ProjectorInfo.TVChannelListInfo[index].ChNumMajor == string.Empty)
                        {
                            toolTipStr = "Not Set.";
                        }
                        else
                        {
                            if (_DataControl.ProjectorInfo.TVChannelListInfo[index].AirInfo == "Air")
                            {
                                toolTipStr = "Analog(Air):" + _DataControl.ProjectorInfo.TVChannelListInfo[index].ChNumMajor;
                            }
                            else
                            {
                                toolTipStr = "Analog(Cable):" + _DataControl.ProjectorInfo.TVChannelListInfo[index].ChNumMajor;
                            }
                        }
                    }
                    else
                    {

                        if (_DataControl.ProjectorInfo.TVChannelListInfo[index].ChNumMajor == string.Empty || _DataControl.ProjectorInfo.TVChannelListInfo[index].ChNumMinor == string.Empty)
                        {
                            toolTipStr = "Not Set.";
                        }
                        else
                        {
                            if (_DataControl.ProjectorInfo.TVChannelListInfo[index].AirInfo == "Air")
                            {
                                toolTipStr = "Digital(Air):" + _DataControl.ProjectorInfo.TVChannelListInfo[index].ChNumMajor + "-" + _DataControl.ProjectorInfo.TVChannelListInfo[index].ChNumMinor;
                            }
                            else
                            {
                                toolTipStr = "Digital(Cable):" + _DataControl.ProjectorInfo.TVChannelListInfo[index].ChNumMajor + "-" + _DataControl.ProjectorInfo.TVChannelListInfo[index].ChNumMinor;
                            }
                        }
                    }

                    _tooltip.Show(toolTipStr, this, X, Y, 3000);//表示時間は3秒

                }
            }
        }

        /// <summary>
        /// ボタンマウスリーブイベント
        /// </summary>
        /// <param name="sender">見た目的に送信者</param>
        /// <param name="e">見た目的に引数</param>
        private void button_MouseLeave(object sender, EventArgs e)
        {
            // Lets the next hover on any button, including the same one, show its tooltip again.
            _channelOld = string.Empty;
        }

        #endregion

        #region 結果更新v

        /// <summary>
        /// 結果一覧(スレッド)を更新します。
        /// </summary>
        /// <param name="projInfo">プロジェクター情報</param>
        /// <param name="errInfo">コマンド完了(ステータス)</param>
        /// <param name="isSupport">コマンド完了(ステータス)が未サポート時のtrue</param>
        /// <param name="recvInfo">レスポンスメッセージ</param>
        public void _UpdateResultInvoke(ClsProjectorInfo projInfo, int errInfo, bool isSupport, string recvInfo)
        {
            // Can be called from any thread. Off the UI thread it uses Invoke, which blocks the
            // caller until _UpdateResult has run on the UI thread.
            if (this.InvokeRequired)
            {
                this.Invoke(
                   new UpdateResultDelegate(_UpdateResult), new Object[] { projInfo, errInfo, isSupport, recvInfo }
                   );
            }
            else
            {
                _UpdateResult(projInfo, errInfo, isSupport, recvInfo);
            }
        }
        /// <summary>
        /// Same signature as _UpdateResult, so it can be passed to Invoke.
        /// </summary>
        private delegate void UpdateResultDelegate(ClsProjectorInfo projInfo, int errInfo, bool isSupport, string recvInfo);

        /// <summary>
        /// 結果一覧を更新します。
        /// </summary>
        /// <param name="projInfo">プロジェクター情報</param>
        /// <param name="errInfo">コマンド完了(ステータス)</param>
        /// <param name="isSupport">コマンド完了(ステータス)が未サポート時のtrue</param>
        /// <param name="recvInfo">レスポンスメッセージ</param>
        private void _UpdateResult(ClsProjectorInfo projInfo, int errInfo, bool isSupport, string recvInfo)
        {
            // Finds the row whose Tag, set in Load, equals the projector's Index. Only the first
            // match is updated, and a projector with no row changes nothing.
            for (int row = 0; row < dataGridView_TVChannel.Rows.Count; row++)
            {
                if ((string)dataGridView_TVChannel.Rows[row].Tag == projInfo.Index)
                {
                    // Status precedence: -1 shows Canceled, then a false isSupport shows
                    // Unsupported, and only after that are the result code and response examined.
                    if (errInfo == -1)
                    {
                        dataGridView_TVChannel.Rows[row].Cells[1].Value = ClsZendaRa.GetString("FrmPJLink.Column_Status_Canceled");
                    }
                    else if (!isSupport)
                    {
                        dataGridView_TVChannel.Rows[row].Cells[1].Value = ClsZendaRa.GetString("FrmPJLink.Column_Status_Unsupported");
                    }
                    else
                    {
                        string preRecvInfo = string.Empty;

                        // Builds the response suffix. A leading "00" or "01" is dropped when the
                        // text contains "00ER40" or is at least two characters long, and shorter
                        // text is shown whole. Example: "01ABC" becomes " (<CommandResponse>: ABC
                        // )".
                        if (string.Empty != recvInfo)
                        {
                            if (recvInfo.IndexOf("00ER40") >= 0)
                            {
                                // Containing "00ER40" guarantees at least six characters, so
                                // taking the first two cannot fail.
                                string eRespCmd = recvInfo.Substring(0, 2);

                                if (eRespCmd == "00" || eRespCmd == "01")
                                {
                                    preRecvInfo = " (" + ClsZendaRa.GetString("FrmPJLink.CommandResponse") + ": " + recvInfo.Substring(2) + " )";
                                }
                                else
                                {
                                    preRecvInfo = " (" + ClsZendaRa.GetString("FrmPJLink.CommandResponse") + ": " + recvInfo + " )";
                                }
                            }
                            else if (recvInfo.Length >= 2)
                            {
                                string eRespCmd = recvInfo.Substring(0, 2);

                                if (eRespCmd == "00" || eRespCmd == "01")
                                {
                                    preRecvInfo = " (" + ClsZendaRa.GetString("FrmPJLink.CommandResponse") + ": " + recvInfo.Substring(2) + " )";
                                }
                                else
                                {
                                    preRecvInfo = " (" + ClsZendaRa.GetString("FrmPJLink.CommandResponse") + ": " + recvInfo + " )";

                                }
                            }
                            else
                            {
                                preRecvInfo = " (" + ClsZendaRa.GetString("FrmPJLink.CommandResponse") + ": " + recvInfo + " )";
                            }
                        }

                        // 0 shows a plain OK, and -2 shows SEND_OK followed by the response
                        // suffix. Any other code, such as -31 from _brirorenThread_DoneOnce, shows
                        // NG and drops the suffix.
                        if (errInfo == 0)
                        {
                            dataGridView_TVChannel.Rows[row].Cells[1].Value = ClsZendaRa.GetString("FrmPJLink.Column_Result_OK");
                        }
                        else if (errInfo == -2)
                        {
                            dataGridView_TVChannel.Rows[row].Cells[1].Value = ClsZendaRa.GetString("FrmPJLink.Column_Result_SEND_OK") + preRecvInfo;
                        }
                        else
                        {
                            dataGridView_TVChannel.Rows[row].Cells[1].Value = ClsZendaRa.GetString("FrmPJLink.Column_Result_NG");
                        }
                    }
                    // Stops at the first matching row.
                    return;
                }
            }
        }

        #endregion

        /// <summary>
        /// Runs both when Analog becomes checked and when it becomes unchecked. Only the checked
        /// case changes the layout and the range, hiding the minor box and using 2..69 for Air or
        /// 1..135 for Cable, but both cases clear the entry boxes.
        /// </summary>
        private void rbtnAnalog_CheckedChanged(object sender, EventArgs e)
        {
            if (rbtnAnalog.Checked == true)
            {
                tbxChMinor.Visible = false;
                lblHyphen.Visible = false;
                lblChannelInput.Text = "Input Channel";

                if (rbtnAir.Checked == true)
                {
                    _chMajor_Min = 2;
                    _chMajor_Max = 69;
                }
                else
                {
                    _chMajor_Min = 1;
                    _chMajor_Max = 135;
                }
            }


            // Clearing both boxes discards any typed channel whenever the mode changes. The
            // TextChanged handlers return at once on the empty text.
            tbxChMajor.Text = string.Empty;
            tbxChMinor.Text = string.Empty;
        }

        /// <summary>
        /// Digital shows the minor box and uses major 0..65535 and minor 0..9999, whichever of Air
        /// or Cable is checked.
        /// </summary>
        private void rbtnDigital_CheckedChanged(object sender, EventArgs e)
        {
            if (rbtnDigital.Checked == true)
            {
                tbxChMinor.Visible = true;
                lblHyphen.Visible = true;
                lblChannelInput.Text = "Input Channel ( Major - Minor )";

                _chMajor_Min = 0;
                _chMajor_Max = 65535;
                _chMinor_Min = 0;
                _chMinor_Max = 9999;
            }
            tbxChMajor.Text = string.Empty;
            tbxChMinor.Text = string.Empty;
        }

        /// <summary>
        /// Fires both when Air is checked and when it is unchecked, and does not read rbtnAir
        /// itself. With Analog checked it sets the Air range 2..69, otherwise the digital ranges,
        /// and it always clears both boxes.
        /// </summary>
        private void rbtnAir_CheckedChanged(object sender, EventArgs e)
        {
            if (rbtnAnalog.Checked == true)
            {
                _chMajor_Min = 2;
                _chMajor_Max = 69;
            }
            else
            {
                _chMajor_Min = 0;
                _chMajor_Max = 65535;
                _chMinor_Min = 0;
                _chMinor_Max = 9999;
            }

            tbxChMajor.Text = string.Empty;
            tbxChMinor.Text = string.Empty;
        }

        /// <summary>
        /// Fires both when Cable is checked and when it is unchecked. With Analog checked it sets
        /// the cable range 1..135, otherwise the digital ranges.
        /// </summary>
        private void rbtnCable_CheckedChanged(object sender, EventArgs e)
        {
            if (rbtnAnalog.Checked == true)
            {
                _chMajor_Min = 1;
                _chMajor_Max = 135;
            }
            else
            {
                _chMajor_Min = 0;
                _chMajor_Max = 65535;
                _chMinor_Min = 0;
                _chMinor_Max = 9999;
            }

            tbxChMajor.Text = string.Empty;
            tbxChMinor.Text = string.Empty;
        }


        /// <summary>
        /// Range check while typing. The key filter limits typed input to digits, and MaxLength 5
        /// caps the value at 99999, which fits an int. The message and reset happen only when
        /// tbxChMinor holds more than one character. Example: Analog/Air with the minor box empty,
        /// typing "70" passes here and is rejected with "Input Error:2-69" when focus leaves the
        /// box.
        /// </summary>
        private void tbxChMajor_TextChanged(object sender, EventArgs e)
        {
            if (tbxChMajor.Text == string.Empty)
            {
                return;
            }

            int textval = int.Parse(tbxChMajor.Text);

            if (textval < _chMajor_Min ||  //未満
                textval > _chMajor_Max)	//超過
            {
                if (tbxChMinor.Text.Length > 1)
                {
                    IxritecMessageBox.Show(string.Format("Input Error:{0}-{1}", _chMajor_Min.ToString().ToString(), _chMajor_Max.ToString()), ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, FormStartPosition.CenterScreen);
                    tbxChMajor.Text = string.Empty;
                }
            }
        }

        private void tbxChMinor_TextChanged(object sender, EventArgs e)
        {
            if (tbxChMinor.Text == string.Empty)
            {
                return;
            }

            // Digits-only typing and MaxLength 4 keep the value within 0..9999, the only minor
            // range any handler sets.
            int textval = int.Parse(tbxChMinor.Text);

            if (textval < _chMinor_Min ||  //未満
                textval > _chMinor_Max)	//超過
            {
                // Clearing the text raises TextChanged again, which then returns at the empty
                // check.
                IxritecMessageBox.Show(string.Format("Input Error:{0}-{1}", _chMinor_Min.ToString().ToString(), _chMinor_Max.ToString()), ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, FormStartPosition.CenterScreen);
                tbxChMinor.Text = string.Empty;
            }
        }

        /// <summary>
        /// Manual send. The text box contents are inserted as typed, so leading zeros are kept:
        /// Digital, Cable, major "007", minor "1" gives "STV:AGC10071". Ranges are not rechecked
        /// here; that is left to the TextChanged and Leave handlers.
        /// </summary>
        private void btnSendChannel_Click(object sender, EventArgs e)
        {
            string inputCommand = string.Empty;

            // The mode comes from the radio buttons here, not from any preset. Cable checked gives
            // the flag 1, otherwise 0.
            if (rbtnAnalog.Checked == true)
            {
                //Analogチャンネル
                string aircable = "0";
                if (rbtnCable.Checked == true)
                {
                    aircable = "1";
                }

                // A click that takes focus from tbxChMajor runs its Leave handler first, so an
                // out-of-range value cleared there reports as empty here.
                if (tbxChMajor.Text == string.Empty)
                {
                    IxritecMessageBox.Show(string.Format("Input Channel Empty"), ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, FormStartPosition.CenterScreen);
                    return;
                }

                inputCommand = String.Format("STV:AGC{0}{1}", aircable, tbxChMajor.Text);
            }
            else
            {
                //Digitalチャンネル
                string aircable = "0";
                if (rbtnCable.Checked == true)
                {
                    aircable = "1";
                }

                if (tbxChMajor.Text == string.Empty || tbxChMinor.Text == string.Empty)
                {
                    IxritecMessageBox.Show(string.Format("Input Channel Empty"), ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, FormStartPosition.CenterScreen);
                    return;
                }

                inputCommand = String.Format("STV:AGC{0}{1}{2}", aircable, tbxChMajor.Text, tbxChMinor.Text);
            }

            _directCommandStr = inputCommand;
            SendCommandDirectKey(inputCommand);
        }

        /// <summary>
        /// Marks every typed key other than 0-9 and backspace (0x08) as handled, so those
        /// characters are discarded.
        /// </summary>
        private void tbxChMajor_KeyPress(object sender, KeyPressEventArgs e)
        {
            // 数値　もしくは BackSpaceキー以外の時は何もしない
            if ((e.KeyChar < '0' || '9' < e.KeyChar) && e.KeyChar != 0x08)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same digits-and-backspace filter, applied to the minor box.
        /// </summary>
        private void tbxChMinor_KeyPress(object sender, KeyPressEventArgs e)
        {
            // 数値　もしくは BackSpaceキー以外の時は何もしない
            if ((e.KeyChar < '0' || '9' < e.KeyChar) && e.KeyChar != 0x08)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Final check when focus leaves the box. Unlike the TextChanged handler, it rejects any
        /// out-of-range major, shows the allowed range and clears the box. Example: Analog/Cable
        /// with "0" gives "Input Error:1-135".
        /// </summary>
        private void tbxChMajor_Leave(object sender, EventArgs e)
        {
            if (tbxChMajor.Text == string.Empty)
            {
                return;
            }

            int textval = int.Parse(tbxChMajor.Text);
            if (textval < _chMajor_Min ||  //未満
                textval > _chMajor_Max)	//超過
            {
                IxritecMessageBox.Show(string.Format("Input Error:{0}-{1}", _chMajor_Min.ToString().ToString(), _chMajor_Max.ToString()), ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, FormStartPosition.CenterScreen);
                tbxChMajor.Text = string.Empty;
            }
        }

        #region デザイナー

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Disposes components only when it is non-null and disposing is true, then runs the base
        /// form's Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds three panels: channel control (mode radios, entry boxes, up/down and Send), the
        /// twelve preset buttons with the Preset editor button, and the Results grid with Name and
        /// Result columns. Every preset button shares the same MouseHover and MouseLeave handlers,
        /// and the entry boxes are limited to 5 and 4 characters. Analog and Air are checked before
        /// their handlers are attached, and Load is attached last.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            this.btnChannel1 = new Button();
            this.btnChannel2 = new Button();
            this.btnChannel3 = new Button();
            this.btnChannel6 = new Button();
            this.btnChannel5 = new Button();
            this.btnChannel4 = new Button();
            this.btnChannel12 = new Button();
            this.btnChannel11 = new Button();
            this.btnChannel10 = new Button();
            this.btnChannel9 = new Button();
            this.btnChannel8 = new Button();
            this.btnChannel7 = new Button();
            this.btnChannelUp = new Button();
            this.btnChannelDown = new Button();
            this.bynChannelSetting = new Button();
            this.coloredBorder_TVChannelResults = new ColoredBorderPanel();
            this.dataGridView_TVChannel = new DataGridView();
            this.Column_DeviceName = new DataGridViewTextBoxColumn();
            this.Column_Result = new DataGridViewTextBoxColumn();
            this.rbtnAnalog = new RadioButton();
            this.rbtnDigital = new RadioButton();
            this.rbtnAir = new RadioButton();
            this.rbtnCable = new RadioButton();
            this.coloredBorderPanel2 = new ColoredBorderPanel();
            this.lblHyphen = new Label();
            this.btnSendChannel = new Button();
            this.lblChannelInput = new Label();
            this.tbxChMinor = new TextBox();
            this.tbxChMajor = new TextBox();
            this.lblSeperator = new Label();
            this.groupBox2 = new GroupBox();
            this.groupBox1 = new GroupBox();
            this.coloredBorderPanel1 = new ColoredBorderPanel();
            this.coloredBorder_TVChannelResults.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_TVChannel)).BeginInit();
            this.coloredBorderPanel2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.coloredBorderPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnChannel1
            // 
            this.btnChannel1.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
            this.btnChannel1.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnChannel1.FlatStyle = FlatStyle.Popup;
            this.btnChannel1.ForeColor = Color.White;
            this.btnChannel1.Location = new Point(24, 68);
            this.btnChannel1.Name = "btnChannel1";
            this.btnChannel1.Size = new Size(120, 28);
            this.btnChannel1.TabIndex = 3;
            this.btnChannel1.Text = "Channel1";
            this.btnChannel1.UseVisualStyleBackColor = true;
            this.btnChannel1.Click += new EventHandler(this.btnChannel1_Click);
            this.btnChannel1.MouseLeave += new EventHandler(this.button_MouseLeave);
            this.btnChannel1.MouseHover += new EventHandler(this.button_MouseHover);
            // 
            // btnChannel2
            // 
            this.btnChannel2.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
            this.btnChannel2.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnChannel2.FlatStyle = FlatStyle.Popup;
            this.btnChannel2.ForeColor = Color.White;
            this.btnChannel2.Location = new Point(150, 68);
            this.btnChannel2.Name = "btnChannel2";
            this.btnChannel2.Size = new Size(120, 28);
            this.btnChannel2.TabIndex = 4;
            this.btnChannel2.Text = "Channel2";
            this.btnChannel2.UseVisualStyleBackColor = true;
            this.btnChannel2.Click += new EventHandler(this.btnChannel2_Click);
            this.btnChannel2.MouseLeave += new EventHandler(this.button_MouseLeave);
            this.btnChannel2.MouseHover += new EventHandler(this.button_MouseHover);
            // 
            // btnChannel3
            // 
            this.btnChannel3.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
            this.btnChannel3.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnChannel3.FlatStyle = FlatStyle.Popup;
            this.btnChannel3.ForeColor = Color.White;
            this.btnChannel3.Location = new Point(276, 68);
            this.btnChannel3.Name = "btnChannel3";
            this.btnChannel3.Size = new Size(120, 28);
            this.btnChannel3.TabIndex = 5;
            this.btnChannel3.Text = "Channel3";
            this.btnChannel3.UseVisualStyleBackColor = true;
            this.btnChannel3.Click += new EventHandler(this.btnChannel3_Click);
            this.btnChannel3.MouseLeave += new EventHandler(this.button_MouseLeave);
            this.btnChannel3.MouseHover += new EventHandler(this.button_MouseHover);
            // 
            // btnChannel6
            // 
            this.btnChannel6.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
            this.btnChannel6.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnChannel6.FlatStyle = FlatStyle.Popup;
            this.btnChannel6.ForeColor = Color.White;
            this.btnChannel6.Location = new Point(150, 108);
            this.btnChannel6.Name = "btnChannel6";
            this.btnChannel6.Size = new Size(120, 28);
            this.btnChannel6.TabIndex = 8;
            this.btnChannel6.Text = "Channel6";
            this.btnChannel6.UseVisualStyleBackColor = true;
            this.btnChannel6.Click += new EventHandler(this.btnChannel6_Click);
            this.btnChannel6.MouseLeave += new EventHandler(this.button_MouseLeave);
            this.btnChannel6.MouseHover += new EventHandler(this.button_MouseHover);
            // 
            // btnChannel5
            // 
            this.btnChannel5.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
            this.btnChannel5.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnChannel5.FlatStyle = FlatStyle.Popup;
            this.btnChannel5.ForeColor = Color.White;
            this.btnChannel5.Location = new Point(24, 108);
            this.btnChannel5.Name = "btnChannel5";
            this.btnChannel5.Size = new Size(120, 28);
            this.btnChannel5.TabIndex = 7;
            this.btnChannel5.Text = "Channel5";
            this.btnChannel5.UseVisualStyleBackColor = true;
            this.btnChannel5.Click += new EventHandler(this.btnChannel5_Click);
            this.btnChannel5.MouseLeave += new EventHandler(this.button_MouseLeave);
            this.btnChannel5.MouseHover += new EventHandler(this.button_MouseHover);
            // 
            // btnChannel4
            // 
            this.btnChannel4.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
            this.btnChannel4.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnChannel4.FlatStyle = FlatStyle.Popup;
            this.btnChannel4.ForeColor = Color.White;
            this.btnChannel4.Location = new Point(402, 68);
            this.btnChannel4.Name = "btnChannel4";
            this.btnChannel4.Size = new Size(120, 28);
            this.btnChannel4.TabIndex = 6;
            this.btnChannel4.Text = "Channel4";
            this.btnChannel4.UseVisualStyleBackColor = true;
            this.btnChannel4.Click += new EventHandler(this.btnChannel4_Click);
            this.btnChannel4.MouseLeave += new EventHandler(this.button_MouseLeave);
            this.btnChannel4.MouseHover += new EventHandler(this.button_MouseHover);
            // 
            // btnChannel12
            // 
            this.btnChannel12.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
            this.btnChannel12.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnChannel12.FlatStyle = FlatStyle.Popup;
            this.btnChannel12.ForeColor = Color.White;
            this.btnChannel12.Location = new Point(402, 148);
            this.btnChannel12.Name = "btnChannel12";
            this.btnChannel12.Size = new Size(120, 28);
            this.btnChannel12.TabIndex = 14;
            this.btnChannel12.Text = "Channel12";
            this.btnChannel12.UseVisualStyleBackColor = true;
            this.btnChannel12.Click += new EventHandler(this.btnChannel12_Click);
            this.btnChannel12.MouseLeave += new EventHandler(this.button_MouseLeave);
            this.btnChannel12.MouseHover += new EventHandler(this.button_MouseHover);
            // 
            // btnChannel11
            // 
            this.btnChannel11.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
            this.btnChannel11.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnChannel11.FlatStyle = FlatStyle.Popup;
            this.btnChannel11.ForeColor = Color.White;
            this.btnChannel11.Location = new Point(276, 148);
            this.btnChannel11.Name = "btnChannel11";
            this.btnChannel11.Size = new Size(120, 28);
            this.btnChannel11.TabIndex = 13;
            this.btnChannel11.Text = "Channel11";
            this.btnChannel11.UseVisualStyleBackColor = true;
            this.btnChannel11.Click += new EventHandler(this.btnChannel11_Click);
            this.btnChannel11.MouseLeave += new EventHandler(this.button_MouseLeave);
            this.btnChannel11.MouseHover += new EventHandler(this.button_MouseHover);
            // 
            // btnChannel10
            // 
            this.btnChannel10.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
            this.btnChannel10.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnChannel10.FlatStyle = FlatStyle.Popup;
            this.btnChannel10.ForeColor = Color.White;
            this.btnChannel10.Location = new Point(150, 148);
            this.btnChannel10.Name = "btnChannel10";
            this.btnChannel10.Size = new Size(120, 28);
            this.btnChannel10.TabIndex = 12;
            this.btnChannel10.Text = "Channel10";
            this.btnChannel10.UseVisualStyleBackColor = true;
            this.btnChannel10.Click += new EventHandler(this.btnChannel10_Click);
            this.btnChannel10.MouseLeave += new EventHandler(this.button_MouseLeave);
            this.btnChannel10.MouseHover += new EventHandler(this.button_MouseHover);
            // 
            // btnChannel9
            // 
            this.btnChannel9.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
            this.btnChannel9.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnChannel9.FlatStyle = FlatStyle.Popup;
            this.btnChannel9.ForeColor = Color.White;
            this.btnChannel9.Location = new Point(24, 148);
            this.btnChannel9.Name = "btnChannel9";
            this.btnChannel9.Size = new Size(120, 28);
            this.btnChannel9.TabIndex = 11;
            this.btnChannel9.Text = "Channel9";
            this.btnChannel9.UseVisualStyleBackColor = true;
            this.btnChannel9.Click += new EventHandler(this.btnChannel9_Click);
            this.btnChannel9.MouseLeave += new EventHandler(this.button_MouseLeave);
            this.btnChannel9.MouseHover += new EventHandler(this.button_MouseHover);
            // 
            // btnChannel8
            // 
            this.btnChannel8.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
            this.btnChannel8.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnChannel8.FlatStyle = FlatStyle.Popup;
            this.btnChannel8.ForeColor = Color.White;
            this.btnChannel8.Location = new Point(402, 108);
            this.btnChannel8.Name = "btnChannel8";
            this.btnChannel8.Size = new Size(120, 28);
            this.btnChannel8.TabIndex = 10;
            this.btnChannel8.Text = "Channel8";
            this.btnChannel8.UseVisualStyleBackColor = true;
            this.btnChannel8.Click += new EventHandler(this.btnChannel8_Click);
            this.btnChannel8.MouseLeave += new EventHandler(this.button_MouseLeave);
            this.btnChannel8.MouseHover += new EventHandler(this.button_MouseHover);
            // 
            // btnChannel7
            // 
            this.btnChannel7.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
            this.btnChannel7.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnChannel7.FlatStyle = FlatStyle.Popup;
            this.btnChannel7.ForeColor = Color.White;
            this.btnChannel7.Location = new Point(276, 108);
            this.btnChannel7.Name = "btnChannel7";
            this.btnChannel7.Size = new Size(120, 28);
            this.btnChannel7.TabIndex = 9;
            this.btnChannel7.Text = "Channel7";
            this.btnChannel7.UseVisualStyleBackColor = true;
            this.btnChannel7.Click += new EventHandler(this.btnChannel7_Click);
            this.btnChannel7.MouseLeave += new EventHandler(this.button_MouseLeave);
            this.btnChannel7.MouseHover += new EventHandler(this.button_MouseHover);
            // 
            // btnChannelUp
            // 
            this.btnChannelUp.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
            this.btnChannelUp.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnChannelUp.FlatStyle = FlatStyle.Popup;
            this.btnChannelUp.ForeColor = Color.White;
            this.btnChannelUp.Location = new Point(24, 30);
            this.btnChannelUp.Name = "btnChannelUp";
            this.btnChannelUp.Size = new Size(84, 28);
            this.btnChannelUp.TabIndex = 1;
            this.btnChannelUp.Text = "UP";
            this.btnChannelUp.UseVisualStyleBackColor = true;
            this.btnChannelUp.Click += new EventHandler(this.btnChannelUp_Click);
            // 
            // btnChannelDown
            // 
            this.btnChannelDown.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
            this.btnChannelDown.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnChannelDown.FlatStyle = FlatStyle.Popup;
            this.btnChannelDown.ForeColor = Color.White;
            this.btnChannelDown.Location = new Point(24, 62);
            this.btnChannelDown.Name = "btnChannelDown";
            this.btnChannelDown.Size = new Size(84, 28);
            this.btnChannelDown.TabIndex = 2;
            this.btnChannelDown.Text = "DOWN";
            this.btnChannelDown.UseVisualStyleBackColor = true;
            this.btnChannelDown.Click += new EventHandler(this.btnChannelDown_Click);
            // 
            // bynChannelSetting
            // 
            this.bynChannelSetting.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
            this.bynChannelSetting.BackgroundImageLayout = ImageLayout.Stretch;
            this.bynChannelSetting.FlatStyle = FlatStyle.Popup;
            this.bynChannelSetting.ForeColor = Color.White;
            this.bynChannelSetting.Location = new Point(438, 28);
            this.bynChannelSetting.Name = "bynChannelSetting";
            this.bynChannelSetting.Size = new Size(84, 28);
            this.bynChannelSetting.TabIndex = 15;
            this.bynChannelSetting.Text = "Preset";
            this.bynChannelSetting.UseVisualStyleBackColor = true;
            this.bynChannelSetting.Click += new EventHandler(this.bynChannelSetting_Click);
            // 
            // coloredBorder_TVChannelResults
            // 
            this.coloredBorder_TVChannelResults.BorderColor = Color.FromArgb(201, 174, 11);
            this.coloredBorder_TVChannelResults.BorderVisible = true;
            this.coloredBorder_TVChannelResults.Controls.Add(this.dataGridView_TVChannel);
            this.coloredBorder_TVChannelResults.Font = new Font("MS UI Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.coloredBorder_TVChannelResults.ForeColor = Color.White;
            this.coloredBorder_TVChannelResults.Location = new Point(13, 344);
            this.coloredBorder_TVChannelResults.Name = "coloredBorder_TVChannelResults";
            this.coloredBorder_TVChannelResults.Size = new Size(560, 90);
            this.coloredBorder_TVChannelResults.TabIndex = 17;
            this.coloredBorder_TVChannelResults.Text = "Results";
            // 
            // dataGridView_TVChannel
            // 
            this.dataGridView_TVChannel.AllowUserToAddRows = false;
            this.dataGridView_TVChannel.AllowUserToDeleteRows = false;
            this.dataGridView_TVChannel.AllowUserToResizeRows = false;
            this.dataGridView_TVChannel.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.dataGridView_TVChannel.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView_TVChannel.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridView_TVChannel.BackgroundColor = Color.FromArgb(26, 26, 26);
            this.dataGridView_TVChannel.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = Color.Black;
            dataGridViewCellStyle1.Font = new Font("MS UI Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = Color.White;
            dataGridViewCellStyle1.SelectionBackColor = Color.Black;
            dataGridViewCellStyle1.SelectionForeColor = Color.White;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dataGridView_TVChannel.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView_TVChannel.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_TVChannel.Columns.AddRange(new DataGridViewColumn[] {
            this.Column_DeviceName,
            this.Column_Result});
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.Black;
            dataGridViewCellStyle2.Font = new Font("MS UI Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle2.ForeColor = Color.White;
            dataGridViewCellStyle2.SelectionBackColor = Color.FromArgb(109, 103, 33);
            dataGridViewCellStyle2.SelectionForeColor = Color.FloralWhite;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.dataGridView_TVChannel.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView_TVChannel.EnableHeadersVisualStyles = false;
            this.dataGridView_TVChannel.Location = new Point(17, 18);
            this.dataGridView_TVChannel.MultiSelect = false;
            this.dataGridView_TVChannel.Name = "dataGridView_TVChannel";
            this.dataGridView_TVChannel.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = Color.Black;
            dataGridViewCellStyle3.Font = new Font("MS UI Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle3.ForeColor = Color.White;
            dataGridViewCellStyle3.SelectionBackColor = Color.FromArgb(109, 103, 33);
            dataGridViewCellStyle3.SelectionForeColor = Color.FloralWhite;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.dataGridView_TVChannel.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView_TVChannel.RowHeadersVisible = false;
            this.dataGridView_TVChannel.RowTemplate.Height = 21;
            this.dataGridView_TVChannel.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_TVChannel.Size = new Size(527, 60);
            this.dataGridView_TVChannel.StandardTab = true;
            this.dataGridView_TVChannel.TabIndex = 2;
            // 
            // Column_DeviceName
            // 
            this.Column_DeviceName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Column_DeviceName.FillWeight = 70F;
            this.Column_DeviceName.HeaderText = "Name";
            this.Column_DeviceName.Name = "Column_DeviceName";
            this.Column_DeviceName.ReadOnly = true;
            this.Column_DeviceName.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // Column_Result
            // 
            this.Column_Result.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Column_Result.HeaderText = "Result";
            this.Column_Result.Name = "Column_Result";
            this.Column_Result.ReadOnly = true;
            this.Column_Result.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // rbtnAnalog
            // 
            this.rbtnAnalog.AutoSize = true;
            this.rbtnAnalog.Checked = true;
            this.rbtnAnalog.ForeColor = Color.White;
            this.rbtnAnalog.Location = new Point(12, 19);
            this.rbtnAnalog.Name = "rbtnAnalog";
            this.rbtnAnalog.Size = new Size(62, 17);
            this.rbtnAnalog.TabIndex = 19;
            this.rbtnAnalog.TabStop = true;
            this.rbtnAnalog.Text = "Analog";
            this.rbtnAnalog.UseVisualStyleBackColor = true;
            this.rbtnAnalog.CheckedChanged += new EventHandler(this.rbtnAnalog_CheckedChanged);
            // 
            // rbtnDigital
            // 
            this.rbtnDigital.AutoSize = true;
            this.rbtnDigital.ForeColor = Color.White;
            this.rbtnDigital.Location = new Point(80, 17);
            this.rbtnDigital.Name = "rbtnDigital";
            this.rbtnDigital.Size = new Size(59, 17);
            this.rbtnDigital.TabIndex = 20;
            this.rbtnDigital.Text = "Digital";
            this.rbtnDigital.UseVisualStyleBackColor = true;
            this.rbtnDigital.CheckedChanged += new EventHandler(this.rbtnDigital_CheckedChanged);
            // 
            // rbtnAir
            // 
            this.rbtnAir.AutoSize = true;
            this.rbtnAir.Checked = true;
            this.rbtnAir.ForeColor = Color.White;
            this.rbtnAir.Location = new Point(12, 19);
            this.rbtnAir.Name = "rbtnAir";
            this.rbtnAir.Size = new Size(41, 17);
            this.rbtnAir.TabIndex = 21;
            this.rbtnAir.TabStop = true;
            this.rbtnAir.Text = "Air";
            this.rbtnAir.UseVisualStyleBackColor = true;
            this.rbtnAir.CheckedChanged += new EventHandler(this.rbtnAir_CheckedChanged);
            // 
            // rbtnCable
            // 
            this.rbtnCable.AutoSize = true;
            this.rbtnCable.ForeColor = Color.White;
            this.rbtnCable.Location = new Point(80, 19);
            this.rbtnCable.Name = "rbtnCable";
            this.rbtnCable.Size = new Size(56, 17);
            this.rbtnCable.TabIndex = 22;
            this.rbtnCable.Text = "Cable";
            this.rbtnCable.UseVisualStyleBackColor = true;
            this.rbtnCable.CheckedChanged += new EventHandler(this.rbtnCable_CheckedChanged);
            // 
            // coloredBorderPanel2
            // 
            this.coloredBorderPanel2.BorderColor = Color.FromArgb(201, 174, 11);
            this.coloredBorderPanel2.BorderVisible = true;
            this.coloredBorderPanel2.Controls.Add(this.lblHyphen);
            this.coloredBorderPanel2.Controls.Add(this.btnSendChannel);
            this.coloredBorderPanel2.Controls.Add(this.lblChannelInput);
            this.coloredBorderPanel2.Controls.Add(this.tbxChMinor);
            this.coloredBorderPanel2.Controls.Add(this.tbxChMajor);
            this.coloredBorderPanel2.Controls.Add(this.lblSeperator);
            this.coloredBorderPanel2.Controls.Add(this.btnChannelDown);
            this.coloredBorderPanel2.Controls.Add(this.groupBox2);
            this.coloredBorderPanel2.Controls.Add(this.btnChannelUp);
            this.coloredBorderPanel2.Controls.Add(this.groupBox1);
            this.coloredBorderPanel2.Font = new Font("MS UI Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.coloredBorderPanel2.ForeColor = Color.White;
            this.coloredBorderPanel2.Location = new Point(12, 12);
            this.coloredBorderPanel2.Name = "coloredBorderPanel2";
            this.coloredBorderPanel2.Size = new Size(560, 120);
            this.coloredBorderPanel2.TabIndex = 24;
            this.coloredBorderPanel2.Text = "Channel Control";
            // 
            // lblHyphen
            // 
            this.lblHyphen.AutoSize = true;
            this.lblHyphen.Location = new Point(392, 58);
            this.lblHyphen.Name = "lblHyphen";
            this.lblHyphen.Size = new Size(14, 13);
            this.lblHyphen.TabIndex = 30;
            this.lblHyphen.Text = "-";
            // 
            // btnSendChannel
            // 
            this.btnSendChannel.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
            this.btnSendChannel.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnSendChannel.FlatStyle = FlatStyle.Popup;
            this.btnSendChannel.Location = new Point(438, 86);
            this.btnSendChannel.Name = "btnSendChannel";
            this.btnSendChannel.Size = new Size(84, 28);
            this.btnSendChannel.TabIndex = 29;
            this.btnSendChannel.Text = "Send";
            this.btnSendChannel.UseVisualStyleBackColor = true;
            this.btnSendChannel.Click += new EventHandler(this.btnSendChannel_Click);
            // 
            // lblChannelInput
            // 
            this.lblChannelInput.AutoSize = true;
            this.lblChannelInput.Location = new Point(309, 34);
            this.lblChannelInput.Name = "lblChannelInput";
            this.lblChannelInput.Size = new Size(181, 13);
            this.lblChannelInput.TabIndex = 28;
            this.lblChannelInput.Text = "Input channel ( Major - Minor )";
            // 
            // tbxChMinor
            // 
            this.tbxChMinor.BorderStyle = BorderStyle.FixedSingle;
            this.tbxChMinor.ImeMode = ImeMode.Disable;
            this.tbxChMinor.Location = new Point(408, 56);
            this.tbxChMinor.MaxLength = 4;
            this.tbxChMinor.Name = "tbxChMinor";
            this.tbxChMinor.Size = new Size(75, 20);
            this.tbxChMinor.TabIndex = 27;
            this.tbxChMinor.TextChanged += new EventHandler(this.tbxChMinor_TextChanged);
            this.tbxChMinor.KeyPress += new KeyPressEventHandler(this.tbxChMinor_KeyPress);
            // 
            // tbxChMajor
            // 
            this.tbxChMajor.BorderStyle = BorderStyle.FixedSingle;
            this.tbxChMajor.ImeMode = ImeMode.Disable;
            this.tbxChMajor.Location = new Point(312, 56);
            this.tbxChMajor.MaxLength = 5;
            this.tbxChMajor.Name = "tbxChMajor";
            this.tbxChMajor.Size = new Size(75, 20);
            this.tbxChMajor.TabIndex = 26;
            this.tbxChMajor.TextChanged += new EventHandler(this.tbxChMajor_TextChanged);
            this.tbxChMajor.KeyPress += new KeyPressEventHandler(this.tbxChMajor_KeyPress);
            this.tbxChMajor.Leave += new EventHandler(this.tbxChMajor_Leave);
            // 
            // lblSeperator
            // 
            this.lblSeperator.BorderStyle = BorderStyle.FixedSingle;
            this.lblSeperator.Location = new Point(120, 12);
            this.lblSeperator.Name = "lblSeperator";
            this.lblSeperator.Size = new Size(1, 100);
            this.lblSeperator.TabIndex = 25;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rbtnAnalog);
            this.groupBox2.Controls.Add(this.rbtnDigital);
            this.groupBox2.ForeColor = Color.White;
            this.groupBox2.Location = new Point(135, 17);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(150, 40);
            this.groupBox2.TabIndex = 24;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Select Analog/Digital";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbtnAir);
            this.groupBox1.Controls.Add(this.rbtnCable);
            this.groupBox1.ForeColor = Color.White;
            this.groupBox1.Location = new Point(135, 60);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(150, 40);
            this.groupBox1.TabIndex = 23;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = " Select Air/Cable";
            // 
            // coloredBorderPanel1
            // 
            this.coloredBorderPanel1.BorderColor = Color.FromArgb(201, 174, 11);
            this.coloredBorderPanel1.BorderVisible = true;
            this.coloredBorderPanel1.Controls.Add(this.bynChannelSetting);
            this.coloredBorderPanel1.Controls.Add(this.btnChannel3);
            this.coloredBorderPanel1.Controls.Add(this.btnChannel12);
            this.coloredBorderPanel1.Controls.Add(this.btnChannel1);
            this.coloredBorderPanel1.Controls.Add(this.btnChannel11);
            this.coloredBorderPanel1.Controls.Add(this.btnChannel2);
            this.coloredBorderPanel1.Controls.Add(this.btnChannel10);
            this.coloredBorderPanel1.Controls.Add(this.btnChannel4);
            this.coloredBorderPanel1.Controls.Add(this.btnChannel9);
            this.coloredBorderPanel1.Controls.Add(this.btnChannel5);
            this.coloredBorderPanel1.Controls.Add(this.btnChannel8);
            this.coloredBorderPanel1.Controls.Add(this.btnChannel6);
            this.coloredBorderPanel1.Controls.Add(this.btnChannel7);
            this.coloredBorderPanel1.Font = new Font("MS UI Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.coloredBorderPanel1.ForeColor = Color.White;
            this.coloredBorderPanel1.Location = new Point(12, 138);
            this.coloredBorderPanel1.Name = "coloredBorderPanel1";
            this.coloredBorderPanel1.Size = new Size(560, 200);
            this.coloredBorderPanel1.TabIndex = 25;
            this.coloredBorderPanel1.Text = "Channel Preset";
            // 
            // TVTunerInputWnd
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(38, 38, 38);
            this.ClientSize = new Size(584, 452);
            this.Controls.Add(this.coloredBorderPanel1);
            this.Controls.Add(this.coloredBorderPanel2);
            this.Controls.Add(this.coloredBorder_TVChannelResults);
            this.Font = new Font("MS UI Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TVTunerInputWnd";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "TV Channel";
            this.Load += new EventHandler(this.TVTunerInputWnd_Load);
            this.coloredBorder_TVChannelResults.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_TVChannel)).EndInit();
            this.coloredBorderPanel2.ResumeLayout(false);
            this.coloredBorderPanel2.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.coloredBorderPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Preset buttons. The click handlers bind button N to slot N-1 of TVChannelListInfo,
        /// whatever the caption says.
        /// </summary>
        private Button btnChannel1;
        private Button btnChannel2;
        private Button btnChannel3;
        private Button btnChannel6;
        private Button btnChannel5;
        private Button btnChannel4;
        private Button btnChannel12;
        private Button btnChannel11;
        private Button btnChannel10;
        private Button btnChannel9;
        private Button btnChannel8;
        private Button btnChannel7;
        private Button btnChannelUp;
        private Button btnChannelDown;
        private Button bynChannelSetting;
        private ColoredBorderPanel coloredBorder_TVChannelResults;
        /// <summary>
        /// Column 0 holds the projector name and column 1 the result text, and each row's Tag holds
        /// the projector Index.
        /// </summary>
        private DataGridView dataGridView_TVChannel;
        private DataGridViewTextBoxColumn Column_DeviceName;
        private DataGridViewTextBoxColumn Column_Result;
        private RadioButton rbtnAnalog;
        private RadioButton rbtnDigital;
        private RadioButton rbtnAir;
        private RadioButton rbtnCable;
        private ColoredBorderPanel coloredBorderPanel2;
        private Label lblSeperator;
        private GroupBox groupBox2;
        private GroupBox groupBox1;
        private ColoredBorderPanel coloredBorderPanel1;
        private Label lblHyphen;
        private Button btnSendChannel;
        private Label lblChannelInput;
        /// <summary>
        /// Hidden in Analog mode and read only when building Digital commands.
        /// </summary>
        private TextBox tbxChMinor;
        private TextBox tbxChMajor;

        #endregion
    }
}
