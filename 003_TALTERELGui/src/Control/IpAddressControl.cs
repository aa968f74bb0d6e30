/*
 * Implements a WinForms user control that edits an IPv4 address as four numeric boxes separated by
 * dot labels. Typing three characters into a box, or a dot in any of the first three boxes, moves
 * focus to the next box. Filling the last box moves focus to NextFocusControl when one is set.
 * Every text change in any box raises IpAddressChanged, so subscribers hear each keystroke and
 * each programmatic assignment, not only a finished address. Callers read the address through
 * IpAddress and validate it separately with CheckIpAddress; neither call changes the boxes.
 */
using System;
using System.Net;
using System.Windows.Forms;

namespace TALTEREL.Gui.Control
{
    /// <summary>
    /// IPアドレス入力UserControl
    /// </summary>
    public partial class IpAddressControl : UserControl
    {
        #region メンバ変数

        /// <summary>
        /// 入力最大文字数
        /// </summary>
        private const int MAX_LENGTH = 3;

        /// <summary>
        /// 入力文字(ドット)
        /// </summary>
        private const Char INPUT_DOT = '.';

        /// <summary>
        /// 読み取り専用フラグ
        /// </summary>
        private Boolean _readOnly;

        /// <summary>
        /// 入力完了時にフォーカスするコントロール
        /// </summary>
        private System.Windows.Forms.Control _nextFocusControl;

        #endregion

        #region イベント

        /// <summary>
        /// IPアドレス変更（入力終了）イベント
        /// </summary>
        public event EventHandler IpAddressChanged;

        /// <summary>
        /// IPアドレス変更（入力終了）イベント
        /// </summary>
        private void OnIpAddressChanged()
        {
            // Called from every box's TextChanged handler; the null check skips raising when
            // nothing is subscribed.
            if (IpAddressChanged != null)
            {
                IpAddressChanged(this, EventArgs.Empty);
            }
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// IPアドレス（文字列）
        /// </summary>
        public string IpAddress
        {
            get
            {
                // Returned unchanged when any box fails to parse, for example an empty box, so a
                // partial entry reads as three dots rather than a partial address.
                String ret = "...";
                try
                {
                    int ip1 = Int32.Parse(_txtIpAddress1.Text);
                    int ip2 = Int32.Parse(_txtIpAddress2.Text);
                    int ip3 = Int32.Parse(_txtIpAddress3.Text);
                    int ip4 = Int32.Parse(_txtIpAddress4.Text);
                    ret = string.Format("{0}.{1}.{2}.{3}", ip1, ip2, ip3, ip4);
                }
                catch
                {
                }
                return ret;
            }
        }

        /// <summary>
        /// 読み取り専用かどうか設定する
        /// </summary>
        public Boolean ReadOnly
        {
            get { return _readOnly; }
            set
            {
                _readOnly = value;
                // Pushes the flag to all four boxes; storing the field alone would not change what
                // the user can edit.
                setReadOnly(value);
            }
        }

        /// <summary>
        /// 入力完了後フォーカスを移動する
        /// </summary>
        public System.Windows.Forms.Control NextFocusControl
        {
            get { return _nextFocusControl; }
            set
            {
                _nextFocusControl = value;
            }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IpAddressControl()
        {
            // The boxes exist only after InitializeComponent, so setReadOnly must come after it.
            InitializeComponent();
            _readOnly = false;
            setReadOnly(false);
            _nextFocusControl = null;
        }

        /// <summary>
        /// IPアドレス（string）を入力値にセットする
        /// </summary>
        /// <param name="ipAddress"></param>
        public void SetIpAddress(String ipAddress)
        {
            try
            {
                // Parts beyond the fourth are ignored. Each assignment fires that box's
                // TextChanged, so a programmatic set can move focus and raises IpAddressChanged
                // once per changed box.
                String[] ipAddressData = ipAddress.Split(INPUT_DOT);
                _txtIpAddress1.Text = ipAddressData[0];
                _txtIpAddress2.Text = ipAddressData[1];
                _txtIpAddress3.Text = ipAddressData[2];
                _txtIpAddress4.Text = ipAddressData[3];
            }
            catch
            {
                // Reached on fewer than four parts or a null string. Earlier boxes may already
                // hold new text, so all four are cleared to avoid a mixed address. An IPv6 string
                // such as "::1" has no dot, splits into one part and lands here.
                _txtIpAddress1.Text = String.Empty;
                _txtIpAddress2.Text = String.Empty;
                _txtIpAddress3.Text = String.Empty;
                _txtIpAddress4.Text = String.Empty;
            }
        }

        /// <summary>
        /// IPアドレス（IPAddress）を入力値にセットする
        /// </summary>
        /// <param name="ipAddress"></param>
        public void SetIpAddress(IPAddress ipAddress)
        {
            // Delegates to the string overload, so an IPv4 address fills the boxes while an IPv6
            // address, having no dots, clears them.
            SetIpAddress(ipAddress.ToString());
        }

        /// <summary>
        /// IPアドレスが正しい形式かどうか判定する
        /// </summary>
        /// <returns>正しい形式かどうか</returns>
        public bool CheckIpAddress()
        {
            Boolean ret;
            try
            {
                int ip1 = Int32.Parse(_txtIpAddress1.Text);
                int ip2 = Int32.Parse(_txtIpAddress2.Text);
                int ip3 = Int32.Parse(_txtIpAddress3.Text);
                int ip4 = Int32.Parse(_txtIpAddress4.Text);
                IPAddress checkIp = IPAddress.Parse(string.Format("{0}.{1}.{2}.{3}", ip1, ip2, ip3, ip4));
                ret = true;
            }
            catch
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// 読み取り専用を設定
        /// </summary>
        /// <param name="readOnly">フラグ</param>
        private void setReadOnly(Boolean readOnly)
        {
            _txtIpAddress1.ReadOnly = readOnly;
            _txtIpAddress2.ReadOnly = readOnly;
            _txtIpAddress3.ReadOnly = readOnly;
            _txtIpAddress4.ReadOnly = readOnly;
        }

        /// <summary>
        /// 入力値が変更されたとき
        /// </summary>
        private void _txtIpAddress1_TextChanged(object sender, EventArgs e)
        {
            // Three characters is the box limit, so a full box advances focus automatically;
            // shorter entries stay in place until a dot is typed.
            if (MAX_LENGTH == _txtIpAddress1.TextLength)
            {
                _txtIpAddress2.Focus();
            }
            OnIpAddressChanged();
        }

        /// <summary>
        /// 入力時にドットが押されたとき
        /// </summary>
        private void _txtIpAddress1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (INPUT_DOT == e.KeyChar)
            {
                _txtIpAddress2.Focus();
            }
        }

        /// <summary>
        /// 入力値が変更されたとき
        /// </summary>
        private void _txtIpAddress2_TextChanged(object sender, EventArgs e)
        {
            if (MAX_LENGTH == _txtIpAddress2.TextLength)
            {
                _txtIpAddress3.Focus();
            }
            OnIpAddressChanged();
        }

        /// <summary>
        /// 入力時にドットが押されたとき
        /// </summary>
        private void _txtIpAddress2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (INPUT_DOT == e.KeyChar)
            {
                _txtIpAddress3.Focus();
            }
        }

        /// <summary>
        /// 入力値が変更されたとき
        /// </summary>
        private void _txtIpAddress3_TextChanged(object sender, EventArgs e)
        {
            if (MAX_LENGTH == _txtIpAddress3.TextLength)
            {
                _txtIpAddress4.Focus();
            }
            OnIpAddressChanged();
        }

        /// <summary>
        /// 入力時にドットが押されたとき
        /// </summary>
        private void _txtIpAddress3_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (INPUT_DOT == e.KeyChar)
            {
                _txtIpAddress4.Focus();
            }
        }

        /// <summary>
        /// 入力値が変更されたとき
        /// </summary>
        private void _txtIpAddress4_TextChanged(object sender, EventArgs e)
        {
            // The last box has no following box, so a full entry hands focus out of the control,
            // and only when NextFocusControl has been assigned.
            if (MAX_LENGTH == _txtIpAddress4.TextLength)
            {
                if (null != _nextFocusControl)
                {
                    _nextFocusControl.Focus();
                }
            }
            OnIpAddressChanged();
        }

        #endregion
    }
}
