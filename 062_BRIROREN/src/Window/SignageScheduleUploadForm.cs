/*
 * Dialog around a SignageScheduleTabView in upload mode. The caller fills in day and week
 * schedules with SetSchedule and reads them back with GetSchedule. The result tells two actions
 * apart. Upload confirms first, then validates, and returns OK. Delete validates first, then
 * confirms, and returns Ignore. The close button returns Cancel. Unlike the download and send
 * forms, it subscribes to no view events and never disables itself.
 */
namespace BRIROREN.Window
{
    using ScheduleInfo = SignageDataManager.ScheduleInfo;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using BRIROREN.Resource;
    using BRIROREN.View;
    using TALTEREL.Gui.Window;
    using SignageDataManager;

    /// <summary>
    /// サイネージスケジュールアップロードフォームクラス。
    /// </summary>
    public partial class SignageScheduleUploadForm : AdvanceWarningBaseForm
    {
        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SignageScheduleUploadForm()
        {
            InitializeComponent();

            // Upload mode. This constructor takes no projector, unlike the download form's.
            this._ucnSignageSchedule.SetKind(ProccessKind.Upload);
            this.setLocalizeString();
            this.SetLocalizeFont();
        }

        #endregion コンストラクタ

        #region 初期化処理

        /// <summary>
        /// 表示文字列を設定します。
        /// </summary>
        private void setLocalizeString()
        {
            this.Text = ClsZendaRa.GetString("SignageScheduleUploadForm.Title");
            _btnUpload.Text = ClsZendaRa.GetString("SignageScheduleUploadForm.Upload");
            _btnDelete.Text = ClsZendaRa.GetString("SignageScheduleUploadForm.Delete");
            _btnClose.Text = ClsZendaRa.GetString("SignageScheduleUploadForm.Close");
            // Replaces the label's designer text with the localized overwrite warning.
            _lblDistContentsOverwriteMessage.Text = ClsZendaRa.GetString("SignageScheduleUploadForm.OverwriteMessage");
        }

        #endregion 初期化処理

        #region 公開メソッド

        /// <summary>
        /// アップロードしたスケジュールを取得します。
        /// </summary>
        /// <param name="dayScheduleList">日スケジュールリスト</param>
        /// <param name="weekScheduleList">週スケジュールリスト</param>
        public void GetSchedule(
            out List<ScheduleInfo> dayScheduleList,
            out List<ScheduleInfo> weekScheduleList)
        {
            // Reads whatever the view holds when this is called; the form keeps no copy of its
            // own.
            dayScheduleList = this._ucnSignageSchedule.GetDaySchedule();
            weekScheduleList = this._ucnSignageSchedule.GetWeekSchedule();
        }

        /// <summary>
        /// ダウンロードしたスケジュールを設定します。
        /// </summary>
        /// <param name="dayScheduleList">日スケジュールリスト</param>
        /// <param name="weekScheduleList">週スケジュールリスト</param>
        public void SetSchedule(
            List<ScheduleInfo> dayScheduleList,
            List<ScheduleInfo> weekScheduleList)
        {
            // The form does not store either list; each goes straight to the view through its own
            // setter.
            this._ucnSignageSchedule.SetDaySchedule(dayScheduleList);
            this._ucnSignageSchedule.SetWeekSchedule(weekScheduleList);
        }

        /// <summary>
        /// ClsBRIRORENThreadのインスタンスを設定します。
        /// </summary>
        /// <param name="brirorenThread"></param>
        public void SetBRIRORENThraadInstance(ClsBRIRORENThread brirorenThread)
        {
            this._ucnSignageSchedule.SetBRIRORENThraadInstance(brirorenThread);
        }

        #endregion 公開メソッド

        #region プライベートメソッド

        /// <summary>
        /// アップロードボタンクリックイベントハンドラ。
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void _btnUpload_Click(object sender, EventArgs e)
        {
            // 転送処理を行おうとすると、確認メッセージを表示し、
            // OKが選択された場合に、以下の処理を実施する
            DialogResult result =
                ClsBRIRORENMisc.ShowMessage(
                    "Msg.Ask_SendContents",
                    "Msg.Title",
                    MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2);
            // キャンセルがおされた場合、処理終了
            if (result != DialogResult.OK)
            {
                // Any answer other than OK leaves the dialog open and skips validation.
                return;
            }

            // チェックを行い、不正な値があればエラーメッセージを
            // 表示し、都度処理を終了する
            if (!this._ucnSignageSchedule.CheckInput())
            {
                // If the view finds invalid input, the form stays open with no result set.
                return;
            }

            // Upload closes the modal dialog with OK, but only after both confirmation and
            // validation pass.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 削除クリックイベントハンドラ。
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void _btnDelete_Click(object sender, EventArgs e)
        {
            // Delete validates before it asks, the reverse of upload's order. A selection that
            // fails the check never reaches the delete confirmation.
            if (!this._ucnSignageSchedule.CheckInput())
            {
                return;
            }

            DialogResult result =
                IxritecMessageBox.Show(ClsZendaRa.GetString("SignageScheduleUploadForm.AskDeleteSelectedSchedule"),
                                    ClsZendaRa.GetString("Msg.Title"),
                                    MessageBoxButtons.OKCancel,
                                    MessageBoxIcon.Question);
            // Declining leaves the dialog open and nothing is deleted from here.
            if (result != DialogResult.OK)
            {
                return;
            }

            // Ignore, not OK, marks a delete request. This keeps it apart from upload's OK and the
            // close button's Cancel.
            this.DialogResult = DialogResult.Ignore;
        }

        #endregion プライベートメソッド
    }
}
