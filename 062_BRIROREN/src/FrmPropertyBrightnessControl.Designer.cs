using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZendaRa = BRIROREN.Resource.ClsZendaRa;

namespace BRIROREN
{
	public class FrmPropertyBrightnessControl : TALTEREL.Gui.Window.AdvanceWarningBaseForm
	{
		private static ClsBRIRORENDataControl _DataControl;

		private ClsBrightnessControlInfo _BrightnessControlInfo;

		/// <summary>
		/// プロパティモード
		/// </summary>
		private EnuPropertyMode _PropertyMode = EnuPropertyMode.NORMAL;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.Button Button_OK;
		private System.Windows.Forms.Button Button_Cancel;
		private System.Windows.Forms.Label Label_Memo;
		private System.Windows.Forms.TextBox TextBox_Memo;
		private System.Windows.Forms.Label Label_BrightnessControl;
		private System.Windows.Forms.TextBox TextBox_BrightnessControl;

		/// <summary>
		/// プロパティモード
		/// </summary>
		public EnuPropertyMode PropertyMode
		{
			get { return _PropertyMode; }
			set { _PropertyMode = value; }
		}

		/// <summary>
		/// ブライトネスコントロール情報
		/// </summary>
		public ClsBrightnessControlInfo BrightnessControlInfo
		{
			get { return _BrightnessControlInfo; }
			set { _BrightnessControlInfo = value; }
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public FrmPropertyBrightnessControl()
		{
			InitializeComponent();
			//ローカライズ済みのコントロールループを回すため
			//テキストの取得はインスタンス生成の後
			SetLocalizeString();
			SetLocalizeFont();
		}

		/// <summary>
		/// ローカリズ文字列を設定する
		/// </summary>
		private void SetLocalizeString()
		{
			this.Text = ZendaRa.GetString("FrmPropertyBrightnessControl.Title_Normal"); // ブライトネスコントロールの管理/プロパティ 
			this.Label_BrightnessControl.Text = ZendaRa.GetString("FrmPropertyBrightnessControl.Label_BrightnessControl"); // ブライトネスコントロール名
			this.Label_Memo.Text = ZendaRa.GetString("FrmPropertyBrightnessControl.Label_Memo");     // 備考
			this.Button_OK.Text = ZendaRa.GetString("BRIROREN.Button_OK");
			this.Button_Cancel.Text = ZendaRa.GetString("BRIROREN.Button_Cancel");
		}


		/// <summary>
		/// フォームロード時の処理です。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FrmPropertyBrightnessControl_Load(object sender, EventArgs e)
		{
			_DataControl = ClsBRIRORENDataControl.GetInstance();

			if (_PropertyMode == EnuPropertyMode.CREATE)
			{
				this.Text = ZendaRa.GetString("FrmPropertyBrightnessControl.Title_Create"); // ブライトネスコントロールの管理/新規作成
				_BrightnessControlInfo = new ClsBrightnessControlInfo();
			}
			else
			{
				if (_BrightnessControlInfo == null)
				{
					return;
				}

				this.TextBox_BrightnessControl.Text = _BrightnessControlInfo.Name;
				this.TextBox_Memo.Text = _BrightnessControlInfo.Memo;
			}
		}

		private void Button_OK_Click(object sender, EventArgs e)
		{
			this.TextBox_BrightnessControl.Text = this.TextBox_BrightnessControl.Text.Trim();

			if (_PropertyMode == EnuPropertyMode.CREATE)
			{
				if (CreateBrightnessControlInfo())
				{
					_DataControl.ProjectorInfo.BrightnessControlList.Add(_BrightnessControlInfo);
					_DataControl.ProjectorInfo.CreateBrightnessControlInfo(_BrightnessControlInfo);

					this.DialogResult = DialogResult.OK;
				}
			}
			else
			{
				if (UpdateBrightnessControlInfo())
				{
					_DataControl.ProjectorInfo.UpdateBrightnessControlInfo(_BrightnessControlInfo);

					this.DialogResult = DialogResult.OK;
				}
			}
		}

		private void Button_Cancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// --------------------------------------------------
		/// <summary>
		/// 入力内容から新しいブライトネスコントロール情報を作成する
		/// </summary>
		/// <returns></returns>
		/// --------------------------------------------------
		private bool CreateBrightnessControlInfo()
		{
			bool retVal = true;
			if (CheckBrightnessControlName(this.TextBox_BrightnessControl.Text))
			{
				_BrightnessControlInfo.Index = GetNewIndex();
				_BrightnessControlInfo.Name = this.TextBox_BrightnessControl.Text;
				_BrightnessControlInfo.Memo = this.TextBox_Memo.Text;

			}
			else retVal = false;

			return retVal;
		}

		/// --------------------------------------------------
		/// <summary>
		/// 入力内容でブライトネスコントロール情報を更新する
		/// </summary>
		/// <returns></returns>
		/// --------------------------------------------------
		private bool UpdateBrightnessControlInfo()
		{
			bool retVal = true;
			if (CheckBrightnessControlName(this.TextBox_BrightnessControl.Text))
			{
				_BrightnessControlInfo.Name = this.TextBox_BrightnessControl.Text;
				_BrightnessControlInfo.Memo = this.TextBox_Memo.Text;
			}
			else retVal = false;

			return retVal;
		}

		/// <summary>
		/// ブライトネス名のチェック
		/// </summary>
		/// <param name="brightnessControlName"></param>
		/// <returns></returns>
		private bool CheckBrightnessControlName(string brightnessControlName)
		{
			bool boolRtn = true;

			if (string.IsNullOrEmpty(brightnessControlName))
			{
				ClsBRIRORENMisc.ShowMessage("Msg.FrmPropertyBrightnessControl.NotInputBrightnessControl", "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				boolRtn = false;
			}
			else
			{
				foreach (ClsBrightnessControlInfo brightnessControlInfo in _DataControl.ProjectorInfo.BrightnessControlList)
				{
					if (brightnessControlInfo.Index != _BrightnessControlInfo.Index && brightnessControlInfo.Name == brightnessControlName)
					{
						ClsBRIRORENMisc.ShowMessage("Msg.FrmPropertyBrightnessControl.SameBrightnessControl_Used", "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						boolRtn = false;
						break;
					}
				}
			}

			return boolRtn;
		}

		/// <summary>
		/// ブライトネスコントロール情報のインデックスを取得する
		/// </summary>
		/// <returns></returns>
		private string GetNewIndex()
		{
			string strRtn = string.Empty;

			List<string> strIndex = new List<string>();
			int iNewIndex = 40001;

			foreach (ClsBrightnessControlInfo brightnessControlInfo in _DataControl.ProjectorInfo.BrightnessControlList)
			{
				strIndex.Add(brightnessControlInfo.Index);
			}

			int intFor=0;
			for (intFor = 0; intFor < strIndex.Count; intFor++)
			{
				if (strIndex[intFor] == iNewIndex.ToString())
				{
					strIndex.RemoveAt(intFor);
					intFor = -1;
					iNewIndex = iNewIndex + 1;
				}
			}

			if(intFor==strIndex.Count)strRtn = iNewIndex.ToString();

			return strRtn;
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

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// </summary>
		private void InitializeComponent()
		{
			this.Button_OK = new System.Windows.Forms.Button();
			this.Button_Cancel = new System.Windows.Forms.Button();
			this.Label_Memo = new System.Windows.Forms.Label();
			this.TextBox_Memo = new System.Windows.Forms.TextBox();
			this.Label_BrightnessControl = new System.Windows.Forms.Label();
			this.TextBox_BrightnessControl = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// Button_OK
			// 
			this.Button_OK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
			this.Button_OK.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
			this.Button_OK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.Button_OK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.Button_OK.ForeColor = System.Drawing.Color.White;
			this.Button_OK.Location = new System.Drawing.Point(141, 202);
			this.Button_OK.Name = "Button_OK";
			this.Button_OK.Size = new System.Drawing.Size(120, 28);
			this.Button_OK.TabIndex = 2;
			this.Button_OK.UseVisualStyleBackColor = false;
			this.Button_OK.Click += new System.EventHandler(this.Button_OK_Click);
			// 
			// Button_Cancel
			// 
			this.Button_Cancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
			this.Button_Cancel.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
			this.Button_Cancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.Button_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.Button_Cancel.ForeColor = System.Drawing.Color.White;
			this.Button_Cancel.Location = new System.Drawing.Point(267, 202);
			this.Button_Cancel.Name = "Button_Cancel";
			this.Button_Cancel.Size = new System.Drawing.Size(120, 28);
			this.Button_Cancel.TabIndex = 3;
			this.Button_Cancel.UseVisualStyleBackColor = false;
			this.Button_Cancel.Click += new System.EventHandler(this.Button_Cancel_Click);
			// 
			// Label_Memo
			// 
			this.Label_Memo.AutoSize = true;
			this.Label_Memo.ForeColor = System.Drawing.Color.White;
			this.Label_Memo.Location = new System.Drawing.Point(17, 66);
			this.Label_Memo.Name = "Label_Memo";
			this.Label_Memo.Size = new System.Drawing.Size(41, 13);
			this.Label_Memo.TabIndex = 11;
			this.Label_Memo.Text = "Memo";
			// 
			// TextBox_Memo
			// 
			this.TextBox_Memo.Location = new System.Drawing.Point(19, 81);
			this.TextBox_Memo.MaxLength = 512;
			this.TextBox_Memo.Multiline = true;
			this.TextBox_Memo.Name = "TextBox_Memo";
			this.TextBox_Memo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.TextBox_Memo.Size = new System.Drawing.Size(368, 86);
			this.TextBox_Memo.TabIndex = 1;
			// 
			// Label_BrightnessControl
			// 
			this.Label_BrightnessControl.AutoSize = true;
			this.Label_BrightnessControl.ForeColor = System.Drawing.Color.White;
			this.Label_BrightnessControl.Location = new System.Drawing.Point(17, 17);
			this.Label_BrightnessControl.Name = "Label_BrightnessControl";
			this.Label_BrightnessControl.Size = new System.Drawing.Size(38, 13);
			this.Label_BrightnessControl.TabIndex = 9;
			this.Label_BrightnessControl.Text = "Name";
			// 
			// TextBox_BrightnessControl
			// 
			this.TextBox_BrightnessControl.Location = new System.Drawing.Point(19, 32);
			this.TextBox_BrightnessControl.MaxLength = 128;
			this.TextBox_BrightnessControl.Name = "TextBox_BrightnessControl";
			this.TextBox_BrightnessControl.Size = new System.Drawing.Size(368, 20);
			this.TextBox_BrightnessControl.TabIndex = 0;
			// 
			// FrmPropertyBrightnessControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
			this.ClientSize = new System.Drawing.Size(408, 252);
			this.Controls.Add(this.Button_OK);
			this.Controls.Add(this.Button_Cancel);
			this.Controls.Add(this.Label_Memo);
			this.Controls.Add(this.TextBox_Memo);
			this.Controls.Add(this.Label_BrightnessControl);
			this.Controls.Add(this.TextBox_BrightnessControl);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmPropertyBrightnessControl";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Load += new System.EventHandler(this.FrmPropertyBrightnessControl_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
