/*
 * A user control with a day tab and a week tab that fetch signage schedules for one projector
 * through a worker thread object and list them in grids, each with a select-all checkbox.
 * SetBRIRORENThraadInstance must be called before any fetch or CheckInput, since both can
 * dereference the thread, and that call also subscribes the completion, progress and grid
 * handlers. SetKind must pass MP_Signage, because both fetch buttons ignore every other kind, and
 * SetProjectorInfo chooses the projector. A click starts the request on the thread, shows a modal
 * progress form, then waits on _getScheduleFinished, which the matching Ended handler sets
 * together with the result and list it stores in fields. The click then reports the outcome, fills
 * the grid, and raises GetScheduleStarted and GetScheduleEnded around the whole operation, while
 * grid checkbox changes and the select-all checkbox keep each other in step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using BRIROREN.Proc.SignageProcess;
using BRIROREN.Resource;
using BRIROREN.Common;
using Privatra.Windows.Forms;
using BRIROREN.Window;
using BRIROREN.Controls;
using SignageDataManager;

namespace BRIROREN.View
{
    using ScheduleInfo = SignageDataManager.ScheduleInfo;
    /// <summary>
    /// サイネージスケジュールTAB表示View.
    /// </summary>
    public partial class SignageScheduleTabView : UserControl
    {
        /// <summary>
        /// 日選択範囲.
        /// </summary>
        private const int SELECT_DAY_LIMIT = 91;

        /// <summary>
        /// スケジュール取得上限待ち時間.
        /// </summary>
        private const int GET_SCHEDULE_TIME_OUT = 1830000;

        /// <summary>
        /// PCTTHREAD.
        /// </summary>
        private ClsBRIRORENThread _brirorenThread;
        /// <summary>
        /// プロセス種別.
        /// </summary>
        private ProccessKind _processkind;
        /// <summary>
        /// 対象プロジェクタ.
        /// </summary>
        private ClsProjectorInfo _projInfo;
        /// <summary>
        /// スケジュール情報取得終了フラグ.
        /// </summary>
        private bool _getScheduleFinished;
        /// <summary>
        /// スケジュール情報取得結果.
        /// </summary>
        private SignageProcess.ProcessResults _getScheduleResult;
        /// <summary>
        /// スケジュール情報.
        /// </summary>
        private ScheduleInfoList _getScheduleInfoList;

        /// <summary>
        /// 進捗フォーム.
        /// </summary>
        private SimpleProgressForm _progressForm;

        /// <summary>
        /// スケジュール情報取得が開始したときに発生するイベント.
        /// </summary>
        public event EventHandler GetScheduleStarted;

        /// <summary>
        /// スケジュール情報取得が開始したときに発生するイベントを発行する.
        /// </summary>
        /// <param name="e">スケジュール情報取得開始情報</param>
        private void onGetScheduleStarted(EventArgs e)
        {
            // Checked for null because an event with no subscribers has no delegate to call.
            if (this.GetScheduleStarted != null)
            {
                this.GetScheduleStarted(this, e);
            }
        }

        /// <summary>
        /// スケジュール情報取得が終了したときに発生するイベント.
        /// </summary>
        public event EventHandler GetScheduleEnded;

        /// <summary>
        /// スケジュール情報取得が終了したときに発生するイベントを発行する.
        /// </summary>
        /// <param name="e">スケジュール情報終了情報</param>
        private void onGetScheduleEnded(EventArgs e)
        {
            // Same no-subscriber guard; raised from the finally block of each fetch click, so it
            // follows every GetScheduleStarted.
            if (this.GetScheduleEnded != null)
            {
                this.GetScheduleEnded(this, e);
            }
        }

        /// <summary>
        /// サイネージスケジュールTAB表示Viewコンストラクタ.
        /// </summary>
        public SignageScheduleTabView()
        {
            // Designer setup has to run first, because every line below touches controls it
            // creates.
            this.InitializeComponent();

            // Captured once so both pickers share one base time; each allows now minus 91 days
            // through now plus 91 days.
            DateTime now = DateTime.Now;
            // The value is now, which lies inside the limits set on the next two lines.
            this._dtpStartDay.Value = now;
            this._dtpStartDay.MinDate = now.AddDays(-SELECT_DAY_LIMIT);
            this._dtpStartDay.MaxDate = now.AddDays(SELECT_DAY_LIMIT);

            this._dtpEndDay.Value = now;
            this._dtpEndDay.MinDate = now.AddDays(-SELECT_DAY_LIMIT);
            this._dtpEndDay.MaxDate = now.AddDays(SELECT_DAY_LIMIT);

            // The select-all checkboxes start disabled and are enabled only once a list with at
            // least one row is set.
            this._chkDayScheduleAllCheck.Checked = false;
            this._chkDayScheduleAllCheck.Enabled = false;

            this._chkWeekScheduleAllCheck.Checked = false;
            this._chkWeekScheduleAllCheck.Enabled = false;

            // ERR is the starting kind: setVisible below hides both fetch panels, and the button
            // handlers ignore clicks until SetKind passes MP_Signage.
            this._processkind = ProccessKind.ERR;
            this._getScheduleFinished = false;
            this._getScheduleResult = SignageProcess.ProcessResults.Undifined;
            this._getScheduleInfoList = null;

            // Null means no progress dialog is held; executeGetSchedule and the thread handlers
            // both test this field.
            this._progressForm = null;

            this.setVisible(this._processkind);
            // Each grid is given the current kind together with its day or week role, the same
            // calls SetKind makes.
            this._dgvDayScheduleView.SetKind(this._processkind, ScheduleKind.Day);
            this._dgvWeekScheduleView.SetKind(this._processkind, ScheduleKind.Week);

            // Replaces the designer's fixed captions with strings looked up by key.
            this.setLocalizeString();
        }

        /// <summary>
        /// 廃棄処理.
        /// </summary>
        /// <param name="disposing">マネージドリソースを解放する場合はtrue、アンマネージリソースだけを解放する場合はfalse</param>
        protected override void Dispose(bool disposing)
        {
            // Detaches this control from the thread's events so they stop calling into a disposed
            // control; this works even if no thread was ever set, because the thread part returns
            // early on null.
            this.removeEventHandler();

            // The components container was passed to the select-all checkboxes and the tab control
            // in InitializeComponent, and it is disposed only on the managed path.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region private method

        /// <summary>
        /// 表示文言設定.
        /// </summary>
        private void setLocalizeString()
        {
            // Each caption comes from ClsZendaRa.GetString by key; both select-all checkboxes
            // share the AllCheck key.
            this._tabDay.Text = ClsZendaRa.GetString("SignageScheduleTabView.Day");
            this._btnGetDaySchedule.Text = ClsZendaRa.GetString("SignageScheduleTabView.GetDaySchedule");
            this._lblStartDay.Text = ClsZendaRa.GetString("SignageScheduleTabView.StartDay");
            this._lblEndDay.Text = ClsZendaRa.GetString("SignageScheduleTabView.EndDay");
            this._tabWeek.Text = ClsZendaRa.GetString("SignageScheduleTabView.Week");
            this._btnGetWeekSchedule.Text = ClsZendaRa.GetString("SignageScheduleTabView.GetWeekSchedule");
            this._chkDayScheduleAllCheck.Text = ClsZendaRa.GetString("SignageScheduleTabView.AllCheck");
            this._chkWeekScheduleAllCheck.Text = ClsZendaRa.GetString("SignageScheduleTabView.AllCheck");
        }

        /// <summary>
        /// イベントハンドラ登録処理.
        /// </summary>
        private void addEventHandler()
        {
            // イベントハンドラ登録
            this._dgvDayScheduleView.CheckBoxCheckedChanged += new EventHandler(this._dgvDayScheduleView_CheckBoxCheckedChanged);
            // Grid handlers are attached here along with the thread handlers, so select-all
            // syncing only starts after SetBRIRORENThraadInstance.
            this._dgvWeekScheduleView.CheckBoxCheckedChanged += new EventHandler(this._dgvWeekScheduleView_CheckBoxCheckedChanged);

            // Day and weekday completion and progress events are all routed here; the completion
            // handlers filter by projector Index, so events for other projectors are ignored.
            this._brirorenThread.GetDayScheduleEnded += new EventHandler<BRIROREN.Proc.SignageProcess.LoadDaySchedulesProcess.LoadDayScheduleEventArgs>(this._brirorenThread_GetDayScheduleEnded);
            this._brirorenThread.GetDayScheduleProgressChanged += new EventHandler<ProgressChangedEventArgs>(this._brirorenThread_GetDayScheduleProgressChanged);
            this._brirorenThread.GetWeekdayScheduleEnded += new EventHandler<BRIROREN.Proc.SignageProcess.LoadWeekdaySchedulesProcess.LoadWeekdayScheduleEventArgs>(this._brirorenThread_GetWeekdayScheduleEnded);
            this._brirorenThread.GetWeekdayScheduleProgressChanged += new EventHandler<ProgressChangedEventArgs>(this._brirorenThread_GetWeekdayScheduleProgressChanged);
        }

        /// <summary>
        /// イベントハンドラ削除処理.
        /// </summary>
        private void removeEventHandler()
        {
            this._dgvDayScheduleView.CheckBoxCheckedChanged -= new EventHandler(this._dgvDayScheduleView_CheckBoxCheckedChanged);
            this._dgvWeekScheduleView.CheckBoxCheckedChanged -= new EventHandler(this._dgvWeekScheduleView_CheckBoxCheckedChanged);

            // Without a thread instance nothing was subscribed on it, so there is nothing to
            // detach.
            if (this._brirorenThread == null) { return; }

            // Each removal builds a new delegate, which matches the one added earlier because both
            // wrap the same method on this instance.
            this._brirorenThread.GetDayScheduleEnded -= new EventHandler<BRIROREN.Proc.SignageProcess.LoadDaySchedulesProcess.LoadDayScheduleEventArgs>(this._brirorenThread_GetDayScheduleEnded);
            this._brirorenThread.GetDayScheduleProgressChanged -= new EventHandler<ProgressChangedEventArgs>(this._brirorenThread_GetDayScheduleProgressChanged);
            this._brirorenThread.GetWeekdayScheduleEnded -= new EventHandler<BRIROREN.Proc.SignageProcess.LoadWeekdaySchedulesProcess.LoadWeekdayScheduleEventArgs>(this._brirorenThread_GetWeekdayScheduleEnded);
            this._brirorenThread.GetWeekdayScheduleProgressChanged -= new EventHandler<ProgressChangedEventArgs>(this._brirorenThread_GetWeekdayScheduleProgressChanged);
        }

        /// <summary>
        /// 表示情報設定処理.
        /// </summary>
        /// <param name="kind">プロセス種別</param>
        private void setVisible(ProccessKind kind)
        {
            // Only the fetch panels depend on the kind; the grids and select-all panels stay
            // visible in every case.
            switch (kind)
            {
                case ProccessKind.ERR:
                    this._pnlDayScheduleBackgound.Visible = false;
                    this._pnlWeekScheduleBackgound.Visible = false;
                    break;
                // Any kind other than ERR shows the panels, although only MP_Signage lets the
                // buttons fetch.
                default:
                    this._pnlDayScheduleBackgound.Visible = true;
                    this._pnlWeekScheduleBackgound.Visible = true;
                    break;
            }

        }

        /// <summary>
        /// 日スケジュール情報取得.
        /// </summary>
        /// <returns>日スケジュール情報リスト</returns>
        public List<ScheduleInfo> GetDaySchedule()
        {
            // Returns the grid's current rows, including each row's Selected flag, which
            // CheckInput and the select-all logic count.
            return this._dgvDayScheduleView.GetSchedule();
        }

        /// <summary>
        /// 日スケジュール情報設定.
        /// </summary>
        /// <param name="schedulelist">日スケジュール情報リスト</param>
        public void SetDaySchedule(List<ScheduleInfo> schedulelist)
        {
            // The grid gets the list even when it is null or empty; only a list with at least one
            // entry enables the select-all checkbox, and nothing here disables it again.
            this._dgvDayScheduleView.SetSchedule(schedulelist);

            if (schedulelist != null && 0 < schedulelist.Count)
            {
                this._chkDayScheduleAllCheck.Enabled = true;
            }
        }

        /// <summary>
        /// 週スケジュール情報取得.
        /// </summary>
        /// <returns>週スケジュール情報リスト</returns>
        public List<ScheduleInfo> GetWeekSchedule()
        {
            return this._dgvWeekScheduleView.GetSchedule();
        }

        /// <summary>
        /// 週スケジュール情報設定.
        /// </summary>
        /// <param name="schedulelist">週スケジュール情報リスト</param>
        public void SetWeekSchedule(List<ScheduleInfo> schedulelist)
        {
            // Same rule as SetDaySchedule: the week select-all checkbox is enabled only for a
            // non-empty list.
            this._dgvWeekScheduleView.SetSchedule(schedulelist);

            if (schedulelist != null && 0 < schedulelist.Count)
            {
                this._chkWeekScheduleAllCheck.Enabled = true;
            }
        }

        /// <summary>
        /// 入力チェック.
        /// </summary>
        /// <returns>true：正常、false：異常</returns>
        public bool CheckInput()
        {
            // 選択スケジュール数カウント
            int daySelectedCount = this.getDayScheduleSelectedCount();
            // Day and week selections are summed, so one selected row on either tab passes the
            // first check; for example 0 day rows and 2 week rows give 2.
            int weekSelectedCount = this.getWeekScheduleSelectedCount();
            int totalSelectedCount = daySelectedCount + weekSelectedCount;

            // 入力チェック
            if (totalSelectedCount == 0)
            {
                // 選択スケジュールが0件だった場合警告を表示：「何も選択されていません。」
                IxritecMessageBox.Show(ClsZendaRa.GetString("SignageScheduleTabView.NoSelectedSchedule"),
                    ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Nothing selected on either tab is rejected before the thread is consulted.
                return false;
            }

            // 練習投影実行中は操作不可能とする
            if (this._brirorenThread.IsEWSProcExecuting())
            {
                // Reaching this point needs SetBRIRORENThraadInstance to have run; unlike
                // checkInput, this message uses the Error icon.
                IxritecMessageBox.Show(ClsZendaRa.GetString("Msg.FrmBRIRORENMain.DuringPracticeProcess"),
                    ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 種類設定
        /// </summary>
        /// <param name="processkind">プロセス種別</param>
        public void SetKind(ProccessKind processkind)
        {
            // The stored kind gates both fetch buttons; only MP_Signage proceeds.
            this._processkind = processkind;

            // Panel visibility and both grids are refreshed with the new kind, the same three
            // steps as in the constructor.
            this.setVisible(this._processkind);
            this._dgvDayScheduleView.SetKind(this._processkind, ScheduleKind.Day);
            this._dgvWeekScheduleView.SetKind(this._processkind, ScheduleKind.Week);
        }

        /// <summary>
        /// プロジェクタ情報設定.
        /// </summary>
        /// <param name="projInfo">プロジェクタ情報</param>
        public void SetProjectorInfo(ClsProjectorInfo projInfo)
        {
            // This projector is sent to the thread on every fetch and compared by Index in the
            // Ended handlers; while it is null those handlers return at once.
            this._projInfo = projInfo;
        }

        /// <summary>
        /// スレッドインスタンス取得.
        /// </summary>
        /// <param name="brirorenThread">ClsBRIRORENThreadインスタンス</param>
        public void SetBRIRORENThraadInstance(ClsBRIRORENThread brirorenThread)
        {
            // addEventHandler runs on every call without removing earlier subscriptions, so each
            // call adds another set of handlers.
            this._brirorenThread = brirorenThread;
            addEventHandler();
        }

        /// <summary>
        /// 入力チェック処理.
        /// </summary>
        /// <returns>チェック結果</returns>
        private bool checkInput()
        {
            // The one check both fetch buttons share: it blocks a fetch while IsEWSProcExecuting
            // returns true, showing a Warning icon.
            if (this._brirorenThread.IsEWSProcExecuting())
            {
                IxritecMessageBox.Show(ClsZendaRa.GetString("Msg.FrmBRIRORENMain.DuringPracticeProcess"),
                    ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 選択日スケジュール数取得処理.
        /// </summary>
        /// <returns>選択数</returns>
        private int getDayScheduleSelectedCount()
        {
            // The grid is read at call time, so the count always reflects its current rows.
            List<ScheduleInfo> lstScheduleInfo = this._dgvDayScheduleView.GetSchedule();

            return this.getSelectedScheduleCount(lstScheduleInfo);
        }

        /// <summary>
        /// 選択週スケジュール数取得処理.
        /// </summary>
        /// <returns>選択数</returns>
        private int getWeekScheduleSelectedCount()
        {
            List<ScheduleInfo> lstScheduleInfo = this._dgvWeekScheduleView.GetSchedule();

            return this.getSelectedScheduleCount(lstScheduleInfo);
        }

        /// <summary>
        /// 選択スケジュール数取得処理.
        /// </summary>
        /// <param name="scheduleList">スケジュール情報リスト</param>
        /// <returns>選択数</returns>
        private int getSelectedScheduleCount(List<ScheduleInfo> scheduleList)
        {
            int totalSelectedcount = 0;
            // A null list counts as zero selected, like an empty one; for example rows with
            // Selected true, false, true give 2.
            if (scheduleList != null)
            {
                for (int i = 0; i < scheduleList.Count; i++)
                {
                    if (scheduleList[i].Selected)
                    {
                        ++totalSelectedcount;
                    }
                }
            }

            return totalSelectedcount;
        }

        /// <summary>
        /// スケジュール情報取得処理呼び出し.
        /// </summary>
        /// <param name="kind">スケジュール種別</param>
        /// <param name="result">処理結果</param>
        /// <param name="scheduleInfoList">スケジュールリスト</param>
        private void executeGetSchedule(ScheduleKind kind, out SignageProcess.ProcessResults result, out ScheduleInfoList scheduleInfoList)
        {
            // The flag is cleared before the request starts, so the Ended handler for this request
            // is what sets it; the out parameters start as Undifined and null.
            this._getScheduleFinished = false;
            result = SignageProcess.ProcessResults.Undifined;
            scheduleInfoList = null;

            if (kind == ScheduleKind.Day)
            {
                // Day requests send the two picker values as the range; the projector goes in as a
                // one-element array.
                this._brirorenThread.BeginGetDaySchedules(new ClsProjectorInfo[] { this._projInfo }, this._dtpStartDay.Value, this._dtpEndDay.Value);
            }
            else
            {
                // Week requests take only the projector, with no dates.
                this._brirorenThread.BeginGetWeekdaySchedules(new ClsProjectorInfo[] { this._projInfo });
            }

            // A dialog is built only when no progress form is already held.
            if (this._progressForm == null)
            {
                // If the Ended handler has already set the flag, no dialog is created.
                if (!this._getScheduleFinished)
                {
                    // The using statement disposes the form it created even after the Ended
                    // handler sets the field to null, because it keeps its own reference to that
                    // instance.
                    using (this._progressForm = new SimpleProgressForm())
                    {
                        //プログレスバーのテキスト
                        this._progressForm.Owner = null;
                        this._progressForm.StartPosition = FormStartPosition.CenterParent;
                        // Centres the form over this control's bounds with integer division; for
                        // example Width 399 and a form 250 wide give Left + 74, since (399 - 250)
                        // / 2 is 74.
                        this._progressForm.Left = this.Left + ((this.Width - this._progressForm.Width) / 2);
                        this._progressForm.Top = this.Top + ((this.Height - this._progressForm.Height) / 2);
                        this._progressForm.Text = ClsZendaRa.GetString("Msg.Title");
                        // The message names the day or the week fetch, chosen by kind.
                        string caption = kind == ScheduleKind.Day ? ClsZendaRa.GetString("SignageScheduleTabView.DayScheduleGetting")
                                        : ClsZendaRa.GetString("SignageScheduleTabView.WeekScheduleGetting");
                        this._progressForm.MessageLabel.Text = caption;
                        this._progressForm.Height = 109;

                        // The flag is checked again just before ShowDialog: if the Ended handler
                        // ran while the form was being set up, nothing would be left to close the
                        // modal dialog.
                        if (this._brirorenThread.IsSignageProcess && !this._getScheduleFinished)
                        {
                            // Blocks here until the form is closed, which the matching Ended
                            // handler does by calling Close.
                            this._progressForm.ShowDialog();
                        }
                    }
                }
            }

            // Cleared so the progress and Ended handlers stop using a form that has now been
            // disposed.
            this._progressForm = null;

            // Waits for the Ended handler's flag within GET_SCHEDULE_TIME_OUT; the field is passed
            // by reference so the handler's change is the one checked, and this covers runs where
            // no dialog was shown.
            Utility.SleepWithDoEvents(GET_SCHEDULE_TIME_OUT, ref this._getScheduleFinished);

            // Result and list come from the fields the Ended handler writes, not from the local
            // defaults set above.
            result = this._getScheduleResult;
            scheduleInfoList = this._getScheduleInfoList;
        }

        /// <summary>
        /// 日スケジュール情報取得処理.
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">引数</param>
        private void _brirorenThread_GetDayScheduleEnded(object sender, BRIROREN.Proc.SignageProcess.LoadDaySchedulesProcess.LoadDayScheduleEventArgs e)
        {
            // Completions for another projector, or any completion while no projector is set, are
            // ignored and leave the flag unset, so the wait continues.
            if (this._projInfo == null) { return; }
            if (this._projInfo.Index != e.PjInfo.Index) { return; }

            // Closing the modal form is what lets ShowDialog in executeGetSchedule return.
            if (this._progressForm != null)
            {
                this._progressForm.Close();
                this._progressForm = null;
            }

            // The flag is set along with the stored result and list, which executeGetSchedule
            // reads once its wait ends.
            this._getScheduleFinished = true;
            this._getScheduleResult = e.ExecuteResult;
            this._getScheduleInfoList = e.List;
        }

        /// <summary>
        /// 週スケジュール情報取得処理.
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">引数</param>
        private void _brirorenThread_GetWeekdayScheduleEnded(object sender, BRIROREN.Proc.SignageProcess.LoadWeekdaySchedulesProcess.LoadWeekdayScheduleEventArgs e)
        {
            // Weekday counterpart of the day handler, with the same projector filter.
            if (this._projInfo == null) { return; }
            if (this._projInfo.Index != e.PjInfo.Index) { return; }

            if (this._progressForm != null)
            {
                this._progressForm.Close();
                this._progressForm = null;
            }

            // Writes the same three fields as the day handler, so only one fetch's outcome is held
            // at a time.
            this._getScheduleFinished = true;
            this._getScheduleResult = e.ExecuteResult;
            this._getScheduleInfoList = e.List;
        }

        /// <summary>
        /// 進捗イベント発生中処理.
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">引数</param>
        private void _brirorenThread_GetDayScheduleProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Progress is dropped when no dialog is held, for example before it is created or
            // after it has been closed.
            if (this._progressForm == null) { return; }

            // Max and Value are passed straight through to the dialog.
            this._progressForm.SetProgress(e.Max, e.Value);
        }

        /// <summary>
        /// 進捗イベント発生中処理.
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">引数</param>
        private void _brirorenThread_GetWeekdayScheduleProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Same forwarding for the weekday fetch.
            if (this._progressForm == null) { return; }

            this._progressForm.SetProgress(e.Max, e.Value);
        }

        /// <summary>
        /// メッセージ表示処理.
        /// </summary>
        /// <param name="result">処理結果</param>
        /// <param name="scheduleInfoList">スケジュールリスト</param>
        /// <param name="kind">スケジュール種別</param>
        private void showMessage(SignageProcess.ProcessResults result, ScheduleInfoList scheduleInfoList, ScheduleKind kind)
        {
            // Completed with no rows gives an information message, Completed with rows gives none,
            // and any other result, including Undifined, gives the failure warning.
            if (result == SignageProcess.ProcessResults.Completed)
            {
                // スケジュールがない場合は確認メッセージを出す。
                if (scheduleInfoList == null || scheduleInfoList.List == null || scheduleInfoList.List.Count == 0)
                {
                    // A null wrapper, a null inner list and an empty list all count as no
                    // schedules.
                    IxritecMessageBox.Show((kind == ScheduleKind.Day ? ClsZendaRa.GetString("SignageScheduleTabView.DayScheduleNothing")
                                      : ClsZendaRa.GetString("SignageScheduleTabView.WeekScheduleNothing")),
                                        ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                IxritecMessageBox.Show((kind == ScheduleKind.Day ? ClsZendaRa.GetString("SignageScheduleTabView.FailedGetDaySchedule")
                                    : ClsZendaRa.GetString("SignageScheduleTabView.FailedGetWeekSchedule")),
                                    ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// コントロールを有効に設定する.
        /// </summary>
        /// <param name="enabled">有効にする場合はtrue、無効にする場合はfalse</param>
        private void setEnabled(bool enabled)
        {
            // Disabling the whole control also disables its child controls, so buttons, pickers
            // and grids on both tabs are locked during a fetch.
            this.Enabled = enabled;
            // Button colours are set by hand to mark the state: black with white text when
            // enabled, the system control colour with dim grey text when disabled.
            this._btnGetDaySchedule.BackColor = (enabled) ? Color.Black : SystemColors.Control;
            this._btnGetDaySchedule.ForeColor = (enabled) ? Color.White : Color.DimGray;
            this._btnGetWeekSchedule.BackColor = (enabled) ? Color.Black : SystemColors.Control;
            this._btnGetWeekSchedule.ForeColor = (enabled) ? Color.White : Color.DimGray;
        }
        /// <summary>
        /// Runs a day fetch for the picked range; the order is kind check, date check, busy check,
        /// then the fetch inside try/finally.
        /// </summary>
        private void _btnGetDaySchedule_Click(object sender, EventArgs e)
        {
            // メディアプレーヤ種別以外の場合
            if (ProccessKind.MP_Signage != this._processkind)
            {
                // Every kind other than MP_Signage ignores the click.
                return;
            }

            // 入力チェック
            if (this._dtpEndDay.Value < this._dtpStartDay.Value)
            {
                // 終了日が開始日より前だった場合警告を表示
                IxritecMessageBox.Show(ClsZendaRa.GetString("SignageScheduleTabView.StartDayEndDayError"),
                    ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // An end value earlier than the start value is rejected before anything is sent;
                // equal values pass.
                return;
            }

            // その他の入力チェック
            if (!this.checkInput())
            {
                // A running EWS process blocks the fetch with a warning.
                return;
            }

            // スケジュール情報取得
            try
            {
                // From here on, the finally block always re-enables the control and raises
                // GetScheduleEnded, even on the early return below or an exception.
                this.setEnabled(false);

                // The start is announced only after every check has passed, so a rejected click
                // raises neither event.
                this.onGetScheduleStarted(EventArgs.Empty);

                // 前回取得したスケジュール情報を削除する
                this._dgvDayScheduleView.Clear();

                // スケジュール情報取得
                SignageProcess.ProcessResults result;
                ScheduleInfoList scheduleInfoList;
                // Blocks until the fetch ends or the wait runs out, then hands back the stored
                // result and list.
                this.executeGetSchedule(ScheduleKind.Day, out result, out scheduleInfoList);

                // 終了メッセージ表示
                this.showMessage(result, scheduleInfoList, ScheduleKind.Day);

                // スケジュール情報を取得している場合設定する
                if (scheduleInfoList != null && scheduleInfoList.List != null)
                {
                    // An empty list leaves the cleared grid empty; showMessage above has already
                    // reported it.
                    if (scheduleInfoList.List.Count == 0)
                    {
                        // Returning inside try still runs the finally block.
                        return;
                    }

                    // スケジュール情報設定
                    this.SetDaySchedule(scheduleInfoList.List);
                }
            }
            finally
            {
                // Re-enabling comes before GetScheduleEnded, so listeners see the control usable
                // again.
                this.setEnabled(true);

                this.onGetScheduleEnded(EventArgs.Empty);
            }
        }

        /// <summary>
        /// スケジュール情報を取得する.
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">引数</param>
        private void _btnGetWeekSchedule_Click(object sender, EventArgs e)
        {
            // メディアプレーヤ種別以外の場合
            if (ProccessKind.MP_Signage != this._processkind)
            {
                // Same kind gate as the day button.
                return;
            }

            // 入力チェック
            if (!this.checkInput())
            {
                // The week fetch has no date range, so only the busy check applies.
                return;
            }

            // スケジュール情報取得
            try
            {
                // From here the finally block undoes the disable and raises GetScheduleEnded
                // whatever happens.
                this.setEnabled(false);

                this.onGetScheduleStarted(EventArgs.Empty);

                // 前回取得したスケジュール情報を削除する
                this._dgvWeekScheduleView.Clear();

                // スケジュール情報取得
                SignageProcess.ProcessResults result;
                ScheduleInfoList scheduleInfoList;
                // Uses the same wait and the same result fields as the day fetch.
                this.executeGetSchedule(ScheduleKind.Week, out result, out scheduleInfoList);

                // 終了メッセージ表示
                this.showMessage(result, scheduleInfoList, ScheduleKind.Week);

                // スケジュール情報を取得している場合設定する
                if (scheduleInfoList != null && scheduleInfoList.List != null)
                {
                    // With no rows the cleared grid stays empty and SetWeekSchedule is skipped.
                    if (scheduleInfoList.List.Count == 0)
                    {
                        return;
                    }

                    // スケジュール情報設定
                    this.SetWeekSchedule(scheduleInfoList.List);
                }
            }
            finally
            {
                this.setEnabled(true);

                this.onGetScheduleEnded(EventArgs.Empty);
            }
        }

        /// <summary>
        /// 日スケジュールすべて選択チェック状態変更イベント動作処理.
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">引数</param>
        private void _chkDayScheduleAllCheck_CheckedChanged(object sender, EventArgs e)
        {
            // Pushes the checkbox's state to every row of the day grid; the grid handler detaches
            // this handler while it sets the state, so only user changes get here.
            this._dgvDayScheduleView.SetAllCheck(this._chkDayScheduleAllCheck.Checked);
        }

        /// <summary>
        /// 週スケジュールすべて選択チェック状態変更イベント動作処理.
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">引数</param>
        private void _chkWeekScheduleAllCheck_CheckedChanged(object sender, EventArgs e)
        {
            // Week counterpart: applies the checkbox state to every week row.
            this._dgvWeekScheduleView.SetAllCheck(this._chkWeekScheduleAllCheck.Checked);
        }

        /// <summary>
        /// 日スケジュールすべて選択チェックボックスステータス制御.
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">引数</param>
        private void _dgvDayScheduleView_CheckBoxCheckedChanged(object sender, EventArgs e)
        {
            // チェックメソッドの呼び出しを一時的に停止
            this._chkDayScheduleAllCheck.CheckedChanged -= new System.EventHandler(this._chkDayScheduleAllCheck_CheckedChanged);
            // The handler was detached because setting CheckState fires CheckedChanged, and
            // SetAllCheck would then overwrite the rows just changed; ThreeState is on only while
            // the state is set here and off again at each exit.
            this._chkDayScheduleAllCheck.ThreeState = true;

            // 選択スケジュール数カウント
            int selectedcount = this.getDayScheduleSelectedCount();
            // Count and rows come from the same grid; for example 5 rows with 2 selected give
            // Indeterminate, 5 of 5 give Checked, 0 of 5 give Unchecked.
            List<ScheduleInfo> lstScheduleInfo = this.GetDaySchedule();
            // 日スケジュールがない場合
            if (lstScheduleInfo == null || lstScheduleInfo.Count == 0)
            {
                // スケジュール選択状態に応じてチェックボックスの状態を切り替える
                this._chkDayScheduleAllCheck.CheckState = CheckState.Unchecked;

                // チェックボックスを無効にする
                this._chkDayScheduleAllCheck.Enabled = false;

                // Both exits restore ThreeState and reattach the handler; any new exit path must
                // do the same or the select-all box stops acting on the rows.
                this._chkDayScheduleAllCheck.ThreeState = false;
                this._chkDayScheduleAllCheck.CheckedChanged += new System.EventHandler(this._chkDayScheduleAllCheck_CheckedChanged);

                return;
            }

            // チェックボックスを有効にする
            this._chkDayScheduleAllCheck.Enabled = true;

            // 選択スケジュールがない場合
            if (selectedcount == 0)
            {
                // スケジュール選択状態に応じてチェックボックスの状態を切り替える
                this._chkDayScheduleAllCheck.CheckState = CheckState.Unchecked;
            }
            // 一部選択
            else if (0 < selectedcount && selectedcount < lstScheduleInfo.Count)
            {
                this._chkDayScheduleAllCheck.CheckState = CheckState.Indeterminate;
            }
            // 全選択
            else if (selectedcount == lstScheduleInfo.Count)
            {
                this._chkDayScheduleAllCheck.CheckState = CheckState.Checked;
            }

            // A selected count above the row count matches no branch and keeps the previous state.
            this._chkDayScheduleAllCheck.ThreeState = false;
            this._chkDayScheduleAllCheck.CheckedChanged += new System.EventHandler(this._chkDayScheduleAllCheck_CheckedChanged);
        }

        /// <summary>
        /// 週スケジュールすべて選択チェックボックスステータス制御.
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">引数</param>
        private void _dgvWeekScheduleView_CheckBoxCheckedChanged(object sender, EventArgs e)
        {
            // チェックメソッドの呼び出しを一時的に停止
            this._chkWeekScheduleAllCheck.CheckedChanged -= new System.EventHandler(this._chkWeekScheduleAllCheck_CheckedChanged);
            // Week counterpart of the day handler, with the same detach, count, state and reattach
            // steps.
            this._chkWeekScheduleAllCheck.ThreeState = true;

            // 選択スケジュール数カウント
            int selectedcount = this.getWeekScheduleSelectedCount();
            // Same state mapping as the day grid: none selected Unchecked, some Indeterminate, all
            // Checked.
            List<ScheduleInfo> lstScheduleInfo = this.GetWeekSchedule();
            // 週スケジュールがない場合
            if (lstScheduleInfo == null || lstScheduleInfo.Count == 0)
            {
                // スケジュール選択状態に応じてチェックボックスの状態を切り替える
                this._chkWeekScheduleAllCheck.CheckState = CheckState.Unchecked;

                // チェックボックスを無効にする
                this._chkWeekScheduleAllCheck.Enabled = false;

                this._chkWeekScheduleAllCheck.ThreeState = false;
                this._chkWeekScheduleAllCheck.CheckedChanged += new System.EventHandler(this._chkWeekScheduleAllCheck_CheckedChanged);

                return;
            }

            // チェックボックスを有効にする
            this._chkWeekScheduleAllCheck.Enabled = true;

            // 選択スケジュールがない場合
            if (selectedcount == 0)
            {
                // スケジュール選択状態に応じてチェックボックスの状態を切り替える
                this._chkWeekScheduleAllCheck.CheckState = CheckState.Unchecked;
            }
            // 一部選択
            else if (0 < selectedcount && selectedcount < lstScheduleInfo.Count)
            {
                this._chkWeekScheduleAllCheck.CheckState = CheckState.Indeterminate;
            }
            // 全選択
            else if (selectedcount == lstScheduleInfo.Count)
            {
                this._chkWeekScheduleAllCheck.CheckState = CheckState.Checked;
            }

            // Reattaching here pairs with the removal at the top of this handler.
            this._chkWeekScheduleAllCheck.ThreeState = false;
            this._chkWeekScheduleAllCheck.CheckedChanged += new System.EventHandler(this._chkWeekScheduleAllCheck_CheckedChanged);
        }
        #endregion
    }
}
