/*
 * Modal dialog around a SendContentsView. The caller fills it with SetContentsInfo and reads the
 * result back with GetContentsInfo. The send button first asks for confirmation, then lets the
 * view check its input, and only after both returns OK. The close button returns Cancel through
 * its designer setting. The view's preview start and end events disable the form and then enable
 * it again and bring it to the front. These handlers are attached in the constructor and detached
 * in Dispose.
 */
namespace BRIROREN.Window
{
    using System;
    using System.Drawing;
    using BRIROREN.Resource;
    using BRIROREN.View;
    using TALTEREL.Gui.Window;
    using SignageDataManager;
	using System.Windows.Forms;

    /// <summary>
    /// コンテンツ配信画面。
    /// </summary>
    public partial class SendContentsForm : AdvanceWarningBaseForm
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SendContentsForm()
        {
            InitializeComponent();
            // Sets the view's border colour as RGB (201, 174, 11); the designer does not set it.
            this._ucnSendContentsView.SetBorderColor(Color.FromArgb(201, 174, 11));
            this.DoubleBuffered = true;
            this.setLocalizeString();
            this.SetLocalizeFont();
            // Subscribes to the view's preview events; removeEventHandler undoes this in Dispose,
            // so the two lists of handlers must stay matched.
            this.addEventHandler();
        }

        /// <summary>
        /// 各リソースを解放します。
        /// </summary>
        /// <param name="disposing">管理リソースと解放するならtrue、それ以外ならfalseを指定します</param>
        protected override void Dispose(bool disposing)
        {
            // Runs whatever the disposing flag is, and before base.Dispose, so the view drops both
            // delegates that point back at this form.
            this.removeEventHandler();

            // The components container is only disposed on the managed path and only if the
            // designer created one.
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region 初期化処理 ********************************************************

        /// <summary>
        /// 表示文字列を設定します。
        /// </summary>
        private void setLocalizeString()
        {
            this.Text = ClsZendaRa.GetString("SendContentsForm.Title");
            this._btnSendContents.Text = ClsZendaRa.GetString("SendContentsForm.SendContents");
            this._btnClose.Text = ClsZendaRa.GetString("SendContentsForm.Close");
        }

        /// <summary>
        /// イベントハンドラを追加します。
        /// </summary>
        private void addEventHandler()
        {
            this._ucnSendContentsView.PreviewExeStarted += this._ucnSendContentsView_PreviewExeStarted;
            this._ucnSendContentsView.PreviewExeEnded += this._ucnSendContentsView_PreviewExeEnded;
        }

        /// <summary>
        /// イベントハンドラを削除します。
        /// </summary>
        private void removeEventHandler()
        {
            this._ucnSendContentsView.PreviewExeStarted -= this._ucnSendContentsView_PreviewExeStarted;
            this._ucnSendContentsView.PreviewExeEnded -= this._ucnSendContentsView_PreviewExeEnded;
        }

        #endregion ********************************************************

        #region 公開メソッド ********************************************************

        /// <summary>
        /// コンテンツ配信情報を取得します
        /// </summary>
        /// <returns>コンテンツ配信情報を返します</returns>
        public ContentDeliveryInformationArgs GetContentsInfo()
        {
            return this._ucnSendContentsView.GetContentsInfo();
        }

        /// <summary>
        /// コンテンツ配信情報を設定します
        /// </summary>
        /// <param name="info">コンテンツ配信情報</param>
        public void SetContentsInfo(ContentDeliveryInformationArgs info)
        {
            this._ucnSendContentsView.SetContentsInfo(info);
        }

        #endregion ********************************************************

        #region プライベートメソッド ********************************************************

        /// <summary>
        /// 画面の有効無効状態を設定します。
        /// </summary>
        /// <param name="enabled">有効無効指定</param>
        private void setEnabled(bool enabled)
        {
            // Disabling the form blocks input to every child, the view included. The colour
            // changes below also give the two hand-styled buttons a greyed look, because Enabled
            // alone would not change their colours.
            this.Enabled = enabled;

            this._btnSendContents.BackColor = enabled ? Color.Black : System.Drawing.SystemColors.Control;
            this._btnSendContents.ForeColor = enabled ? Color.White : Color.DimGray;
            this._btnClose.BackColor = enabled ? Color.Black : System.Drawing.SystemColors.Control;
            this._btnClose.ForeColor = enabled ? Color.White : Color.DimGray;
        }

        /// <summary>
		/// 送信ボタンクリックイベントハンドラ
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト</param>
		/// <param name="e">イベントデータ</param>
		private void _btnSendContents_Click(object sender, EventArgs e)
        {
            //送信確認
            DialogResult result = ClsBRIRORENMisc.ShowMessage("Msg.Ask_SendContents", "Msg.Title"
                , MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            // Cancel, or any answer other than OK, ends the click before validation runs and
            // leaves the dialog open.
            if (result != DialogResult.OK) {
                return;
            }

            //対象チェック
            if (!_ucnSendContentsView.CheckInput())
            {
                // Validation belongs to the view. If it fails, no result is set here, so the form
                // stays open.
                return;
            }
            // Only reached after both confirmation and validation pass; this closes the modal
            // dialog with OK.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
		/// プレビュー実行開始イベントハンドラ
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト</param>
		/// <param name="e">イベントデータ</param>
        private void _ucnSendContentsView_PreviewExeStarted(object sender, EventArgs e)
        {
            // Locks the whole form for as long as the preview runs, so neither send nor close can
            // be used during it.
            this.setEnabled(false);
        }

        /// <summary>
        /// プレビュー実行終了イベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void _ucnSendContentsView_PreviewExeEnded(object sender, EventArgs e)
        {
            // Enables the form again and restores black buttons with white text.
            this.setEnabled(true);

            // 前面表示を行う。
            this.TopMost = true;
            // Turning TopMost on and then straight off brings the form in front of other windows
            // without leaving it always on top.
            this.TopMost = false;
        }

        #endregion ********************************************************
    }
}
