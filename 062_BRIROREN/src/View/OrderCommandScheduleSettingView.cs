/*
 * A settings panel for three order commands, each with a check box and a text box, plus one shared
 * send interval chosen from a drop-down. The constructor builds the controls, sets their texts,
 * fills the interval list and applies defaults. GetOrderCommandSetting turns the controls into
 * three OneOrderCommandSetting entries, and SetOrderCommandSetting loads them back. One
 * CheckedChanged handler keeps at least one command checked and enables or greys out each row. The
 * TextChanged handlers switch the IME on only for text starting with "@".
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using BRIROREN.Resource;
using BRIROREN.Data;

namespace BRIROREN.View
{
    /// <summary>
    /// オーダーコマンド　スケジュール設定ビュー
    /// </summary>
    public class OrderCommandScheduleSettingView : UserControl
    {
        #region 内包クラス ＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝

        /// <summary>
        /// コマンド送信間隔⇒時間の値を保持するクラス
        /// </summary>
        public class CommandIntervalTimeComboBoxItem
        {
            /// <summary>
            /// 送信待ち時間を保持するフィールド
            /// </summary>
            private TimeSpan _waitTime;
            /// <summary>
            /// 送信待ち時間（プロパティ）
            /// </summary>
            public TimeSpan WaitTime
            {
                get
                {
                    return _waitTime;
                }
            }

            /// <summary>
            /// インスタンスを初期化します
            /// </summary>
            /// <param name="time">送信待ち時間</param>
            public CommandIntervalTimeComboBoxItem(TimeSpan time)
            {
                _waitTime = time;
            }

            /// <summary>
            /// この CommandIntervalTimeComboBoxItem オブジェクトを表す文字列を返す。
            /// </summary>
            /// <returns>オブジェクトを表す文字列</returns>
            public override string ToString()
            {
                // The combo box shows each item through ToString, so a 5 second item appears as
                // "5". The unit comes from the separate _lblTimeUnit label.
                return string.Format("{0}", _waitTime.TotalSeconds);
            }

            /// <summary>
            /// ５秒
            /// </summary>
            public static TimeSpan TIME_5_SECOND = new TimeSpan(0, 0, 5);
            /// <summary>
            /// １０秒
            /// </summary>
            public static TimeSpan TIME_10_SECOND = new TimeSpan(0, 0, 10);
            /// <summary>
            /// １５秒
            /// </summary>
            public static TimeSpan TIME_15_SECOND = new TimeSpan(0, 0, 15);
            /// <summary>
            /// ３０秒
            /// </summary>
            public static TimeSpan TIME_30_SECOND = new TimeSpan(0, 0, 30);

        }

        #endregion

        #region フォーム部品 ＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝

        private Controls.ColoredBorderPanel _pnlBorder;
        private CheckBox _chkOrderCommand1;
        private CheckBox _chkOrderCommand2;
        private CheckBox _chkOrderCommand3;
        private ComboBox _cmbCommandIntervalTime;
        private Label _lblCommandIntervalTime;
        private Label _lblTimeUnit;
        private Label _lblSeparator1;
        private Label _lblSeparator2;
        private Label _lblSeparator3;
        private Controls.OrderCommandTextBox _txtOrderCommand3;
        private Controls.OrderCommandTextBox _txtOrderCommand2;
        private Controls.OrderCommandTextBox _txtOrderCommand1;
        /// <summary>
        /// デザイナの必須変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region constructor ＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝

        /// <summary>
        /// インスタンスを初期化します
        /// </summary>
        public OrderCommandScheduleSettingView()
        {
            // This must come first, since every later step reads or writes controls that only
            // exist after it runs.
            InitializeComponent();

            setLocalizeString();
            setComboBox();
            setDefault();
        }

        #endregion

        #region フォームイベント制御処理 ＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝

        /// <summary>
        /// ローカライド化した文言を各コントロールにセットします
        /// </summary>
        private void setLocalizeString()
        {
            _chkOrderCommand1.Text = ClsZendaRa.GetString("OrderCommandScheduleSettingView.OrderCommand1");
            _chkOrderCommand2.Text = ClsZendaRa.GetString("OrderCommandScheduleSettingView.OrderCommand2");
            _chkOrderCommand3.Text = ClsZendaRa.GetString("OrderCommandScheduleSettingView.OrderCommand3");
            _lblCommandIntervalTime.Text = ClsZendaRa.GetString("OrderCommandScheduleSettingView.CommandIntervalTime");
            _lblTimeUnit.Text = ClsZendaRa.GetString("OrderCommandScheduleSettingView.TimeUnit");
        }

        /// <summary>
        /// コンボボックスの内容を設定します
        /// </summary>
        private void setComboBox()
        {
            //表示位置０には、５秒を指定しておく
            _cmbCommandIntervalTime.Items.Add(new CommandIntervalTimeComboBoxItem(CommandIntervalTimeComboBoxItem.TIME_5_SECOND));
            // Item order sets the indices 0 to 3 (5, 10, 15, 30 s). SetOrderCommandSetting depends
            // on this order when it maps a wait time back to SelectedIndex.
            _cmbCommandIntervalTime.Items.Add(new CommandIntervalTimeComboBoxItem(CommandIntervalTimeComboBoxItem.TIME_10_SECOND));
            _cmbCommandIntervalTime.Items.Add(new CommandIntervalTimeComboBoxItem(CommandIntervalTimeComboBoxItem.TIME_15_SECOND));
            _cmbCommandIntervalTime.Items.Add(new CommandIntervalTimeComboBoxItem(CommandIntervalTimeComboBoxItem.TIME_30_SECOND));

            // Selects the 5 second item so that GetOrderCommandSetting never sees an empty
            // selection after construction.
            _cmbCommandIntervalTime.SelectedIndex = 0;
        }

        /// <summary>
        /// 各コントロールにデフォルト値をセットする
        /// </summary>
        private void setDefault()
        {
            // The check boxes are wired to _chkOrderCommand_CheckedChanged, so any change here
            // runs that handler at once.
            _chkOrderCommand1.Checked = true;
            _txtOrderCommand1.Text = string.Empty;
            _chkOrderCommand2.Checked = true;
            _txtOrderCommand2.Text = string.Empty;
            _chkOrderCommand3.Checked = true;
            _txtOrderCommand3.Text = string.Empty;

            _cmbCommandIntervalTime.SelectedIndex = 0;

            // Setting Checked to a value it already has raises no CheckedChanged. The direct call
            // refreshes the enabled state and colours anyway. The sender matters only when all
            // three boxes are unchecked, which cannot happen here.
            _chkOrderCommand_CheckedChanged(_chkOrderCommand1, EventArgs.Empty);
        }

        #endregion

        #region パブリック関数 ＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝

        /// <summary>
        /// このコントロールの内容から、 OrderCommandSetting オブジェクトを作成して返す
        /// </summary>
        /// <returns>内容から作成されたｵｰﾀﾞｰｺﾏﾝﾄﾞｾｯﾃｨﾝｸﾞのｵﾌﾞｼﾞｪｸﾄ</returns>
        public OrderCommandSetting GetOrderCommandSetting()
        {
            List<OneOrderCommandSetting> list = new List<OneOrderCommandSetting>();

            CommandIntervalTimeComboBoxItem item = _cmbCommandIntervalTime.SelectedItem as CommandIntervalTimeComboBoxItem;
            // If nothing is selected, the wait time falls back to zero instead of throwing.
            TimeSpan time = item == null ? TimeSpan.Zero : item.WaitTime;

            // A command waits only if a later command is enabled. For example, with boxes 1 and 3
            // checked at 10 s, entry 1 gets 10 s (box 3 is checked), entry 2 also gets 10 s (box 3
            // is checked), and entry 3 is built without a wait argument.
            TimeSpan span = _chkOrderCommand2.Checked || _chkOrderCommand3.Checked ? time : TimeSpan.Zero;
            list.Add(new OneOrderCommandSetting(_txtOrderCommand1.Text, _chkOrderCommand1.Checked, span));

            span = _chkOrderCommand3.Checked ? time : TimeSpan.Zero;
            list.Add(new OneOrderCommandSetting(_txtOrderCommand2.Text, _chkOrderCommand2.Checked, span));

            // The last command has nothing after it, so the constructor without a wait time is
            // used.
            list.Add(new OneOrderCommandSetting(_txtOrderCommand3.Text, _chkOrderCommand3.Checked));

            OrderCommandSetting command = new OrderCommandSetting(list.ToArray());

            return command;
        }

        /// <summary>
        /// 指定の OrderCommandSetting オブジェクトの内容をこのコントロールへ設定する
        /// </summary>
        /// <param name="setting">ｵｰﾀﾞｰｺﾏﾝﾄﾞｾｯﾃｨﾝｸﾞのｵﾌﾞｼﾞｪｸﾄ</param>
        public void SetOrderCommandSetting(OrderCommandSetting setting)
        {
            // Null settings or fewer than three entries reset the panel to defaults. Entries after
            // the third are ignored.
            if (setting == null || setting.SettingList == null || setting.SettingList.Count < 3)
            {
                setDefault();
                return;
            }

            // Starting with all boxes checked makes each single assignment below keep at least one
            // box checked until the last one. If all three settings are false, boxes 1 and 2 turn
            // off normally. Unchecking box 3 then leaves none checked, so the handler checks box 3
            // again.
            _chkOrderCommand1.Checked = true;
            _chkOrderCommand2.Checked = true;
            _chkOrderCommand3.Checked = true;

            _chkOrderCommand1.Checked = setting.SettingList[0].IsValid;
            _txtOrderCommand1.Text = setting.SettingList[0].InputCommand;

            _chkOrderCommand2.Checked = setting.SettingList[1].IsValid;
            _txtOrderCommand2.Text = setting.SettingList[1].InputCommand;

            _chkOrderCommand3.Checked = setting.SettingList[2].IsValid;
            _txtOrderCommand3.Text = setting.SettingList[2].InputCommand;

            // Only the first entry's wait time picks the interval. A value other than 5, 10, 15 or
            // 30 s matches no branch, and the combo box keeps its current selection.
            TimeSpan interval = setting.SettingList[0].WaitTime;
            if (CommandIntervalTimeComboBoxItem.TIME_5_SECOND == interval)
            {
                _cmbCommandIntervalTime.SelectedIndex = 0;
            }
            else if (CommandIntervalTimeComboBoxItem.TIME_10_SECOND == interval)
            {
                _cmbCommandIntervalTime.SelectedIndex = 1;
            }
            else if (CommandIntervalTimeComboBoxItem.TIME_15_SECOND == interval)
            {
                _cmbCommandIntervalTime.SelectedIndex = 2;
            }
            else if (CommandIntervalTimeComboBoxItem.TIME_30_SECOND == interval)
            {
                _cmbCommandIntervalTime.SelectedIndex = 3;
            }

            // Refreshes enabled state and colours even when the assignments above changed no
            // Checked value and so raised no event.
            _chkOrderCommand_CheckedChanged(_chkOrderCommand1, EventArgs.Empty);
        }

        #endregion

        #region イベント制御処理 ＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝

        /// <summary>
        /// Shared by all three check boxes, and also called directly with _chkOrderCommand1 as the
        /// sender. A sender that is not a CheckBox does nothing.
        /// </summary>
        private void _chkOrderCommand_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chk = sender as CheckBox;
            if (chk == null)
            {
                return;
            }

            // Rule: at least one command stays checked. If the user unchecks the last one, that
            // same box is checked again. That raises this handler once more, and that second run
            // finds a checked box and falls through.
            if (!_chkOrderCommand1.Checked && !_chkOrderCommand2.Checked && !_chkOrderCommand3.Checked)
            {
                chk.Checked = true;
            }

            // An unchecked row gets a disabled text box and a grey label. A checked row is
            // editable and white.
            _txtOrderCommand1.Enabled = _chkOrderCommand1.Checked;
            _chkOrderCommand1.ForeColor = _chkOrderCommand1.Checked ? Color.White : Color.Gray;
            _txtOrderCommand2.Enabled = _chkOrderCommand2.Checked;
            _chkOrderCommand2.ForeColor = _chkOrderCommand2.Checked ? Color.White : Color.Gray;
            _txtOrderCommand3.Enabled = _chkOrderCommand3.Checked;
            _chkOrderCommand3.ForeColor = _chkOrderCommand3.Checked ? Color.White : Color.Gray;
        }

        private void _txtOrderCommand1_TextChanged(object sender, EventArgs e)
        {
            // Empty text turns the IME off again. The length check also guarantees that the
            // Substring below has at least one character.
            if (_txtOrderCommand1.Text.Length == 0)
            {
                _txtOrderCommand1.ImeMode = ImeMode.Disable;
                return;
            }

            // Text starting with "@" leaves the IME to the user (NoControl). Any other first
            // character disables it, so input is limited to direct entry.
            if (_txtOrderCommand1.Text.Substring(0, 1) == "@")
            {
                _txtOrderCommand1.ImeMode = ImeMode.NoControl;
            }
            else
            {
                _txtOrderCommand1.ImeMode = ImeMode.Disable;
            }
        }

        /// <summary>
        /// Same IME rule as command 1, applied to the second text box.
        /// </summary>
        private void _txtOrderCommand2_TextChanged(object sender, EventArgs e)
        {
            if (_txtOrderCommand2.Text.Length == 0)
            {
                _txtOrderCommand2.ImeMode = ImeMode.Disable;
                return;
            }

            if (_txtOrderCommand2.Text.Substring(0, 1) == "@")
            {
                _txtOrderCommand2.ImeMode = ImeMode.NoControl;
            }
            else
            {
                _txtOrderCommand2.ImeMode = ImeMode.Disable;
            }
        }

        /// <summary>
        /// Same IME rule as command 1, applied to the third text box.
        /// </summary>
        private void _txtOrderCommand3_TextChanged(object sender, EventArgs e)
        {
            if (_txtOrderCommand3.Text.Length == 0)
            {
                _txtOrderCommand3.ImeMode = ImeMode.Disable;
                return;
            }

            if (_txtOrderCommand3.Text.Substring(0, 1) == "@")
            {
                _txtOrderCommand3.ImeMode = ImeMode.NoControl;
            }
            else
            {
                _txtOrderCommand3.ImeMode = ImeMode.Disable;
            }
        }

        #endregion

        #region dispose関連

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが dispose される場合 true、dispose されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose, not from a
            // finalizer. The base class then disposes the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region コンポーネント デザイナで生成されたコード ＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this._pnlBorder = new BRIROREN.Controls.ColoredBorderPanel();
            this._txtOrderCommand3 = new BRIROREN.Controls.OrderCommandTextBox();
            this._txtOrderCommand2 = new BRIROREN.Controls.OrderCommandTextBox();
            this._txtOrderCommand1 = new BRIROREN.Controls.OrderCommandTextBox();
            this._lblSeparator3 = new System.Windows.Forms.Label();
            this._lblSeparator2 = new System.Windows.Forms.Label();
            this._lblSeparator1 = new System.Windows.Forms.Label();
            this._lblTimeUnit = new System.Windows.Forms.Label();
            this._lblCommandIntervalTime = new System.Windows.Forms.Label();
            this._cmbCommandIntervalTime = new System.Windows.Forms.ComboBox();
            this._chkOrderCommand3 = new System.Windows.Forms.CheckBox();
            this._chkOrderCommand2 = new System.Windows.Forms.CheckBox();
            this._chkOrderCommand1 = new System.Windows.Forms.CheckBox();
            this._pnlBorder.SuspendLayout();
            this.SuspendLayout();
            // 
            // _pnlBorder
            // 
            this._pnlBorder.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._pnlBorder.BorderColor = System.Drawing.Color.White;
            this._pnlBorder.BorderVisible = true;
            this._pnlBorder.Controls.Add(this._txtOrderCommand3);
            this._pnlBorder.Controls.Add(this._txtOrderCommand2);
            this._pnlBorder.Controls.Add(this._txtOrderCommand1);
            this._pnlBorder.Controls.Add(this._lblSeparator3);
            this._pnlBorder.Controls.Add(this._lblSeparator2);
            this._pnlBorder.Controls.Add(this._lblSeparator1);
            this._pnlBorder.Controls.Add(this._lblTimeUnit);
            this._pnlBorder.Controls.Add(this._lblCommandIntervalTime);
            this._pnlBorder.Controls.Add(this._cmbCommandIntervalTime);
            this._pnlBorder.Controls.Add(this._chkOrderCommand3);
            this._pnlBorder.Controls.Add(this._chkOrderCommand2);
            this._pnlBorder.Controls.Add(this._chkOrderCommand1);
            this._pnlBorder.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this._pnlBorder.Location = new System.Drawing.Point(3, 3);
            this._pnlBorder.Name = "_pnlBorder";
            this._pnlBorder.Size = new System.Drawing.Size(1044, 292);
            this._pnlBorder.TabIndex = 0;
            // 
            // _txtOrderCommand3
            // 
            this._txtOrderCommand3.AllowDrop = true;
            this._txtOrderCommand3.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this._txtOrderCommand3.Location = new System.Drawing.Point(187, 118);
            this._txtOrderCommand3.MaxLength = 256;
            this._txtOrderCommand3.Name = "_txtOrderCommand3";
            this._txtOrderCommand3.Size = new System.Drawing.Size(614, 20);
            this._txtOrderCommand3.TabIndex = 63;
            this._txtOrderCommand3.TextChanged += new System.EventHandler(this._txtOrderCommand3_TextChanged);
            // 
            // _txtOrderCommand2
            // 
            this._txtOrderCommand2.AllowDrop = true;
            this._txtOrderCommand2.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this._txtOrderCommand2.Location = new System.Drawing.Point(187, 70);
            this._txtOrderCommand2.MaxLength = 256;
            this._txtOrderCommand2.Name = "_txtOrderCommand2";
            this._txtOrderCommand2.Size = new System.Drawing.Size(614, 20);
            this._txtOrderCommand2.TabIndex = 62;
            this._txtOrderCommand2.TextChanged += new System.EventHandler(this._txtOrderCommand2_TextChanged);
            // 
            // _txtOrderCommand1
            // 
            this._txtOrderCommand1.AllowDrop = true;
            this._txtOrderCommand1.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this._txtOrderCommand1.Location = new System.Drawing.Point(187, 23);
            this._txtOrderCommand1.MaxLength = 256;
            this._txtOrderCommand1.Name = "_txtOrderCommand1";
            this._txtOrderCommand1.Size = new System.Drawing.Size(614, 20);
            this._txtOrderCommand1.TabIndex = 61;
            this._txtOrderCommand1.TextChanged += new System.EventHandler(this._txtOrderCommand1_TextChanged);
            // 
            // _lblSeparator3
            // 
            this._lblSeparator3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lblSeparator3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._lblSeparator3.ForeColor = System.Drawing.Color.White;
            this._lblSeparator3.Location = new System.Drawing.Point(10, 152);
            this._lblSeparator3.Name = "_lblSeparator3";
            this._lblSeparator3.Size = new System.Drawing.Size(1025, 1);
            this._lblSeparator3.TabIndex = 57;
            // 
            // _lblSeparator2
            // 
            this._lblSeparator2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lblSeparator2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._lblSeparator2.ForeColor = System.Drawing.Color.White;
            this._lblSeparator2.Location = new System.Drawing.Point(10, 104);
            this._lblSeparator2.Name = "_lblSeparator2";
            this._lblSeparator2.Size = new System.Drawing.Size(1025, 1);
            this._lblSeparator2.TabIndex = 56;
            // 
            // _lblSeparator1
            // 
            this._lblSeparator1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lblSeparator1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._lblSeparator1.ForeColor = System.Drawing.Color.White;
            this._lblSeparator1.Location = new System.Drawing.Point(10, 56);
            this._lblSeparator1.Name = "_lblSeparator1";
            this._lblSeparator1.Size = new System.Drawing.Size(1025, 1);
            this._lblSeparator1.TabIndex = 55;
            // 
            // _lblTimeUnit
            // 
            this._lblTimeUnit.AutoSize = true;
            this._lblTimeUnit.Location = new System.Drawing.Point(265, 168);
            this._lblTimeUnit.Name = "_lblTimeUnit";
            this._lblTimeUnit.Size = new System.Drawing.Size(34, 13);
            this._lblTimeUnit.TabIndex = 0;
            this._lblTimeUnit.Text = "びょう";
            // 
            // _lblCommandIntervalTime
            // 
            this._lblCommandIntervalTime.AutoSize = true;
            this._lblCommandIntervalTime.Location = new System.Drawing.Point(22, 167);
            this._lblCommandIntervalTime.Name = "_lblCommandIntervalTime";
            this._lblCommandIntervalTime.Size = new System.Drawing.Size(125, 13);
            this._lblCommandIntervalTime.TabIndex = 0;
            this._lblCommandIntervalTime.Text = "こまんどそうしんかんかく";
            // 
            // _cmbCommandIntervalTime
            // 
            this._cmbCommandIntervalTime.BackColor = System.Drawing.Color.Black;
            this._cmbCommandIntervalTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbCommandIntervalTime.ForeColor = System.Drawing.Color.White;
            this._cmbCommandIntervalTime.FormattingEnabled = true;
            this._cmbCommandIntervalTime.Location = new System.Drawing.Point(187, 164);
            this._cmbCommandIntervalTime.Name = "_cmbCommandIntervalTime";
            this._cmbCommandIntervalTime.Size = new System.Drawing.Size(72, 21);
            this._cmbCommandIntervalTime.TabIndex = 6;
            // 
            // _chkOrderCommand3
            // 
            this._chkOrderCommand3.AutoSize = true;
            this._chkOrderCommand3.Checked = true;
            this._chkOrderCommand3.CheckState = System.Windows.Forms.CheckState.Checked;
            this._chkOrderCommand3.Location = new System.Drawing.Point(22, 121);
            this._chkOrderCommand3.Name = "_chkOrderCommand3";
            this._chkOrderCommand3.Size = new System.Drawing.Size(75, 17);
            this._chkOrderCommand3.TabIndex = 4;
            this._chkOrderCommand3.Text = "こまんど３";
            this._chkOrderCommand3.UseVisualStyleBackColor = true;
            this._chkOrderCommand3.CheckedChanged += new System.EventHandler(this._chkOrderCommand_CheckedChanged);
            // 
            // _chkOrderCommand2
            // 
            this._chkOrderCommand2.AutoSize = true;
            this._chkOrderCommand2.Checked = true;
            this._chkOrderCommand2.CheckState = System.Windows.Forms.CheckState.Checked;
            this._chkOrderCommand2.Location = new System.Drawing.Point(22, 73);
            this._chkOrderCommand2.Name = "_chkOrderCommand2";
            this._chkOrderCommand2.Size = new System.Drawing.Size(75, 17);
            this._chkOrderCommand2.TabIndex = 2;
            this._chkOrderCommand2.Text = "こまんど２";
            this._chkOrderCommand2.UseVisualStyleBackColor = true;
            this._chkOrderCommand2.CheckedChanged += new System.EventHandler(this._chkOrderCommand_CheckedChanged);
            // 
            // _chkOrderCommand1
            // 
            this._chkOrderCommand1.AutoSize = true;
            this._chkOrderCommand1.Checked = true;
            this._chkOrderCommand1.CheckState = System.Windows.Forms.CheckState.Checked;
            this._chkOrderCommand1.Location = new System.Drawing.Point(22, 26);
            this._chkOrderCommand1.Name = "_chkOrderCommand1";
            this._chkOrderCommand1.Size = new System.Drawing.Size(75, 17);
            this._chkOrderCommand1.TabIndex = 0;
            this._chkOrderCommand1.Text = "こまんど１";
            this._chkOrderCommand1.UseVisualStyleBackColor = true;
            this._chkOrderCommand1.CheckedChanged += new System.EventHandler(this._chkOrderCommand_CheckedChanged);
            // 
            // OrderCommandScheduleSettingView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.Controls.Add(this._pnlBorder);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "OrderCommandScheduleSettingView";
            this.Size = new System.Drawing.Size(1050, 300);
            this._pnlBorder.ResumeLayout(false);
            this._pnlBorder.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
