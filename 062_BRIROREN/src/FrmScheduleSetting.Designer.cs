using System.Drawing;
using System.Windows.Forms;
namespace BRIROREN
{
    partial class FrmScheduleSetting
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DataGridView DataGridView_ScheduleSetting;
        private Button Button_AddSchedule;
        private Button Button_EditSchedule;
        private Button Button_DeleteSchedule;
        private Button Button_Close;
        private DataGridViewCheckBoxColumn Column_Invalid;
        private DataGridViewTextBoxColumn Column_SetPosition;
        private DataGridViewTextBoxColumn Column_Date;
        private DataGridViewTextBoxColumn Column_Command1;
        private DataGridViewTextBoxColumn Column_Command2;
        private DataGridViewTextBoxColumn Column_Command3;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			this.DataGridView_ScheduleSetting = new System.Windows.Forms.DataGridView();
			this.Column_Invalid = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.Column_SetPosition = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column_Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column_Command1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column_Command2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column_Command3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Button_AddSchedule = new System.Windows.Forms.Button();
			this.Button_EditSchedule = new System.Windows.Forms.Button();
			this.Button_DeleteSchedule = new System.Windows.Forms.Button();
			this.Button_Close = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.DataGridView_ScheduleSetting)).BeginInit();
			this.SuspendLayout();
			// 
			// DataGridView_ScheduleSetting
			// 
			this.DataGridView_ScheduleSetting.AllowUserToAddRows = false;
			this.DataGridView_ScheduleSetting.AllowUserToDeleteRows = false;
			this.DataGridView_ScheduleSetting.AllowUserToResizeRows = false;
			this.DataGridView_ScheduleSetting.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
			this.DataGridView_ScheduleSetting.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			this.DataGridView_ScheduleSetting.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.Black;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
			dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Black;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.DataGridView_ScheduleSetting.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.DataGridView_ScheduleSetting.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.DataGridView_ScheduleSetting.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_Invalid,
            this.Column_SetPosition,
            this.Column_Date,
            this.Column_Command1,
            this.Column_Command2,
            this.Column_Command3});
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.Color.Black;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
			dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(103)))), ((int)(((byte)(33)))));
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FloralWhite;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.DataGridView_ScheduleSetting.DefaultCellStyle = dataGridViewCellStyle2;
			this.DataGridView_ScheduleSetting.Dock = System.Windows.Forms.DockStyle.Top;
			this.DataGridView_ScheduleSetting.EnableHeadersVisualStyles = false;
			this.DataGridView_ScheduleSetting.Location = new System.Drawing.Point(0, 0);
			this.DataGridView_ScheduleSetting.MultiSelect = false;
			this.DataGridView_ScheduleSetting.Name = "DataGridView_ScheduleSetting";
			this.DataGridView_ScheduleSetting.RowHeadersVisible = false;
			this.DataGridView_ScheduleSetting.RowTemplate.Height = 21;
			this.DataGridView_ScheduleSetting.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.DataGridView_ScheduleSetting.Size = new System.Drawing.Size(572, 248);
			this.DataGridView_ScheduleSetting.StandardTab = true;
			this.DataGridView_ScheduleSetting.TabIndex = 0;
			this.DataGridView_ScheduleSetting.CurrentCellDirtyStateChanged += new System.EventHandler(this.DataGridView_ScheduleSetting_CurrentCellDirtyStateChanged);
			this.DataGridView_ScheduleSetting.SelectionChanged += new System.EventHandler(this.DataGridView_ScheduleSetting_SelectionChanged);
			// 
			// Column_Invalid
			// 
			this.Column_Invalid.FillWeight = 91.37056F;
			this.Column_Invalid.HeaderText = "";
			this.Column_Invalid.Name = "Column_Invalid";
			this.Column_Invalid.Width = 5;
			// 
			// Column_SetPosition
			// 
			this.Column_SetPosition.FillWeight = 101.7259F;
			this.Column_SetPosition.HeaderText = "";
			this.Column_SetPosition.Name = "Column_SetPosition";
			this.Column_SetPosition.ReadOnly = true;
			this.Column_SetPosition.Width = 5;
			// 
			// Column_Date
			// 
			this.Column_Date.FillWeight = 101.7259F;
			this.Column_Date.HeaderText = "";
			this.Column_Date.Name = "Column_Date";
			this.Column_Date.ReadOnly = true;
			this.Column_Date.Width = 5;
			// 
			// Column_Command1
			// 
			this.Column_Command1.FillWeight = 101.7259F;
			this.Column_Command1.HeaderText = "";
			this.Column_Command1.Name = "Column_Command1";
			this.Column_Command1.ReadOnly = true;
			this.Column_Command1.Width = 5;
			// 
			// Column_Command2
			// 
			this.Column_Command2.FillWeight = 101.7259F;
			this.Column_Command2.HeaderText = "";
			this.Column_Command2.Name = "Column_Command2";
			this.Column_Command2.ReadOnly = true;
			this.Column_Command2.Width = 5;
			// 
			// Column_Command3
			// 
			this.Column_Command3.FillWeight = 101.7259F;
			this.Column_Command3.HeaderText = "";
			this.Column_Command3.Name = "Column_Command3";
			this.Column_Command3.ReadOnly = true;
			this.Column_Command3.Width = 5;
			// 
			// Button_AddSchedule
			// 
			this.Button_AddSchedule.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
			this.Button_AddSchedule.BackgroundImage = global::BRIROREN.Properties.Resources.btn_disable;
			this.Button_AddSchedule.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.Button_AddSchedule.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.Button_AddSchedule.ForeColor = System.Drawing.Color.White;
			this.Button_AddSchedule.Location = new System.Drawing.Point(64, 260);
			this.Button_AddSchedule.Name = "Button_AddSchedule";
			this.Button_AddSchedule.Size = new System.Drawing.Size(75, 23);
			this.Button_AddSchedule.TabIndex = 1;
			this.Button_AddSchedule.UseVisualStyleBackColor = false;
			this.Button_AddSchedule.Click += new System.EventHandler(this.Button_AddSchedule_Click);
			// 
			// Button_EditSchedule
			// 
			this.Button_EditSchedule.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
			this.Button_EditSchedule.BackgroundImage = global::BRIROREN.Properties.Resources.btn_disable;
			this.Button_EditSchedule.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.Button_EditSchedule.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.Button_EditSchedule.ForeColor = System.Drawing.Color.White;
			this.Button_EditSchedule.Location = new System.Drawing.Point(154, 260);
			this.Button_EditSchedule.Name = "Button_EditSchedule";
			this.Button_EditSchedule.Size = new System.Drawing.Size(75, 23);
			this.Button_EditSchedule.TabIndex = 2;
			this.Button_EditSchedule.UseVisualStyleBackColor = false;
			this.Button_EditSchedule.Click += new System.EventHandler(this.Button_EditSchedule_Click);
			// 
			// Button_DeleteSchedule
			// 
			this.Button_DeleteSchedule.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
			this.Button_DeleteSchedule.BackgroundImage = global::BRIROREN.Properties.Resources.btn_disable;
			this.Button_DeleteSchedule.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.Button_DeleteSchedule.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.Button_DeleteSchedule.ForeColor = System.Drawing.Color.White;
			this.Button_DeleteSchedule.Location = new System.Drawing.Point(246, 260);
			this.Button_DeleteSchedule.Name = "Button_DeleteSchedule";
			this.Button_DeleteSchedule.Size = new System.Drawing.Size(75, 23);
			this.Button_DeleteSchedule.TabIndex = 3;
			this.Button_DeleteSchedule.UseVisualStyleBackColor = false;
			this.Button_DeleteSchedule.Click += new System.EventHandler(this.Button_DeleteSchedule_Click);
			// 
			// Button_Close
			// 
			this.Button_Close.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
			this.Button_Close.BackgroundImage = global::BRIROREN.Properties.Resources.btn_disable;
			this.Button_Close.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.Button_Close.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.Button_Close.ForeColor = System.Drawing.Color.White;
			this.Button_Close.Location = new System.Drawing.Point(472, 271);
			this.Button_Close.Name = "Button_Close";
			this.Button_Close.Size = new System.Drawing.Size(75, 23);
			this.Button_Close.TabIndex = 4;
			this.Button_Close.UseVisualStyleBackColor = false;
			this.Button_Close.Click += new System.EventHandler(this.Button_Close_Click);
			// 
			// FrmScheduleSetting
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
			this.ClientSize = new System.Drawing.Size(572, 306);
			this.Controls.Add(this.Button_Close);
			this.Controls.Add(this.Button_DeleteSchedule);
			this.Controls.Add(this.Button_EditSchedule);
			this.Controls.Add(this.Button_AddSchedule);
			this.Controls.Add(this.DataGridView_ScheduleSetting);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmScheduleSetting";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmScheduleSetting_FormClosing);
			this.Load += new System.EventHandler(this.FrmScheduleSetting_Load);
			((System.ComponentModel.ISupportInitialize)(this.DataGridView_ScheduleSetting)).EndInit();
			this.ResumeLayout(false);

        }

        #endregion
    }
}
