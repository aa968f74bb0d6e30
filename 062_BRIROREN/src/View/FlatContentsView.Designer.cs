namespace BRIROREN.View
{
    partial class FlatContentsView
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._gbxFPLayerFileList = new BRIROREN.Controls.ColoredBorderPanel();
            this._lblContentsOverwriteMessage = new System.Windows.Forms.Label();
            this._lblFilePath = new System.Windows.Forms.Label();
            this._lblFPLayoutImage = new System.Windows.Forms.Label();
            this._btnFPPreview = new System.Windows.Forms.Button();
            this._pbxFPLayoutImage = new System.Windows.Forms.PictureBox();
            this._btnListClear = new System.Windows.Forms.Button();
            this._cbxContentList = new System.Windows.Forms.ComboBox();
            this._btnListNameChange = new System.Windows.Forms.Button();
            this._lblContentListName = new System.Windows.Forms.Label();
            this._gbxFPPlayList = new BRIROREN.Controls.ColoredBorderPanel();
            this._btnFPDeleteList = new System.Windows.Forms.Button();
            this._btnFPAddList = new System.Windows.Forms.Button();
            this._chkSelectAll = new System.Windows.Forms.CheckBox();
            this._btnLightID = new System.Windows.Forms.Button();
            this._btnPPTNewList = new System.Windows.Forms.Button();
            this.DataGridView_FPFileList = new System.Windows.Forms.DataGridView();
            this.Column_Selected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column_Filename = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_IntervalTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_LightID = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Column_Portrait = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this._btnDOWN = new System.Windows.Forms.Button();
            this._btnUP = new System.Windows.Forms.Button();
            this._gbxFPLayerFileList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pbxFPLayoutImage)).BeginInit();
            this._gbxFPPlayList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView_FPFileList)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn1.FillWeight = 200F;
            this.dataGridViewTextBoxColumn1.Frozen = true;
            this.dataGridViewTextBoxColumn1.HeaderText = "";
            this.dataGridViewTextBoxColumn1.MaxInputLength = 512;
            this.dataGridViewTextBoxColumn1.MinimumWidth = 300;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn2.FillWeight = 40F;
            this.dataGridViewTextBoxColumn2.HeaderText = "";
            this.dataGridViewTextBoxColumn2.MaxInputLength = 10;
            this.dataGridViewTextBoxColumn2.MinimumWidth = 50;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // _gbxFPLayerFileList
            // 
            this._gbxFPLayerFileList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._gbxFPLayerFileList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this._gbxFPLayerFileList.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(174)))), ((int)(((byte)(11)))));
            this._gbxFPLayerFileList.BorderVisible = true;
            this._gbxFPLayerFileList.Controls.Add(this._lblContentsOverwriteMessage);
            this._gbxFPLayerFileList.Controls.Add(this._lblFilePath);
            this._gbxFPLayerFileList.Controls.Add(this._lblFPLayoutImage);
            this._gbxFPLayerFileList.Controls.Add(this._btnFPPreview);
            this._gbxFPLayerFileList.Controls.Add(this._pbxFPLayoutImage);
            this._gbxFPLayerFileList.Controls.Add(this._btnListClear);
            this._gbxFPLayerFileList.Controls.Add(this._cbxContentList);
            this._gbxFPLayerFileList.Controls.Add(this._btnListNameChange);
            this._gbxFPLayerFileList.Controls.Add(this._lblContentListName);
            this._gbxFPLayerFileList.Controls.Add(this._gbxFPPlayList);
            this._gbxFPLayerFileList.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this._gbxFPLayerFileList.ForeColor = System.Drawing.Color.White;
            this._gbxFPLayerFileList.Location = new System.Drawing.Point(3, 3);
            this._gbxFPLayerFileList.Name = "_gbxFPLayerFileList";
            this._gbxFPLayerFileList.Size = new System.Drawing.Size(850, 377);
            this._gbxFPLayerFileList.TabIndex = 4;
            this._gbxFPLayerFileList.Text = "こんてんつじょうほう";
            // 
            // _lblContentsOverwriteMessage
            // 
            this._lblContentsOverwriteMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._lblContentsOverwriteMessage.ForeColor = System.Drawing.Color.White;
            this._lblContentsOverwriteMessage.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._lblContentsOverwriteMessage.Location = new System.Drawing.Point(414, 345);
            this._lblContentsOverwriteMessage.Name = "_lblContentsOverwriteMessage";
            this._lblContentsOverwriteMessage.Size = new System.Drawing.Size(433, 27);
            this._lblContentsOverwriteMessage.TabIndex = 8;
            this._lblContentsOverwriteMessage.Text = "ふぁいるがうわがきされます";
            this._lblContentsOverwriteMessage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._lblContentsOverwriteMessage.Visible = false;
            // 
            // _lblFilePath
            // 
            this._lblFilePath.AutoSize = true;
            this._lblFilePath.ForeColor = System.Drawing.Color.White;
            this._lblFilePath.Location = new System.Drawing.Point(16, 352);
            this._lblFilePath.Name = "_lblFilePath";
            this._lblFilePath.Size = new System.Drawing.Size(69, 13);
            this._lblFilePath.TabIndex = 9;
            this._lblFilePath.Text = "ふぁいるぱす";
            // 
            // _lblFPLayoutImage
            // 
            this._lblFPLayoutImage.AutoSize = true;
            this._lblFPLayoutImage.ForeColor = System.Drawing.Color.White;
            this._lblFPLayoutImage.Location = new System.Drawing.Point(521, 86);
            this._lblFPLayoutImage.Name = "_lblFPLayoutImage";
            this._lblFPLayoutImage.Size = new System.Drawing.Size(99, 13);
            this._lblFPLayoutImage.TabIndex = 2;
            this._lblFPLayoutImage.Text = "れいあうといめーじ";
            // 
            // _btnFPPreview
            // 
            this._btnFPPreview.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
            this._btnFPPreview.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._btnFPPreview.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnFPPreview.ForeColor = System.Drawing.Color.White;
            this._btnFPPreview.Location = new System.Drawing.Point(697, 81);
            this._btnFPPreview.Name = "_btnFPPreview";
            this._btnFPPreview.Size = new System.Drawing.Size(80, 24);
            this._btnFPPreview.TabIndex = 1;
            this._btnFPPreview.Text = "ぷれびゅー";
            this._btnFPPreview.UseVisualStyleBackColor = true;
            this._btnFPPreview.Visible = false;
            this._btnFPPreview.Click += new System.EventHandler(this._btnFPPreview_Click);
            // 
            // _pbxFPLayoutImage
            // 
            this._pbxFPLayoutImage.BackColor = System.Drawing.Color.Black;
            this._pbxFPLayoutImage.Location = new System.Drawing.Point(524, 109);
            this._pbxFPLayoutImage.Name = "_pbxFPLayoutImage";
            this._pbxFPLayoutImage.Size = new System.Drawing.Size(256, 160);
            this._pbxFPLayoutImage.TabIndex = 0;
            this._pbxFPLayoutImage.TabStop = false;
            // 
            // _btnListClear
            // 
            this._btnListClear.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this._btnListClear.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
            this._btnListClear.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._btnListClear.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnListClear.ForeColor = System.Drawing.Color.White;
            this._btnListClear.Location = new System.Drawing.Point(351, 24);
            this._btnListClear.Name = "_btnListClear";
            this._btnListClear.Size = new System.Drawing.Size(84, 24);
            this._btnListClear.TabIndex = 23;
            this._btnListClear.Text = "くりあ";
            this._btnListClear.UseVisualStyleBackColor = false;
            this._btnListClear.Click += new System.EventHandler(this._btnListClear_Click);
            // 
            // _cbxContentList
            // 
            this._cbxContentList.AllowDrop = true;
            this._cbxContentList.BackColor = System.Drawing.SystemColors.Window;
            this._cbxContentList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this._cbxContentList.DropDownHeight = 100;
            this._cbxContentList.DropDownWidth = 230;
            this._cbxContentList.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._cbxContentList.ForeColor = System.Drawing.Color.Black;
            this._cbxContentList.FormattingEnabled = true;
            this._cbxContentList.IntegralHeight = false;
            this._cbxContentList.Location = new System.Drawing.Point(110, 26);
            this._cbxContentList.MaxLength = 32;
            this._cbxContentList.Name = "_cbxContentList";
            this._cbxContentList.Size = new System.Drawing.Size(130, 21);
            this._cbxContentList.TabIndex = 24;
            this._cbxContentList.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this._cbxContentList_DrawItem);
            this._cbxContentList.SelectedIndexChanged += new System.EventHandler(this._cbxContentList_SelectedIndexChanged);
            this._cbxContentList.TextChanged += new System.EventHandler(this._cbxContentList_TextChanged);
            this._cbxContentList.Enter += new System.EventHandler(this._cbxContentList_Enter);
            // 
            // _btnListNameChange
            // 
            this._btnListNameChange.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this._btnListNameChange.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
            this._btnListNameChange.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._btnListNameChange.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnListNameChange.ForeColor = System.Drawing.Color.White;
            this._btnListNameChange.Location = new System.Drawing.Point(265, 24);
            this._btnListNameChange.Name = "_btnListNameChange";
            this._btnListNameChange.Size = new System.Drawing.Size(84, 24);
            this._btnListNameChange.TabIndex = 22;
            this._btnListNameChange.Text = "へんこう";
            this._btnListNameChange.UseVisualStyleBackColor = false;
            this._btnListNameChange.Click += new System.EventHandler(this._btnListNameChange_Click);
            // 
            // _lblContentListName
            // 
            this._lblContentListName.Location = new System.Drawing.Point(17, 25);
            this._lblContentListName.Name = "_lblContentListName";
            this._lblContentListName.Size = new System.Drawing.Size(82, 23);
            this._lblContentListName.TabIndex = 20;
            this._lblContentListName.Text = "めいしょう";
            this._lblContentListName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _gbxFPPlayList
            // 
            this._gbxFPPlayList.BorderColor = System.Drawing.Color.White;
            this._gbxFPPlayList.BorderVisible = true;
            this._gbxFPPlayList.Controls.Add(this._btnFPDeleteList);
            this._gbxFPPlayList.Controls.Add(this._btnFPAddList);
            this._gbxFPPlayList.Controls.Add(this._chkSelectAll);
            this._gbxFPPlayList.Controls.Add(this._btnLightID);
            this._gbxFPPlayList.Controls.Add(this._btnPPTNewList);
            this._gbxFPPlayList.Controls.Add(this.DataGridView_FPFileList);
            this._gbxFPPlayList.Controls.Add(this._btnDOWN);
            this._gbxFPPlayList.Controls.Add(this._btnUP);
            this._gbxFPPlayList.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this._gbxFPPlayList.ForeColor = System.Drawing.Color.White;
            this._gbxFPPlayList.Location = new System.Drawing.Point(15, 59);
            this._gbxFPPlayList.Name = "_gbxFPPlayList";
            this._gbxFPPlayList.Size = new System.Drawing.Size(442, 283);
            this._gbxFPPlayList.TabIndex = 19;
            this._gbxFPPlayList.Text = "さいせいりすと";
            // 
            // _btnFPDeleteList
            // 
            this._btnFPDeleteList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this._btnFPDeleteList.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
            this._btnFPDeleteList.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._btnFPDeleteList.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnFPDeleteList.ForeColor = System.Drawing.Color.White;
            this._btnFPDeleteList.Location = new System.Drawing.Point(100, 22);
            this._btnFPDeleteList.Name = "_btnFPDeleteList";
            this._btnFPDeleteList.Size = new System.Drawing.Size(80, 24);
            this._btnFPDeleteList.TabIndex = 6;
            this._btnFPDeleteList.Text = "さくじょ";
            this._btnFPDeleteList.UseVisualStyleBackColor = false;
            this._btnFPDeleteList.Click += new System.EventHandler(this._btnFPDeleteList_Click);
            // 
            // _btnFPAddList
            // 
            this._btnFPAddList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this._btnFPAddList.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
            this._btnFPAddList.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._btnFPAddList.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnFPAddList.ForeColor = System.Drawing.Color.White;
            this._btnFPAddList.Location = new System.Drawing.Point(14, 22);
            this._btnFPAddList.Name = "_btnFPAddList";
            this._btnFPAddList.Size = new System.Drawing.Size(80, 24);
            this._btnFPAddList.TabIndex = 5;
            this._btnFPAddList.Text = "ついか";
            this._btnFPAddList.UseVisualStyleBackColor = false;
            this._btnFPAddList.Click += new System.EventHandler(this._btnFPAddList_Click);
            // 
            // _chkSelectAll
            // 
            this._chkSelectAll.AutoSize = true;
            this._chkSelectAll.Location = new System.Drawing.Point(14, 59);
            this._chkSelectAll.Name = "_chkSelectAll";
            this._chkSelectAll.Size = new System.Drawing.Size(97, 17);
            this._chkSelectAll.TabIndex = 17;
            this._chkSelectAll.Text = "すべてせんたく";
            this._chkSelectAll.UseVisualStyleBackColor = true;
            this._chkSelectAll.CheckedChanged += new System.EventHandler(this._chkSelectAll_CheckedChanged);
            // 
            // _btnLightID
            // 
            this._btnLightID.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this._btnLightID.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
            this._btnLightID.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._btnLightID.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnLightID.ForeColor = System.Drawing.Color.White;
            this._btnLightID.Location = new System.Drawing.Point(312, 22);
            this._btnLightID.Name = "_btnLightID";
            this._btnLightID.Size = new System.Drawing.Size(120, 24);
            this._btnLightID.TabIndex = 19;
            this._btnLightID.Text = "ひかりID";
            this._btnLightID.UseVisualStyleBackColor = false;
            this._btnLightID.Visible = false;
            this._btnLightID.Click += new System.EventHandler(this._btnLightID_Click);
            // 
            // _btnPPTNewList
            // 
            this._btnPPTNewList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this._btnPPTNewList.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
            this._btnPPTNewList.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._btnPPTNewList.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnPPTNewList.ForeColor = System.Drawing.Color.White;
            this._btnPPTNewList.Location = new System.Drawing.Point(186, 22);
            this._btnPPTNewList.Name = "_btnPPTNewList";
            this._btnPPTNewList.Size = new System.Drawing.Size(120, 24);
            this._btnPPTNewList.TabIndex = 18;
            this._btnPPTNewList.Text = "ぱわーぽいんと";
            this._btnPPTNewList.UseVisualStyleBackColor = false;
            this._btnPPTNewList.Click += new System.EventHandler(this._btnPPTNewList_Click);
            // 
            // DataGridView_FPFileList
            // 
            this.DataGridView_FPFileList.AllowUserToAddRows = false;
            this.DataGridView_FPFileList.AllowUserToDeleteRows = false;
            this.DataGridView_FPFileList.AllowUserToResizeRows = false;
            this.DataGridView_FPFileList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.DataGridView_FPFileList.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.DataGridView_FPFileList.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.DataGridView_FPFileList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DataGridView_FPFileList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.DataGridView_FPFileList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridView_FPFileList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_Selected,
            this.Column_Filename,
            this.Column_IntervalTime,
            this.Column_LightID,
            this.Column_Portrait});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(29)))), ((int)(((byte)(29)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(103)))), ((int)(((byte)(33)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FloralWhite;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DataGridView_FPFileList.DefaultCellStyle = dataGridViewCellStyle3;
            this.DataGridView_FPFileList.EnableHeadersVisualStyles = false;
            this.DataGridView_FPFileList.Location = new System.Drawing.Point(8, 83);
            this.DataGridView_FPFileList.MultiSelect = false;
            this.DataGridView_FPFileList.Name = "DataGridView_FPFileList";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(32)))), ((int)(((byte)(64)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Blue;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Yellow;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DataGridView_FPFileList.RowHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.DataGridView_FPFileList.RowHeadersVisible = false;
            this.DataGridView_FPFileList.RowTemplate.Height = 21;
            this.DataGridView_FPFileList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.DataGridView_FPFileList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DataGridView_FPFileList.Size = new System.Drawing.Size(424, 190);
            this.DataGridView_FPFileList.StandardTab = true;
            this.DataGridView_FPFileList.TabIndex = 3;
            this.DataGridView_FPFileList.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView_FPFileList_CellContentClick);
            this.DataGridView_FPFileList.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView_CellEndEdit);
            this.DataGridView_FPFileList.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView_CellValueChanged);
            this.DataGridView_FPFileList.CurrentCellDirtyStateChanged += new System.EventHandler(this.DataGridView_FPFileList_CurrentCellDirtyStateChanged);
            this.DataGridView_FPFileList.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.DataGridView_FPFileList_EditingControlShowing);
            this.DataGridView_FPFileList.SelectionChanged += new System.EventHandler(this.DataGridView_SelectionChanged);
            // 
            // Column_Selected
            // 
            this.Column_Selected.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_Selected.FillWeight = 25F;
            this.Column_Selected.HeaderText = "";
            this.Column_Selected.MinimumWidth = 20;
            this.Column_Selected.Name = "Column_Selected";
            this.Column_Selected.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // Column_Filename
            // 
            this.Column_Filename.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_Filename.FillWeight = 170F;
            this.Column_Filename.HeaderText = "";
            this.Column_Filename.MinimumWidth = 200;
            this.Column_Filename.Name = "Column_Filename";
            this.Column_Filename.ReadOnly = true;
            this.Column_Filename.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column_Filename.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column_IntervalTime
            // 
            this.Column_IntervalTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_IntervalTime.FillWeight = 40F;
            this.Column_IntervalTime.HeaderText = "";
            this.Column_IntervalTime.MaxInputLength = 5;
            this.Column_IntervalTime.MinimumWidth = 60;
            this.Column_IntervalTime.Name = "Column_IntervalTime";
            this.Column_IntervalTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column_LightID
            // 
            this.Column_LightID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_LightID.DropDownWidth = 190;
            this.Column_LightID.FillWeight = 60F;
            this.Column_LightID.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Column_LightID.HeaderText = "";
            this.Column_LightID.Items.AddRange(new object[] {
            ""});
            this.Column_LightID.MinimumWidth = 60;
            this.Column_LightID.Name = "Column_LightID";
            this.Column_LightID.Visible = false;
            // 
            // Column_Portrait
            // 
            this.Column_Portrait.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_Portrait.FillWeight = 60F;
            this.Column_Portrait.HeaderText = "";
            this.Column_Portrait.MinimumWidth = 60;
            this.Column_Portrait.Name = "Column_Portrait";
            // 
            // _btnDOWN
            // 
            this._btnDOWN.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this._btnDOWN.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
            this._btnDOWN.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._btnDOWN.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnDOWN.Image = global::BRIROREN.Properties.Resources.Downside2;
            this._btnDOWN.Location = new System.Drawing.Point(262, 59);
            this._btnDOWN.Name = "_btnDOWN";
            this._btnDOWN.Size = new System.Drawing.Size(84, 24);
            this._btnDOWN.TabIndex = 16;
            this._btnDOWN.UseVisualStyleBackColor = false;
            this._btnDOWN.Click += new System.EventHandler(this._btnDOWN_Click);
            // 
            // _btnUP
            // 
            this._btnUP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this._btnUP.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
            this._btnUP.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._btnUP.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnUP.Image = global::BRIROREN.Properties.Resources.Upside2;
            this._btnUP.Location = new System.Drawing.Point(177, 59);
            this._btnUP.Name = "_btnUP";
            this._btnUP.Size = new System.Drawing.Size(84, 24);
            this._btnUP.TabIndex = 15;
            this._btnUP.UseVisualStyleBackColor = false;
            this._btnUP.Click += new System.EventHandler(this._btnUP_Click);
            // 
            // FlatContentsView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.Controls.Add(this._gbxFPLayerFileList);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "FlatContentsView";
            this.Size = new System.Drawing.Size(856, 385);
            this.Load += new System.EventHandler(this.FlatContentsView_Load);
            this._gbxFPLayerFileList.ResumeLayout(false);
            this._gbxFPLayerFileList.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pbxFPLayoutImage)).EndInit();
            this._gbxFPPlayList.ResumeLayout(false);
            this._gbxFPPlayList.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView_FPFileList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox _pbxFPLayoutImage;
        private System.Windows.Forms.Button _btnFPPreview;
        private System.Windows.Forms.Label _lblFPLayoutImage;
        private System.Windows.Forms.DataGridView DataGridView_FPFileList;
        private BRIROREN.Controls.ColoredBorderPanel _gbxFPLayerFileList;
        private System.Windows.Forms.Button _btnFPAddList;
        private System.Windows.Forms.Button _btnFPDeleteList;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.Button _btnUP;
        private System.Windows.Forms.Button _btnDOWN;
        private System.Windows.Forms.CheckBox _chkSelectAll;
        private System.Windows.Forms.Button _btnPPTNewList;
        private BRIROREN.Controls.ColoredBorderPanel _gbxFPPlayList;
        private System.Windows.Forms.Label _lblContentsOverwriteMessage;
        private System.Windows.Forms.Button _btnLightID;
        private System.Windows.Forms.Label _lblContentListName;
        
        private System.Windows.Forms.Button _btnListClear;
        private System.Windows.Forms.Button _btnListNameChange;
        private System.Windows.Forms.ComboBox _cbxContentList;
        private System.Windows.Forms.Label _lblFilePath;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column_Selected;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_Filename;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_IntervalTime;
        private System.Windows.Forms.DataGridViewComboBoxColumn Column_LightID;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column_Portrait;
    }
}
