using System;
using System.Windows.Forms;
using BRIROREN.Resource;

namespace BRIROREN.Window
{
    /// <summary>
    /// ゲートウェイの接続先ユーザ情報の入力ダイアログ。
    /// クラウド接続ではユーザ名、パスワード、Location ID、サーバーアドレスを、
    /// ローカル接続では Location ID だけを入力する（値の確認は呼び出し側）。
    /// </summary>
    public class GwSetUserInfoForm : Form
    {
        private Label _lblUsername;
        private TextBox _txtUsername;
        private Label _lblPassword;
        private TextBox _txtPassword;
        private Label _lblLocationId;
        private TextBox _txtLocationId;
        private Label _lblServerAddress;
        private TextBox _txtServerAddress;
        private Button _btnOK;
        private Button _btnCancel;

        public GwSetUserInfoForm()
        {
            InitializeComponent();
        }

        /// <summary>接続先を設定する（true: クラウド、false: ローカル）</summary>
        public void SelectDestination(bool isCloud)
        {
            _txtUsername.Enabled = isCloud;
            _txtPassword.Enabled = isCloud;
            _txtServerAddress.Enabled = isCloud;
        }

        public string GetUsername()
        {
            return _txtUsername.Text.Trim();
        }

        public string GetPassword()
        {
            return _txtPassword.Text;
        }

        public string GetLocationId()
        {
            return _txtLocationId.Text.Trim();
        }

        /// <summary>入力されたサーバーアドレス（未入力は空文字）</summary>
        public string GetServerAddress()
        {
            return _txtServerAddress.Text.Trim();
        }

        private void addRow(Label label, string text, TextBox box, int top)
        {
            label.AutoSize = false;
            label.Location = new System.Drawing.Point(10, top + 3);
            label.Size = new System.Drawing.Size(120, 20);
            label.Text = text;
            box.Location = new System.Drawing.Point(135, top);
            box.Size = new System.Drawing.Size(260, 20);
            this.Controls.Add(label);
            this.Controls.Add(box);
        }

        private void InitializeComponent()
        {
            this._lblUsername = new Label();
            this._txtUsername = new TextBox();
            this._lblPassword = new Label();
            this._txtPassword = new TextBox();
            this._lblLocationId = new Label();
            this._txtLocationId = new TextBox();
            this._lblServerAddress = new Label();
            this._txtServerAddress = new TextBox();
            this._btnOK = new Button();
            this._btnCancel = new Button();
            this.SuspendLayout();

            this._txtPassword.UseSystemPasswordChar = true;
            addRow(this._lblUsername, "User name", this._txtUsername, 12);
            addRow(this._lblPassword, "Password", this._txtPassword, 42);
            addRow(this._lblLocationId, "Location ID", this._txtLocationId, 72);
            addRow(this._lblServerAddress, "Server address", this._txtServerAddress, 102);
            // 
            // _btnOK
            // 
            this._btnOK.DialogResult = DialogResult.OK;
            this._btnOK.Location = new System.Drawing.Point(155, 140);
            this._btnOK.Name = "_btnOK";
            this._btnOK.Size = new System.Drawing.Size(115, 28);
            this._btnOK.Text = ClsZendaRa.GetString("BRIROREN.Button_OK");
            // 
            // _btnCancel
            // 
            this._btnCancel.DialogResult = DialogResult.Cancel;
            this._btnCancel.Location = new System.Drawing.Point(280, 140);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(115, 28);
            this._btnCancel.Text = "Cancel";
            // 
            // GwSetUserInfoForm
            // 
            this.AcceptButton = this._btnOK;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size(410, 180);
            this.Controls.Add(this._btnOK);
            this.Controls.Add(this._btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GwSetUserInfoForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = ClsZendaRa.GetString("BRIROREN.AppName");
            this.ResumeLayout(false);
        }
    }
}
