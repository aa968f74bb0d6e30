using System;
using System.Windows.Forms;
using BRIROREN.Resource;
using BRIROREN.View;

namespace BRIROREN.Window
{
    /// <summary>
    /// 画像配信の設定ダイアログ: 配信設定と基本画像（ImageDistributionView）と、
    /// 配信前に電源オンするかの選択。OK で閉じたら呼び出し側が配信を始める。
    /// </summary>
    public class ImageDistributionForm : Form
    {
        private ImageDistributionView _imageDistView;
        private CheckBox _chkPowerOn;
        private Button _btnOK;
        private Button _btnCancel;

        public ImageDistributionForm()
        {
            InitializeComponent();
        }

        /// <summary>配信設定と基本画像の編集ビュー</summary>
        public ImageDistributionView ImageDistView
        {
            get { return _imageDistView; }
        }

        /// <summary>電源オン選択の可否（プロジェクタ単体のときだけ選べる）</summary>
        public bool PowerOnCheckEnebled
        {
            get { return _chkPowerOn.Enabled; }
            set
            {
                _chkPowerOn.Enabled = value;
                if (!value)
                {
                    _chkPowerOn.Checked = false;
                }
            }
        }

        /// <summary>配信前に電源オンするか</summary>
        public bool IsPowerOnOperation
        {
            get { return _chkPowerOn.Enabled && _chkPowerOn.Checked; }
        }

        private void InitializeComponent()
        {
            this._imageDistView = new ImageDistributionView();
            this._chkPowerOn = new CheckBox();
            this._btnOK = new Button();
            this._btnCancel = new Button();
            this.SuspendLayout();
            // 
            // _imageDistView
            // 
            this._imageDistView.Location = new System.Drawing.Point(0, 0);
            this._imageDistView.Name = "_imageDistView";
            // 
            // _chkPowerOn
            // 
            this._chkPowerOn.AutoSize = true;
            this._chkPowerOn.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this._chkPowerOn.Name = "_chkPowerOn";
            this._chkPowerOn.Text = "Power ON";
            // 
            // _btnOK
            // 
            this._btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this._btnOK.DialogResult = DialogResult.OK;
            this._btnOK.Name = "_btnOK";
            this._btnOK.Size = new System.Drawing.Size(120, 28);
            this._btnOK.Text = ClsZendaRa.GetString("BRIROREN.Button_OK");
            // 
            // _btnCancel
            // 
            this._btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this._btnCancel.DialogResult = DialogResult.Cancel;
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(120, 28);
            this._btnCancel.Text = "Cancel";
            // 
            // ImageDistributionForm
            // 
            int width = Math.Max(this._imageDistView.Width, 400);
            int top = this._imageDistView.Bottom + 10;
            this._chkPowerOn.Location = new System.Drawing.Point(10, top + 5);
            this._btnCancel.Location = new System.Drawing.Point(width - 130, top);
            this._btnOK.Location = new System.Drawing.Point(width - 260, top);
            this.AcceptButton = this._btnOK;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size(width, top + 38);
            this.Controls.Add(this._imageDistView);
            this.Controls.Add(this._chkPowerOn);
            this.Controls.Add(this._btnOK);
            this.Controls.Add(this._btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImageDistributionForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = ClsZendaRa.GetString("BRIROREN.AppName");
            this.ResumeLayout(false);
        }
    }
}
