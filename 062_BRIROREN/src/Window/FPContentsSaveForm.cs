/*
 * Shows a modal choice between single and multi playback, with a parent option that only counts in
 * multi mode, and reports the choice through DialogResult rather than through properties. The
 * radio click handlers keep _bSinglePlayback and the check box's clickability in step, the check
 * box handler mirrors its state into _bParentMode, and the save button turns both flags into one
 * of three results.
 */
using System;
using System.Windows.Forms;

using System.Drawing;

using FlatContentsDataManager;
using TALTEREL.Gui.Window;

namespace BRIROREN.Window
{
	public class FPContentsSaveForm : AdvanceWarningBaseForm
	{
        private System.ComponentModel.IContainer components = null;
		private Label lblMessage;
		private RadioButton rbtnSinglePlayback;
		private RadioButton rbtnMultiPlayback;
		private CheckBox chkParentMode;
		private Button btnSaveOK;

		#region 部品

        private void InitializeComponent()
        {
			this.lblMessage = new System.Windows.Forms.Label();
			this.rbtnSinglePlayback = new System.Windows.Forms.RadioButton();
			this.rbtnMultiPlayback = new System.Windows.Forms.RadioButton();
			this.chkParentMode = new System.Windows.Forms.CheckBox();
			this.btnSaveOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblMessage
			// 
			this.lblMessage.ForeColor = System.Drawing.Color.White;
			this.lblMessage.Location = new System.Drawing.Point(25, 24);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(439, 35);
			this.lblMessage.TabIndex = 0;
			this.lblMessage.Text = "label1";
			this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// rbtnSinglePlayback
			// 
			this.rbtnSinglePlayback.AutoSize = true;
			this.rbtnSinglePlayback.Checked = true;
			this.rbtnSinglePlayback.ForeColor = System.Drawing.Color.White;
			this.rbtnSinglePlayback.Location = new System.Drawing.Point(68, 73);
			this.rbtnSinglePlayback.Name = "rbtnSinglePlayback";
			this.rbtnSinglePlayback.Size = new System.Drawing.Size(66, 20);
			this.rbtnSinglePlayback.TabIndex = 1;
			this.rbtnSinglePlayback.TabStop = true;
			this.rbtnSinglePlayback.Text = "Single";
			this.rbtnSinglePlayback.UseVisualStyleBackColor = true;
			this.rbtnSinglePlayback.Click += new System.EventHandler(this.rbtnSinglePlayback_Click);
			// 
			// rbtnMultiPlayback
			// 
			this.rbtnMultiPlayback.AutoSize = true;
			this.rbtnMultiPlayback.ForeColor = System.Drawing.Color.White;
			this.rbtnMultiPlayback.Location = new System.Drawing.Point(68, 121);
			this.rbtnMultiPlayback.Name = "rbtnMultiPlayback";
			this.rbtnMultiPlayback.Size = new System.Drawing.Size(60, 20);
			this.rbtnMultiPlayback.TabIndex = 2;
			this.rbtnMultiPlayback.Text = "Multi";
			this.rbtnMultiPlayback.UseVisualStyleBackColor = true;
			this.rbtnMultiPlayback.Click += new System.EventHandler(this.rbtnMultiPlayback_Click);
			// 
			// chkParentMode
			// 
			this.chkParentMode.AutoSize = true;
			this.chkParentMode.ForeColor = System.Drawing.Color.White;
			this.chkParentMode.Location = new System.Drawing.Point(93, 157);
			this.chkParentMode.Name = "chkParentMode";
			this.chkParentMode.Size = new System.Drawing.Size(71, 21);
			this.chkParentMode.TabIndex = 3;
			this.chkParentMode.Text = "Parent";
			this.chkParentMode.UseVisualStyleBackColor = true;
			this.chkParentMode.CheckedChanged += new System.EventHandler(this.chkParentMode_CheckedChanged);
			// 
			// btnSaveOK
			// 
			this.btnSaveOK.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
			this.btnSaveOK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.btnSaveOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnSaveOK.ForeColor = System.Drawing.Color.White;
			this.btnSaveOK.Location = new System.Drawing.Point(195, 231);
			this.btnSaveOK.Name = "btnSaveOK";
			this.btnSaveOK.Size = new System.Drawing.Size(84, 28);
			this.btnSaveOK.TabIndex = 4;
			this.btnSaveOK.Text = "save";
			this.btnSaveOK.UseVisualStyleBackColor = true;
			this.btnSaveOK.Click += new System.EventHandler(this.btnSaveOK_Click);
			// 
			// FPContentsSaveForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
			this.ClientSize = new System.Drawing.Size(494, 294);
			this.ControlBox = false;
			this.Controls.Add(this.btnSaveOK);
			this.Controls.Add(this.chkParentMode);
			this.Controls.Add(this.rbtnMultiPlayback);
			this.Controls.Add(this.rbtnSinglePlayback);
			this.Controls.Add(this.lblMessage);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Location = new System.Drawing.Point(0, 0);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FPContentsSaveForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "";
			this.Load += new System.EventHandler(this.FPContentsSaveForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

		/// <summary>
		/// Starts true to match the designer's initially checked single radio button; _bParentMode
		/// starts false.
		/// </summary>
		bool _bSinglePlayback = true;
		bool _bParentMode;


		public FPContentsSaveForm()
		{
			InitializeComponent();
            this.setLocalizeString();
            this.SetLocalizeFont();
		}

		#region ローカライズ対応

		private void setLocalizeString()
		{
			this.lblMessage.Text = Resource.ClsZendaRa.GetString( "FlatContentsSaveForm.Message" );

			this.rbtnSinglePlayback.Text = Resource.ClsZendaRa.GetString( "FlatContentsSaveForm.Single" );
			this.rbtnMultiPlayback.Text = Resource.ClsZendaRa.GetString( "FlatContentsSaveForm.Multi" );
			this.chkParentMode.Text = Resource.ClsZendaRa.GetString( "FlatContentsSaveForm.Parent" );

			this.btnSaveOK.Text = Resource.ClsZendaRa.GetString( "FlatContentsSaveForm.Save" );
		}

		#endregion

		#region ユーザーイベント

		private void FPContentsSaveForm_Load(object sender, EventArgs e)
		{
			this.rbtnSinglePlayback.Select();
		}

		private void rbtnSinglePlayback_Click(object sender, EventArgs e)
		{
			// Choosing single clears the parent flag and box; AutoCheck false stops user clicks
			// from ticking it, and the dim colour marks it inactive.
			this._bSinglePlayback = true;
			this._bParentMode = false;
			this.chkParentMode.Checked = false;
			this.chkParentMode.Enabled = true;
			this.chkParentMode.AutoCheck = false;
			this.chkParentMode.ForeColor = System.Drawing.Color.DimGray;
		}


		private void rbtnMultiPlayback_Click(object sender, EventArgs e)
		{
			this._bSinglePlayback = false;

			// In multi mode the box becomes clickable again; its checked state and _bParentMode
			// are left as they were.
			this.chkParentMode.Enabled = true;
			this.chkParentMode.AutoCheck = true;
			this.chkParentMode.ForeColor = System.Drawing.Color.White;
		}

		private void chkParentMode_CheckedChanged(object sender, EventArgs e)
		{
			// If the box gets checked while single is chosen, unchecking it re-raises this event,
			// and both passes leave _bParentMode false.
			if( this._bSinglePlayback )
			{
				this.chkParentMode.Checked = false;
			}
			this._bParentMode = this.chkParentMode.Checked;
		}

		private void btnSaveOK_Click(object sender, EventArgs e)
		{
			// Single gives OK, multi with parent gives Yes, and multi without parent gives No;
			// setting DialogResult closes the modal form.
			if( this._bSinglePlayback )
			{
				this.DialogResult = DialogResult.OK;
			}
			else
			{
				if( this._bParentMode )
				{
					this.DialogResult = DialogResult.Yes;
				}
				else
				{
					this.DialogResult = DialogResult.No;
				}
			}
		}
		#endregion
	}
}
