/*
 * Shows a modal license-setup error dialog, built only through the static ShowError and
 * ShowErrorMessage methods, which create a private instance, show it and dispose it. The
 * constructors store either an input-check error code or a title and message, optionally with a
 * subtitle and icon. The Load handler picks the text source: with no title and no message it asks
 * SetupLicenseInput.GetMessage for the error code's text, otherwise it shows the given text. It
 * then makes the window taller when the wrapped message is taller than its panel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using BRIROREN;
using BRIROREN.License;

namespace BRIROREN.Window.License
{
	/// <summary>
	/// ライセンス設定のエラーを表示するダイアログです。
	/// </summary>
	public class SetupLicenseInfoDialog : DialogBase
	{
		#region インスタンス変数
		private SetupLicenseInput.LicenseInputError _input_result = SetupLicenseInput.LicenseInputError.None;
		private string _title = string.Empty;
		private string _message = string.Empty;
		private Label lblErrorMessage;
		private Panel pnlErrorMessage;
		private Panel pnlIcon;
		private IContainer components = null;
        #endregion インスタンス変数

        #region コンストラクタ
		private SetupLicenseInfoDialog()
		{
			// この呼び出しは、Windows フォーム デザイナで必要です。
			InitializeComponent();
		}
		private SetupLicenseInfoDialog(SetupLicenseInput.LicenseInputError input_result) : this()
		{
			// None is rejected, so this constructor is only used for a check that reported an
			// error.
			if ((input_result == SetupLicenseInput.LicenseInputError.None))
			{
				// 例外をスロー
				throw new System.InvalidOperationException();
			}
			// 入力データを取得
			_input_result = input_result;

			// Both texts stay empty so that IsNeedGetMessage returns true and Load takes the
			// message from the error code.
			_title = string.Empty;
			_message = string.Empty;
		}
        #endregion コンストラクタ

        #region コンストラクタ
		/// <summary>
		/// コンストラクタです。
		/// </summary>
		private SetupLicenseInfoDialog(string title,string message) : this()
		{
			this._title = title;
			this._message = message;
		}
		/// <summary>
		/// コンストラクタです。
		/// </summary>
		private SetupLicenseInfoDialog(string title, System.Drawing.Image iconImage, string subTitle ,string message)
			: this()
		{
			this._title = title;
			this._message = message;
			// This runs after InitializeComponent through this(), so the subtitle and icon replace
			// the designer defaults "Warning" and the warning image.
			this.lblTitle.Text = subTitle;
			this.pnlIcon.BackgroundImage = iconImage;
		}
        #endregion コンストラクタ

        #region ファクトリメソッド
        /// <summary>
        /// ライセンス入力チェック結果エラーを表示します。
        /// </summary>
        /// <param name="input_result">ライセンス入力チェック結果</param>
        /// <returns>DialogResult</returns>
		public static DialogResult ShowError(SetupLicenseInput.LicenseInputError input_result)
		{
			// ダイアログボックスの表示
			using (SetupLicenseInfoDialog dlg = new SetupLicenseInfoDialog(input_result))
			{
				return dlg.ShowDialog();
			}
		}
        #endregion ファクトリメソッド
        /// <summary>
        /// エラーメッセージを表示します。
        /// </summary>
        /// <param name="title">タイトル</param>
        /// <param name="message">メッセージ</param>
        /// <returns>DialogResult</returns>
		public static DialogResult ShowErrorMessage(string title,string message)
		{
			// ダイアログボックスの表示
			using (SetupLicenseInfoDialog dlg = new SetupLicenseInfoDialog(title,message))
			{
				return dlg.ShowDialog();
			}
		}

		/// <summary>
		/// エラーメッセージを表示します。
		/// </summary>
		/// <param name="title">タイトル</param>
		/// <param name="iconImage">サイドの画像</param>
		/// <param name="subTitle">サブタイトル</param>
		/// <param name="message">メッセージ</param>
		/// <returns>DialogResult</returns>
		public static DialogResult ShowErrorMessage(string title, Image iconImage, string subTitle, string message)
		{
			// ダイアログボックスの表示
			using (SetupLicenseInfoDialog dlg = new SetupLicenseInfoDialog(title, iconImage, subTitle, message))
			{
				return dlg.ShowDialog();
			}
		}

        #region イベントハンドラ
		private void SetupLicenseInfoDialog_Load(object sender, System.EventArgs e)
		{
			if (this.IsNeedGetMessage())
			{
				string message = SetupLicenseInput.GetMessage(_input_result);
				// An empty lookup result returns early, so the label stays blank and the height is
				// not adjusted.
				if (message == string.Empty)
				{
					return;
				}
				this.lblErrorMessage.Text = message;
			}
			else
			{
				this.lblErrorMessage.Text = _message;
				// The caption changes only on this path; the error-code path keeps the designer
				// caption.
				this.Text = this._title;
			}

			// The label auto-sizes with its width fixed at 344, so long text wraps and gets
			// taller. For example, a 119 px label in the 85 px panel makes the window 34 px
			// taller, and the panel's four-side anchor lets it grow along with the window.
			if (pnlErrorMessage.Height < this.lblErrorMessage.Height)
			{// メッセージがコントロールを超えている場合はウィンドウを伸ばす
				this.Height += lblErrorMessage.Height - pnlErrorMessage.Height;
			}
		}
        #endregion イベントハンドラ

        #region メソッド
		private bool IsNeedGetMessage()
		{
			// A null value counts as empty too, so empty strings passed to ShowErrorMessage also
			// fall back to the error-code lookup, where the code is still None.
			if (string.IsNullOrEmpty(_title) && string.IsNullOrEmpty(_message))
			{
				return true;
			}
			return false;
		}
        #endregion メソッド


        #region 使用されているリソースに後処理を実行します。
		/// <summary> 
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		/// <param name="disposing">マネージド リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			// Only the designer's components are released here; the base class handles the rest.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
        #endregion 使用されているリソースに後処理を実行します。

        #region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.lblErrorMessage = new System.Windows.Forms.Label();
			this.pnlErrorMessage = new System.Windows.Forms.Panel();
			this.pnlIcon = new System.Windows.Forms.Panel();
			this.pnlErrorMessage.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Location = new System.Drawing.Point(44, 19);
			this.lblTitle.Size = new System.Drawing.Size(72, 17);
			this.lblTitle.Text = "Warning";
			// 
			// lblErrorMessage
			// 
			this.lblErrorMessage.AutoSize = true;
			this.lblErrorMessage.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblErrorMessage.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
			this.lblErrorMessage.ForeColor = System.Drawing.Color.White;
			this.lblErrorMessage.Location = new System.Drawing.Point(0, 0);
			this.lblErrorMessage.MaximumSize = new System.Drawing.Size(344, 0);
			this.lblErrorMessage.MinimumSize = new System.Drawing.Size(344, 0);
			this.lblErrorMessage.Name = "lblErrorMessage";
			this.lblErrorMessage.Size = new System.Drawing.Size(344, 17);
			this.lblErrorMessage.TabIndex = 0;
			// 
			// pnlErrorMessage
			// 
			this.pnlErrorMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlErrorMessage.Controls.Add(this.lblErrorMessage);
			this.pnlErrorMessage.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
			this.pnlErrorMessage.Location = new System.Drawing.Point(16, 48);
			this.pnlErrorMessage.Name = "pnlErrorMessage";
			this.pnlErrorMessage.Size = new System.Drawing.Size(344, 85);
			this.pnlErrorMessage.TabIndex = 0;
			// 
			// pnlIcon
			// 
			this.pnlIcon.BackgroundImage = global::BRIROREN.Properties.Resources.warning1;
			this.pnlIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.pnlIcon.Location = new System.Drawing.Point(16, 15);
			this.pnlIcon.Name = "pnlIcon";
			this.pnlIcon.Size = new System.Drawing.Size(24, 24);
			this.pnlIcon.TabIndex = 0;
			// 
			// SetupLicenseInfoDialog
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
			this.ClientSize = new System.Drawing.Size(372, 213);
			this.Controls.Add(this.pnlIcon);
			this.Controls.Add(this.pnlErrorMessage);
			this.ForeColor = System.Drawing.Color.White;
			this.Name = "SetupLicenseInfoDialog";
			this.Text = "Add License";
			this.Load += new System.EventHandler(this.SetupLicenseInfoDialog_Load);
			this.Controls.SetChildIndex(this.btnOK, 0);
			this.Controls.SetChildIndex(this.pnlErrorMessage, 0);
			this.Controls.SetChildIndex(this.lblTitle, 0);
			this.Controls.SetChildIndex(this.pnlIcon, 0);
			this.pnlErrorMessage.ResumeLayout(false);
			this.pnlErrorMessage.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
