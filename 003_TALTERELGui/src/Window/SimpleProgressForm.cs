/*
 * A progress dialog that the user cannot close. FormClosing cancels every user-initiated close
 * until the public Close sets _allowUserClose. Close and SetProgress both switch to the UI thread
 * through Invoke, so a worker thread can drive the form while the UI thread shows it.
 */
using System.Windows.Forms;

namespace TALTEREL.Gui.Window
{
    /// <summary>
    /// プログレスバー付シンプルフォーム
    /// </summary>
    public partial class SimpleProgressForm : AdvanceWarningBaseForm
    {
        /// <summary>
        /// Stays false until Close is called. While it is false, FormClosing rejects closes whose
        /// reason is UserClosing.
        /// </summary>
        private bool _allowUserClose;

        /// <summary>
        /// 既定
        /// </summary>
        public SimpleProgressForm(string title, string message)
        {
            InitializeComponent();

            // ユーザーによるフォーム終了を可能にするフラグ。
            _allowUserClose = false;

            // 起動パラメータ
            Text = title;
            _lblMessage.Text = message;

            // プログレスバーをIndeterminateに。
            _prgProgress.Minimum = 0;
            _prgProgress.Maximum = 0;
            _prgProgress.Value = 0;

            // フォントの調整
            this.SetLocalizeFont();
        }

        /// <summary>
        /// フォーム終了
        /// </summary>
        public new void Close()
        {
            // Calling Form.Close from code also reports CloseReason.UserClosing, so the flag must
            // be set first or the handler below would cancel this close too.
            _allowUserClose = true;

            if (this.InvokeRequired)
            {
                // Invoke waits until the UI thread has finished closing the form before returning
                // to the caller.
                this.Invoke(new MethodInvoker(() =>
                {
                    base.Close();
                }));
            }
            else
            {
                base.Close();
            }
        }

        /// <summary>
        /// フォーム外部の閉じるボタンを押された場合に抑止します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SimpleProgressForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing && !_allowUserClose)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 進捗状況を変更します。
        /// </summary>
        public void SetProgress(int value, int max)
        {
            SetProgress(value, max, string.Empty);
        }

        /// <summary>
        /// 進捗状況とメッセージを変更します。
        /// </summary>
        public void SetProgress(int value, int max, string message)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    setProgress(value, max, message);
                }));
            }
            else
            {
                setProgress(value, max, message);
            }
        }

        /// <summary>
        /// 進捗状況、メッセージを変更します。
        /// </summary>
        /// <param name="value"></param>
        /// <param name="max"></param>
        /// <param name="message"></param>
        private void setProgress(int value, int max, string message)
        {
            // Maximum is set before Value because ProgressBar throws ArgumentOutOfRangeException
            // for a value outside Minimum..Maximum. For example, going from max 0 to (5, 10) only
            // works in this order. A value greater than max still throws.
            _prgProgress.Maximum = max;
            _prgProgress.Value = value;

            // A null or empty message keeps the current text. The two-argument SetProgress relies
            // on this by passing string.Empty.
            if (!string.IsNullOrEmpty(message))
            {
                _lblMessage.Text = message;
            }

            // UpdateでもOK。画面が固まるよりはマシ。
            Application.DoEvents();
        }
    }
}
