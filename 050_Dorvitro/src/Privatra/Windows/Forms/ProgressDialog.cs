using System;
using System.Windows.Forms;

namespace Privatra.Windows.Forms
{
	/// <summary>
	/// Progress dialog driven from a worker thread: it shows a ProgressForm on the owner's UI thread and
	/// passes the title, message, button text and progress to it; the abort button sets Canceled and
	/// raises AbortRequestEvent.
	/// </summary>
	public class ProgressDialog
	{
		private readonly object _lock = new object();
		private ProgressForm _form;
		private Control _owner;
		private string _title = string.Empty;
		private string _message = string.Empty;
		private string _buttonText = string.Empty;
		private int _minimum = 0;
		private int _maximum = 100;
		private int _value = 0;
		private volatile bool _canceled = false;

		/// <summary>Raised (on the UI thread) when the abort button is pressed.</summary>
		public event EventHandler AbortRequestEvent;

		public string Title
		{
			get { return _title; }
			set { _title = value ?? string.Empty; Refresh(); }
		}

		public string Message
		{
			get { return _message; }
			set { _message = value ?? string.Empty; Refresh(); }
		}

		public string ButtonText
		{
			get { return _buttonText; }
			set { _buttonText = value ?? string.Empty; Refresh(); }
		}

		public int Minimum
		{
			get { return _minimum; }
			set { _minimum = value; Refresh(); }
		}

		public int Maximum
		{
			get { return _maximum; }
			set { _maximum = value; Refresh(); }
		}

		public int Value
		{
			get { lock (_lock) { return _value; } }
			set { lock (_lock) { _value = value; } Refresh(); }
		}

		/// <summary>True once the abort button has been pressed.</summary>
		public bool Canceled
		{
			get { return _canceled; }
		}

		/// <summary>Shows the dialog over the owner (on the owner's thread).</summary>
		public void Show(IWin32Window owner)
		{
			_owner = owner as Control;
			RunOnUI(delegate
			{
				if (_form != null)
				{
					return;
				}
				_form = new ProgressForm();
				_form.Button_Abort.Click += Button_Abort_Click;
				_form.FormClosing += Form_FormClosing;
				Apply();
				if (_owner != null && !_owner.IsDisposed)
				{
					_form.StartPosition = FormStartPosition.Manual;
					Form ownerForm = _owner.FindForm();
					Control pos = ownerForm ?? _owner;
					_form.Left = pos.Left + (pos.Width - _form.Width) / 2;
					_form.Top = pos.Top + (pos.Height - _form.Height) / 2;
					_form.Show(_owner);
				}
				else
				{
					_form.Show();
				}
			});
		}

		/// <summary>Closes the dialog.</summary>
		public void Close()
		{
			RunOnUI(delegate
			{
				if (_form == null)
				{
					return;
				}
				ProgressForm form = _form;
				_form = null;
				form.FormClosing -= Form_FormClosing;
				form.Close();
				form.Dispose();
			});
		}

		private void Button_Abort_Click(object sender, EventArgs e)
		{
			if (_canceled)
			{
				return;
			}
			_canceled = true;
			_form.Button_Abort.Enabled = false;
			EventHandler handler = AbortRequestEvent;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}

		/// <summary>Closing by the user counts as an abort request; the dialog stays until Close.</summary>
		private void Form_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				Button_Abort_Click(sender, EventArgs.Empty);
			}
		}

		private void Refresh()
		{
			if (_form != null)
			{
				RunOnUI(Apply);
			}
		}

		private void Apply()
		{
			ProgressForm form = _form;
			if (form == null || form.IsDisposed)
			{
				return;
			}
			form.Text = _title;
			form.Label_Message.Text = _message;
			form.Button_Abort.Text = _buttonText;
			int min = Math.Min(_minimum, _maximum);
			int max = Math.Max(_minimum, _maximum);
			form.ProgressBar_Progress.Minimum = min;
			form.ProgressBar_Progress.Maximum = max;
			form.ProgressBar_Progress.Value = Math.Max(min, Math.Min(max, Value));
		}

		private void RunOnUI(MethodInvoker action)
		{
			Control target = _owner;
			if (target != null && !target.IsDisposed && target.IsHandleCreated && target.InvokeRequired)
			{
				try
				{
					target.BeginInvoke(action);
				}
				catch (InvalidOperationException)
				{
					// The owner went away: nothing left to show on.
				}
				return;
			}
			action();
		}
	}
}
