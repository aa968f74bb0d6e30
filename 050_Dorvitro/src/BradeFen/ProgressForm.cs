/*
 * Lays out a top-most fixed dialog, without control box or taskbar entry, holding a message label,
 * progress bar and abort button that code in the assembly drives through the internal fields.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace BradeFen
{
	public class ProgressForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Auto-sized from zero width, so it grows with whatever text is set.
		/// </summary>
		internal System.Windows.Forms.Label Label_Message;
		internal System.Windows.Forms.ProgressBar ProgressBar_Progress;
		internal System.Windows.Forms.Button Button_Abort;

		private System.ComponentModel.Container components;

		public ProgressForm()
		{
			// Windows フォーム デザイナ サポートに必要です。
			InitializeComponent();
		}
    
		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容を、コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			Label_Message = new System.Windows.Forms.Label();
			ProgressBar_Progress = new System.Windows.Forms.ProgressBar();
			Button_Abort = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// Label_Message
			// 
			Label_Message.AutoSize = true;
			Label_Message.Location = new System.Drawing.Point(24, 21);
			Label_Message.Name = "Label_Message";
			Label_Message.Size = new System.Drawing.Size(0, 12);
			Label_Message.TabIndex = 0;
			// 
			// ProgressBar_Progress
			// 
			ProgressBar_Progress.Location = new System.Drawing.Point(26, 48);
			ProgressBar_Progress.Name = "ProgressBar_MaintenanceInfomation";
			ProgressBar_Progress.Size = new System.Drawing.Size(188, 23);
			ProgressBar_Progress.TabIndex = 1;
			// 
			// Button_Abort
			// 
			Button_Abort.Location = new System.Drawing.Point(220, 48);
			Button_Abort.Name = "Button_Abort";
			Button_Abort.Size = new System.Drawing.Size(75, 23);
			Button_Abort.TabIndex = 2;
			// 
			// ProgressForm
			// 
			AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			ClientSize = new System.Drawing.Size(320, 108);
			ControlBox = false;
			this.Controls.Add(Button_Abort);
			this.Controls.Add(ProgressBar_Progress);
			this.Controls.Add(Label_Message);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			this.Name = "ProgressForm";
			ShowIcon = false;
			ShowInTaskbar = false;
			TopMost = true;
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
