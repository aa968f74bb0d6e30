/*
 * A fixed progress dialog with no control box, updated from any thread through SetProgress and
 * closed through Close. Updates are marshalled to the UI thread when needed, and after each one a
 * pending paint message is pumped so the bar can redraw while the calling thread keeps busy. The
 * FormClosing handler cancels user closes unless Close has first set _allowUserClose.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;

namespace Privatra.Windows.Forms
{
	/// <summary>
	/// Form that show progress-bar.
	/// </summary>
	public class SimpleProgressForm : System.Windows.Forms.Form
	{
		private bool _allowUserClose;

		private System.ComponentModel.IContainer components = null;
		public System.Windows.Forms.ProgressBar ProgressBar;
		public System.Windows.Forms.Label MessageLabel;

		[DllImport("user32.dll",EntryPoint="PeekMessage",SetLastError=true)]
		static extern bool PeekMessage(ref MSG lpMsg,int hwnd,int wMsgFilterMin,int wMsgFilterMax,PeekMsgOption wRemoveMsg);
		[DllImport("user32.dll",EntryPoint="TranslateMessage",SetLastError=true)]
		static extern bool TranslateMessage(ref MSG lpMsg);
		[DllImport("user32.dll",EntryPoint="DispatchMessage",SetLastError=true)]
		static extern int DispatchMessage(ref MSG lpMsg);
		enum PeekMsgOption
		{
			PM_NOREMOVE = 0,
			PM_REMOVE = 1,
		}
		static int WM_PAINT = 0x000F;
		private struct MSG
		{
			public System.IntPtr HWnd;
			public int Msg;
			public System.IntPtr WParam;
			public System.IntPtr LParam;
			public int Time;
			public POINTAPI Pt;
		}
		private struct POINTAPI
		{
			public int x;
			public int y;
		}

		public SimpleProgressForm()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			_allowUserClose = false;
		}

		public void SetProgress(int max, int value)
		{
			if(this.InvokeRequired )
			{
				this.Invoke((MethodInvoker)delegate()
				{
					// In both branches Maximum is set before Value, so a value above the old
					// maximum (max 200 and value 150 after max 100) is already in range when
					// assigned.
					this.ProgressBar.Maximum = max;
					this.ProgressBar.Value = value;
				});
			}
			else if( this.ProgressBar.Value != value )
			{
				this.ProgressBar.Maximum = max;
				this.ProgressBar.Value = value;
			}

			Thread.Sleep(100);


			MSG wMSG = new MSG();
			// With hwnd 0 this takes one WM_PAINT for any window of the calling thread off its
			// queue and dispatches it.
			if(PeekMessage(ref wMSG,0,WM_PAINT,WM_PAINT,PeekMsgOption.PM_REMOVE))
			{
				DispatchMessage(ref wMSG);
			}

		}

		/// <summary>
		/// Hides Form.Close rather than overriding it, so only calls through a SimpleProgressForm
		/// reference set the flag before closing.
		/// </summary>
		public new void Close()
		{
			_allowUserClose = true;
			if(this.InvokeRequired)
			{
				this.Invoke((MethodInvoker)delegate()
				{
					base.Close();
				});
				return;
	
			}
			base.Close();
		}

		/// <summary>
		/// ユーザが FormのClose等を実行した場合は、キャンセルする
		/// プログラムからのCloseの場合はCloseする
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SimpleProgressForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if(CloseReason.UserClosing == e.CloseReason && false == _allowUserClose )
			{
				e.Cancel = true;
			}
		}

		#region Windows Form Designer generated code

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

		private void InitializeComponent()
		{
            ProgressBar = new System.Windows.Forms.ProgressBar();
            MessageLabel = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // ProgressBar
            // 
            ProgressBar.Location = new System.Drawing.Point(26, 47);
            ProgressBar.Name = "ProgressBar";
            ProgressBar.Size = new System.Drawing.Size(322, 18);
            ProgressBar.TabIndex = 0;
            // 
            // MessageLabel
            // 
            MessageLabel.AutoSize = true;
            MessageLabel.ForeColor = System.Drawing.Color.White;
            MessageLabel.Location = new System.Drawing.Point(10, 9);
            MessageLabel.Name = "MessageLabel";
            MessageLabel.Size = new System.Drawing.Size(35, 12);
            MessageLabel.TabIndex = 1;
            MessageLabel.Text = "label1";
            // 
            // SimpleProgressForm
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            BackColor = System.Drawing.Color.FromArgb(26, 26, 26);
            ClientSize = new System.Drawing.Size(377, 77);
            ControlBox = false;
            Controls.Add(MessageLabel);
            Controls.Add(ProgressBar);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SimpleProgressForm";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "SimpleProgressDialog";
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(SimpleProgressForm_FormClosing);
            ResumeLayout(false);
            PerformLayout();
        }
		#endregion
	}
}
