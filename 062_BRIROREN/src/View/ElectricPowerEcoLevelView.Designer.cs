namespace BRIROREN.View

{
    public class ElectricPowerEcoLevelView : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.DataGridViewTextBoxColumn _colDate;
        private Privatra.Windows.Forms.DataGridViewGaugeIconColumn _colElectricPowerEcoLevel;
        private System.Windows.Forms.DataGridViewTextBoxColumn _colDummy;

        private System.Windows.Forms.Panel _dummyFocusPanel;

        #region プロパティ

        ///<summary>
        /// データベースから取得したデータを格納しているデータビューを設定する
        ///</summary>
        public System.Data.DataView ElectricPowerLogDataView
        {
            set
            {
                for (int index = 0; index < value.Count; index++)
                {
                    if (!bool.Parse(value[index]["IsValid"].ToString()))
                        value[index]["EcoLevel"] = -1;
                    //リセット直後の取得状態は無効として扱う（リセットしないと値を取得できない場合がある）
                    else if (value[index]["EcoLevel"].ToString().Equals("0") && value[index]["UsedTime"].ToString().Equals("0"))
                        value[index]["EcoLevel"] = _imageListElectricPowerEcoLevel.Images.Count - 1;
                }
                _dgvElectricPowerEcoLevel.DataSource = value;
            }
        }

        ///<summary>
        /// 表示している行の上端の行の行インデックスを取得・設定する
        ///</summary>
        public int ScrollingRowIndex
        {
            get { return _dgvElectricPowerEcoLevel.FirstDisplayedScrollingRowIndex; }
            set {
                // With no rows, any index would be out of range.
                if (_dgvElectricPowerEcoLevel.Rows.Count == 0)
                {
                    return;
                }

                if (value == 0)
                {
                    _dgvElectricPowerEcoLevel.FirstDisplayedScrollingRowIndex = _dgvElectricPowerEcoLevel.Rows.Count-1;
                    _dgvElectricPowerEcoLevel.FirstDisplayedScrollingRowIndex = 0;
                }
                else if (_dgvElectricPowerEcoLevel.Rows.Count <= value)
                {
                    _dgvElectricPowerEcoLevel.FirstDisplayedScrollingRowIndex = 0;
                    _dgvElectricPowerEcoLevel.FirstDisplayedScrollingRowIndex = _dgvElectricPowerEcoLevel.Rows.Count - 1;
                }
                else if (0<value && value<_dgvElectricPowerEcoLevel.Rows.Count) {
                    _dgvElectricPowerEcoLevel.FirstDisplayedScrollingRowIndex = 0;
                    _dgvElectricPowerEcoLevel.FirstDisplayedScrollingRowIndex = value;
                }
            }
        }

        #endregion

        #region メソッド

        ///<summary>
        /// コンストラクタ
        ///</summary>
        public ElectricPowerEcoLevelView()
        {
            InitializeComponent();
            this.initColumnsProperty();

            this._dgvElectricPowerEcoLevel.AutoGenerateColumns = false;
            this._dgvElectricPowerEcoLevel.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this._colDate, this._colElectricPowerEcoLevel, this._colDummy });
            
            this._dummyFocusPanel = new System.Windows.Forms.Panel();
            this._dummyFocusPanel.BackColor = System.Drawing.Color.Transparent;

            this.Controls.Add(this._dummyFocusPanel);
        }

        #region イベントハンドラ

        private void _dgvElectricPowerEcoLevel_MouseEnter(object sender, System.EventArgs e)
        {
            if (!this._dgvElectricPowerEcoLevel.Focused)
                this._dgvElectricPowerEcoLevel.Focus();
        }

        private void _dgvElectricPowerEcoLevel_MouseLeave(object sender, System.EventArgs e)
        {
            if (this._dgvElectricPowerEcoLevel.Focused)
                this._dummyFocusPanel.Focus();
        }

        #endregion

        #region プライベートメソッド

        ///<summary>
        /// カラムのプロパティを初期化する
        ///</summary>
        private void initColumnsProperty()
        {
            this._colDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._colDate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this._colDate.Name = "Date";
            this._colDate.DataPropertyName = "Date";
            this._colDate.ReadOnly = true;
            this._colDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this._colDate.Width = 100;

            this._colElectricPowerEcoLevel = new Privatra.Windows.Forms.DataGridViewGaugeIconColumn();
            this._colElectricPowerEcoLevel.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this._colElectricPowerEcoLevel.Name = "EcoLevel";
            this._colElectricPowerEcoLevel.DataPropertyName = "EcoLevel";
            this._colElectricPowerEcoLevel.ReadOnly = true;
            this._colElectricPowerEcoLevel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this._colElectricPowerEcoLevel.Width = 280;
            this._colElectricPowerEcoLevel.OutOfRangeText = string.Empty;
            this._colElectricPowerEcoLevel.GaugeImageList = this._imageListElectricPowerEcoLevel;

            this._colDummy = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._colDummy.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this._colDummy.Name = "Dummy";
            this._colDummy.ReadOnly = true;
            this._colDummy.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this._colDummy.Width = 27;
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElectricPowerEcoLevelView));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this._imageListElectricPowerEcoLevel = new System.Windows.Forms.ImageList(this.components);
            this._dgvElectricPowerEcoLevel = new BRIROREN.Controls.ElectricPowerLogDataGridView();
            ((System.ComponentModel.ISupportInitialize)(this._dgvElectricPowerEcoLevel)).BeginInit();
            this.SuspendLayout();
            // 
            // _imageListElectricPowerEcoLevel
            // 
            this._imageListElectricPowerEcoLevel.Images.AddRange(new System.Drawing.Image[] { new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16) });
            this._imageListElectricPowerEcoLevel.TransparentColor = System.Drawing.Color.Transparent;
            this._imageListElectricPowerEcoLevel.Images.SetKeyName(0, "multi_pj_monitor_leaves_0.ico");
            this._imageListElectricPowerEcoLevel.Images.SetKeyName(1, "multi_pj_monitor_leaves_1.ico");
            this._imageListElectricPowerEcoLevel.Images.SetKeyName(2, "multi_pj_monitor_leaves_2.ico");
            this._imageListElectricPowerEcoLevel.Images.SetKeyName(3, "multi_pj_monitor_leaves_3.ico");
            this._imageListElectricPowerEcoLevel.Images.SetKeyName(4, "multi_pj_monitor_leaves_4.ico");
            this._imageListElectricPowerEcoLevel.Images.SetKeyName(5, "multi_pj_monitor_leaves_5.ico");
            this._imageListElectricPowerEcoLevel.Images.SetKeyName(6, "multi_pj_monitor_leaves_6.ico");
            this._imageListElectricPowerEcoLevel.Images.SetKeyName(7, "multi_pj_monitor_leaves_7.ico");
            this._imageListElectricPowerEcoLevel.Images.SetKeyName(8, "multi_pj_monitor_leaves_8.ico");
            this._imageListElectricPowerEcoLevel.Images.SetKeyName(9, "multi_pj_monitor_leaves_9.ico");
            this._imageListElectricPowerEcoLevel.Images.SetKeyName(10, "multi_pj_monitor_leaves_10.ico");
            this._imageListElectricPowerEcoLevel.Images.SetKeyName(11, "multi_pj_monitor_leaves_empty.ico");
            // 
            // _dgvElectricPowerEcoLevel
            // 
            this._dgvElectricPowerEcoLevel.AllowUserToAddRows = false;
            this._dgvElectricPowerEcoLevel.AllowUserToDeleteRows = false;
            this._dgvElectricPowerEcoLevel.AllowUserToResizeColumns = false;
            this._dgvElectricPowerEcoLevel.AllowUserToResizeRows = false;
            this._dgvElectricPowerEcoLevel.BackgroundColor = System.Drawing.Color.White;
            this._dgvElectricPowerEcoLevel.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._dgvElectricPowerEcoLevel.ColumnHeadersVisible = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this._dgvElectricPowerEcoLevel.DefaultCellStyle = dataGridViewCellStyle1;
            this._dgvElectricPowerEcoLevel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._dgvElectricPowerEcoLevel.EnableHeadersVisualStyles = false;
            this._dgvElectricPowerEcoLevel.GridColor = System.Drawing.Color.LightBlue;
            this._dgvElectricPowerEcoLevel.Location = new System.Drawing.Point(0, 20);
            this._dgvElectricPowerEcoLevel.MultiSelect = false;
            this._dgvElectricPowerEcoLevel.Name = "_dgvElectricPowerEcoLevel";
            this._dgvElectricPowerEcoLevel.ReadOnly = true;
            this._dgvElectricPowerEcoLevel.RowHeadersVisible = false;
            this._dgvElectricPowerEcoLevel.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this._dgvElectricPowerEcoLevel.RowTemplate.Height = 25;
            this._dgvElectricPowerEcoLevel.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this._dgvElectricPowerEcoLevel.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._dgvElectricPowerEcoLevel.ShowCellErrors = false;
            this._dgvElectricPowerEcoLevel.ShowCellToolTips = false;
            this._dgvElectricPowerEcoLevel.ShowEditingIcon = false;
            this._dgvElectricPowerEcoLevel.ShowRowErrors = false;
            this._dgvElectricPowerEcoLevel.Size = new System.Drawing.Size(410, 178);
            this._dgvElectricPowerEcoLevel.StandardTab = true;
            this._dgvElectricPowerEcoLevel.TabIndex = 0;
            this._dgvElectricPowerEcoLevel.TabStop = false;
            this._dgvElectricPowerEcoLevel.MouseLeave += new System.EventHandler(this._dgvElectricPowerEcoLevel_MouseLeave);
            this._dgvElectricPowerEcoLevel.MouseEnter += new System.EventHandler(this._dgvElectricPowerEcoLevel_MouseEnter);
            // 
            // ElectricPowerEcoLevelView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this._dgvElectricPowerEcoLevel);
            this.MaximumSize = new System.Drawing.Size(410, 198);
            this.MinimumSize = new System.Drawing.Size(410, 198);
            this.Name = "ElectricPowerEcoLevelView";
            this.Size = new System.Drawing.Size(410, 198);
            ((System.ComponentModel.ISupportInitialize)(this._dgvElectricPowerEcoLevel)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList _imageListElectricPowerEcoLevel;
        private BRIROREN.Controls.ElectricPowerLogDataGridView _dgvElectricPowerEcoLevel;
    }
}
