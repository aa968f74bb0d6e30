using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Privatra.Properties;

namespace Privatra.Windows.Forms
{
	public partial class ProgressForm : Form
	{
		internal Label Label_Message;

		internal ProgressBar ProgressBar_Progress;

		internal Button Button_Abort;

		private Container components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			Label_Message = new System.Windows.Forms.Label();
			ProgressBar_Progress = new System.Windows.Forms.ProgressBar();
			Button_Abort = new System.Windows.Forms.Button();
			SuspendLayout();
			Label_Message.AutoSize = true;
			Label_Message.ForeColor = Color.White;
			Label_Message.Location = new Point(24, 21);
			Label_Message.Name = "Label_Message";
			Label_Message.Size = new Size(0, 12);
			Label_Message.TabIndex = 0;
			ProgressBar_Progress.Location = new Point(26, 48);
			ProgressBar_Progress.Name = "ProgressBar_Progress";
			ProgressBar_Progress.Size = new Size(188, 23);
			ProgressBar_Progress.TabIndex = 1;
			Button_Abort.BackgroundImage = Resources.btn84_28_a_n;
			Button_Abort.BackgroundImageLayout = ImageLayout.Stretch;
			Button_Abort.FlatStyle = FlatStyle.Popup;
			Button_Abort.ForeColor = Color.White;
			Button_Abort.Location = new Point(220, 45);
			Button_Abort.Name = "Button_Abort";
			Button_Abort.Size = new Size(84, 28);
			Button_Abort.TabIndex = 2;
			base.AutoScaleBaseSize = new Size(5, 12);
			BackColor = Color.FromArgb(26, 26, 26);
			base.ClientSize = new Size(320, 144);
			base.ControlBox = false;
			base.Controls.Add(Button_Abort);
			base.Controls.Add(ProgressBar_Progress);
			base.Controls.Add(Label_Message);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "ProgressForm";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterParent;
			base.TopMost = true;
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
