namespace BRIROREN.View
{
    public class ElectricPowerMonitorView : System.Windows.Forms.UserControl
    {
        #region プロパティ

        ///<summary>
        /// データベースから取得したプロジェクタ情報を格納しているプロジェクタ情報を設定する
        ///</summary>
        public ClsProjectorInfo ProjInfo
        {
            set
            {
                this._lblProjectorName.Text = Resource.ClsZendaRa.GetString("ClsBRIRORENDataControl.MonitorInfo_Projector_Name") + ":" + value.Name;
                this._lblModelName.Text = Resource.ClsZendaRa.GetString("ClsBRIRORENDataControl.MonitorInfo_Model_Name") + ":" + value.ModelName;
                this._lblIpAddress.Text = Resource.ClsZendaRa.GetString("ClsBRIRORENDataControl.MonitorInfo_IPAddress") + ":" + value.IPAddress.ToString();
            }
        }
        
        ///<summary>
        /// データベースから取得したデータを格納しているデータビューを設定する
        ///</summary>
        public System.Data.DataView ElectricPowerLogDataView
        {
            set
            {
                this._electricPowerEcoLevelView.ElectricPowerLogDataView = value;
                this._totalUsedTimeView.UsedTimeDataView = value;
            }
        }
        #endregion

        #region メソッド

        ///<summary>
        /// コンストラクタ
        ///</summary>
        public ElectricPowerMonitorView()
        {
            InitializeComponent();

            this.setLocalizeString();
        }

        private void _tbcElectricPowerLog_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (_tbcElectricPowerLog.SelectedIndex == 0)
            {
                this._electricPowerEcoLevelView.ScrollingRowIndex = this._totalUsedTimeView.ScrollingRowIndex;
            }
            else
            {
                this._totalUsedTimeView.ScrollingRowIndex = this._electricPowerEcoLevelView.ScrollingRowIndex;
            }
        }
        #region プライベートメソッド

        ///<summary>
        /// ローカライズした文字列を適用する
        ///</summary>
        private void setLocalizeString()
        {
            this._tabElectricPowerEcoLevel.Text = Resource.ClsZendaRa.GetString("ElectricPowerMonitorForm.ElectricPowerEcoLevel");
            this._tabUsedTime.Text = Resource.ClsZendaRa.GetString("ElectricPowerMonitorForm.UsedTime");
            this._lblProjectorName.Text = Resource.ClsZendaRa.GetString("ClsBRIRORENDataControl.MonitorInfo_Projector_Name")+":";
            this._lblModelName.Text = Resource.ClsZendaRa.GetString("ClsBRIRORENDataControl.MonitorInfo_Model_Name")+":";
            this._lblIpAddress.Text = Resource.ClsZendaRa.GetString("ClsBRIRORENDataControl.MonitorInfo_IPAddress")+":";
        }

        #endregion

        #endregion

        ///<summary>
        /// 使用中のリソースをすべてクリーンアップする
        ///</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        private void InitializeComponent()
        {
            this._tbcElectricPowerLog = new System.Windows.Forms.TabControl();
            this._tabElectricPowerEcoLevel = new System.Windows.Forms.TabPage();
            this._electricPowerEcoLevelView = new ElectricPowerEcoLevelView();
            this._tabUsedTime = new System.Windows.Forms.TabPage();
            this._totalUsedTimeView = new TotalUsedTimeView();
            this._lblProjectorName = new System.Windows.Forms.Label();
            this._lblModelName = new System.Windows.Forms.Label();
            this._lblIpAddress = new System.Windows.Forms.Label();
            this._tbcElectricPowerLog.SuspendLayout();
            this._tabElectricPowerEcoLevel.SuspendLayout();
            this._tabUsedTime.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tbcElectricPowerLog
            // 
            this._tbcElectricPowerLog.Controls.Add(this._tabElectricPowerEcoLevel);
            this._tbcElectricPowerLog.Controls.Add(this._tabUsedTime);
            this._tbcElectricPowerLog.Location = new System.Drawing.Point(0, 0);
            this._tbcElectricPowerLog.Name = "_tbcElectricPowerLog";
            this._tbcElectricPowerLog.SelectedIndex = 0;
            this._tbcElectricPowerLog.Size = new System.Drawing.Size(430, 235);
            this._tbcElectricPowerLog.TabIndex = 0;
            this._tbcElectricPowerLog.SelectedIndexChanged += new System.EventHandler(this._tbcElectricPowerLog_SelectedIndexChanged);
            // 
            // _tabElectricPowerEcoLevel
            // 
            this._tabElectricPowerEcoLevel.BackColor = System.Drawing.Color.White;
            this._tabElectricPowerEcoLevel.Controls.Add(this._electricPowerEcoLevelView);
            this._tabElectricPowerEcoLevel.Location = new System.Drawing.Point(4, 22);
            this._tabElectricPowerEcoLevel.Name = "_tabElectricPowerEcoLevel";
            this._tabElectricPowerEcoLevel.Padding = new System.Windows.Forms.Padding(3);
            this._tabElectricPowerEcoLevel.Size = new System.Drawing.Size(422, 209);
            this._tabElectricPowerEcoLevel.TabIndex = 0;
            this._tabElectricPowerEcoLevel.Text = "でんりょくECO";
            this._tabElectricPowerEcoLevel.UseVisualStyleBackColor = true;
            // 
            // _electricPowerEcoLevelView
            // 
            this._electricPowerEcoLevelView.BackColor = System.Drawing.Color.Transparent;
            this._electricPowerEcoLevelView.Location = new System.Drawing.Point(6, 6);
            this._electricPowerEcoLevelView.MaximumSize = new System.Drawing.Size(410, 198);
            this._electricPowerEcoLevelView.MinimumSize = new System.Drawing.Size(410, 198);
            this._electricPowerEcoLevelView.Name = "_electricPowerEcoLevelView";
            this._electricPowerEcoLevelView.ScrollingRowIndex = -1;
            this._electricPowerEcoLevelView.Size = new System.Drawing.Size(410, 198);
            this._electricPowerEcoLevelView.TabIndex = 0;
            this._electricPowerEcoLevelView.TabStop = false;
            // 
            // _tabUsedTime
            // 
            this._tabUsedTime.BackColor = System.Drawing.Color.White;
            this._tabUsedTime.Controls.Add(this._totalUsedTimeView);
            this._tabUsedTime.Location = new System.Drawing.Point(4, 22);
            this._tabUsedTime.Name = "_tabUsedTime";
            this._tabUsedTime.Padding = new System.Windows.Forms.Padding(3);
            this._tabUsedTime.Size = new System.Drawing.Size(422, 209);
            this._tabUsedTime.TabIndex = 1;
            this._tabUsedTime.Text = "しようじかん";
            this._tabUsedTime.UseVisualStyleBackColor = true;
            // 
            // _totalUsedTimeView
            // 
            this._totalUsedTimeView.BackColor = System.Drawing.Color.Transparent;
            this._totalUsedTimeView.Location = new System.Drawing.Point(6, 6);
            this._totalUsedTimeView.MaximumSize = new System.Drawing.Size(410, 198);
            this._totalUsedTimeView.MinimumSize = new System.Drawing.Size(410, 198);
            this._totalUsedTimeView.Name = "_totalUsedTimeView";
            this._totalUsedTimeView.ScrollingRowIndex = -1;
            this._totalUsedTimeView.Size = new System.Drawing.Size(410, 198);
            this._totalUsedTimeView.TabIndex = 0;
            this._totalUsedTimeView.TabStop = false;
            // 
            // _lblProjectorName
            // 
            this._lblProjectorName.AutoSize = true;
            this._lblProjectorName.ForeColor = System.Drawing.Color.White;
            this._lblProjectorName.Location = new System.Drawing.Point(8, 247);
            this._lblProjectorName.Name = "_lblProjectorName";
            this._lblProjectorName.Size = new System.Drawing.Size(90, 12);
            this._lblProjectorName.TabIndex = 0;
            this._lblProjectorName.Text = "ぷろじぇくた～めい:";
            // 
            // _lblModelName
            // 
            this._lblModelName.AutoSize = true;
            this._lblModelName.ForeColor = System.Drawing.Color.White;
            this._lblModelName.Location = new System.Drawing.Point(8, 268);
            this._lblModelName.Name = "_lblModelName";
            this._lblModelName.Size = new System.Drawing.Size(55, 12);
            this._lblModelName.TabIndex = 0;
            this._lblModelName.Text = "もでるめい:";
            // 
            // _lblIpAddress
            // 
            this._lblIpAddress.AutoSize = true;
            this._lblIpAddress.ForeColor = System.Drawing.Color.White;
            this._lblIpAddress.Location = new System.Drawing.Point(8, 289);
            this._lblIpAddress.Name = "_lblIpAddress";
            this._lblIpAddress.Size = new System.Drawing.Size(87, 12);
            this._lblIpAddress.TabIndex = 0;
            this._lblIpAddress.Text = "あいぴーあどれす:";
            // 
            // ElectricPowerMonitorView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(26, 26, 26);
            this.Controls.Add(this._lblProjectorName);
            this.Controls.Add(this._lblModelName);
            this.Controls.Add(this._lblIpAddress);
            this.Controls.Add(this._tbcElectricPowerLog);
            this.Name = "ElectricPowerMonitorView";
            this.Size = new System.Drawing.Size(430, 311);
            this._tbcElectricPowerLog.ResumeLayout(false);
            this._tabElectricPowerEcoLevel.ResumeLayout(false);
            this._tabUsedTime.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl _tbcElectricPowerLog;
        private System.Windows.Forms.TabPage _tabElectricPowerEcoLevel;
        private System.Windows.Forms.TabPage _tabUsedTime;
        private System.Windows.Forms.Label _lblProjectorName;
        private System.Windows.Forms.Label _lblModelName;
        private System.Windows.Forms.Label _lblIpAddress;
        private ElectricPowerEcoLevelView _electricPowerEcoLevelView;
        private TotalUsedTimeView _totalUsedTimeView;
    }
}
