/*
 * Shows a list of IP addresses in a grid and lets the user open a web control window for each one;
 * when such a window closes, its address is recorded as confirmed and its row is removed from the
 * grid. SetIPAddressList must be called before the form loads, because the Load handler copies the
 * stored list into the grid. The address stored in each row's first-column Tag is the shared key
 * that the click and close handlers read. Callers read the confirmed addresses afterwards through
 * GetConfirmIPAddressList.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using BRIROREN.Resource;
using TALTEREL.Gui.Window;

namespace BRIROREN.Property
{
    public partial class FrmPropertyAutoRegistrationNotSetPassword : AdvanceWarningBaseForm
    {
        #region メンバー変数
        /// <summary>IPアドレスリスト</summary>
        private List<string> _lstIPAddress = new List<string>();
        /// <summary>IPアドレスリスト確認分</summary>
        private List<string> _lstConfirmIPAddress = new List<string>();
        #endregion

        #region コンストラクタ
        /// <summary>
        /// 自動登録(未設定パスワード一覧)
        /// </summary>
        public FrmPropertyAutoRegistrationNotSetPassword()
        {
            // This must run first, because the localization calls below write to controls that it
            // creates.
            InitializeComponent();

            // リソースの反映
            this.setLocalizeString();
            this.SetLocalizeFont();
        }
        #endregion

        #region リソースセット
        /// <summary>
        /// リソースの反映
        /// </summary>
        private void setLocalizeString()
        {
            // Each caption is looked up by a key made of the form name and the control name, and
            // replaces the designer's placeholder text.
            this.Text                      = ClsZendaRa.GetString("FrmPropertyAutoRegistrationNotSetPassword.Title");
            btnClose.Text                  = ClsZendaRa.GetString("FrmPropertyAutoRegistrationNotSetPassword.Close");
            Label_NotSetPasswordList.Text  = ClsZendaRa.GetString("FrmPropertyAutoRegistrationNotSetPassword.Label_NotSetPasswordList");
            Column_IPAddress.HeaderText    = ClsZendaRa.GetString("FrmPropertyAutoRegistrationNotSetPassword.Column_IPAddress");
            Column_WEB.HeaderText          = ClsZendaRa.GetString("FrmPropertyAutoRegistrationNotSetPassword.Column_WEB");
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// IPアドレスリストのセット
        /// </summary>
        /// <param name="list"></param>
        public void SetIPAddressList(List<string> list)
        {
            // Clearing first means a second call replaces the stored list instead of appending to
            // it. Copying the elements keeps later changes to the caller's list out of the form.
            // Duplicates are kept.
            this._lstIPAddress.Clear();
            foreach (string ipAddress in list)
            {
                this._lstIPAddress.Add(ipAddress);
            }
        }

        /// <summary>
        /// IPアドレスリスト確認分の取得
        /// </summary>
        public List<string> GetConfirmIPAddressList()
        {
            // This returns the field itself, not a copy, so the caller sees every address added
            // later.
            return this._lstConfirmIPAddress;
        }
        #endregion

        #region ロード
        /// <summary>
        /// 自動登録(未設定パスワード一覧)_Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmPropertyAutoRegistrationNotSetPassword_Load(object sender, EventArgs e)
        {
            // Clearing first keeps grid row indexes equal to list indexes, so a list of ["a","b"]
            // fills rows 0 and 1.
            this.DataGridView_NotSetPasswordList.Rows.Clear();
            if (_lstIPAddress.Count > 0)
            {
                for (int row = 0; row < _lstIPAddress.Count; row++)
                {
                    this.DataGridView_NotSetPasswordList.Rows.Add();
                    this.DataGridView_NotSetPasswordList[0, row].Value = _lstIPAddress[row];
                    // The Tag keeps the address for the handlers, separate from the displayed
                    // Value.
                    this.DataGridView_NotSetPasswordList[0, row].Tag = _lstIPAddress[row];
                }
            }
        }
        #endregion

        #region イベント

        /// <summary>
        /// DataGridView_NotSetPasswordList_CellContentClick
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataGridView_NotSetPasswordList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column 1 is the WEB button column, and a negative RowIndex is a header click, which
            // is ignored.
            if (e.ColumnIndex == 1 && e.RowIndex >= 0)
            {
                StringBuilder sbURL   = new StringBuilder();
                StringBuilder sbTitle = new StringBuilder();
                string ipAddress = (string)this.DataGridView_NotSetPasswordList[0, e.RowIndex].Tag;
                // タイトルの設定
                sbTitle.Append("Web Control - ");
                sbTitle.Append(ipAddress);
                // URLの設定
                sbURL.Append("http://");
                sbURL.Append(ipAddress);

                FrmWebControl frm = new FrmWebControl();
                frm.Title       = sbTitle.ToString();
                frm.Url         = sbURL.ToString();
                frm.Username    = string.Empty;
                frm.Password    = string.Empty;
                ClsProjectorInfo pj = new ClsProjectorInfo();
                // The Tag must hold text that IPAddress.Parse accepts, or Parse throws here.
                pj.IPAddress  = System.Net.IPAddress.Parse(ipAddress);
                frm.ProjectorInfo = pj;
                // The handler is attached before the modeless Show, so several windows can be open
                // at once, and each one updates this form when it closes.
                frm.FormClosed += new FormClosedEventHandler(this.frmWebControl_FormClosed);
                frm.Show();
            }
        }

        /// <summary>
        /// frmWebControl_FormClosed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmWebControl_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Any exception raised while updating is swallowed, so closing a web window never
            // shows an error from this handler.
            try
            {
                ClsProjectorInfo pj = ((FrmWebControl)sender).ProjectorInfo;
                if (pj == null)
                {
                    return;
                }
                // 確認対象に追加されているかチェック
                bool flag = false;
                // This duplicate check keeps each address in the confirmed list only once.
                foreach (string ip in this._lstConfirmIPAddress)
                {
                    if (ip == pj.IPAddressStr)
                    {
                        flag = true;
                        break;
                    }
                }
                if (!flag)
                {
                    this._lstConfirmIPAddress.Add(pj.IPAddressStr);
                }
                // Every confirmed address is checked again on each close, and at most one row is
                // removed per address; addresses whose rows are already gone match nothing.
                foreach (string ipaddressconfirm in this._lstConfirmIPAddress)
                {
                    // データグリッドビューのレコードをチェックし、存在したら削除
                    bool found = false;
                    int iRowIndex = 0;
                    for (int row = 0; row < this.DataGridView_NotSetPasswordList.RowCount; row++)
                    {
                        string ip = (string)this.DataGridView_NotSetPasswordList[0, row].Tag;
                        if (ipaddressconfirm == ip)
                        {
                            iRowIndex = row;
                            found = true;
                            break;
                        }
                    }
                    if (found)
                    {
                        // The removal happens after the scan has stopped, so no row indexes shift
                        // while the loop is still searching.
                        this.DataGridView_NotSetPasswordList.Rows.RemoveAt(iRowIndex);
                    }
                }
            }
            catch
            {
            }
        }
        #endregion
    }
}
