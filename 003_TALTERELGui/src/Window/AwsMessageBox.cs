/*
 * A themed replacement for MessageBox.Show. Every static Show overload leads to the six-argument
 * form. That form builds a dialog, sets the caption and message, chooses an icon image and a
 * matching system sound from the MessageBoxIcon, and shows only the button panels the
 * MessageBoxButtons value asks for. It then plays the sound and shows the form modally. Each
 * button has its DialogResult set in the designer, so clicking one closes the dialog and Show
 * returns that value. Cancel is also the form's CancelButton.
 */
using TALTEREL.Resource;
using System;
using System.Drawing;
using System.Media;
using System.Windows.Forms;

namespace TALTEREL.Gui.Window
{
    /// <summary>
    /// メッセージボックス(コントロールカスタマイズ版)
    /// </summary>
    public class AwsMessageBox : AdvanceWarningBaseForm
    {

        #region コンストラクタ

        /// <summary>
        /// デフォルト
        /// </summary>
        public AwsMessageBox()
        {
            InitializeComponent();
            setLocalizeString();
            SetLocalizeFont();
        }

        /// <summary>
        /// コントロールにラベル文字列を設定します。
        /// </summary>
        private void setLocalizeString()
        {
            // The designer's placeholder button texts are replaced by localized strings looked up
            // under the "AwsMessageBox." keys.
            _btnOK.Text = ResourceManager.Instance.ResourceInfo.GetString("AwsMessageBox.OK");
            _btnCancel.Text = ResourceManager.Instance.ResourceInfo.GetString("AwsMessageBox.Cancel");
            _btnYes.Text = ResourceManager.Instance.ResourceInfo.GetString("AwsMessageBox.Yes");
            _btnNo.Text = ResourceManager.Instance.ResourceInfo.GetString("AwsMessageBox.No");
        }
        #endregion

        #region プロパティ

        /// <summary>
        /// メッセージ
        /// </summary>
        public string Message
        {
            get { return _tpnlMessage.Text; }
            set
            {
                _tpnlMessage.Text = value;
                // Invalidate repaints the form so a changed message is drawn at once.
                Invalidate();
            }
        }
        #endregion

        #region メソッド
        public static DialogResult Show(ErrorId errorId, string mainMsg, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // The error text goes on a new line below mainMsg: "Save failed" with errorId X shows
            // "Save failed", then a line break, then the message for X.
            var errMsg = mainMsg + System.Environment.NewLine + ErrorMessage.GetErrorMessage(errorId);
            return AwsMessageBox.Show(errMsg, caption, buttons, icon);
        }

        /// <summary>
        /// AwsMessageBox Show
        /// </summary>
        /// <param name="text"></param>
        /// <param name="caption"></param>
        /// <param name="buttons"></param>
        /// <param name="icon"></param>
        /// <returns></returns>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // With a null owner, ShowDialog uses the currently active window as the owner.
            return AwsMessageBox.Show(null, text, caption, buttons, icon);
        }

        /// <summary>
        /// AwsMessageBox Show
        /// </summary>
        /// <param name="text"></param>
        /// <param name="caption"></param>
        /// <param name="buttons"></param>
        /// <param name="icon"></param>
        /// <returns></returns>
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // When no position is given, the dialog is centred on its owner.
            return AwsMessageBox.Show(owner, text, caption, buttons, icon, FormStartPosition.CenterParent);
        }

        /// <summary>
        /// AwsMessageBox Show
        /// </summary>
        /// <param name="text"></param>
        /// <param name="caption"></param>
        /// <param name="buttons"></param>
        /// <param name="icon"></param>
        /// <returns></returns>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, FormStartPosition position)
        {
            return AwsMessageBox.Show(null, text, caption, buttons, icon, position);
        }

        /// <summary>
        /// AwsMessageBox Show
        /// </summary>
        /// <param name="text"></param>
        /// <param name="caption"></param>
        /// <param name="buttons"></param>
        /// <param name="icon"></param>
        /// <returns></returns>
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, FormStartPosition position)
        {
            // The using block disposes the form once ShowDialog has returned its result, so each
            // call builds a fresh dialog.
            using (var msgBox = new AwsMessageBox())
            {
                msgBox.Text = caption;
                msgBox.Message = text;
                // None hides the picture box, so getMessageBoxIcon's None case is never reached
                // from here.
                if (MessageBoxIcon.None == icon)
                {
                    msgBox._picIcon.Visible = false;
                }
                else
                {
                    // Every icon kind is shown at the size of the system error icon.
                    msgBox._picIcon.Size = SystemIcons.Error.Size;
                    msgBox._picIcon.Image = getMessageBoxIcon(msgBox, icon);
                }

                setButtonVisible(msgBox, buttons);

                // 起動位置
                msgBox.StartPosition = position;

                // サウンド
                SystemSound sound = getSystemSound(icon);
                sound.Play();

                // Blocks until a button closes the dialog or the user closes it, then returns the
                // resulting DialogResult.
                return msgBox.ShowDialog(owner);
            }
        }

        /// <summary>
        /// 表示するアイコンを返します。
        /// </summary>
        /// <param name="msgBox"></param>
        /// <param name="icon"></param>
        /// <returns></returns>
        private static Image getMessageBoxIcon(AwsMessageBox msgBox, MessageBoxIcon icon)
        {
            // MessageBoxIcon shares values between names: Error and Stop equal Hand, Warning
            // equals Exclamation, and Information equals Asterisk. For example,
            // MessageBoxIcon.Error falls into the Hand case and gets the system error icon.
            switch (icon)
            {
                case MessageBoxIcon.None:
                    return SystemIcons.Information.ToBitmap();
                case MessageBoxIcon.Hand:
                    return SystemIcons.Error.ToBitmap();
                case MessageBoxIcon.Exclamation:
                    return SystemIcons.Warning.ToBitmap();
                case MessageBoxIcon.Asterisk:
                    return SystemIcons.Information.ToBitmap();
                case MessageBoxIcon.Question:
                    return SystemIcons.Question.ToBitmap();
                default:
                    return SystemIcons.Information.ToBitmap();
            }
        }

        /// <summary>
        /// ボタン表示を設定します。
        /// </summary>
        /// <param name="msgBox"></param>
        /// <param name="button"></param>
        private static void setButtonVisible(AwsMessageBox msgBox, MessageBoxButtons button)
        {
            // OK shows OK; OKCancel shows OK and Cancel; YesNo shows Yes and No; YesNoCancel shows
            // Yes, No and Cancel. Any other value, such as RetryCancel, leaves all four panels
            // hidden.
            bool ok = (MessageBoxButtons.OK == button || MessageBoxButtons.OKCancel == button);
            bool cancel = (MessageBoxButtons.OKCancel == button || MessageBoxButtons.YesNoCancel == button);
            bool yes = (MessageBoxButtons.YesNo == button || MessageBoxButtons.YesNoCancel == button);
            bool no = (MessageBoxButtons.YesNo == button || MessageBoxButtons.YesNoCancel == button);

            // The wrapping panels are hidden, not the buttons. The panels are docked right in Yes,
            // No, OK, Cancel order, so a hidden panel takes no space and the visible ones stay
            // packed against the right edge.
            msgBox._pnlOK.Visible = ok;
            msgBox._pnlCancel.Visible = cancel;
            msgBox._pnlYes.Visible = yes;
            msgBox._pnlNo.Visible = no;
        }

        /// <summary>
        /// アイコンに合弁したサウンドを返します。
        /// </summary>
        /// <param name="icon"></param>
        /// <returns></returns>
        private static SystemSound getSystemSound(MessageBoxIcon icon)
        {
            // This uses the same case order as getMessageBoxIcon. None still plays a beep even
            // though no icon is shown.
            switch (icon)
            {
                case MessageBoxIcon.None:
                    return SystemSounds.Beep;
                case MessageBoxIcon.Hand:
                    return SystemSounds.Hand;
                case MessageBoxIcon.Exclamation:
                    return SystemSounds.Exclamation;
                case MessageBoxIcon.Asterisk:
                    return SystemSounds.Asterisk;
                case MessageBoxIcon.Question:
                    return SystemSounds.Question;
                default:
                    return SystemSounds.Beep;
            }
        }
        #endregion

        #region デザイナ

        /// <summary>
        /// Holds the four buttons and the message panel, which are created with this container, so
        /// Dispose releases them together.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Two columns (20% and 80%) and four rows. The icon sits in the auto-sized row 1, between
        /// two 50% rows, so it stays vertically centred beside the message, which spans rows 0 to
        /// 2. The buttons fill the 36-pixel bottom row across both columns.
        /// </summary>
        private TableLayoutPanel _tblBackground;
        private Panel _pnlButtonArea;
        private Panel _pnlYes;
        private TALTEREL.Gui.Control.AwsImageButton _btnYes;
        private Panel _pnlNo;
        private TALTEREL.Gui.Control.AwsImageButton _btnNo;
        private Panel _pnlOK;
        private TALTEREL.Gui.Control.AwsImageButton _btnOK;
        private Panel _pnlCancel;
        private TALTEREL.Gui.Control.AwsImageButton _btnCancel;
        private PictureBox _picIcon;
        private TALTEREL.Gui.Control.TextPanel _tpnlMessage;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AwsMessageBox));
            this._tblBackground = new TableLayoutPanel();
            this._pnlButtonArea = new Panel();
            this._pnlYes = new Panel();
            this._btnYes = new TALTEREL.Gui.Control.AwsImageButton(this.components);
            this._pnlNo = new Panel();
            this._btnNo = new TALTEREL.Gui.Control.AwsImageButton(this.components);
            this._pnlOK = new Panel();
            this._btnOK = new TALTEREL.Gui.Control.AwsImageButton(this.components);
            this._pnlCancel = new Panel();
            this._btnCancel = new TALTEREL.Gui.Control.AwsImageButton(this.components);
            this._picIcon = new PictureBox();
            this._tpnlMessage = new TALTEREL.Gui.Control.TextPanel(this.components);
            this._tblBackground.SuspendLayout();
            this._pnlButtonArea.SuspendLayout();
            this._pnlYes.SuspendLayout();
            this._pnlNo.SuspendLayout();
            this._pnlOK.SuspendLayout();
            this._pnlCancel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._picIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // _tblBackground
            // 
            this._tblBackground.ColumnCount = 2;
            this._tblBackground.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            this._tblBackground.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 80F));
            this._tblBackground.Controls.Add(this._pnlButtonArea, 0, 3);
            this._tblBackground.Controls.Add(this._picIcon, 0, 1);
            this._tblBackground.Controls.Add(this._tpnlMessage, 1, 0);
            this._tblBackground.Dock = DockStyle.Fill;
            this._tblBackground.Location = new Point(0, 0);
            this._tblBackground.Name = "_tblBackground";
            this._tblBackground.RowCount = 4;
            this._tblBackground.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this._tblBackground.RowStyles.Add(new RowStyle());
            this._tblBackground.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this._tblBackground.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
            this._tblBackground.Size = new Size(384, 158);
            this._tblBackground.TabIndex = 0;
            this._tblBackground.SetColumnSpan(this._pnlButtonArea, 2);
            // 
            // _pnlButtonArea
            // 
            this._pnlButtonArea.Controls.Add(this._pnlYes);
            this._pnlButtonArea.Controls.Add(this._pnlNo);
            this._pnlButtonArea.Controls.Add(this._pnlOK);
            this._pnlButtonArea.Controls.Add(this._pnlCancel);
            this._pnlButtonArea.Dock = DockStyle.Fill;
            this._pnlButtonArea.Location = new Point(3, 125);
            this._pnlButtonArea.Name = "_pnlButtonArea";
            this._pnlButtonArea.Size = new Size(378, 30);
            this._pnlButtonArea.TabIndex = 0;
            // 
            // _pnlYes
            // 
            this._pnlYes.Controls.Add(this._btnYes);
            this._pnlYes.Dock = DockStyle.Right;
            this._pnlYes.Location = new Point(54, 0);
            this._pnlYes.Name = "_pnlYes";
            this._pnlYes.Size = new Size(81, 30);
            this._pnlYes.TabIndex = 8;
            // 
            // _btnYes
            // 
            this._btnYes.BackgroundImage = ((Image)(resources.GetObject("_btnYes.BackgroundImage")));
            this._btnYes.BackgroundImageLayout = ImageLayout.Stretch;
            this._btnYes.DialogResult = DialogResult.Yes;
            this._btnYes.FlatAppearance.BorderSize = 0;
            this._btnYes.FlatStyle = FlatStyle.Flat;
            this._btnYes.ForeColor = Color.WhiteSmoke;
            this._btnYes.ImgBG_Disable = ((Image)(resources.GetObject("_btnYes.ImgBG_Disable")));
            this._btnYes.ImgBG_Focus = ((Image)(resources.GetObject("_btnYes.ImgBG_Focus")));
            this._btnYes.ImgBG_Normal = ((Image)(resources.GetObject("_btnYes.ImgBG_Normal")));
            this._btnYes.ImgBG_Push = ((Image)(resources.GetObject("_btnYes.ImgBG_Push")));
            this._btnYes.Location = new Point(3, 4);
            this._btnYes.Name = "_btnYes";
            this._btnYes.Size = new Size(75, 23);
            this._btnYes.TabIndex = 0;
            this._btnYes.Text = "いえす";
            this._btnYes.UseVisualStyleBackColor = true;
            // 
            // _pnlNo
            // 
            this._pnlNo.Controls.Add(this._btnNo);
            this._pnlNo.Dock = DockStyle.Right;
            this._pnlNo.Location = new Point(135, 0);
            this._pnlNo.Name = "_pnlNo";
            this._pnlNo.Size = new Size(81, 30);
            this._pnlNo.TabIndex = 7;
            // 
            // _btnNo
            // 
            this._btnNo.BackgroundImage = ((Image)(resources.GetObject("_btnNo.BackgroundImage")));
            this._btnNo.BackgroundImageLayout = ImageLayout.Stretch;
            this._btnNo.DialogResult = DialogResult.No;
            this._btnNo.FlatAppearance.BorderSize = 0;
            this._btnNo.FlatStyle = FlatStyle.Flat;
            this._btnNo.ForeColor = Color.WhiteSmoke;
            this._btnNo.ImgBG_Disable = ((Image)(resources.GetObject("_btnNo.ImgBG_Disable")));
            this._btnNo.ImgBG_Focus = ((Image)(resources.GetObject("_btnNo.ImgBG_Focus")));
            this._btnNo.ImgBG_Normal = ((Image)(resources.GetObject("_btnNo.ImgBG_Normal")));
            this._btnNo.ImgBG_Push = ((Image)(resources.GetObject("_btnNo.ImgBG_Push")));
            this._btnNo.Location = new Point(3, 4);
            this._btnNo.Name = "_btnNo";
            this._btnNo.Size = new Size(75, 23);
            this._btnNo.TabIndex = 0;
            this._btnNo.Text = "のー";
            this._btnNo.UseVisualStyleBackColor = true;
            // 
            // _pnlOK
            // 
            this._pnlOK.Controls.Add(this._btnOK);
            this._pnlOK.Dock = DockStyle.Right;
            this._pnlOK.Location = new Point(216, 0);
            this._pnlOK.Name = "_pnlOK";
            this._pnlOK.Size = new Size(81, 30);
            this._pnlOK.TabIndex = 6;
            // 
            // _btnOK
            // 
            this._btnOK.BackgroundImage = ((Image)(resources.GetObject("_btnOK.BackgroundImage")));
            this._btnOK.BackgroundImageLayout = ImageLayout.Stretch;
            this._btnOK.DialogResult = DialogResult.OK;
            this._btnOK.FlatAppearance.BorderSize = 0;
            this._btnOK.FlatStyle = FlatStyle.Flat;
            this._btnOK.ForeColor = Color.WhiteSmoke;
            this._btnOK.ImgBG_Disable = ((Image)(resources.GetObject("_btnOK.ImgBG_Disable")));
            this._btnOK.ImgBG_Focus = ((Image)(resources.GetObject("_btnOK.ImgBG_Focus")));
            this._btnOK.ImgBG_Normal = ((Image)(resources.GetObject("_btnOK.ImgBG_Normal")));
            this._btnOK.ImgBG_Push = ((Image)(resources.GetObject("_btnOK.ImgBG_Push")));
            this._btnOK.Location = new Point(3, 4);
            this._btnOK.Name = "_btnOK";
            this._btnOK.Size = new Size(75, 23);
            this._btnOK.TabIndex = 0;
            this._btnOK.Text = "おーけー";
            this._btnOK.UseVisualStyleBackColor = true;
            // 
            // _pnlCancel
            // 
            this._pnlCancel.Controls.Add(this._btnCancel);
            this._pnlCancel.Dock = DockStyle.Right;
            this._pnlCancel.Location = new Point(297, 0);
            this._pnlCancel.Name = "_pnlCancel";
            this._pnlCancel.Size = new Size(81, 30);
            this._pnlCancel.TabIndex = 4;
            // 
            // _btnCancel
            // 
            this._btnCancel.BackgroundImage = ((Image)(resources.GetObject("_btnCancel.BackgroundImage")));
            this._btnCancel.BackgroundImageLayout = ImageLayout.Stretch;
            this._btnCancel.DialogResult = DialogResult.Cancel;
            this._btnCancel.FlatAppearance.BorderSize = 0;
            this._btnCancel.FlatStyle = FlatStyle.Flat;
            this._btnCancel.ForeColor = Color.WhiteSmoke;
            this._btnCancel.ImgBG_Disable = ((Image)(resources.GetObject("_btnCancel.ImgBG_Disable")));
            this._btnCancel.ImgBG_Focus = ((Image)(resources.GetObject("_btnCancel.ImgBG_Focus")));
            this._btnCancel.ImgBG_Normal = ((Image)(resources.GetObject("_btnCancel.ImgBG_Normal")));
            this._btnCancel.ImgBG_Push = ((Image)(resources.GetObject("_btnCancel.ImgBG_Push")));
            this._btnCancel.Location = new Point(3, 4);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new Size(75, 23);
            this._btnCancel.TabIndex = 0;
            this._btnCancel.Text = "きゃんせる";
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // _picIcon
            // 
            this._picIcon.Dock = DockStyle.Right;
            this._picIcon.Location = new Point(39, 49);
            this._picIcon.Name = "_picIcon";
            this._picIcon.Size = new Size(34, 24);
            this._picIcon.TabIndex = 1;
            this._picIcon.TabStop = false;
            // 
            // _tpnlMessage
            // 
            this._tpnlMessage.Dock = DockStyle.Fill;
            this._tpnlMessage.ForeColor = Color.WhiteSmoke;
            this._tpnlMessage.Location = new Point(79, 3);
            this._tpnlMessage.Name = "_tpnlMessage";
            this._tpnlMessage.Padding = new Padding(10);
            this._tblBackground.SetRowSpan(this._tpnlMessage, 3);
            this._tpnlMessage.Size = new Size(302, 116);
            this._tpnlMessage.TabIndex = 2;
            this._tpnlMessage.TextAlign = HorizontalAlignment.Left;
            this._tpnlMessage.VerticalAlign = TALTEREL.Gui.Control.TextPanel.VerticalAlignType.Center;
            // 
            // AwsMessageBox
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(26, 26, 26);
            this.CancelButton = this._btnCancel;
            this.ClientSize = new Size(384, 158);
            this.Controls.Add(this._tblBackground);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(340, 172);
            this.Name = "AwsMessageBox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "AwsMessageBox";
            this._tblBackground.ResumeLayout(false);
            this._pnlButtonArea.ResumeLayout(false);
            this._pnlYes.ResumeLayout(false);
            this._pnlNo.ResumeLayout(false);
            this._pnlOK.ResumeLayout(false);
            this._pnlCancel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._picIcon)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
