/*
 * Modal dialog around a FlatContentsView that shows a named flat contents list and lets the user
 * save it to USB memory or go on to device list settings, returning Yes, OK or Cancel. Save writes
 * the management list, asks for playback details through FPContentsSaveForm, then writes the USB
 * content; settings writes the management list and records the selected list index.
 * bButtonActionFlag lets FormClosing tell button-driven closes from others, which are routed
 * through the close handler. The caller reads the chosen index afterwards through
 * GetSelectedListIndex.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Drawing;



using BRIROREN.View;
using TALTEREL.Gui.Window;

namespace BRIROREN.Window
{
	public class FlatSendContentsForm : AdvanceWarningBaseForm
	{
        private System.ComponentModel.IContainer components = null;

        private Label label_Separater;
        private Button _btnFPListSave;
        private Button _btnClose;
        private FlatContentsView _ucnFlatContentsView;
        private Button _btnFPListSetting;

        /// <summary>
        /// Stays 0 until a button handler sets it; read back after the dialog closes.
        /// </summary>
        private int _selectedListIndex = 0;
        private List<ClsProjectorInfo> _targetList = new List<ClsProjectorInfo>();

		/// <summary>
		/// Set by every button handler so FormClosing does not run the close handler again.
		/// </summary>
		private bool bButtonActionFlag = false;

		public FlatSendContentsForm( string contentsListName, int count, bool singleMode )
		{
			InitializeComponent();

			this.setLocalizeString();
			this.SetLocalizeFont();

            _ucnFlatContentsView.setFlatContentsInfo(contentsListName, singleMode);

            // A zero count disables and greys the settings button; the save button is shown in
            // both cases.
            if ( 0 == count)
            {
                this._btnFPListSave.Visible = true;

                this._btnFPListSetting.Enabled = false;
                this._btnFPListSetting.BackColor = SystemColors.Control;
                this._btnFPListSetting.ForeColor = Color.DimGray;
            }
            else
            {
                this._btnFPListSave.Visible = true;

                this._btnFPListSetting.Enabled = true;
                this._btnFPListSetting.BackColor = Color.Black;
                this._btnFPListSetting.ForeColor = Color.White;
            }
			this.bButtonActionFlag = false;

		}

        // Windowsフォーム デザイナで使用されます。
        #region 部品

        private void InitializeComponent()
        {
            this.label_Separater = new System.Windows.Forms.Label();
            this._btnFPListSave = new System.Windows.Forms.Button();
            this._btnClose = new System.Windows.Forms.Button();
            this._btnFPListSetting = new System.Windows.Forms.Button();
            this._ucnFlatContentsView = new BRIROREN.View.FlatContentsView();
            this.SuspendLayout();
            // 
            // label_Separater
            // 
            this.label_Separater.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label_Separater.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_Separater.ForeColor = System.Drawing.Color.White;
            this.label_Separater.Location = new System.Drawing.Point(13, 405);
            this.label_Separater.Name = "label_Separater";
            this.label_Separater.Size = new System.Drawing.Size(851, 1);
            this.label_Separater.TabIndex = 0;
            // 
            // _btnFPListSave
            // 
            this._btnFPListSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnFPListSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this._btnFPListSave.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
            this._btnFPListSave.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._btnFPListSave.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnFPListSave.ForeColor = System.Drawing.Color.White;
            this._btnFPListSave.Location = new System.Drawing.Point(493, 421);
            this._btnFPListSave.Name = "_btnFPListSave";
            this._btnFPListSave.Size = new System.Drawing.Size(120, 28);
            this._btnFPListSave.TabIndex = 1;
            this._btnFPListSave.Text = "ほぞん";
            this._btnFPListSave.UseVisualStyleBackColor = false;
            this._btnFPListSave.Visible = false;
            this._btnFPListSave.Click += new System.EventHandler(this._btnFPListSave_Click);
            // 
            // _btnClose
            // 
            this._btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this._btnClose.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
            this._btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnClose.ForeColor = System.Drawing.Color.White;
            this._btnClose.Location = new System.Drawing.Point(745, 421);
            this._btnClose.Name = "_btnClose";
            this._btnClose.Size = new System.Drawing.Size(120, 28);
            this._btnClose.TabIndex = 2;
            this._btnClose.Text = "とじる";
            this._btnClose.UseVisualStyleBackColor = false;
            this._btnClose.Click += new System.EventHandler(this._btnClose_Clicked);
            // 
            // _btnFPListSetting
            // 
            this._btnFPListSetting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnFPListSetting.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this._btnFPListSetting.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
            this._btnFPListSetting.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._btnFPListSetting.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnFPListSetting.ForeColor = System.Drawing.Color.White;
            this._btnFPListSetting.Location = new System.Drawing.Point(619, 421);
            this._btnFPListSetting.Name = "_btnFPListSetting";
            this._btnFPListSetting.Size = new System.Drawing.Size(120, 28);
            this._btnFPListSetting.TabIndex = 4;
            this._btnFPListSetting.Text = "せってい";
            this._btnFPListSetting.UseVisualStyleBackColor = false;
            this._btnFPListSetting.Click += new System.EventHandler(this._btnFPListSetting_Click);
            // 
            // _ucnFlatContentsView
            // 
            this._ucnFlatContentsView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this._ucnFlatContentsView.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this._ucnFlatContentsView.Location = new System.Drawing.Point(13, 12);
            this._ucnFlatContentsView.Name = "_ucnFlatContentsView";
            this._ucnFlatContentsView.ScheduleIndex = 0;
            this._ucnFlatContentsView.Size = new System.Drawing.Size(851, 385);
            this._ucnFlatContentsView.TabIndex = 3;
            // 
            // FlatSendContentsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.ClientSize = new System.Drawing.Size(877, 461);
            this.Controls.Add(this._btnFPListSetting);
            this.Controls.Add(this._ucnFlatContentsView);
            this.Controls.Add(this._btnClose);
            this.Controls.Add(this._btnFPListSave);
            this.Controls.Add(this.label_Separater);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FlatSendContentsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "こんてんつりすとはいしん";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FlatSendContentsForm_FormClosing);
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
            this.Text = Resource.ClsZendaRa.GetString("FlatSendContentsForm.Title");

            this._btnFPListSave.Text = Resource.ClsZendaRa.GetString("FlatSendContentsForm.Save");
            this._btnFPListSetting.Text = Resource.ClsZendaRa.GetString("FlatSendContentsForm.Setting");
            this._btnClose.Text = Resource.ClsZendaRa.GetString("FlatSendContentsForm.Close");

		}

		#endregion


        #region ユーザーイベント

        private void _btnClose_Clicked( object sender, EventArgs e )
        {
            this.bButtonActionFlag = true;

            // The USB list index is read first and passed to SetDefaultContentInfo before the
            // dialog is cancelled.
            this._selectedListIndex = this._ucnFlatContentsView.GetSelectListIndexUSB();
            this._ucnFlatContentsView.SetDefaultContentInfo( this._selectedListIndex );

            this.DialogResult = DialogResult.Cancel;
        }


        private void _btnFPListSave_Click( object sender, EventArgs e )
        {
            this.bButtonActionFlag = true;

            this._ucnFlatContentsView.SetListNameChange( false );

            //──フラットコンテンツ管理リストの保存

			bool bRtn = this._ucnFlatContentsView.SaveContentManegementList( false ) ;
			// A failed management list save leaves the dialog open and skips the playback
			// questions.
			if( !bRtn )
			{
				return ;
			}

			//──フラットコンテンツ情報ファイルの保存

            this._selectedListIndex = this._ucnFlatContentsView.GetSelectListIndexUSB();

			//──ディフォルトの設定
			bool bSingleMode = true ;
			// These defaults stay when the details dialog returns OK or any result other than Yes
			// or No.
			bool bParentMode = false ;

			//──詳細情報の入力
			using( FPContentsSaveForm dlg = new FPContentsSaveForm() )
			{
				DialogResult dialogResult = dlg.ShowDialog() ;

				// Yes means multi with parent and No means multi without parent, matching
				// FPContentsSaveForm's save button mapping.
				switch( dialogResult )
				{
				case DialogResult.Yes:
					bSingleMode = false ;
					bParentMode = true ;
					break ;

				case DialogResult.No:
					bSingleMode = false ;
					bParentMode = false ;
					break ;
				}
			}

            // Only a successful USB write closes with Yes; on failure the dialog stays open.
            if (this._ucnFlatContentsView.SaveContentUSBMemory(this._selectedListIndex, bSingleMode, bParentMode))
            {
                this.DialogResult = DialogResult.Yes;
                return;
            }
        }


        private void _btnFPListSetting_Click( object sender, EventArgs e )
        {
            this.bButtonActionFlag = true;

            //────────────────────────────────
            //  フラットコンテンツ一覧更新処理
            //────────────────────────────────

            this._ucnFlatContentsView.SetListNameChange(true);

            //──フラットコンテンツ管理リストの保存
            if (this._ucnFlatContentsView.SaveContentManegementList(true))
            {
                // Unlike the save and close paths, this one takes GetSelectListIndex rather than
                // the USB index.
                this._selectedListIndex = this._ucnFlatContentsView.GetSelectListIndex();
                this.DialogResult = DialogResult.OK;
            }
        }


        /// <summary>
        /// 追加・更新・削除したリストの位置を返す
        /// </summary>
        /// <returns></returns>
        public int GetSelectedListIndex()
        {
            return this._selectedListIndex;
        }


		private void FlatSendContentsForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Closes not started by a button, such as the title bar close, still go through the
			// close handler, which receives null event args.
			if( !this.bButtonActionFlag )
			{
				this._btnClose_Clicked( sender, null );
			}
		}
        #endregion
	}
}
