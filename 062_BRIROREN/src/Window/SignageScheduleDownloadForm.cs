/*
 * Dialog that hosts a SignageScheduleTabView in download mode for the projector given to the
 * constructor. The download button checks capacity and remaining drive contents through the shared
 * ClsBRIRORENDataControl instance, then the view's own input check. It closes with OK only if all
 * three pass; the close button returns Cancel. The caller then fetches the day and week lists
 * through GetSchedule. While the view is fetching a schedule, its start and end events disable the
 * form and then enable it again. These handlers are attached in the constructor and removed in
 * Dispose.
 */
namespace BRIROREN.Window
{
    using ScheduleInfo = SignageDataManager.ScheduleInfo;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using BRIROREN.Resource;
    using BRIROREN.View;
    using TALTEREL.Gui.Window;
    using SignageDataManager;

    /// <summary>
    /// サイネージスケジュールダウンロードフォームクラス。
    /// </summary>
    public partial class SignageScheduleDownloadForm : AdvanceWarningBaseForm
    {
        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="projInfo">プロジェクター情報</param>
        public SignageScheduleDownloadForm(ClsProjectorInfo projInfo)
        {
            InitializeComponent();

            // The same view class serves the upload form with ProccessKind.Upload. Here it gets
            // download mode first and then the projector.
            this._ucnSignageSchedule.SetKind(ProccessKind.Download);
            this._ucnSignageSchedule.SetProjectorInfo(projInfo);
            this.setLocalizeString();
            this.SetLocalizeFont();
            // Subscribes to the view's fetch events; removeEventHandler in Dispose detaches
            // exactly these two.
            this.addEventHandler();
        }

        #endregion コンストラクタ

        #region Dispose

        /// <summary>
        /// 各リソースを解放します。
        /// </summary>
        /// <param name="disposing">管理リソースと解放するならtrue、それ以外ならfalseを指定します</param>
        protected override void Dispose(bool disposing)
        {
            // Detaches the view's handlers whatever the disposing flag is, before the components
            // and the base form are released.
            this.removeEventHandler();

            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion Dispose

        #region 初期化処理

        /// <summary>
        /// 表示文字列を設定します。
        /// </summary>
        private void setLocalizeString()
        {
            this.Text = ClsZendaRa.GetString("SignageScheduleDownloadForm.Title");
            _btnDownload.Text = ClsZendaRa.GetString("SignageScheduleDownloadForm.Download");
            _btnClose.Text = ClsZendaRa.GetString("SignageScheduleDownloadForm.Close");
        }

        /// <summary>
        /// イベントハンドラを追加します。
        /// </summary>
        private void addEventHandler()
        {
            this._ucnSignageSchedule.GetScheduleStarted += this._ucnSignageSchedule_GetScheduleStarted;
            this._ucnSignageSchedule.GetScheduleEnded += this._ucnSignageSchedule_GetScheduleEnded;
        }

        /// <summary>
        /// イベントハンドラを削除します。
        /// </summary>
        private void removeEventHandler()
        {
            this._ucnSignageSchedule.GetScheduleStarted -= this._ucnSignageSchedule_GetScheduleStarted;
            this._ucnSignageSchedule.GetScheduleEnded -= this._ucnSignageSchedule_GetScheduleEnded;
        }

        #endregion 初期化処理

        #region 公開メソッド

        /// <summary>
        /// ダウンロードしたスケジュールを取得します。
        /// </summary>
        /// <param name="dayScheduleList">日スケジュールリスト</param>
        /// <param name="weekScheduleList">週スケジュールリスト</param>
        public void GetSchedule(
            out List<ScheduleInfo> dayScheduleList,
            out List<ScheduleInfo> weekScheduleList)
        {
            // Both lists are read from the view when this is called, so they show whatever the
            // view holds at that moment.
            dayScheduleList = this._ucnSignageSchedule.GetDaySchedule();
            weekScheduleList = this._ucnSignageSchedule.GetWeekSchedule();
        }

        /// <summary>
        /// ClsBRIRORENThreadのインスタンスを設定します。
        /// </summary>
        /// <param name="brirorenThread"></param>
        public void SetBRIRORENThraadInstance(ClsBRIRORENThread brirorenThread)
        {
            // Only passes the thread instance on to the view; the form keeps no reference to it.
            this._ucnSignageSchedule.SetBRIRORENThraadInstance(brirorenThread);
        }

        #endregion 公開メソッド

        #region プライベートメソッド

        /// <summary>
        /// 画面の有効無効状態を設定します。
        /// </summary>
        /// <param name="enabled">有効無効指定</param>
        private void setEnabled(bool enabled)
        {
            // Disables the whole form, the view included. The buttons are coloured by hand, so
            // their colours are switched between black/white and control/dim gray to match.
            this.Enabled = enabled;

            _btnDownload.BackColor = enabled ? Color.Black : System.Drawing.SystemColors.Control;
            _btnDownload.ForeColor = enabled ? Color.White : Color.DimGray;
            _btnClose.BackColor = enabled ? Color.Black : System.Drawing.SystemColors.Control;
            _btnClose.ForeColor = enabled ? Color.White : Color.DimGray;
        }

        /// <summary>
		/// ダウンロードボタンクリックイベントハンドラ
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト</param>
		/// <param name="e">イベントデータ</param>
		private void _btnDownload_Click(object sender, EventArgs e)
        {
            // The shared data controller comes from GetInstance, and its Signage member supplies
            // both checks before download.
            ClsBRIRORENDataControl brirorenData = ClsBRIRORENDataControl.GetInstance();
            // ダウンロード容量が満タンかチェック
            if (brirorenData.Signage.IsDownloadCapacityFull())
            {
                // A full download capacity is shown as an error and ends the click at once. The
                // drive and input checks are skipped and the dialog stays open.
                IxritecMessageBox.Show(
                    ClsZendaRa.GetString("SignageScheduleDownloadForm.DownloadCapacityFull"),
                    ClsZendaRa.GetString("Msg.Title"),
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }

            // 中のドライブ内が空ではないかチェック 
            if (brirorenData.Signage.IsNotEmptyDriveRemain())
            {
                // Only reached when capacity is not full. If IsNotEmptyDriveRemain returns true,
                // the download is also blocked, with its own message.
                IxritecMessageBox.Show(
                    ClsZendaRa.GetString("SignageScheduleDownloadForm.NotEmptyDriveRemain"),
                    ClsZendaRa.GetString("Msg.Title"),
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }

            //対象チェック
            if (!this._ucnSignageSchedule.CheckInput())
            {
                // Input errors are handled inside the view's CheckInput; the form just stays open.
                return;
            }

            // Only reached when capacity, drive and input checks have all passed; this closes the
            // modal dialog with OK.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// スケジュール取得開始イベントハンドラ。
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void _ucnSignageSchedule_GetScheduleStarted(object sender, EventArgs e)
        {
            // Locks the form for as long as the view is fetching a schedule.
            this.setEnabled(false);
        }

        /// <summary>
        /// スケジュール取得終了イベントハンドラ。
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void _ucnSignageSchedule_GetScheduleEnded(object sender, EventArgs e)
        {
            // Unlocks the form after the fetch. Unlike the send form, it does not bring itself to
            // the front here.
            this.setEnabled(true);
        }

        #endregion プライベートメソッド
    }
}
