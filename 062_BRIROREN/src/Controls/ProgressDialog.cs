// ClsBRIRORENThread (namespace BRIROREN) names the dialog without its namespace.
global using ProgressDialog = Privatra.Windows.Forms.ProgressDialog;

using System;
using System.Drawing;
using System.Windows.Forms;

namespace Privatra.Windows.Forms
{
    /// <summary>
    /// Progress window with one abort button, driven from a worker thread: the window lives on
    /// the owner's UI thread and every setting is passed there. A click on the button sets
    /// Canceled and raises AbortRequestEvent (sender: this dialog).
    /// </summary>
    public class ProgressDialog
    {
        private Form _form;
        private Label _label;
        private ProgressBar _bar;
        private Button _button;

        private string _title = string.Empty;
        private string _message = string.Empty;
        private string _buttonText = "Cancel";
        private int _minimum;
        private int _maximum = 100;
        private int _value;
        private volatile bool _canceled;

        public event EventHandler AbortRequestEvent;

        public bool Canceled { get { return _canceled; } }

        public string Title { get { return _title; } set { _title = value ?? string.Empty; update(); } }

        public string Message { get { return _message; } set { _message = value ?? string.Empty; update(); } }

        public string ButtonText { get { return _buttonText; } set { _buttonText = value ?? string.Empty; update(); } }

        public int Minimum { get { return _minimum; } set { _minimum = value; update(); } }

        public int Maximum { get { return _maximum; } set { _maximum = value; update(); } }

        public int Value { get { return _value; } set { _value = value; update(); } }

        /// <summary>Shows the window, modeless, over the owner (on the owner's thread).</summary>
        public void Show(IWin32Window owner)
        {
            Control ownerControl = owner as Control;
            if (ownerControl != null && ownerControl.InvokeRequired)
            {
                ownerControl.Invoke((MethodInvoker)delegate { create(owner); });
            }
            else
            {
                create(owner);
            }
        }

        public void Close()
        {
            Form form = _form;
            if (form == null || form.IsDisposed) return;
            if (form.InvokeRequired)
            {
                form.BeginInvoke((MethodInvoker)delegate { form.Close(); });
            }
            else
            {
                form.Close();
            }
        }

        private void create(IWin32Window owner)
        {
            _form = new Form();
            _form.FormBorderStyle = FormBorderStyle.FixedDialog;
            _form.ControlBox = false;
            _form.ShowInTaskbar = false;
            _form.StartPosition = FormStartPosition.CenterParent;
            _form.ClientSize = new Size(360, 110);
            _label = new Label { Location = new Point(12, 10), Size = new Size(336, 32) };
            _bar = new ProgressBar { Location = new Point(12, 46), Size = new Size(336, 18) };
            _button = new Button { Location = new Point(258, 74), Size = new Size(90, 26) };
            _button.Click += (s, e) =>
            {
                _canceled = true;
                _button.Enabled = false;
                if (AbortRequestEvent != null) AbortRequestEvent(this, EventArgs.Empty);
            };
            _form.Controls.AddRange(new Control[] { _label, _bar, _button });
            apply();
            _form.Show(owner);
        }

        private void update()
        {
            Form form = _form;
            if (form == null || form.IsDisposed) return;
            if (form.InvokeRequired)
            {
                form.BeginInvoke((MethodInvoker)apply);
            }
            else
            {
                apply();
            }
        }

        private void apply()
        {
            if (_form == null || _form.IsDisposed) return;
            _form.Text = _title;
            _label.Text = _message;
            _button.Text = _buttonText;
            int max = System.Math.Max(_minimum, _maximum);
            _bar.Minimum = _minimum;
            _bar.Maximum = max;
            _bar.Value = System.Math.Min(max, System.Math.Max(_minimum, _value));
        }
    }
}
