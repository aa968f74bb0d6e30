/*
 * Modal dialog that lists projector devices for flat content, loading a target list and an
 * other-target list into the embedded list view, and closes with a result telling the caller which
 * action succeeded. Delivery and save both call the list view's SaveDeviceInfoList and differ only
 * in the flag passed; the dialog stays open when that call returns false. Delivery is offered only
 * when the target list has entries.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using BRIROREN.View;
using TALTEREL.Gui.Window;
using System.Drawing;


//──FlatContents
namespace BRIROREN.Window
{
	public class FPDeviceListSettingForm : AdvanceWarningBaseForm
	{
        private System.ComponentModel.IContainer components = null;

        private FPContentsListView _ucnFPContentsListView;
        private Label _lblSeparater;
        private Button _btnContentDelivery;
        private Button _btnContentSave;
        private Button _btnCancel;
        /// <summary>
        /// The constructor replaces this with the caller's own list reference, not a copy.
        /// </summary>
        private List<ClsProjectorInfo> _targetList = new List<ClsProjectorInfo>();

		

		public FPDeviceListSettingForm(List<ClsProjectorInfo> target, List<ClsProjectorInfo> otherTarget)
		{
			InitializeComponent();

            this._ucnFPContentsListView.SetBorderColor(Color.FromArgb(201, 174, 11));

			this.setLocalizeString();
			this.SetLocalizeFont();

            // The operation type is set before the device lists are loaded into the view.
            this._ucnFPContentsListView.SetFPContentOperationType(FlatContentsDataManager.FlatOperationType.Main);
            this._ucnFPContentsListView.setFPDeviceListInfo(target, otherTarget);

            this._targetList = target;
            // With no targets there is nothing to deliver, so the delivery button is disabled and
            // greyed; otherwise it is enabled in black and white.
            if (0 == this._targetList.Count)
            {
                this._btnContentDelivery.Enabled = false;
                this._btnContentDelivery.BackColor = SystemColors.Control;
                this._btnContentDelivery.ForeColor = Color.DimGray;
            }
            else
            {
                this._btnContentDelivery.Enabled = true;
                this._btnContentDelivery.BackColor = System.Drawing.Color.Black;
                this._btnContentDelivery.ForeColor = System.Drawing.Color.White;
            }
		}

        // Windowsフォーム デザイナで使用されます。
        #region 部品

        private void InitializeComponent()
        {
            this._lblSeparater = new System.Windows.Forms.Label();
            this._btnContentDelivery = new System.Windows.Forms.Button();
            this._btnContentSave = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this._ucnFPContentsListView = new BRIROREN.View.FPContentsListView();
            this.SuspendLayout();
            // 
            // _lblSeparater
            // 
            this._lblSeparater.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lblSeparater.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._lblSeparater.Location = new System.Drawing.Point(13, 386);
            this._lblSeparater.Name = "_lblSeparater";
            this._lblSeparater.Size = new System.Drawing.Size(878, 1);
            this._lblSeparater.TabIndex = 1;
            this._lblSeparater.Text = "label1";
            // 
            // _btnContentDelivery
            // 
            this._btnContentDelivery.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnContentDelivery.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this._btnContentDelivery.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
            this._btnContentDelivery.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._btnContentDelivery.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnContentDelivery.ForeColor = System.Drawing.Color.White;
            this._btnContentDelivery.Location = new System.Drawing.Point(519, 404);
            this._btnContentDelivery.Name = "_btnContentDelivery";
            this._btnContentDelivery.Size = new System.Drawing.Size(120, 28);
            this._btnContentDelivery.TabIndex = 2;
            this._btnContentDelivery.Text = "はいしん";
            this._btnContentDelivery.UseVisualStyleBackColor = false;
            this._btnContentDelivery.Click += new System.EventHandler(this._btnContentDelivery_Click);
            // 
            // _btnContentSave
            // 
            this._btnContentSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnContentSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this._btnContentSave.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
            this._btnContentSave.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._btnContentSave.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnContentSave.ForeColor = System.Drawing.Color.White;
            this._btnContentSave.Location = new System.Drawing.Point(645, 404);
            this._btnContentSave.Name = "_btnContentSave";
            this._btnContentSave.Size = new System.Drawing.Size(120, 28);
            this._btnContentSave.TabIndex = 3;
            this._btnContentSave.Text = "ほぞん";
            this._btnContentSave.UseVisualStyleBackColor = false;
            this._btnContentSave.Click += new System.EventHandler(this._btnContentSave_Click);
            // 
            // _btnCancel
            // 
            this._btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this._btnCancel.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
            this._btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnCancel.ForeColor = System.Drawing.Color.White;
            this._btnCancel.Location = new System.Drawing.Point(771, 404);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(120, 28);
            this._btnCancel.TabIndex = 4;
            this._btnCancel.Text = "きゃんせる";
            this._btnCancel.UseVisualStyleBackColor = false;
            this._btnCancel.Click += new System.EventHandler(this._btnCancel_Click);
            // 
            // _ucnFPContentsListView
            // 
            this._ucnFPContentsListView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._ucnFPContentsListView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this._ucnFPContentsListView.Location = new System.Drawing.Point(13, 14);
            this._ucnFPContentsListView.Name = "_ucnFPContentsListView";
            this._ucnFPContentsListView.ScheduleIndex = 0;
            this._ucnFPContentsListView.Size = new System.Drawing.Size(878, 359);
            this._ucnFPContentsListView.TabIndex = 0;
            // 
            // FPDeviceListSettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.ClientSize = new System.Drawing.Size(904, 442);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._btnContentSave);
            this.Controls.Add(this._btnContentDelivery);
            this.Controls.Add(this._lblSeparater);
            this.Controls.Add(this._ucnFPContentsListView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FPDeviceListSettingForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "きざいりすとせってい";
            this.Load += new System.EventHandler(this.FPDeviceListSettingForm_Load);
            this.ResumeLayout(false);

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

        #region ローカライズ対応

        private void setLocalizeString()
		{
            this.Text = Resource.ClsZendaRa.GetString("FPDeviceListSettingForm.Title");

            this._btnCancel.Text = Resource.ClsZendaRa.GetString("FPDeviceListSettingForm.Cancel");
            this._btnContentDelivery.Text = Resource.ClsZendaRa.GetString("FPDeviceListSettingForm.Delivery");
            this._btnContentSave.Text = Resource.ClsZendaRa.GetString("FPDeviceListSettingForm.Save");

		}

		#endregion


        #region ユーザーイベント

        private void _btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without saving anything.
            this.DialogResult = DialogResult.Cancel;
        }


        private void _btnContentSave_Click(object sender, EventArgs e)
        {
            // Plain save closes with Yes only on success; on false the form stays open so the user
            // can retry or cancel.
            if( this._ucnFPContentsListView.SaveDeviceInfoList(false) )
            {
                this.DialogResult = DialogResult.Yes;
            }

        }


        private void _btnContentDelivery_Click(object sender, EventArgs e)
        {
            // Same save with the delivery flag set; success closes with OK so the caller can tell
            // delivery from plain save.
            if( this._ucnFPContentsListView.SaveDeviceInfoList(true) )
            {
                this.DialogResult = DialogResult.OK;
            }

        }



        private void FPDeviceListSettingForm_Load(object sender, EventArgs e)
        {

        }

        #endregion
	}
}
