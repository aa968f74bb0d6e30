using System.Windows.Forms;

namespace BRIROREN.View
{
    partial class SignageScheduleTabView
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private OneSignageScheduleView _dgvDayScheduleView;
        private System.Windows.Forms.Panel _pnlWeekScheduleBackgound;
        private System.Windows.Forms.Button _btnGetWeekSchedule;
        private Panel _pnlDayScheduleBackgound;
        private Label _lblUnit;
        private Label _lblEndDay;
        private Label _lblStartDay;
        private DateTimePicker _dtpEndDay;
        private DateTimePicker _dtpStartDay;
        private Button _btnGetDaySchedule;
        private OneSignageScheduleView _dgvWeekScheduleView;
        private Panel _pnlDayAllCheckBackground;
        private Panel _pnlWeekAllCheckBackground;
        private BRIROREN.Controls.CustomDisableCheckBox _chkDayScheduleAllCheck;
        private BRIROREN.Controls.CustomDisableCheckBox _chkWeekScheduleAllCheck;
        private TALTEREL.Gui.Control.ColoredTabControl _tabSignageSchedule;
        private TabPage _tabDay;
        private TabPage _tabWeek;

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// 初期化メソッド
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._dgvDayScheduleView = new OneSignageScheduleView();
            this._pnlDayAllCheckBackground = new Panel();
            this._chkDayScheduleAllCheck = new BRIROREN.Controls.CustomDisableCheckBox(components);
            this._pnlDayScheduleBackgound = new Panel();
            this._lblUnit = new Label();
            this._lblEndDay = new Label();
            this._lblStartDay = new Label();
            this._dtpEndDay = new DateTimePicker();
            this._dtpStartDay = new DateTimePicker();
            this._btnGetDaySchedule = new Button();
            this._dgvWeekScheduleView = new OneSignageScheduleView();
            this._pnlWeekAllCheckBackground = new Panel();
            this._chkWeekScheduleAllCheck = new BRIROREN.Controls.CustomDisableCheckBox(components);
            this._pnlWeekScheduleBackgound = new System.Windows.Forms.Panel();
            this._btnGetWeekSchedule = new System.Windows.Forms.Button();
            this._tabSignageSchedule = new TALTEREL.Gui.Control.ColoredTabControl(this.components);
            this._tabDay = new TabPage();
            this._tabWeek = new TabPage();
            this._pnlDayAllCheckBackground.SuspendLayout();
            this._pnlDayScheduleBackgound.SuspendLayout();
            this._pnlWeekAllCheckBackground.SuspendLayout();
            this._pnlWeekScheduleBackgound.SuspendLayout();
            this._tabSignageSchedule.SuspendLayout();
            this._tabDay.SuspendLayout();
            this._tabWeek.SuspendLayout();
            this.SuspendLayout();
            // 
            // _dgvDayScheduleView
            // 
            this._dgvDayScheduleView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(32)))), ((int)(((byte)(64)))));
            this._dgvDayScheduleView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._dgvDayScheduleView.Location = new System.Drawing.Point(3, 60);
            this._dgvDayScheduleView.Name = "_dgvDayScheduleView";
            this._dgvDayScheduleView.Size = new System.Drawing.Size(385, 269);
            this._dgvDayScheduleView.TabIndex = 0;
            this._dgvDayScheduleView.TabStop = false;
            // 
            // _pnlDayAllCheckBackground
            // 
            this._pnlDayAllCheckBackground.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this._pnlDayAllCheckBackground.Controls.Add(this._chkDayScheduleAllCheck);
            this._pnlDayAllCheckBackground.Dock = DockStyle.Bottom;
            this._pnlDayAllCheckBackground.Location = new System.Drawing.Point(3, 299);
            this._pnlDayAllCheckBackground.Name = "_pnlDayAllCheckBackground";
            this._pnlDayAllCheckBackground.Size = new System.Drawing.Size(385, 30);
            this._pnlDayAllCheckBackground.TabIndex = 1;
            // 
            // _chkDayScheduleAllCheck
            // 
            this._chkDayScheduleAllCheck.AutoSize = true;
            this._chkDayScheduleAllCheck.DisableForeColor = System.Drawing.Color.White;
            this._chkDayScheduleAllCheck.ForeColor = System.Drawing.Color.White;
            this._chkDayScheduleAllCheck.Location = new System.Drawing.Point(12, 9);
            this._chkDayScheduleAllCheck.Name = "_chkDayScheduleAllCheck";
            this._chkDayScheduleAllCheck.Size = new System.Drawing.Size(88, 16);
            this._chkDayScheduleAllCheck.TabIndex = 0;
            this._chkDayScheduleAllCheck.Text = "すべてせんたく";
            this._chkDayScheduleAllCheck.UseVisualStyleBackColor = false;
            this._chkDayScheduleAllCheck.CheckedChanged += new System.EventHandler(this._chkDayScheduleAllCheck_CheckedChanged);
            // 
            // _pnlDayScheduleBackgound
            // 
            this._pnlDayScheduleBackgound.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this._pnlDayScheduleBackgound.Controls.Add(this._lblUnit);
            this._pnlDayScheduleBackgound.Controls.Add(this._lblEndDay);
            this._pnlDayScheduleBackgound.Controls.Add(this._lblStartDay);
            this._pnlDayScheduleBackgound.Controls.Add(this._dtpEndDay);
            this._pnlDayScheduleBackgound.Controls.Add(this._dtpStartDay);
            this._pnlDayScheduleBackgound.Controls.Add(this._btnGetDaySchedule);
            this._pnlDayScheduleBackgound.Dock = DockStyle.Top;
            this._pnlDayScheduleBackgound.Location = new System.Drawing.Point(3, 3);
            this._pnlDayScheduleBackgound.Name = "_pnlDayScheduleBackgound";
            this._pnlDayScheduleBackgound.Size = new System.Drawing.Size(385, 57);
            this._pnlDayScheduleBackgound.TabIndex = 0;
            // 
            // _lblUnit
            // 
            this._lblUnit.AutoSize = true;
            this._lblUnit.ForeColor = System.Drawing.Color.White;
            this._lblUnit.Location = new System.Drawing.Point(110, 27);
            this._lblUnit.Name = "_lblUnit";
            this._lblUnit.Size = new System.Drawing.Size(11, 12);
            this._lblUnit.TabIndex = 0;
            this._lblUnit.Text = "-";
            // 
            // _lblEndDay
            // 
            this._lblEndDay.AutoSize = true;
            this._lblEndDay.ForeColor = System.Drawing.Color.White;
            this._lblEndDay.Location = new System.Drawing.Point(126, 9);
            this._lblEndDay.Name = "_lblEndDay";
            this._lblEndDay.Size = new System.Drawing.Size(61, 12);
            this._lblEndDay.TabIndex = 0;
            this._lblEndDay.Text = "しゅうりょうび";
            // 
            // _lblStartDay
            // 
            this._lblStartDay.AutoSize = true;
            this._lblStartDay.ForeColor = System.Drawing.Color.White;
            this._lblStartDay.Location = new System.Drawing.Point(10, 9);
            this._lblStartDay.Name = "_lblStartDay";
            this._lblStartDay.Size = new System.Drawing.Size(44, 12);
            this._lblStartDay.TabIndex = 0;
            this._lblStartDay.Text = "かいしび";
            // 
            // _dtpEndDay
            // 
            this._dtpEndDay.Format = DateTimePickerFormat.Short;
            this._dtpEndDay.Location = new System.Drawing.Point(125, 24);
            this._dtpEndDay.Name = "_dtpEndDay";
            this._dtpEndDay.Size = new System.Drawing.Size(95, 19);
            this._dtpEndDay.TabIndex = 1;
            // 
            // _dtpStartDay
            // 
            this._dtpStartDay.Format = DateTimePickerFormat.Short;
            this._dtpStartDay.Location = new System.Drawing.Point(10, 24);
            this._dtpStartDay.Name = "_dtpStartDay";
            this._dtpStartDay.Size = new System.Drawing.Size(95, 19);
            this._dtpStartDay.TabIndex = 0;
            // 
            // _btnGetDaySchedule
            // 
            this._btnGetDaySchedule.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnGetDaySchedule.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this._btnGetDaySchedule.BackgroundImage = global::BRIROREN.Properties.Resources.btn_disable;
            this._btnGetDaySchedule.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._btnGetDaySchedule.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnGetDaySchedule.ForeColor = System.Drawing.Color.White;
            this._btnGetDaySchedule.Location = new System.Drawing.Point(303, 22);
            this._btnGetDaySchedule.Name = "_btnGetDaySchedule";
            this._btnGetDaySchedule.Size = new System.Drawing.Size(80, 23);
            this._btnGetDaySchedule.TabIndex = 2;
            this._btnGetDaySchedule.Text = "しゅとく";
            this._btnGetDaySchedule.UseVisualStyleBackColor = false;
            this._btnGetDaySchedule.Click += new System.EventHandler(this._btnGetDaySchedule_Click);
            // 
            // _dgvWeekScheduleView
            // 
            this._dgvWeekScheduleView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(32)))), ((int)(((byte)(64)))));
            this._dgvWeekScheduleView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._dgvWeekScheduleView.Location = new System.Drawing.Point(3, 60);
            this._dgvWeekScheduleView.Name = "_dgvWeekScheduleView";
            this._dgvWeekScheduleView.Size = new System.Drawing.Size(385, 269);
            this._dgvWeekScheduleView.TabIndex = 3;
            this._dgvWeekScheduleView.TabStop = false;
            // 
            // _pnlWeekAllCheckBackground
            // 
            this._pnlWeekAllCheckBackground.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this._pnlWeekAllCheckBackground.Controls.Add(this._chkWeekScheduleAllCheck);
            this._pnlWeekAllCheckBackground.Dock = DockStyle.Bottom;
            this._pnlWeekAllCheckBackground.Location = new System.Drawing.Point(3, 299);
            this._pnlWeekAllCheckBackground.Name = "_pnlWeekAllCheckBackground";
            this._pnlWeekAllCheckBackground.Size = new System.Drawing.Size(385, 30);
            this._pnlWeekAllCheckBackground.TabIndex = 1;
            // 
            // _chkWeekScheduleAllCheck
            // 
            this._chkWeekScheduleAllCheck.AutoSize = true;
            this._chkWeekScheduleAllCheck.DisableForeColor = System.Drawing.Color.White;
            this._chkWeekScheduleAllCheck.ForeColor = System.Drawing.Color.White;
            this._chkWeekScheduleAllCheck.Location = new System.Drawing.Point(12, 9);
            this._chkWeekScheduleAllCheck.Name = "_chkWeekScheduleAllCheck";
            this._chkWeekScheduleAllCheck.Size = new System.Drawing.Size(88, 16);
            this._chkWeekScheduleAllCheck.TabIndex = 0;
            this._chkWeekScheduleAllCheck.Text = "すべてせんたく";
            this._chkWeekScheduleAllCheck.UseVisualStyleBackColor = false;
            this._chkWeekScheduleAllCheck.CheckedChanged += new System.EventHandler(this._chkWeekScheduleAllCheck_CheckedChanged);
            // 
            // _pnlWeekScheduleBackgound
            // 
            this._pnlWeekScheduleBackgound.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this._pnlWeekScheduleBackgound.Controls.Add(this._btnGetWeekSchedule);
            this._pnlWeekScheduleBackgound.Dock = DockStyle.Top;
            this._pnlWeekScheduleBackgound.Location = new System.Drawing.Point(3, 3);
            this._pnlWeekScheduleBackgound.Name = "_pnlWeekScheduleBackgound";
            this._pnlWeekScheduleBackgound.Size = new System.Drawing.Size(385, 57);
            this._pnlWeekScheduleBackgound.TabIndex = 0;
            // 
            // _btnGetWeekSchedule
            // 
            this._btnGetWeekSchedule.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnGetWeekSchedule.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this._btnGetWeekSchedule.BackgroundImage = global::BRIROREN.Properties.Resources.btn_disable;
            this._btnGetWeekSchedule.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._btnGetWeekSchedule.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnGetWeekSchedule.ForeColor = System.Drawing.Color.White;
            this._btnGetWeekSchedule.Location = new System.Drawing.Point(303, 22);
            this._btnGetWeekSchedule.Name = "_btnGetWeekSchedule";
            this._btnGetWeekSchedule.Size = new System.Drawing.Size(80, 23);
            this._btnGetWeekSchedule.TabIndex = 0;
            this._btnGetWeekSchedule.Text = "しゅとく";
            this._btnGetWeekSchedule.UseVisualStyleBackColor = false;
            this._btnGetWeekSchedule.Click += new System.EventHandler(this._btnGetWeekSchedule_Click);
            // 
            // _tabSignageSchedule
            // 
            this._tabSignageSchedule.BackgroundMode = TALTEREL.Gui.Control.ColoredTabControl.BackgroundKind.Gradient;
            this._tabSignageSchedule.ControlBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this._tabSignageSchedule.Controls.Add(this._tabDay);
            this._tabSignageSchedule.Controls.Add(this._tabWeek);
            this._tabSignageSchedule.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tabSignageSchedule.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this._tabSignageSchedule.Location = new System.Drawing.Point(0, 0);
            this._tabSignageSchedule.Name = "_tabSignageSchedule";
            this._tabSignageSchedule.SelectedIndex = 0;
            this._tabSignageSchedule.SelectTabBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(30)))), ((int)(((byte)(37)))));
            this._tabSignageSchedule.SelectTabForeColor = System.Drawing.Color.WhiteSmoke;
            this._tabSignageSchedule.SelectTabGradTopColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(75)))), ((int)(((byte)(87)))));
            this._tabSignageSchedule.Size = new System.Drawing.Size(399, 364);
            this._tabSignageSchedule.TabIndex = 1;
            this._tabSignageSchedule.UnSelectTabBackColor = System.Drawing.Color.Black;
            this._tabSignageSchedule.UnSelectTabForeColor = System.Drawing.Color.DarkGray;
            this._tabSignageSchedule.UnselectTabGradTopColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(56)))), ((int)(((byte)(68)))));
            // 
            // _tabDay
            // 
            this._tabDay.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this._tabDay.Controls.Add(this._pnlDayAllCheckBackground);
            this._tabDay.Controls.Add(this._dgvDayScheduleView);
            this._tabDay.Controls.Add(this._pnlDayScheduleBackgound);
            this._tabDay.Location = new System.Drawing.Point(4, 28);
            this._tabDay.Name = "_tabDay";
            this._tabDay.Padding = new System.Windows.Forms.Padding(3);
            this._tabDay.Size = new System.Drawing.Size(391, 332);
            this._tabDay.TabIndex = 0;
            this._tabDay.Text = "day";
            // 
            // _tabWeek
            // 
            this._tabWeek.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this._tabWeek.Controls.Add(this._pnlWeekAllCheckBackground);
            this._tabWeek.Controls.Add(this._dgvWeekScheduleView);
            this._tabWeek.Controls.Add(this._pnlWeekScheduleBackgound);
            this._tabWeek.Location = new System.Drawing.Point(4, 28);
            this._tabWeek.Name = "_tabWeek";
            this._tabWeek.Padding = new System.Windows.Forms.Padding(3);
            this._tabWeek.Size = new System.Drawing.Size(391, 332);
            this._tabWeek.TabIndex = 1;
            this._tabWeek.Text = "week";
            // 
            // SignageScheduleTabView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._tabSignageSchedule);
            this.Name = "SignageScheduleTabView";
            this.Size = new System.Drawing.Size(399, 364);
            this._pnlDayAllCheckBackground.ResumeLayout(false);
            this._pnlDayAllCheckBackground.PerformLayout();
            this._pnlDayScheduleBackgound.ResumeLayout(false);
            this._pnlDayScheduleBackgound.PerformLayout();
            this._pnlWeekAllCheckBackground.ResumeLayout(false);
            this._pnlWeekAllCheckBackground.PerformLayout();
            this._pnlWeekScheduleBackgound.ResumeLayout(false);
            this._tabSignageSchedule.ResumeLayout(false);
            this._tabDay.ResumeLayout(false);
            this._tabWeek.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
