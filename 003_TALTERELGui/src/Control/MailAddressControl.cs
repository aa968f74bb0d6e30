/*
 * Implements a user control that pairs a check box with a text box to edit whether a mail address
 * is used and what that address is. The check box enables or disables the text box, and both check
 * changes and text edits raise MailAddressInfoChanged. SetMailAddress loads a MailAddress object
 * into the controls and keeps it. GetMailAddress then writes the current control state back into
 * that same kept object and returns it.
 */
using System;
using System.Windows.Forms;

namespace TALTEREL.Gui.Control
{
    /// <summary>
    /// メールアドレス入力UserControl
    /// </summary>
    public partial class MailAddressControl : UserControl
    {
        #region メンバ変数

        /// <summary>
        /// メール情報
        /// </summary>
        private TALTEREL.Configuration.MailConfig.MailAddress _mailAddress;

        #endregion

        #region イベント

        /// <summary>
        /// 入力変更時イベント
        /// </summary>
        public event EventHandler MailAddressInfoChanged;

        /// <summary>
        /// 入力変更時イベント
        /// </summary>
        private void OnMailAddressInfoChanged()
        {
            if (MailAddressInfoChanged != null)
            {
                MailAddressInfoChanged(this, EventArgs.Empty);
            }
        }

        #endregion

        #region プロパティ
        /// <summary>
        /// チェックボックス文言
        /// </summary>
        public String CheckBoxText
        {
            set
            {
                _chkMailAddress.Text = value;
            }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MailAddressControl()
        {
            InitializeComponent();

            // Gives GetMailAddress an object to fill before SetMailAddress has ever been called.
            _mailAddress = new TALTEREL.Configuration.MailConfig.MailAddress();
            setDefinition();
        }

        /// <summary>
        /// 初期設定
        /// </summary>
        private void setDefinition()
        {
            _chkMailAddress.Checked = false;
            _txtMailAddress.Text = "";
            // Limits only what the user can type; text assigned in code, as in SetMailAddress, is
            // not cut to this length.
            _txtMailAddress.MaxLength = 319;
        }

        /// <summary>
        /// メールアドレス情報を取得する
        /// </summary>
        /// <returns>メールアドレス情報</returns>
        public TALTEREL.Configuration.MailConfig.MailAddress GetMailAddress()
        {
            // The kept object is updated in place, so the instance passed to SetMailAddress
            // changes as well.
            _mailAddress.UseAddress = _chkMailAddress.Checked;
            _mailAddress.Address = _txtMailAddress.Text;

            return _mailAddress;
        }

        /// <summary>
        /// メールアドレス情報を設定する
        /// </summary>
        /// <param name="mailAddress"></param>
        public void SetMailAddress(TALTEREL.Configuration.MailConfig.MailAddress mailAddress)
        {
            if (null == mailAddress)
            {
                // A null argument leaves the kept object and the controls unchanged.
                return;
            }

            _mailAddress = mailAddress;

            // Changing Checked fires CheckedChanged, which enables or disables the text box;
            // together with the text assignment, this can raise MailAddressInfoChanged twice.
            _chkMailAddress.Checked = mailAddress.UseAddress;
            _txtMailAddress.Text = mailAddress.Address;

        }

        /// <summary>
        /// 入力内容チェック
        /// </summary>
        /// <returns>true:入力OK、false:入力NG</returns>
        public Boolean CheckInput()
        {
            // When the address is in use, only emptiness is tested, so any non-empty text passes.
            // An unchecked box passes even when text is present.
            if (!_chkMailAddress.Checked)
            {
                return true;
            }

            if (String.IsNullOrEmpty(_txtMailAddress.Text))
            {
                return false;
            }

            return true;
        }
        #endregion

        #region イベントハンドラ

        /// <summary>
        /// メールアドレス使用有無の変更
        /// </summary>
        private void _chkMailAddress_CheckedChanged(object sender, EventArgs e)
        {
            // Focus has no effect on a box that has just been disabled, so focus moves only when
            // checking enables it.
            _txtMailAddress.Enabled = _chkMailAddress.Checked;
            _txtMailAddress.Focus();

            OnMailAddressInfoChanged();
        }

        /// <summary>
        /// Every text edit, whether typed or assigned in code, is reported to subscribers.
        /// </summary>
        private void _txtMailAddress_TextChanged(object sender, EventArgs e)
        {
            OnMailAddressInfoChanged();
        }

        #endregion
    }
}
