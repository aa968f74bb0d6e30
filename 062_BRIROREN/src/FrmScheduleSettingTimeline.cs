using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Privatra.Windows.Forms;
using BRIROREN.Window;
using BRIROREN.Resource;
using FlatContentsDataManager;
using TelopDataManager;

namespace BRIROREN
{
    /// <summary>
    /// スケジュール設定画面
    /// </summary>
    public partial class FrmScheduleSettingTimeline : TALTEREL.Gui.Window.AdvanceWarningBaseForm
    {
        #region Constants

        /// <summary>
        /// スケジュール最大登録数
        /// </summary>
        private const int SCHEDULE_COUNT_MAX = 100;

        /// <summary>
        /// セルサイズ(幅)
        /// </summary>
        private const int SCHEDULE_CELL_WIDTH = 120;


        /// <summary>
        /// セルサイズ(高さ)
        /// </summary>
        private const int SCHEDULE_CELL_HEIGHT = 40;

        #endregion

        #region Fields

        /// <summary>
        /// データ制御クラスの実体
        /// </summary>
        private static ClsBRIRORENDataControl _DataControl;

        /// <summary>
        /// ツリービュー
        /// </summary>
        private TreeViewEx _TreeView = null;

        /// <summary>
        /// ツリーのインデックス
        /// </summary>
        private string _TreeIndex = string.Empty;

        /// <summary>
        /// 選択された行Index
        /// </summary>
        private int _selectRowIndex;

        /// <summary>
        /// 検索開始日
        /// </summary>
        private System.DateTime _startDate;

        /// <summary>
        /// 検索終了日
        /// </summary>
        private System.DateTime _endDate;

        /// <summary>
        /// 選択されたスケジュールInfo
        /// </summary>
        private ScheduleInfo _selectSchedule = new ScheduleInfo();

        /// <summary>
        /// 選択された機器情報リスト
        /// </summary>
        private List<ClsProjectorInfo> _lstSelectProjList = new List<ClsProjectorInfo>();

        /// <summary>
        /// 選択されたグループ情報リスト
        /// </summary>
        private List<ClsGroupInfo> _lstSelectGroupList = new List<ClsGroupInfo>();

        #endregion

        #region Properties

        /// <summary>
        /// ツリービュー
        /// </summary>
        public TreeViewEx TreeView
        {
            get
            {
                return(_TreeView);
            }

            // The tree is passed on unchanged to each FrmScheduleEdit this form opens, both when
            // creating and when editing a schedule.
            set
            {
                _TreeView = value;
            }
        }

        /// <summary>
        /// ツリーインデックス
        /// </summary>
        public string TreeIndex
        {
            get
            {
                return(_TreeIndex);
            }

            // Set this before the form loads. MakeScheduleListView classifies it with
            // ClsBRIRORENMisc.GetTreeKind to decide whose schedules to show, and new schedules are
            // created with it as their tree index when no devices or groups were handed in. A kind
            // outside the handled cases leaves the collected index list empty.
            set
            {
                _TreeIndex = value;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// 選択した機器のスケジュールを表示
        /// </summary>
        /// <param name="info">機器情報リスト</param>
        public void SetSelectScheduleDevice(List<ClsProjectorInfo> info)
        {
            // A non-empty list here, or one from SetSelectScheduleGroup, makes every rebuild use
            // MakeScheduleMapListView instead of _TreeIndex. It also changes how
            // btnScheduleAdd_Click places new schedules. The reference is stored as given, so call
            // this before the form loads for the first grid to use it; a null list would make the
            // Count checks in every handler throw.
            _lstSelectProjList = info;
        }

        /// <summary>
        /// 選択したグループのスケジュールを表示
        /// </summary>
        /// <param name="info">機器情報リスト</param>
        public void SetSelectScheduleGroup(List<ClsGroupInfo> info)
        {
            // Works like SetSelectScheduleDevice for groups. Either list being non-empty is enough
            // to select the multi-target path everywhere in this form.
            _lstSelectGroupList = info;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// ScheduleSetting画面のクラス
        /// </summary>
        public FrmScheduleSettingTimeline()
        {
            // InitializeComponent creates the controls, so it has to run before the two calls that
            // overwrite their texts and fonts.
            InitializeComponent();
            SetLocalizeString();
            SetLocalizeFont();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// コントロールのテキストセット
        /// </summary>
        private void SetLocalizeString()
        {
            // Replaces the designer's fixed texts with strings looked up by key through
            // ClsZendaRa.GetString. Grid column headers are not set here, because the columns are
            // rebuilt with their own looked-up headers each time the form loads or the mode or
            // date changes.
            this.Text = ClsZendaRa.GetString("FrmScheduleSettingTimeline.Title");
            gbxDateSetting.Text = ClsZendaRa.GetString("FrmScheduleSettingTimeline.Group_Date");
            rbtnTargetDateSetting.Text = ClsZendaRa.GetString("FrmScheduleSettingTimeline.SpecifyDate");
            rbtnWeekSetting.Text = ClsZendaRa.GetString("FrmScheduleSettingTimeline.Week");
            rbtnEveryDaySetting.Text = ClsZendaRa.GetString("FrmScheduleSettingTimeline.EveryDay");
            gbxScheduleInfomation.Text = ClsZendaRa.GetString("FrmScheduleSettingTimeline.Label_Schedule");
            lblHeaderDeviceName.Text = ClsZendaRa.GetString("FrmScheduleSettingTimeline.Label_DeviceName");
            lblHeaderDate.Text = ClsZendaRa.GetString("FrmScheduleSettingTimeline.Label_Date");
            lblHeaderTime.Text = ClsZendaRa.GetString("FrmScheduleSettingTimeline.Label_Time");
            lblHeaderCommand1.Text = ClsZendaRa.GetString("FrmScheduleSettingTimeline.Label_Command1");
            lblHeaderCommand2.Text = ClsZendaRa.GetString("FrmScheduleSettingTimeline.Label_Command2");
            lblHeaderCommand3.Text = ClsZendaRa.GetString("FrmScheduleSettingTimeline.Label_Command3");
            btnScheduleAdd.Text = ClsZendaRa.GetString("FrmScheduleSettingTimeline.Button_AddSchedule");
            btnScheduleEdit.Text = ClsZendaRa.GetString("FrmScheduleSettingTimeline.Button_EditSchedule");
            btnScheduleDelete.Text = ClsZendaRa.GetString("FrmScheduleSettingTimeline.Button_DeleteSchedule");
            btnCancel.Text = ClsZendaRa.GetString("FrmScheduleSettingTimeline.Button_Close");
            gbxSelectedScheduleInfo.Text = ClsZendaRa.GetString("FrmScheduleSettingTimeline.Label_Schdule_Info");

        }

        /// <summary>
        /// データロード
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void FrmScheduleSettingTimeline_Load(object sender, EventArgs e)
        {
            // データコントロールの取得
            _DataControl = ClsBRIRORENDataControl.GetInstance();

            // _DataControl is fetched just before this assignment because changing the picker
            // value raises ValueChanged. While the designer leaves target-date mode checked,
            // dateTimeSetting_ValueChanged then builds the grid and reads the data control. The
            // grid built that way is cleared and rebuilt again later in this method.
            dateTimeSetting.Value = DateTime.Now;
            // The text box only displays the current day, week label or every-day label; it is
            // made read-only so it cannot be typed into.
            tbxScheduleData.Text = System.DateTime.Now.ToString("yyyy/MM/dd");
            tbxScheduleData.ReadOnly = true;
            // Edit and delete stay disabled, with a grey look, until a grid cell holding schedules
            // is clicked. The mode, date and navigation handlers repeat this same reset.
            btnScheduleEdit.Enabled = false;
            btnScheduleEdit.BackColor = SystemColors.Control;
            btnScheduleEdit.ForeColor = Color.DimGray;
            btnScheduleDelete.Enabled = false;
            btnScheduleDelete.BackColor = SystemColors.Control;
            btnScheduleDelete.ForeColor = Color.DimGray;
            // Removes the designer's single name column so the loop below can rebuild the full set
            // in index order. The loop relies on Columns[time] being the column it has just added.
            dataGridView_ScheduleTimeLine.Columns.Clear();

            // The designer already checks this button, so this leaves target-date mode as the
            // starting mode that the builders and add methods read.
            rbtnTargetDateSetting.Checked = true;

            // Builds 25 columns: index 0 for target names and indexes 1 to 24 for hours 0 to 23,
            // so a schedule at hour h goes to column h + 1. For example, time = 1 gives column
            // Column_1Hour with header 0:00, and time = 24 gives header 23:00.
            for (int time = 0; time < 25; time++)
            {
                // These first name and header values are replaced in both branches below.
                string column = string.Format("Column_{0}dHour", time);
                string header = string.Format("{0}:00", time-1);
                if (time == 0)
                {
                    column = "Column_DeviceName";
                    // The name column header is looked up by key instead of being built from the
                    // hour format.
                    header = ClsZendaRa.GetString("FrmScheduleSettingTimeline.Label_DeviceName");
                }
                else
                {
                    column = string.Format("Column_{0}Hour", time);
                    header = string.Format("{0}:00", time - 1);
                }

                dataGridView_ScheduleTimeLine.Columns.Add(column, header);
                // Every column is SCHEDULE_CELL_WIDTH (120) pixels wide. The scroll offset set at
                // the end of this method depends on this fixed width.
                dataGridView_ScheduleTimeLine.Columns[time].Width = SCHEDULE_CELL_WIDTH;
                if (time != 0)
                {
                    // Hour cells align top-left, so multi-line cell text with one line per
                    // schedule starts at the top of the 40-pixel row.
                    dataGridView_ScheduleTimeLine.Columns[time].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
                }

                // Wrapping lets the newline-separated schedule lines in a cell show as separate
                // lines.
                dataGridView_ScheduleTimeLine.Columns[time].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                // Non-sortable columns keep rows in the order the add methods create them; header
                // clicks cannot reorder them.
                dataGridView_ScheduleTimeLine.Columns[time].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            // Freezing column 0 keeps target names visible while the hour columns scroll. The
            // offset set at the end of this method is hour × 120: at 14:xx it is 1680, which
            // scrolls past the 14 columns for hours 0 to 13 and leaves the 14:00 column first
            // after the frozen one.
            dataGridView_ScheduleTimeLine.Columns[0].Frozen = true;
            dataGridView_ScheduleTimeLine.GridColor = Color.DimGray;

            // 時刻を設定する
            string dateStr = DateTime.Now.Date.ToString("yyyy/MM/dd HH:mm:ss");

            // Formatting only the date part and parsing it back yields midnight today. So
            // _startDate equals _endDate, and both compare equal to any schedule date reduced the
            // same way in the filters.
            _startDate = System.DateTime.Parse(dateStr);
            _endDate = System.DateTime.Parse(dateStr);

            // Either list being non-empty means specific devices or groups were handed in, so the
            // multi-target builder is used; otherwise _TreeIndex alone decides which schedules
            // apply.
            if (_lstSelectProjList.Count > 0 || _lstSelectGroupList.Count > 0)
            {
                // スケジュールリストを更新する
                MakeScheduleMapListView(_startDate, _endDate);
            }
            else
            {
                // スケジュールを作る
                MakeScheduleListView(_startDate, _endDate);
            }

            //DataGridViewの選択状態を解除
            dataGridView_ScheduleTimeLine.CurrentCell = null;

            // 時刻の位置に移動させる
            dataGridView_ScheduleTimeLine.HorizontalScrollingOffset = DateTime.Now.Hour * SCHEDULE_CELL_WIDTH;
        }

        /// <summary>
        /// 指定日ラジオボタン押下
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void rbtnTargetDateSetting_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires for the button being unchecked as well as for the one being
            // checked, so only the newly checked button's handler continues. btnPrev_Click and
            // btnNext_Click also call this directly with null arguments; that works because
            // neither argument is read.
            if (!rbtnTargetDateSetting.Checked)
            {
                return;
            }

            // Day stepping is offered only in this mode; the weekly and every-day handlers disable
            // both buttons.
            btnNext.Enabled = true;
            btnPrev.Enabled = true;

            // 時刻を設定する
            string dateStr = dateTimeSetting.Value.Date.ToString("yyyy/MM/dd HH:mm:ss");

            // This makes a single-day range: start and end are both midnight of the picked date,
            // which the target-date filters and IsDateInShownRange compare against.
            _startDate = System.DateTime.Parse(dateStr);
            _endDate = System.DateTime.Parse(dateStr);

            // Columns are cleared as well as rows because weekly mode uses 8 columns instead of
            // 25, so the layout has to be rebuilt after a mode switch.
            dataGridView_ScheduleTimeLine.Columns.Clear();
            dataGridView_ScheduleTimeLine.Rows.Clear();

            // The date shown comes from the picker, which btnPrev_Click and btnNext_Click move
            // before calling this handler.
            tbxScheduleData.Text = dateTimeSetting.Value.ToString("yyyy/MM/dd");
            tbxScheduleData.ReadOnly = true;

            // The detail panel is reset because the schedule it showed belongs to the previous
            // view. _selectSchedule itself is left as it was, but edit and delete are disabled
            // below until a new cell is clicked.
            lblDeviceName.Text = "---";
            lblDate.Text = "---";
            lblTime.Text = "---";
            lblCommand1.Text = "---";
            lblCommand2.Text = "---";
            lblCommand3.Text = "---";

	        btnScheduleEdit.Enabled = false;
            btnScheduleEdit.BackColor = SystemColors.Control;
            btnScheduleEdit.ForeColor = Color.DimGray;
	        btnScheduleDelete.Enabled = false;
            btnScheduleDelete.BackColor = SystemColors.Control;
            btnScheduleDelete.ForeColor = Color.DimGray;

            // Same 25-column hourly layout as in Load: column h + 1 holds hour h, and column 0
            // holds names.
            for (int time = 0; time < 25; time++)
            {
                string column = string.Format("Column_{0}dHour", time);
                string header = string.Format("{0}:00", time-1);
                if (time == 0)
                {
                    column = "Column_DeviceName";
                    header = ClsZendaRa.GetString("FrmScheduleSettingTimeline.Label_DeviceName");
                }
                else
                {
                    column = string.Format("Column_{0}Hour", time);
                    header = string.Format("{0}:00", time - 1);
                }

                dataGridView_ScheduleTimeLine.Columns.Add(column, header);
                dataGridView_ScheduleTimeLine.Columns[time].Width = SCHEDULE_CELL_WIDTH;
                if (time != 0)
                {
                    dataGridView_ScheduleTimeLine.Columns[time].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
                }

                dataGridView_ScheduleTimeLine.Columns[time].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                dataGridView_ScheduleTimeLine.Columns[time].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            dataGridView_ScheduleTimeLine.Columns[0].Frozen = true;
            dataGridView_ScheduleTimeLine.GridColor = Color.DimGray;

            // Rebuilds the rows for the new range. The scroll that follows uses the current clock
            // hour, not the picked date.
            if (_lstSelectProjList.Count > 0 || _lstSelectGroupList.Count > 0)
            {
                // スケジュールリストを更新する
                MakeScheduleMapListView(_startDate, _endDate);
            }
            else
            {
                // スケジュールを作る
                MakeScheduleListView(_startDate, _endDate);
            }

            // 時刻の位置に移動させる
            dataGridView_ScheduleTimeLine.HorizontalScrollingOffset = DateTime.Now.Hour * SCHEDULE_CELL_WIDTH;

            //DataGridViewの選択状態を解除
            dataGridView_ScheduleTimeLine.CurrentCell = null;
        }

        /// <summary>
        /// 毎週ラジオボタン押下
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void rbtnWeekSetting_CheckedChanged(object sender, EventArgs e)
        {
            // Same guard as the target-date handler against the event for the button being
            // unchecked. btnPrev_Click and btnNext_Click call this only after checking that this
            // button is checked.
            if (!rbtnWeekSetting.Checked)
            {
                return;
            }
            // Prev and Next are disabled while weekly mode is shown.
            btnNext.Enabled = false;
            btnPrev.Enabled = false;

            dataGridView_ScheduleTimeLine.Columns.Clear();
            dataGridView_ScheduleTimeLine.Rows.Clear();

            // DayOfWeek counts from Sunday = 0. Subtracting it reaches the Sunday of the picked
            // week, and adding 6 minus it reaches the Saturday. For a Wednesday (3), the range
            // runs from 3 days back to 3 days ahead.
            int nowWeek = (int)dateTimeSetting.Value.DayOfWeek;
            string startDate = dateTimeSetting.Value.AddDays(-nowWeek).ToString("yyyy/MM/dd");
            string endDate = dateTimeSetting.Value.AddDays(6 - nowWeek).ToString("yyyy/MM/dd");
            // The text box shows the weekly label looked up by key, not the date range.
            tbxScheduleData.Text = ClsZendaRa.GetString("FrmScheduleSettingTimeline.Week");
            tbxScheduleData.ReadOnly = true;

            // These replace the two strings above with midnight-based values, which are then
            // parsed into the inclusive Sunday-to-Saturday search range.
            startDate = dateTimeSetting.Value.AddDays(-nowWeek).Date.ToString("yyyy/MM/dd HH:mm:ss");
            endDate = dateTimeSetting.Value.AddDays(6 - nowWeek).Date.ToString("yyyy/MM/dd HH:mm:ss");

            _startDate = System.DateTime.Parse(startDate);
            _endDate = System.DateTime.Parse(endDate);

            lblDeviceName.Text = "---";
            lblDate.Text = "---";
            lblTime.Text = "---";
            lblCommand1.Text = "---";
            lblCommand2.Text = "---";
            lblCommand3.Text = "---";

            btnScheduleEdit.Enabled = false;
            btnScheduleEdit.BackColor = SystemColors.Control;
            btnScheduleEdit.ForeColor = Color.DimGray;
            btnScheduleDelete.Enabled = false;
            btnScheduleDelete.BackColor = SystemColors.Control;
            btnScheduleDelete.ForeColor = Color.DimGray;

            // Builds 8 columns: index 0 for names and 1 to 7 for Sunday to Saturday, which is
            // DayOfWeek + 1. AddScheduleWeekList therefore places a schedule for weekday i in
            // column i + 1.
            for (int time = 0; time < 8; time++)
            {
                // Day columns are named Column_Week1 to Column_Week7; only column 0 is renamed to
                // the fixed name column.
                string column = string.Format("Column_Week{0}", time);
                string header = string.Empty;
                if (time == 0)
                {
                    column = "Column_DeviceName";
                    header = ClsZendaRa.GetString("FrmScheduleSettingTimeline.Label_DeviceName");
                }
                else if (time == 1)
                {
                    header = ClsZendaRa.GetString("FrmScheduleSettingTimeline.Label_Sunday");
                }
                else if (time == 2)
                {
                    header = ClsZendaRa.GetString("FrmScheduleSettingTimeline.Label_Monday");
                }
                else if (time == 3)
                {
                    header = ClsZendaRa.GetString("FrmScheduleSettingTimeline.Label_tuesday");
                }
                else if (time == 4)
                {
                    header = ClsZendaRa.GetString("FrmScheduleSettingTimeline.Label_Wednesday");
                }
                else if (time == 5)
                {
                    header = ClsZendaRa.GetString("FrmScheduleSettingTimeline.Label_Thursday");
                }
                else if (time == 6)
                {
                    header = ClsZendaRa.GetString("FrmScheduleSettingTimeline.Label_Friday");
                }
                else if (time == 7)
                {
                    header = ClsZendaRa.GetString("FrmScheduleSettingTimeline.Label_Saturday");
                }
                // Columns are added in index order, so Columns[time] below addresses the column
                // just added.
                dataGridView_ScheduleTimeLine.Columns.Add(column, header);
                dataGridView_ScheduleTimeLine.Columns[time].Width = SCHEDULE_CELL_WIDTH;
                if (time != 0)
                {
                    dataGridView_ScheduleTimeLine.Columns[time].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
                }

                dataGridView_ScheduleTimeLine.Columns[time].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                dataGridView_ScheduleTimeLine.Columns[time].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            // Unlike the hourly layouts, this mode applies no horizontal scroll to the current
            // hour.
            dataGridView_ScheduleTimeLine.Columns[0].Frozen = true;
            dataGridView_ScheduleTimeLine.GridColor = Color.DimGray;

            // MakeScheduleListView adds only weekly repeats here. MakeScheduleMapListView also
            // adds one-off schedules dated inside the Sunday-to-Saturday range.
            if (_lstSelectProjList.Count > 0 || _lstSelectGroupList.Count > 0)
            {
                // スケジュールリストを更新する
                MakeScheduleMapListView(_startDate, _endDate);
            }
            else
            {
                // スケジュールを作る
                MakeScheduleListView(_startDate, _endDate);
            }

            //DataGridViewの選択状態を解除
            dataGridView_ScheduleTimeLine.CurrentCell = null;
        }

        /// <summary>
        /// 毎日ラジオボタンクリック
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void rbtnEveryDaySetting_CheckedChanged(object sender, EventArgs e)
        {
            // Same guard as the other mode handlers against the event for the button being
            // unchecked.
            if (!rbtnEveryDaySetting.Checked)
            {
                return;
            }

            // Every-day mode has no date to step, so both navigation buttons are disabled.
            // _startDate and _endDate keep their previous values; the every-day filters compare
            // only RepeatIndex, so the range does not matter here.
            btnNext.Enabled = false;
            btnPrev.Enabled = false;

            dataGridView_ScheduleTimeLine.Columns.Clear();
            dataGridView_ScheduleTimeLine.Rows.Clear();

            // Shows the every-day label looked up by key instead of a date.
            tbxScheduleData.Text = ClsZendaRa.GetString("FrmScheduleSettingTimeline.EveryDay");
            tbxScheduleData.ReadOnly = true;

            lblDeviceName.Text = "---";
            lblDate.Text = "---";
            lblTime.Text = "---";
            lblCommand1.Text = "---";
            lblCommand2.Text = "---";
            lblCommand3.Text = "---";

            btnScheduleEdit.Enabled = false;
            btnScheduleEdit.BackColor = SystemColors.Control;
            btnScheduleEdit.ForeColor = Color.DimGray;
            btnScheduleDelete.Enabled = false;
            btnScheduleDelete.BackColor = SystemColors.Control;
            btnScheduleDelete.ForeColor = Color.DimGray;

            // Uses the same 25 hourly columns as target-date mode, so schedules that repeat daily
            // are placed by their hour.
            for (int time = 0; time < 25; time++)
            {
                string column = string.Format("Column_{0}dHour", time);
                string header = string.Format("{0}:00", time-1);
                if (time == 0)
                {
                    column = "Column_DeviceName";
                    header = ClsZendaRa.GetString("FrmScheduleSettingTimeline.Label_DeviceName");
                }
                else
                {
                    column = string.Format("Column_{0}Hour", time);
                    header = string.Format("{0}:00", time - 1);
                }

                dataGridView_ScheduleTimeLine.Columns.Add(column, header);
                dataGridView_ScheduleTimeLine.Columns[time].Width = SCHEDULE_CELL_WIDTH;
                if (time != 0)
                {
                    dataGridView_ScheduleTimeLine.Columns[time].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
                }

                dataGridView_ScheduleTimeLine.Columns[time].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                dataGridView_ScheduleTimeLine.Columns[time].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            dataGridView_ScheduleTimeLine.Columns[0].Frozen = true;
            dataGridView_ScheduleTimeLine.GridColor = Color.DimGray;

            // In this mode both builders keep only schedules whose RepeatIndex is "1".
            if (_lstSelectProjList.Count > 0 || _lstSelectGroupList.Count > 0)
            {
                // スケジュールリストを更新する
                MakeScheduleMapListView(_startDate, _endDate);
            }
            else
            {
                // スケジュールを作る
                MakeScheduleListView(_startDate, _endDate);
            }

            // 時刻の位置に移動させる
            dataGridView_ScheduleTimeLine.HorizontalScrollingOffset = DateTime.Now.Hour * SCHEDULE_CELL_WIDTH;

            //DataGridViewの選択状態を解除
            dataGridView_ScheduleTimeLine.CurrentCell = null;
        }

        /// <summary>
        /// 前日記ボタンクリック
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void btnPrev_Click(object sender, EventArgs e)
        {
            // The detail panel is cleared first, since the selected schedule belongs to the day or
            // week being left.
            lblDeviceName.Text = "---";
            lblDate.Text = "---";
            lblTime.Text = "---";
            lblCommand1.Text = "---";
            lblCommand2.Text = "---";
            lblCommand3.Text = "---";

            btnScheduleEdit.Enabled = false;
            btnScheduleEdit.BackColor = SystemColors.Control;
            btnScheduleEdit.ForeColor = Color.DimGray;
            btnScheduleDelete.Enabled = false;
            btnScheduleDelete.BackColor = SystemColors.Control;
            btnScheduleDelete.ForeColor = Color.DimGray;

            // 指定日の場合
            if (rbtnTargetDateSetting.Checked)
            {
                // The text is set from the new date before the picker moves. Assigning the picker
                // value raises ValueChanged, whose handler, in target-date mode, already rebuilds
                // the grid for the new day.
                tbxScheduleData.Text = dateTimeSetting.Value.AddDays(-1).ToString("yyyy/MM/dd");
                dateTimeSetting.Value = dateTimeSetting.Value.AddDays(-1);
            }
            // 毎週の場合
            else if (rbtnWeekSetting.Checked)
            {
                // Same Sunday-based arithmetic as rbtnWeekSetting_CheckedChanged, shifted back 7
                // days. For a Wednesday, the start is 10 days back and the end 4 days back, shown
                // as start-end. rbtnWeekSetting_CheckedChanged, called below, then replaces this
                // text with the weekly label.
                int nowWeek = (int)dateTimeSetting.Value.DayOfWeek;
                string startDate = dateTimeSetting.Value.AddDays(-nowWeek-7).ToString("yyyy/MM/dd");
                string endDate = dateTimeSetting.Value.AddDays(6 - nowWeek-7).ToString("yyyy/MM/dd");
                tbxScheduleData.Text = string.Format("{0}-{1}", startDate, endDate);
                dateTimeSetting.Value = dateTimeSetting.Value.AddDays(-7);
            }
            tbxScheduleData.ReadOnly = true;

            // Reruns the active mode's handler with null arguments. That recomputes the range from
            // the moved picker and rebuilds columns and rows; every-day mode matches neither
            // branch.
            if (rbtnTargetDateSetting.Checked)
            {
                rbtnTargetDateSetting_CheckedChanged(this, null);
            }
            else if (rbtnWeekSetting.Checked)
            {
                rbtnWeekSetting_CheckedChanged(this, null);
            }

            //DataGridViewの選択状態を解除
            dataGridView_ScheduleTimeLine.CurrentCell = null;
        }

        /// <summary>
        /// 次日記ボタンクリック
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void btnNext_Click(object sender, EventArgs e)
        {
            // Mirrors btnPrev_Click with the date moved forward instead of back.
            lblDeviceName.Text = "---";
            lblDate.Text = "---";
            lblTime.Text = "---";
            lblCommand1.Text = "---";
            lblCommand2.Text = "---";
            lblCommand3.Text = "---";

            btnScheduleEdit.Enabled = false;
            btnScheduleEdit.BackColor = SystemColors.Control;
            btnScheduleEdit.ForeColor = Color.DimGray;
            btnScheduleDelete.Enabled = false;
            btnScheduleDelete.BackColor = SystemColors.Control;
            btnScheduleDelete.ForeColor = Color.DimGray;

            // 指定日の場合
            if (rbtnTargetDateSetting.Checked)
            {
                // Moving the picker one day ahead raises its ValueChanged handler too, which
                // rebuilds the grid in target-date mode before the direct call below.
                tbxScheduleData.Text = dateTimeSetting.Value.AddDays(+1).ToString("yyyy/MM/dd");
                dateTimeSetting.Value = dateTimeSetting.Value.AddDays(+1);
            }
            // 毎週の場合
            else if (rbtnWeekSetting.Checked)
            {
                // Shifted forward 7 days: for a Wednesday, the next range starts 4 days ahead and
                // ends 10 days ahead.
                int nowWeek = (int)dateTimeSetting.Value.DayOfWeek;
                string startDate = dateTimeSetting.Value.AddDays(-nowWeek + 7).ToString("yyyy/MM/dd");
                string endDate = dateTimeSetting.Value.AddDays(6 - nowWeek + 7).ToString("yyyy/MM/dd");
                tbxScheduleData.Text = string.Format("{0}-{1}", startDate, endDate);
                dateTimeSetting.Value = dateTimeSetting.Value.AddDays(7);
            }
            tbxScheduleData.ReadOnly = true;

            // Same direct handler call as in btnPrev_Click, which rebuilds the grid for the new
            // day or week.
            if (rbtnTargetDateSetting.Checked)
            {
                rbtnTargetDateSetting_CheckedChanged(this, null);
            }
            else if (rbtnWeekSetting.Checked)
            {
                rbtnWeekSetting_CheckedChanged(this, null);
            }

            //DataGridViewの選択状態を解除
            dataGridView_ScheduleTimeLine.CurrentCell = null;
        }

        /// <summary>
        /// 選択しているスケジュールの編集を行う
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void btnScheduleEdit_Click(object sender, EventArgs e)
        {
            // _selectSchedule is null after a delete, or after CellContentClick finds an empty
            // cell list; the button is disabled in those states.
            if (_selectSchedule == null)
            {
                return;
            }
            ScheduleInfo edit = _selectSchedule;

            if (edit != null)
            {
                // ScheduleManagerに登録されているアイテムだけ
                if (!_DataControl.Schedule.FindScheduleInfo(edit))
                {
                    // The schedule held in _selectSchedule may have left the schedule store since
                    // the grid was built. FindScheduleInfo checks that it is still registered, and
                    // a message is shown instead of opening the editor.
                    ClsBRIRORENMisc.ShowMessage(
                        "Msg.FrmScheduleSetting.Schedule_CannotEditAlreadyDelete", "Msg.Title",
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // The editor dialog is disposed when the using block ends, whatever its result.
                using (FrmScheduleEdit frmScheduleEdit = new FrmScheduleEdit())
                {
                    // The editor receives the stored object itself and uses the schedule's own
                    // SettingIndex as its tree index, so it targets the device or group the
                    // schedule belongs to.
                    frmScheduleEdit.ScheduleInfo = edit;
                    frmScheduleEdit.TreeIndex = edit.SettingIndex;
                    frmScheduleEdit.TreeView = _TreeView;

                    // Only an OK result refreshes the grid; cancelling leaves the view and the
                    // selection unchanged.
                    if (frmScheduleEdit.ShowDialog() == DialogResult.OK)
                    {
                        // Only rows are cleared; the column layout for the current mode stays and
                        // is refilled from the schedule store.
                        dataGridView_ScheduleTimeLine.Rows.Clear();

                        if (_lstSelectProjList.Count > 0 || _lstSelectGroupList.Count > 0)
                        {
                            MakeScheduleMapListView(_startDate, _endDate);
                        }
                        else
                        {
                            MakeScheduleListView(_startDate, _endDate);
                        }

                        // The detail panel and buttons are reset because the rebuilt rows no
                        // longer carry the clicked cell's selection.
                        lblDeviceName.Text = "---";
                        lblDate.Text = "---";
                        lblTime.Text = "---";
                        lblCommand1.Text = "---";
                        lblCommand2.Text = "---";
                        lblCommand3.Text = "---";

                        btnScheduleEdit.Enabled = false;
                        btnScheduleEdit.BackColor = SystemColors.Control;
                        btnScheduleEdit.ForeColor = Color.DimGray;
                        btnScheduleDelete.Enabled = false;
                        btnScheduleDelete.BackColor = SystemColors.Control;
                        btnScheduleDelete.ForeColor = Color.DimGray;
                    }
                }
            }
        }

        /// <summary>
        /// スケジュールの新規作成
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void btnScheduleAdd_Click(object sender, EventArgs e)
        {
            //最大数登録していたら
            if (_DataControl.Schedule.Count >= SCHEDULE_COUNT_MAX)
            {
                // Stops before opening the editor when the store already holds SCHEDULE_COUNT_MAX
                // (100) or more schedules; the limit is formatted into the message text.
                IxritecMessageBox.Show(
                    string.Format(ClsZendaRa.GetString("Msg.FrmScheduleSetting.Schedule_AlreadyCreatedMax"), SCHEDULE_COUNT_MAX),
                    ClsZendaRa.GetString("Msg.Title"),
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                return;
            }

            using (FrmScheduleEdit frmScheduleEdit = new FrmScheduleEdit())
            {
                // The editor opens in CREATE mode and receives both selection lists; after OK, its
                // ScheduleInfoMap is read for the per-target results.
                frmScheduleEdit.EditMode = FrmScheduleEdit.EnuEditMode.CREATE;

                frmScheduleEdit.SetTargetMapDeviceList(_lstSelectProjList);
                frmScheduleEdit.SetTargetMapGroupList(_lstSelectGroupList);

                // Without a device or group selection, the new schedule's target comes from this
                // form's TreeIndex.
                frmScheduleEdit.TreeIndex = _TreeIndex;
                frmScheduleEdit.TreeView = _TreeView;

                // On OK, target-date and every-day modes pass the new entries to
                // AddScheduleDayList, and weekly mode passes them to AddScheduleWeekList.
                if (frmScheduleEdit.ShowDialog() == DialogResult.OK)
                {
                    //登録ボタン押下(戻り値がOKなら)
                    if (rbtnTargetDateSetting.Checked || rbtnEveryDaySetting.Checked)
                    {
                        // With selected devices or groups, each target's entry is added to the
                        // current rows without clearing them. AddScheduleDayList finds or creates
                        // the row by name and applies the same mode filter, so an entry that does
                        // not belong to the shown day is dropped.
                        if (_lstSelectProjList.Count > 0 || _lstSelectGroupList.Count > 0)
                        {
                            foreach (ClsProjectorInfo proj in _lstSelectProjList)
                            {
                                ScheduleInfo scheduleInfo = new ScheduleInfo();
                                // The map entry whose SettingIndex equals the projector's Index is
                                // taken. If the map has entries but none matches, scheduleInfo
                                // stays the freshly created ScheduleInfo.
                                List<ScheduleInfo> lstScheduleInfo = frmScheduleEdit.ScheduleInfoMap;

                                //受信した情報があるなら
                                if (lstScheduleInfo.Count > 0)
                                {
                                    foreach (ScheduleInfo val in lstScheduleInfo)
                                    {
                                        //同じIndexなら
                                        if (val.SettingIndex == proj.Index)
                                        {
                                            scheduleInfo = val;
                                            break;
                                        }
                                    }
                                }
                                //受信した情報がないなら
                                else
                                {
                                    // When the map is empty, the editor's single ScheduleInfo is
                                    // used, with its SettingIndex set to this target's index
                                    // before it is added.
                                    scheduleInfo = frmScheduleEdit.ScheduleInfo;
                                    scheduleInfo.SettingIndex = proj.Index;
                                }

                                AddScheduleDayList(scheduleInfo);
                            }

                            // Groups are matched the same way, comparing map entries against
                            // ClsGroupInfo.Index.
                            foreach (ClsGroupInfo group in _lstSelectGroupList)
                            {
                                ScheduleInfo scheduleInfo = new ScheduleInfo();
                                List<ScheduleInfo> lstScheduleInfo = frmScheduleEdit.ScheduleInfoMap;

                                //受信した情報があるなら
                                if (lstScheduleInfo.Count > 0)
                                {
                                    foreach (ScheduleInfo val in lstScheduleInfo)
                                    {
                                        //同じIndexなら
                                        if (val.SettingIndex == group.Index)
                                        {
                                            scheduleInfo = val;
                                            break;
                                        }
                                    }
                                }
                                //受信した情報がないなら
                                else
                                {
                                    scheduleInfo = frmScheduleEdit.ScheduleInfo;
                                    scheduleInfo.SettingIndex = group.Index;
                                }

                                AddScheduleDayList(scheduleInfo);
                            }
                        }
                        else
                        {
                            // Without a selection, the single schedule is added, then the rows are
                            // cleared and rebuilt from the schedule store. The grid ends up
                            // showing what the store holds, not just what was added here.
                            AddScheduleDayList(frmScheduleEdit.ScheduleInfo);
                            dataGridView_ScheduleTimeLine.Rows.Clear();

                            if (_lstSelectProjList.Count > 0 || _lstSelectGroupList.Count > 0)
                            {
                                MakeScheduleMapListView(_startDate, _endDate);
                            }
                            else
                            {
                                MakeScheduleListView(_startDate, _endDate);
                            }
                        }
                    }
                    else
                    {
                        // In weekly mode the rows are cleared right after the add and rebuilt by
                        // the builders, which pass weekly-view schedules to AddScheduleWeekList.
                        AddScheduleWeekList(frmScheduleEdit.ScheduleInfo);
                        dataGridView_ScheduleTimeLine.Rows.Clear();

                        if (_lstSelectProjList.Count > 0 || _lstSelectGroupList.Count > 0)
                        {
                            MakeScheduleMapListView(_startDate, _endDate);
                        }
                        else
                        {
                            MakeScheduleListView(_startDate, _endDate);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// スケジュールを削除する
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void btnScheduleDelete_Click(object sender, EventArgs e)
        {
            if (_selectSchedule == null)
            {
                return;
            }

            ScheduleInfo delete = _selectSchedule;

            if (delete != null)
            {
                // ScheduleManagerに登録されているアイテムだけ
                if (!_DataControl.Schedule.FindScheduleInfo(delete))
                {
                    // A schedule removed elsewhere since the grid was built is reported instead of
                    // being deleted again.
                    ClsBRIRORENMisc.ShowMessage(
                        "Msg.FrmScheduleSetting.Schedule_AlreadyDelete", "Msg.Title",
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // MessageBoxDefaultButton.Button2 makes Cancel the default, so pressing Enter does
                // not delete.
                if (ClsBRIRORENMisc.ShowMessage(
                    "Msg.FrmScheduleSetting.Ask_DeleteSchedule", "Msg.Title",
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)
                    == DialogResult.OK)
                {
                    // The schedule is removed from the store first; the delivery-info cleanup
                    // below still reads the delete object held here.
                    _DataControl.Schedule.DeleteByScheduleIndex(delete.ScheduleIndex);


                    // Flat 3画面表示 画像やテロップの共通部分
                    FPDeviceDeliveryInfoList fpDeviceDeliveryInfo = delete.CommandInfos[0].Data as FPDeviceDeliveryInfoList;
                    // The number passed to the content or telop store defaults to the schedule's
                    // own ScheduleIndex, parsed as an int. If the first command's Data is a
                    // non-empty FPDeviceDeliveryInfoList, the ScheduleNo of its first element is
                    // used instead. The as-cast gives null for any other Data type, which keeps
                    // the default.
                    int scheduleNoExit = int.Parse(delete.ScheduleIndex);
                    if (fpDeviceDeliveryInfo != null && fpDeviceDeliveryInfo.Count > 0)
                    {
                        scheduleNoExit = int.Parse(fpDeviceDeliveryInfo[0].ScheduleNo);
                    }
                    // Flat 3画面表示 画像のFPDeviceDeliveryInfoを削除
                    if (delete.CommandInfos[0].CmdStr == "4001")
                    {
                        // The operation type is set on the store before its delete is called. The
                        // command code checked chooses between the content store and the telop
                        // store, and other commands skip this cleanup.
                        _DataControl.FPContentsInfo.SetFlatOperationType(FlatOperationType.DELETE);
                        _DataControl.FPContentsInfo.DeleteByFPDeviceListScheduleIndex(scheduleNoExit);
                    }

                    // Flat 3画面表示 テロップのFPDeviceDeliveryInfoを削除
                    if (delete.CommandInfos[0].CmdStr == "6001")
                    {
                        _DataControl.FPTelopInfo.SetTelopOperationType(TelopOperationType.DELETE);
                        _DataControl.FPTelopInfo.DeleteByFPDeviceListScheduleIndex(scheduleNoExit);
                    }


                    // The rows are rebuilt from the store, so the deleted schedule disappears from
                    // its cell.
                    dataGridView_ScheduleTimeLine.Rows.Clear();

                    if (_lstSelectProjList.Count > 0 || _lstSelectGroupList.Count > 0)
                    {
                        MakeScheduleMapListView(_startDate, _endDate);
                    }
                    else
                    {
                        MakeScheduleListView(_startDate, _endDate);
                    }

                    // Clearing _selectSchedule makes edit and delete return early until another
                    // cell is clicked.
                    _selectSchedule = null;
                    lblDeviceName.Text = "---";
                    lblDate.Text = "---";
                    lblTime.Text = "---";
                    lblCommand1.Text = "---";
                    lblCommand2.Text = "---";
                    lblCommand3.Text = "---";

                    btnScheduleEdit.Enabled = false;
                    btnScheduleEdit.BackColor = SystemColors.Control;
                    btnScheduleEdit.ForeColor = Color.DimGray;
                    btnScheduleDelete.Enabled = false;
                    btnScheduleDelete.BackColor = SystemColors.Control;
                    btnScheduleDelete.ForeColor = Color.DimGray;

                    //DataGridViewの選択状態を解除
                    dataGridView_ScheduleTimeLine.CurrentCell = null;
                }
            }
        }

        /// <summary>
        /// OKボタン押下
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// キャンセルボタン押下
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// スケジュールリストを作る
        /// </summary>
        /// <param name="start">スケジュールの検索開始日</param>
        /// <param name="end">スケジュールの検索終了日</param>
        private void MakeScheduleListView(DateTime start, DateTime end)
        {
            // インデックスを取得
            List<string> indexList = new List<string>();
            // GetTreeKind classifies the tree index string, and the switch turns it into the
            // setting indexes whose schedules apply to that node. A kind not listed leaves
            // indexList empty.
            EnuTreeKind kind = ClsBRIRORENMisc.GetTreeKind(_TreeIndex);

            switch (kind)
            {
                case EnuTreeKind.GROUP:
                case EnuTreeKind.GROUP_ROOT:
                    // For a group, the group and each ancestor group are collected, so schedules
                    // set on a parent group also appear.
                    MakeIndexList(_TreeIndex, ref indexList, true);
                    break;

                // A keyword or brightness-control node contributes just its own index.
                case EnuTreeKind.KEYWORD:
                    indexList.Add(_TreeIndex);
                    break;

                case EnuTreeKind.BRIGHTNESSCONTROL:
                    indexList.Add(_TreeIndex);
                    break;

                case EnuTreeKind.PROJECTOR:
                    // For a projector, the list gets the projector, its parent group chain, and
                    // then every keyword and brightness-control index linked to it through the
                    // relation lists. Example: projector P in group G1 under G0, linked to keyword
                    // K, gives P, G1, G0, K.
                    MakeIndexList(_TreeIndex, ref indexList, false);

                    for (int i = 0; i < _DataControl.KeyRelation.KeyRelationList.Count; i++)
                    {
                        ClsKeyRelationInfo info = _DataControl.KeyRelation.KeyRelationList[i];

                        if (_TreeIndex == info.ProjIndex)
                        {
                            indexList.Add(info.KeyIndex);
                        }
                    }

                    for (int i = 0; i < _DataControl.BrightnessRelation.RelationList.Count; i++)
                    {
                        ClsBrightnessControlRelationInfo info = _DataControl.BrightnessRelation.RelationList[i];

                        if (_TreeIndex == info.ProjIndex)
                        {
                            indexList.Add(info.BrightnessControlIndex);
                        }
                    }
                    break;
            }

            // 機能設定を除いて設定データを作る
            List<ScheduleInfo> scList = _DataControl.Schedule.GetScheduleInfoListBySettingIndex(indexList);

            // Each candidate is filtered here and again inside the add method, which repeats the
            // same mode checks before writing a cell.
            foreach (ScheduleInfo s in scList)
            {
                // EWS表示設定以外の設定が無効だったら以下の項目をスキップ
                if (!_DataControl.IsActiveEWS && s.CommandInfos.Length > 0)
                {
                    // When IsActiveEWS is false, schedules whose first command is MESSAGE, DATE or
                    // DUAL are skipped; schedules with no commands pass this check.
                    if (s.CommandInfos[0].CmdStr == Privatra.Define.ProjCmd.Map.MESSAGE.ToString())
                    {
                        continue;
                    }
                    else if (s.CommandInfos[0].CmdStr == Privatra.Define.ProjCmd.Map.DATE.ToString())
                    {
                        continue;
                    }
                    else if (s.CommandInfos[0].CmdStr == Privatra.Define.ProjCmd.Map.DUAL.ToString())
                    {
                        continue;
                    }
                }

                bool add = false;

                // 指定日
                if (rbtnTargetDateSetting.Checked)
                {
                    // Round-tripping through a date-only string drops the time of day, so
                    // comparing with _startDate (midnight) is a same-day test.
                    DateTime writeDate = System.DateTime.Parse(s.Date.ToString("yyyy/MM/dd"));
                    int startDayOfWeek = (int)_startDate.DayOfWeek;

                    //追加するデータの日付が同じ場合
                    if (_startDate.CompareTo(writeDate) == 0)
                    {
                        // Target-date mode accepts three cases: the schedule's date is the shown
                        // day, it repeats daily (RepeatIndex "1"), or it repeats weekly ("2") on
                        // the shown day's weekday.
                        add = true;
                    }
                    //超追加するデータが毎日選択されている場合
                    else if (s.RepeatIndex == "1")
                    {
                        add = true;
                    }
                    //指定した曜日が一致する場合
                    else if (s.RepeatIndex == "2")
                    {
                        // Week is read as seven digits, with index 0 for Sunday as in DayOfWeek; a
                        // 1 at the shown day's index selects the schedule. For a Monday (1), Week
                        // 0100010 has 1 at index 1, so the schedule is added. Every one of the
                        // seven characters must parse as an int, so Week needs at least seven
                        // digits.
                        for (int i = 0; i < 7; i++)
                        {
                            //指定した日のWeekが選ばれていて、スケジュールの日付と時刻のWeekが同じなら
                            if (int.Parse(s.Week.Substring(i, 1)) == 1 && i == startDayOfWeek)
                            {
                                add = true;
                            }
                        }
                    }
                }

                // 毎日
                else if (rbtnEveryDaySetting.Checked)
                {
                    // Every-day mode keeps daily repeats only; one-off and weekly schedules are
                    // not shown.
                    if (s.RepeatIndex == "1")
                    {
                        add = true;
                    }
                }
                // 毎週
                else if (rbtnWeekSetting.Checked)
                {
                    // In this builder, weekly mode keeps weekly repeats only;
                    // MakeScheduleMapListView also takes one-off dates inside the range.
                    if (s.RepeatIndex == "2")
                    {
                        add = true;
                    }
                }
                if (add)
                {
                    // The current column layout decides the add method: seven weekday columns in
                    // weekly mode, 24 hour columns otherwise.
                    if (rbtnWeekSetting.Checked)
                    {
                        AddScheduleWeekList(s);
                    }
                    else
                    {
                        AddScheduleDayList(s);
                    }
                }
            }
        }

        /// <summary>
        /// スケジュールリストを作る(複数選択時)
        /// </summary>
        /// <param name="start">スケジュールの検索開始日</param>
        /// <param name="end">スケジュールの検索終了日</param>
        private void MakeScheduleMapListView(DateTime start, DateTime end)
        {
            // インデックスを取得
            List<string> indexList = new List<string>();

            //機器の数だけループ
            foreach (ClsProjectorInfo proj in _lstSelectProjList)
            {
                // Each selected projector's Index is classified the same way as _TreeIndex in
                // MakeScheduleListView, appending to one shared indexList.
                EnuTreeKind kind = ClsBRIRORENMisc.GetTreeKind(proj.Index);

                switch (kind)
                {
                    case EnuTreeKind.GROUP:
                    case EnuTreeKind.GROUP_ROOT:
                        MakeIndexList(proj.Index, ref indexList, true);
                        break;

                    case EnuTreeKind.KEYWORD:
                        indexList.Add(proj.Index);
                        break;

                    case EnuTreeKind.BRIGHTNESSCONTROL:
                        indexList.Add(proj.Index);
                        break;

                    case EnuTreeKind.PROJECTOR:
                        MakeIndexList(proj.Index, ref indexList, false);

                        // Selected projectors also pull in the keyword and brightness-control
                        // indexes linked to them.
                        for (int i = 0; i < _DataControl.KeyRelation.KeyRelationList.Count; i++)
                        {
                            ClsKeyRelationInfo info = _DataControl.KeyRelation.KeyRelationList[i];

                            if (proj.Index == info.ProjIndex)
                            {
                                indexList.Add(info.KeyIndex);
                            }
                        }

                        for (int i = 0; i < _DataControl.BrightnessRelation.RelationList.Count; i++)
                        {
                            ClsBrightnessControlRelationInfo info = _DataControl.BrightnessRelation.RelationList[i];

                            if (proj.Index == info.ProjIndex)
                            {
                                indexList.Add(info.BrightnessControlIndex);
                            }
                        }
                        break;
                }
            }
            //グループの数だけループ
            foreach (ClsGroupInfo group in _lstSelectGroupList)
            {
                // Groups are classified too; in their PROJECTOR case only the index and its group
                // chain are added, without the relation lists.
                EnuTreeKind kind = ClsBRIRORENMisc.GetTreeKind(group.Index);

                switch (kind)
                {
                    case EnuTreeKind.GROUP:
                    case EnuTreeKind.GROUP_ROOT:
                        MakeIndexList(group.Index, ref indexList, true);
                        break;

                    case EnuTreeKind.KEYWORD:
                        indexList.Add(group.Index);
                        break;

                    case EnuTreeKind.BRIGHTNESSCONTROL:
                        indexList.Add(group.Index);
                        break;

                    case EnuTreeKind.PROJECTOR:
                        MakeIndexList(group.Index, ref indexList, false);
                        break;
                }
            }

            // Holds the candidate schedules with repeats removed. indexList can hold the same
            // index more than once, for example a parent group shared by two selected projectors.
            List<ScheduleInfo> lstCheckSchInfo = new List<ScheduleInfo>();

            // 機能設定を除いて設定データを作る
            List<ScheduleInfo> scList = _DataControl.Schedule.GetScheduleInfoListBySettingIndex(indexList);

            foreach (ScheduleInfo s in scList)
            {
                // Here add means the ScheduleIndex was already seen. Only the first schedule with
                // a given ScheduleIndex is kept, in store order.
                bool add = false;
                foreach (ScheduleInfo val in lstCheckSchInfo)
                {
                    //Indexが重複したら
                    if (val.ScheduleIndex == s.ScheduleIndex)
                    {
                        add = true;
                        break;
                    }
                }

                if (!add)
                {
                    lstCheckSchInfo.Add(s);
                }
            }

            // Same IsActiveEWS skip and mode filter as MakeScheduleListView, plus one extra case
            // in weekly mode.
            foreach (ScheduleInfo s in lstCheckSchInfo)
            {
                // EWS表示設定以外の設定が無効だったら以下の項目をスキップ
                if (!_DataControl.IsActiveEWS && s.CommandInfos.Length > 0)
                {
                    if (s.CommandInfos[0].CmdStr == Privatra.Define.ProjCmd.Map.MESSAGE.ToString())
                    {
                        continue;
                    }
                    else if (s.CommandInfos[0].CmdStr == Privatra.Define.ProjCmd.Map.DATE.ToString())
                    {
                        continue;
                    }
                    else if (s.CommandInfos[0].CmdStr == Privatra.Define.ProjCmd.Map.DUAL.ToString())
                    {
                        continue;
                    }
                }

                bool add = false;

                // 指定日
                if (rbtnTargetDateSetting.Checked)
                {
                    DateTime writeDate = System.DateTime.Parse(s.Date.ToString("yyyy/MM/dd"));
                    int startDayOfWeek = (int)_startDate.DayOfWeek;

                    //追加するデータの日付が同じ場合
                    if (_startDate.CompareTo(writeDate) == 0)
                    {
                        add = true;
                    }
                    //超追加するデータが毎日選択されている場合
                    else if (s.RepeatIndex == "1")
                    {
                        add = true;
                    }
                    //指定した曜日が一致する場合
                    else if (s.RepeatIndex == "2")
                    {
                        for (int i = 0; i < 7; i++)
                        {
                            //指定した日のWeekが選ばれていて、スケジュールの日付と時刻のWeekが同じなら
                            if (int.Parse(s.Week.Substring(i, 1)) == 1 && i == startDayOfWeek)
                            {
                                add = true;
                            }
                        }
                    }
                }
                // 毎日
                else if (rbtnEveryDaySetting.Checked)
                {
                    if (s.RepeatIndex == "1")
                    {
                        add = true;
                    }
                }
                // 毎週
                else if (rbtnWeekSetting.Checked)
                {
                    if (s.RepeatIndex == "2")
                    {
                        add = true;
                    }
                    else
                    {
                        // Non-weekly schedules are also shown in weekly mode when their date lies
                        // in the inclusive range. CompareTo != 1 means _startDate is not later
                        // than the date, and CompareTo != -1 means _endDate is not earlier. With a
                        // Sunday-to-Saturday range, a one-off on that Tuesday is added; one on the
                        // next Sunday is not.
                        DateTime tmpDate = System.DateTime.Parse(s.Date.ToString("yyyy/MM/dd"));

                        if (_startDate.CompareTo(tmpDate) != 1 && _endDate.CompareTo(tmpDate) != -1)
                        {
                            add = true;
                        }
                    }
                }
                // Schedules are placed with the same layout-based choice of add method as in
                // MakeScheduleListView.
                if (add)
                {
                    if (rbtnWeekSetting.Checked)
                    {
                        AddScheduleWeekList(s);
                    }
                    else
                    {
                        AddScheduleDayList(s);
                    }
                }
            }
        }

        /// <summary>
        /// インデックスリストを作る
        /// </summary>
        /// <param name="index">親のインデックス</param>
        /// <param name="indexList">格納するリスト</param>
        /// <param name="group">指定がグループかどうか</param>
        private void MakeIndexList(string index, ref List<string> indexList, bool group)
        {
            // Collects a target and its ancestor groups into indexList. For a group, the walk
            // starts at the group itself; for a projector, the projector is added first and the
            // walk starts at its ParentGroupIndex.
            string setIndex = string.Empty;
            if (group)
            {
                setIndex = index;
            }
            else
            {
                indexList.Add(index);
                setIndex = _DataControl.ProjectorInfo.GetProjInfo(index).ParentGroupIndex;
            }

            // 上に登る
            do
            {
                // The do-while adds the current index before looking up its parent, so the
                // starting group is added even without a parent. The walk stops when
                // ParentGroupIndex is null or empty: group G1 under G0, with G0 having no parent,
                // yields G1 then G0.
                indexList.Add(setIndex);
                setIndex = _DataControl.ProjectorInfo.GetGroupInfo(setIndex).ParentGroupIndex;
            }
            while (!string.IsNullOrEmpty(setIndex));
        }

        /// <summary>
        /// スケジュールリストを毎日の方に入れる
        /// </summary>
        /// <param name="scheduleInfo">渡されたScheduleInfo</param>
        private void AddScheduleDayList(ScheduleInfo scheduleInfo)
        {
            //DataGridViewの行数を取得
            int rowCount = dataGridView_ScheduleTimeLine.Rows.Count;
            // Collects the schedules of the cell being written; this list becomes the cell's Tag.
            List<ScheduleInfo> columnList = new List<ScheduleInfo>();

            // The numeric range of SettingIndex decides which lookup supplies the row name:
            // 10000–19999 projector, 20000–29999 group, 30000–39999 keyword, anything else
            // brightness control. For example, 20005 is looked up with GetGroupInfo. A non-numeric
            // index makes int.Parse throw.
            int getSettingIndex = int.Parse(scheduleInfo.SettingIndex);
            string device = string.Empty;
            if (getSettingIndex >= 10000 && getSettingIndex < 20000)
            {
                //機器の名前
                device = _DataControl.ProjectorInfo.GetProjInfo(scheduleInfo.SettingIndex).Name;
            }
            else if (getSettingIndex >= 20000 && getSettingIndex < 30000)
            {
                //機器の名前
                device = _DataControl.ProjectorInfo.GetGroupInfo(scheduleInfo.SettingIndex).Name;
            }
            else if (getSettingIndex >= 30000 && getSettingIndex < 40000)
            {
                //機器の名前
                device = _DataControl.ProjectorInfo.GetKeywordInfo(scheduleInfo.SettingIndex).Name;
            }
            else
            {
                //機器の名前
                device = _DataControl.ProjectorInfo.GetBrightnessControlInfo(scheduleInfo.SettingIndex).Name;
            }
            // An empty grid gets row 0 directly; otherwise the matching row is searched for by
            // name further down.
            if (rowCount == 0)
            {
                // Same mode filter as the builders, so an entry from btnScheduleAdd_Click that
                // does not belong to the shown day or mode is not written.
                bool add = false;
                // 指定日
                if (rbtnTargetDateSetting.Checked)
                {
                    DateTime writeDate = System.DateTime.Parse(scheduleInfo.Date.ToString("yyyy/MM/dd"));
                    int startDayOfWeek = (int)_startDate.DayOfWeek;

                    //追加するデータの日付が同じ場合
                    if (_startDate.CompareTo(writeDate) == 0)
                    {
                        add = true;
                    }
                    //超追加するデータが毎日選択されている場合
                    else if (scheduleInfo.RepeatIndex == "1")
                    {
                        add = true;
                    }
                    //指定した曜日が一致する場合
                    else if (scheduleInfo.RepeatIndex == "2")
                    {
                        for (int i = 0; i < 7; i++)
                        {
                            //指定した日のWeekが選ばれていて、スケジュールの日付と時刻のWeekが同じなら
                            if (int.Parse(scheduleInfo.Week.Substring(i, 1)) == 1 && i == startDayOfWeek)
                            {
                                add = true;
                            }
                        }
                    }
                }

                // 毎日
                else if (rbtnEveryDaySetting.Checked)
                {
                    if (scheduleInfo.RepeatIndex == "1")
                    {
                        add = true;
                    }
                }
                // 毎週
                else if (rbtnWeekSetting.Checked)
                {
                    if (scheduleInfo.RepeatIndex == "2")
                    {
                        add = true;
                    }
                }

                if (add)
                {
                    dataGridView_ScheduleTimeLine.Rows.Add();
                    // Row height SCHEDULE_CELL_HEIGHT (40) leaves room for wrapped schedule lines.
                    dataGridView_ScheduleTimeLine.Rows[0].Height = SCHEDULE_CELL_HEIGHT;
                    // Column 0 keeps the SettingIndex string as Tag and the name as Value, while
                    // hour cells keep a List<ScheduleInfo> Tag. This is why the click handlers
                    // exclude column 0 before casting.
                    dataGridView_ScheduleTimeLine[0, 0].Tag = scheduleInfo.SettingIndex;
                    dataGridView_ScheduleTimeLine[0, 0].Value = device;

                    // 0時1分で丸める ～0時59分も同じなので0時になる
                    string time = scheduleInfo.Time.ToString("HH:mm");
                    // The hour part picks the column: 07:45 gives 7 and is written to column 8,
                    // headed 7:00. Minutes only affect ordering within the cell.
                    int getTime = int.Parse(time.Split(':')[0]);

                    // The input index starts as the schedule's InputIndex. Each direct-button
                    // PJLink or DigitalLinkBox input command overwrites it, and the loop stops at
                    // the first non-empty result, so if only empty results are found the value
                    // ends empty.
                    string inputIndex = scheduleInfo.InputIndex;
                    foreach (ScheduleCommandInfo s in scheduleInfo.CommandInfos)
                    {
                        string cmdStr = s.CmdStr;
                        if (ClsBRIRORENMisc.IsInputByDirectButtonPJLinkFromCmdStr(cmdStr))
                        {
                            inputIndex = ClsBRIRORENMisc.ToDirectButtonPJLinkIndexFromCmdStr(cmdStr);
                            if (!string.IsNullOrEmpty(inputIndex))
                            {
                                break;
                            }
                        }
                        else if (ClsBRIRORENMisc.IsInputByDirectButtonDigitalLinkBoxFromCmdStr(cmdStr))
                        {
                            inputIndex = ClsBRIRORENMisc.ToDirectButtonDigitalLinkBoxIndexFromCmdStr(cmdStr);
                            if (!string.IsNullOrEmpty(inputIndex))
                            {
                                break;
                            }
                        }
                    }
                    // Only the first command string goes into the cell text, as HH:mm, a space,
                    // the string and a newline; the click handlers show the first three strings.
                    string[] setCommand = ClsBRIRORENMisc.GetCommandStrs(scheduleInfo.CommandInfos, inputIndex);
                    string set = string.Format("{0} {1}", time, setCommand[0]) + Environment.NewLine;

                    // A null cell Value concatenates as an empty string, so the first line needs
                    // no special case.
                    string write = (string)dataGridView_ScheduleTimeLine[getTime + 1, 0].Value + set;

                    dataGridView_ScheduleTimeLine[getTime + 1, 0].Value = write;
                    columnList.Add(scheduleInfo);
                    
                    // The Tag list holds just this schedule, since the grid had no rows before.
                    dataGridView_ScheduleTimeLine[getTime + 1, 0].Tag = columnList;
                }
            }
            else
            {
                bool add = false;
                // 指定日
                if (rbtnTargetDateSetting.Checked)
                {
                    DateTime writeDate = System.DateTime.Parse(scheduleInfo.Date.ToString("yyyy/MM/dd"));
                    int startDayOfWeek = (int)_startDate.DayOfWeek;

                    //追加するデータの日付が同じ場合
                    if (_startDate.CompareTo(writeDate) == 0)
                    {
                        add = true;
                    }
                    //超追加するデータが毎日選択されている場合
                    else if (scheduleInfo.RepeatIndex == "1")
                    {
                        add = true;
                    }
                    //指定した曜日が一致する場合
                    else if (scheduleInfo.RepeatIndex == "2")
                    {
                        for (int i = 0; i < 7; i++)
                        {
                            //指定した日のWeekが選ばれていて、スケジュールの日付と時刻のWeekが同じなら
                            if (int.Parse(scheduleInfo.Week.Substring(i, 1)) == 1 && i == startDayOfWeek)
                            {
                                add = true;
                            }
                        }
                    }
                }

                // 毎日
                else if (rbtnEveryDaySetting.Checked)
                {
                    if (scheduleInfo.RepeatIndex == "1")
                    {
                        add = true;
                    }
                }
                // 毎週
                else if (rbtnWeekSetting.Checked)
                {
                    if (scheduleInfo.RepeatIndex == "2")
                    {
                        add = true;
                    }
                }

                if (add)
                {
                    bool serchDevice = false;
                    int DeviceRow = 0;
                    // Rows are matched by displayed name, not by SettingIndex, so two targets with
                    // the same name share a row, and the first matching row wins.
                    for (int row = 0; row < dataGridView_ScheduleTimeLine.Rows.Count; row++)
                    {
                        string str = (string)dataGridView_ScheduleTimeLine[0, row].Value;
                        if (device == str)
                        {
                            serchDevice = true;
                            DeviceRow = row;
                            break;
                        }
                    }

                    //データグリッドビューに一致するデバイスの名前がない場合
                    if (!serchDevice)
                    {
                        // 時刻のセルに時刻と名称を加える
                        dataGridView_ScheduleTimeLine.Rows.Add();
                        // The new row is appended, so its index is the last one.
                        int countRow = dataGridView_ScheduleTimeLine.Rows.Count - 1;
                        dataGridView_ScheduleTimeLine[0, countRow].Tag = scheduleInfo.SettingIndex;
                        dataGridView_ScheduleTimeLine[0, countRow].Value = device;
                        dataGridView_ScheduleTimeLine.Rows[countRow].Height = SCHEDULE_CELL_HEIGHT;

                        // 0時1分で丸める ～0時59分も同じなので0時になる
                        string time = scheduleInfo.Time.ToString("HH:mm");
                        int getTime = int.Parse(time.Split(':')[0]);

                        string inputIndex = scheduleInfo.InputIndex;
                        foreach (ScheduleCommandInfo s in scheduleInfo.CommandInfos)
                        {
                            string cmdStr = s.CmdStr;
                            if (ClsBRIRORENMisc.IsInputByDirectButtonPJLinkFromCmdStr(cmdStr))
                            {
                                inputIndex = ClsBRIRORENMisc.ToDirectButtonPJLinkIndexFromCmdStr(cmdStr);
                                if (!string.IsNullOrEmpty(inputIndex))
                                {
                                    break;
                                }
                            }
                            else if (ClsBRIRORENMisc.IsInputByDirectButtonDigitalLinkBoxFromCmdStr(cmdStr))
                            {
                                inputIndex = ClsBRIRORENMisc.ToDirectButtonDigitalLinkBoxIndexFromCmdStr(cmdStr);
                                if (!string.IsNullOrEmpty(inputIndex))
                                {
                                    break;
                                }
                            }
                        }
                        string[] setCommand = ClsBRIRORENMisc.GetCommandStrs(scheduleInfo.CommandInfos, inputIndex);
                        string set = string.Format("{0} {1}", time, setCommand[0]) + Environment.NewLine;

                        string write = (string)dataGridView_ScheduleTimeLine[getTime + 1, countRow].Value + set;

                        // A freshly added row has no Tag on its cells, so a new list is made; the
                        // minute sort then has a single entry.
                        columnList = (List<ScheduleInfo>)dataGridView_ScheduleTimeLine[getTime + 1, countRow].Tag;
                        if (columnList == null)
                        {
                            columnList = new List<ScheduleInfo>();
                        }
                        columnList.Add(scheduleInfo);

                        // 分単位で並び替える
                        columnList.Sort((a, b) => a.Time.Minute - b.Time.Minute);

                        // Text is appended rather than rebuilt, which matches the list, since the
                        // new row's cell held nothing.
                        dataGridView_ScheduleTimeLine[getTime + 1, countRow].Value = write;
                        dataGridView_ScheduleTimeLine[getTime + 1, countRow].Tag = columnList;
                    }
                    else
                    {
                        // データグリッドビューに一致するデバイスの名前があるなら
                        // 時刻のセルに時刻と名称を加える
                        // 0時1分で丸める ～0時59分も同じなので0時になる
                        string time = scheduleInfo.Time.ToString("HH:mm");
                        // For an existing row, the schedule joins that row's hour cell. The cell
                        // text is rebuilt from the sorted list so that line order and Tag order
                        // agree; the click handlers describe the first list entry.
                        int getTime = int.Parse(time.Split(':')[0]);

                        // 時系列順に並べたscheduleListから文字列を作る
                        columnList = (List<ScheduleInfo>)dataGridView_ScheduleTimeLine[getTime + 1, DeviceRow].Tag;
                        if (columnList == null)
                        {
                            columnList = new List<ScheduleInfo>();
                        }

                        // The Tag list is changed in place, so the same List object stays in the
                        // cell.
                        columnList.Add(scheduleInfo);

                        // 分単位で並び替える
                        columnList.Sort((a, b) => a.Time.Minute - b.Time.Minute);

                        // Sorting by minute is enough because every entry in an hour cell shares
                        // the hour. Example: the cell holds 08:40 and 08:15 is added; the list
                        // becomes 08:15, 08:40 and the text is rebuilt in that order. List.Sort is
                        // not stable, so entries at the same minute may swap.
                        string value = string.Empty;
                        // Each entry's input index is resolved the same way as for a new row
                        // before its first command string is formatted.
                        foreach (ScheduleInfo s in columnList)
                        {
                            string inputIndex = s.InputIndex;
                            foreach (ScheduleCommandInfo ss in s.CommandInfos)
                            {
                                string cmdStr = ss.CmdStr;
                                if (ClsBRIRORENMisc.IsInputByDirectButtonPJLinkFromCmdStr(cmdStr))
                                {
                                    inputIndex = ClsBRIRORENMisc.ToDirectButtonPJLinkIndexFromCmdStr(cmdStr);
                                    if (!string.IsNullOrEmpty(inputIndex))
                                    {
                                        break;
                                    }
                                }
                                else if (ClsBRIRORENMisc.IsInputByDirectButtonDigitalLinkBoxFromCmdStr(cmdStr))
                                {
                                    inputIndex = ClsBRIRORENMisc.ToDirectButtonDigitalLinkBoxIndexFromCmdStr(cmdStr);
                                    if (!string.IsNullOrEmpty(inputIndex))
                                    {
                                        break;
                                    }
                                }
                            }
                            string[] setCommand = ClsBRIRORENMisc.GetCommandStrs(s.CommandInfos, inputIndex);
                            string time2 = s.Time.ToString("HH:mm");
                            string set = string.Format("{0} {1}", time2, setCommand[0]) + Environment.NewLine;
                            value = value + set;
                        }
                        // Value and Tag are replaced together so the text lines and the list stay
                        // in the same order.
                        dataGridView_ScheduleTimeLine[getTime + 1, DeviceRow].Value = value;
                        dataGridView_ScheduleTimeLine[getTime + 1, DeviceRow].Tag = columnList;
                    }
                }
            }
        }

        /// <summary>
        /// スケジュールリストを毎週の方に入れる
        /// </summary>
        /// <param name="scheduleInfo">渡されたScheduleInfo</param>
        private void AddScheduleWeekList(ScheduleInfo scheduleInfo)
        {
            //毎週の時の表示
            int rowCount = dataGridView_ScheduleTimeLine.Rows.Count;
            // Same name lookup by SettingIndex range as AddScheduleDayList; rows here have one
            // column per weekday instead of per hour.
            int getSettingIndex = int.Parse(scheduleInfo.SettingIndex);
            string device = string.Empty;

            if (getSettingIndex >= 10000 && getSettingIndex < 20000)
            {
                //機器の名前
                device = _DataControl.ProjectorInfo.GetProjInfo(scheduleInfo.SettingIndex).Name;
            }
            else if (getSettingIndex >= 20000 && getSettingIndex < 30000)
            {
                //機器の名前
                device = _DataControl.ProjectorInfo.GetGroupInfo(scheduleInfo.SettingIndex).Name;
            }
            else if (getSettingIndex >= 30000 && getSettingIndex < 40000)
            {
                //機器の名前
                device = _DataControl.ProjectorInfo.GetKeywordInfo(scheduleInfo.SettingIndex).Name;
            }
            else
            {
                //機器の名前
                device = _DataControl.ProjectorInfo.GetBrightnessControlInfo(scheduleInfo.SettingIndex).Name;
            }
            if (rowCount == 0)
            {
                bool add = false;
                // 指定日
                if (rbtnTargetDateSetting.Checked)
                {
                    DateTime writeDate = System.DateTime.Parse(scheduleInfo.Date.ToString("yyyy/MM/dd"));
                    int startDayOfWeek = (int)_startDate.DayOfWeek;

                    //追加するデータの日付が同じ場合
                    if (_startDate.CompareTo(writeDate) == 0)
                    {
                        add = true;
                    }
                    //超追加するデータが毎日選択されている場合
                    else if (scheduleInfo.RepeatIndex == "1")
                    {
                        add = true;
                    }
                    //指定した曜日が一致する場合
                    else if (scheduleInfo.RepeatIndex == "2")
                    {
                        for (int i = 0; i < 7; i++)
                        {
                            //指定した日のWeekが選ばれていて、スケジュールの日付と時刻のWeekが同じなら
                            if (int.Parse(scheduleInfo.Week.Substring(i, 1)) == 1 && i == startDayOfWeek)
                            {
                                add = true;
                            }
                        }
                    }
                }

                // 毎日
                else if (rbtnEveryDaySetting.Checked)
                {
                    if (scheduleInfo.RepeatIndex == "1")
                    {
                        add = true;
                    }
                }
                // 毎週
                else if (rbtnWeekSetting.Checked)
                {
                    // Weekly mode here also takes one-off schedules dated inside the shown week,
                    // matching the extra case in MakeScheduleMapListView.
                    if (scheduleInfo.RepeatIndex == "2" || IsDateInShownRange(scheduleInfo))
                    {
                        add = true;
                    }
                }

                if (add)
                {
                    // The first row of an empty grid is filled like the hourly version, with the
                    // name and SettingIndex in column 0.
                    dataGridView_ScheduleTimeLine.Rows.Add();
                    dataGridView_ScheduleTimeLine.Rows[0].Height = SCHEDULE_CELL_HEIGHT;
                    dataGridView_ScheduleTimeLine[0, 0].Tag = scheduleInfo.SettingIndex;
                    dataGridView_ScheduleTimeLine[0, 0].Value = device;

                    string inputIndex = scheduleInfo.InputIndex;

                    string time = scheduleInfo.Time.ToString("HH:mm");
                    foreach (ScheduleCommandInfo s in scheduleInfo.CommandInfos)
                    {
                        string cmdStr = s.CmdStr;
                        if (ClsBRIRORENMisc.IsInputByDirectButtonPJLinkFromCmdStr(cmdStr))
                        {
                            inputIndex = ClsBRIRORENMisc.ToDirectButtonPJLinkIndexFromCmdStr(cmdStr);
                            if (!string.IsNullOrEmpty(inputIndex))
                            {
                                break;
                            }
                        }
                        else if (ClsBRIRORENMisc.IsInputByDirectButtonDigitalLinkBoxFromCmdStr(cmdStr))
                        {
                            inputIndex = ClsBRIRORENMisc.ToDirectButtonDigitalLinkBoxIndexFromCmdStr(cmdStr);
                            if (!string.IsNullOrEmpty(inputIndex))
                            {
                                break;
                            }
                        }
                    }
                    string[] setCommand = ClsBRIRORENMisc.GetCommandStrs(scheduleInfo.CommandInfos, inputIndex);
                    string set = string.Format("{0} {1}", time, setCommand[0]) + Environment.NewLine;

                    // One list is created for the whole row and set as the Tag of every weekday
                    // cell the schedule appears in, so those cells share a single List object. The
                    // existing-row branch copies the list before adding, which leaves the shared
                    // list unchanged for the other cells.
                    List<ScheduleInfo> columnList = new List<ScheduleInfo>();
                    if (columnList == null)
                    {
                        columnList = new List<ScheduleInfo>();
                    }
                    columnList.Add(scheduleInfo);

                    // Walks Sunday (0) to Saturday (6), writing into column i + 1. A weekly
                    // schedule with Week 1000001 lands in the Sunday and Saturday columns; a
                    // one-off dated on a Thursday lands only in column 5.
                    for (int i = 0; i < 7; i++)
                    {
                        if (scheduleInfo.RepeatIndex == "2" || IsDateInShownRange(scheduleInfo))
                        {
                            //曜日を指定して毎週スケジュール
                            if (IsShownOnWeekDay(scheduleInfo, i))
                            {
                                // Appends to whatever the cell already holds; on a new row that is
                                // null, which reads as an empty string.
                                string write = (string)dataGridView_ScheduleTimeLine[i + 1, 0].Value + set;
                                dataGridView_ScheduleTimeLine[i + 1, 0].Value = write;
                                dataGridView_ScheduleTimeLine[i + 1, 0].Tag = columnList;
                            }
                        }
                    }
                }
            }
            else
            {
                bool add = false;
                // 指定日
                if (rbtnTargetDateSetting.Checked)
                {
                    DateTime writeDate = System.DateTime.Parse(scheduleInfo.Date.ToString("yyyy/MM/dd"));
                    int startDayOfWeek = (int)_startDate.DayOfWeek;

                    //追加するデータの日付が同じ場合
                    if (_startDate.CompareTo(writeDate) == 0)
                    {
                        add = true;
                    }
                    //超追加するデータが毎日選択されている場合
                    else if (scheduleInfo.RepeatIndex == "1")
                    {
                        add = true;
                    }
                    //指定した曜日が一致する場合
                    else if (scheduleInfo.RepeatIndex == "2")
                    {
                        for (int i = 0; i < 7; i++)
                        {
                            //指定した日のWeekが選ばれていて、スケジュールの日付と時刻のWeekが同じなら
                            if (int.Parse(scheduleInfo.Week.Substring(i, 1)) == 1 && i == startDayOfWeek)
                            {
                                add = true;
                            }
                        }
                    }
                }

                // 毎日
                else if (rbtnEveryDaySetting.Checked)
                {
                    if (scheduleInfo.RepeatIndex == "1")
                    {
                        add = true;
                    }
                }
                // 毎週
                else if (rbtnWeekSetting.Checked)
                {
                    // Same filter as the empty-grid branch, including one-off dates inside the
                    // shown week.
                    if (scheduleInfo.RepeatIndex == "2" || IsDateInShownRange(scheduleInfo))
                    {
                        add = true;
                    }
                }

                if (add)
                {
                    // Finds the row by displayed name, as in AddScheduleDayList.
                    bool serchDevice = false;
                    int DeviceRow = 0;
                    for (int row = 0; row < dataGridView_ScheduleTimeLine.Rows.Count; row++)
                    {
                        string str = (string)dataGridView_ScheduleTimeLine[0, row].Value;
                        if (device == str)
                        {
                            serchDevice = true;
                            DeviceRow = row;
                            break;
                        }
                    }

                    //データグリッドビューに一致するデバイスの名前がない場合
                    if (!serchDevice)
                    {
                        // 時刻のセルに曜日と時刻と名称を加える
                        dataGridView_ScheduleTimeLine.Rows.Add();
                        // The new row goes at the end. Each weekday cell gets its own list here,
                        // since a fresh row's cells have no Tag.
                        int countRow = dataGridView_ScheduleTimeLine.Rows.Count - 1;
                        dataGridView_ScheduleTimeLine[0, countRow].Tag = scheduleInfo.SettingIndex;
                        dataGridView_ScheduleTimeLine[0, countRow].Value = device;
                        dataGridView_ScheduleTimeLine.Rows[countRow].Height = SCHEDULE_CELL_HEIGHT;

                        // Input index resolution matches AddScheduleDayList: the first non-empty
                        // direct-button index replaces InputIndex.
                        string inputIndex = scheduleInfo.InputIndex;

                        foreach (ScheduleCommandInfo s in scheduleInfo.CommandInfos)
                        {
                            string cmdStr = s.CmdStr;
                            if (ClsBRIRORENMisc.IsInputByDirectButtonPJLinkFromCmdStr(cmdStr))
                            {
                                inputIndex = ClsBRIRORENMisc.ToDirectButtonPJLinkIndexFromCmdStr(cmdStr);
                                if (!string.IsNullOrEmpty(inputIndex))
                                {
                                    break;
                                }
                            }
                            else if (ClsBRIRORENMisc.IsInputByDirectButtonDigitalLinkBoxFromCmdStr(cmdStr))
                            {
                                inputIndex = ClsBRIRORENMisc.ToDirectButtonDigitalLinkBoxIndexFromCmdStr(cmdStr);
                                if (!string.IsNullOrEmpty(inputIndex))
                                {
                                    break;
                                }
                            }
                        }

                        // The same single text line is written into each weekday cell the schedule
                        // matches.
                        string[] setCommand = ClsBRIRORENMisc.GetCommandStrs(scheduleInfo.CommandInfos, inputIndex);

                        string time = scheduleInfo.Time.ToString("HH:mm");
                        string set = string.Format("{0} {1}", time, setCommand[0]) + Environment.NewLine;

                        // A weekly schedule with a null Week skips placement, so the row is
                        // created with only the device name filled in.
                        if (scheduleInfo.Week != null || scheduleInfo.RepeatIndex != "2")
                        {
                            for (int i = 0; i < 7; i++)
                            {
                                //曜日を指定して毎週スケジュール
                                if (IsShownOnWeekDay(scheduleInfo, i))
                                {
                                    // Appending keeps earlier lines; the minute sort below affects
                                    // only the Tag list, and in a fresh row each list has one
                                    // entry.
                                    string write = (string)dataGridView_ScheduleTimeLine[i + 1, countRow].Value + set;

                                    List<ScheduleInfo> columnList = new List<ScheduleInfo>();
                                    columnList = (List<ScheduleInfo>)dataGridView_ScheduleTimeLine[i + 1, countRow].Tag;
                                    if (columnList == null)
                                    {
                                        columnList = new List<ScheduleInfo>();
                                    }
                                    columnList.Add(scheduleInfo);

                                    // 分単位で並び替える
                                    columnList.Sort((a, b) => a.Time.Minute - b.Time.Minute);

                                    dataGridView_ScheduleTimeLine[i + 1, countRow].Value = write;
                                    dataGridView_ScheduleTimeLine[i + 1, countRow].Tag = columnList;
                                }
                            }
                        }
                    }
                    else
                    {
                        // データグリッドビューに一致するデバイスの名前があるなら
                        // 時刻のセルに時刻と名称を加える
                        for (int i = 0; i < 7; i++)
                        {
                            // For an existing row, the filter is checked again for each weekday,
                            // and IsShownOnWeekDay decides which columns receive the schedule.
                            if (scheduleInfo.RepeatIndex == "2" || IsDateInShownRange(scheduleInfo))
                            {
                                //曜日を指定して毎週スケジュール
                                if (IsShownOnWeekDay(scheduleInfo, i))
                                {
                                    // 時系列順に並べたscheduleListから文字列を作る
                                    List<ScheduleInfo> columnList = new List<ScheduleInfo>();
                                    // columnList3 is a new list: the cell's current entries are
                                    // copied into it and the new schedule added. A list shared
                                    // with other weekday cells, as set on the first row, is
                                    // therefore not changed.
                                    List<ScheduleInfo> columnList3 = new List<ScheduleInfo>();
                                    columnList = (List<ScheduleInfo>)dataGridView_ScheduleTimeLine[i + 1, DeviceRow].Tag;
                                    if (columnList == null)
                                    {
                                        columnList = new List<ScheduleInfo>();
                                    }

                                    foreach (ScheduleInfo l in columnList)
                                    {
                                        columnList3.Add(l);
                                    }

                                    columnList3.Add(scheduleInfo);

                                    // 時刻順に並び替える
                                    columnList3.Sort((a, b) => a.Time.CompareTo(b.Time));

                                    string value = string.Empty;
                                    foreach (ScheduleInfo s in columnList3)
                                    {
                                        string inputIndex = s.InputIndex;
                                        foreach (ScheduleCommandInfo ss in s.CommandInfos)
                                        {
                                            string cmdStr = ss.CmdStr;
                                            if (ClsBRIRORENMisc.IsInputByDirectButtonPJLinkFromCmdStr(cmdStr))
                                            {
                                                inputIndex = ClsBRIRORENMisc.ToDirectButtonPJLinkIndexFromCmdStr(cmdStr);
                                                if (!string.IsNullOrEmpty(inputIndex))
                                                {
                                                    break;
                                                }
                                            }
                                            else if (ClsBRIRORENMisc.IsInputByDirectButtonDigitalLinkBoxFromCmdStr(cmdStr))
                                            {
                                                inputIndex = ClsBRIRORENMisc.ToDirectButtonDigitalLinkBoxIndexFromCmdStr(cmdStr);
                                                if (!string.IsNullOrEmpty(inputIndex))
                                                {
                                                    break;
                                                }
                                            }
                                        }
                                        string[] setCommand = ClsBRIRORENMisc.GetCommandStrs(s.CommandInfos, inputIndex);
                                        string time = s.Time.ToString("HH:mm");
                                        string set = string.Format("{0} {1}", time, setCommand[0]) + Environment.NewLine;
                                        value = value + set;
                                    }
                                    // The cell now owns columnList3 in place of any list shared
                                    // with other cells.
                                    dataGridView_ScheduleTimeLine[i + 1, DeviceRow].Value = value;
                                    dataGridView_ScheduleTimeLine[i + 1, DeviceRow].Tag = columnList3;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 日付が表示中の期間に含まれるか
        /// </summary>
        /// <param name="scheduleInfo">渡されたScheduleInfo</param>
        private bool IsDateInShownRange(ScheduleInfo scheduleInfo)
        {
            // Drops the time of day from the schedule date, then tests _startDate <= date <=
            // _endDate inclusively. In target-date mode start equals end, so only that day
            // matches; with a Sunday-to-Saturday range, both end days match.
            DateTime tmpDate = System.DateTime.Parse(scheduleInfo.Date.ToString("yyyy/MM/dd"));
            return _startDate.CompareTo(tmpDate) != 1 && _endDate.CompareTo(tmpDate) != -1;
        }

        /// <summary>
        /// 指定した曜日の列に表示するか
        /// </summary>
        /// <param name="scheduleInfo">渡されたScheduleInfo</param>
        /// <param name="day">曜日(0が日曜)</param>
        private bool IsShownOnWeekDay(ScheduleInfo scheduleInfo, int day)
        {
            // Weekly repeats use the Week digit at the given day (0 = Sunday); that character must
            // be a digit and Week must reach that index. Any other schedule is shown on the
            // weekday of its own date, so a date falling on a Friday matches day 5.
            if (scheduleInfo.RepeatIndex == "2")
            {
                return int.Parse(scheduleInfo.Week.Substring(day, 1)) == 1;
            }
            return (int)System.DateTime.Parse(scheduleInfo.Date.ToString("yyyy/MM/dd")).DayOfWeek == day;
        }

        /// <summary>
        /// スケジュール行が押されたイベント
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void dataGridView_ScheduleTimeLine_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks (RowIndex -1) and the name column clear the details and disable edit
            // and delete. Column 0 must be excluded before the cast below, because its Tag is the
            // SettingIndex string, not a list.
            if (e.RowIndex < 0 || e.ColumnIndex == 0)
            {
                lblDeviceName.Text = "---";
                lblDate.Text = "---";
                lblTime.Text = "---";
                lblCommand1.Text = "---";
                lblCommand2.Text = "---";
                lblCommand3.Text = "---";

                btnScheduleEdit.Enabled = false;
                btnScheduleEdit.BackColor = SystemColors.Control;
                btnScheduleEdit.ForeColor = Color.DimGray;
                btnScheduleDelete.Enabled = false;
                btnScheduleDelete.BackColor = SystemColors.Control;
                btnScheduleDelete.ForeColor = Color.DimGray;
                return;
            }

            // Hour and weekday cells that received schedules carry a List<ScheduleInfo> Tag; empty
            // cells have none.
            List<ScheduleInfo> scheduleList = (List<ScheduleInfo>)dataGridView_ScheduleTimeLine[e.ColumnIndex, e.RowIndex].Tag;

            // 何もない時
            if (scheduleList == null || e.ColumnIndex == 0)
            {
                // Clearing CurrentCell removes the visible selection from an empty cell.
                dataGridView_ScheduleTimeLine.CurrentCell = null;
                btnScheduleEdit.Enabled = false;
                btnScheduleEdit.BackColor = SystemColors.Control;
                btnScheduleEdit.ForeColor = Color.DimGray;
                btnScheduleDelete.Enabled = false;
                btnScheduleDelete.BackColor = SystemColors.Control;
                btnScheduleDelete.ForeColor = Color.DimGray;
                lblDeviceName.Text = "---";
                lblDate.Text = "---";
                lblTime.Text = "---";
                lblCommand1.Text = "---";
                lblCommand2.Text = "---";
                lblCommand3.Text = "---";

                return;
            }

            // Edit and delete are enabled as soon as the cell has a list, before the empty-list
            // check below.
            btnScheduleEdit.Enabled = true;
            btnScheduleEdit.BackColor = Color.Black;
            btnScheduleEdit.ForeColor = Color.White;
            btnScheduleDelete.Enabled = true;
            btnScheduleDelete.BackColor = Color.Black;
            btnScheduleDelete.ForeColor = Color.White;


            // An empty list returns with the detail labels and _selectSchedule left as they were.
            if (scheduleList.Count == 0)
            {
                return;
            }

            // The first list entry is the earliest in the cell after the add methods sort it, so
            // it is the one described and selected. CellContentClick offers the others when a cell
            // holds two or more.
            ScheduleInfo schedule = scheduleList[0];
            string deviceName = (string)dataGridView_ScheduleTimeLine[0, e.RowIndex].Tag;

            // The name comes from column 0's Value; that cell's Tag holds the SettingIndex string
            // instead.
            lblDeviceName.Text = (string)dataGridView_ScheduleTimeLine[0, e.RowIndex].Value;

            // RepeatIndex "1" shows the every-day label, "2" the weekly label, and anything else
            // the schedule's own date.
            if (scheduleList[0].RepeatIndex == "1")
            {
                lblDate.Text = ClsZendaRa.GetString("FrmScheduleSettingTimeline.EveryDay");
            }
            else if (scheduleList[0].RepeatIndex == "2")
            {
                lblDate.Text = ClsZendaRa.GetString("FrmScheduleSettingTimeline.Week");
            }
            else
            {
                lblDate.Text = schedule.Date.ToString("yyyy/MM/dd");
            }

            lblTime.Text = schedule.Time.ToString("HH:mm");

            string commandStr = string.Empty;
            //上にスクロールして、入力切替に対する入力Index設定が行の先頭になった場合に
            //入力Indexが前の入力切替と入れ替えってしまい、表示できないバグ対応
            string inputIndex = scheduleList[0].InputIndex;
            // Same resolution as in the add methods, so the details show the same input as the
            // cell text.
            foreach (ScheduleCommandInfo info in scheduleList[0].CommandInfos)
            {
                string cmdStr = info.CmdStr;
                if (ClsBRIRORENMisc.IsInputByDirectButtonPJLinkFromCmdStr(cmdStr))
                {
                    inputIndex = ClsBRIRORENMisc.ToDirectButtonPJLinkIndexFromCmdStr(cmdStr);
                    if (!string.IsNullOrEmpty(inputIndex))
                    {
                        break;
                    }
                }
                else if (ClsBRIRORENMisc.IsInputByDirectButtonDigitalLinkBoxFromCmdStr(cmdStr))
                {
                    inputIndex = ClsBRIRORENMisc.ToDirectButtonDigitalLinkBoxIndexFromCmdStr(cmdStr);
                    if (!string.IsNullOrEmpty(inputIndex))
                    {
                        break;
                    }
                }
            }
            // GetCommandStrs must return at least three strings, since three entries are read
            // below.
            string[] setCommand = ClsBRIRORENMisc.GetCommandStrs(scheduleList[0].CommandInfos, inputIndex);

            lblCommand1.Text = setCommand[0];
            lblCommand2.Text = setCommand[1];
            lblCommand3.Text = setCommand[2];
            // _selectSchedule is set last, after the labels describe it; edit and delete act on
            // this object.
            _selectSchedule = schedule;
        }

        /// <summary>
        /// スケジュールが押されたイベント
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void dataGridView_ScheduleTimeLine_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Same guard as CellClick, including the name column, whose Tag is a string and cannot
            // be cast to a list.
            if (e.RowIndex < 0 || e.ColumnIndex == 0)
            {
                lblDeviceName.Text = "---";
                lblDate.Text = "---";
                lblTime.Text = "---";
                lblCommand1.Text = "---";
                lblCommand2.Text = "---";
                lblCommand3.Text = "---";

                btnScheduleEdit.Enabled = false;
                btnScheduleEdit.BackColor = SystemColors.Control;
                btnScheduleEdit.ForeColor = Color.DimGray;
                btnScheduleDelete.Enabled = false;
                btnScheduleDelete.BackColor = SystemColors.Control;
                btnScheduleDelete.ForeColor = Color.DimGray;
                return;
            }

            // A cell with two or more schedules opens a chooser listing them all. With one
            // schedule it becomes the selection directly, and with none the selection is cleared.
            List<ScheduleInfo> scheduleList = (List<ScheduleInfo>)dataGridView_ScheduleTimeLine[e.ColumnIndex, e.RowIndex].Tag;
            if (scheduleList.Count >= 2)
            {
                // _selectRowIndex records the clicked row while the chooser is open.
                _selectRowIndex = e.RowIndex;
                using (FrmScheduleSettingTimelineSub newScheduleSetting = new FrmScheduleSettingTimelineSub())
                {
                    newScheduleSetting.SetScheduleList(scheduleList);
                    // The chooser reports its pick through SchduleSelectedEvent, handled by
                    // setScheduleSelected, which replaces _selectSchedule and the detail labels
                    // with the chosen entry.
                    newScheduleSetting.SchduleSelectedEvent += new FrmScheduleSettingTimelineSub.SelectedScheduleEventHandler(this.setScheduleSelected);
                    // ShowDialog(this) makes this form the owner and blocks until the chooser
                    // closes; the using block then disposes it.
                    newScheduleSetting.ShowDialog(this);
                }
            }
            else
            {
                if (scheduleList.Count == 1)
                {
                    _selectSchedule = scheduleList[0];
                }
                else
                {
                    _selectSchedule = null;
                }
            }
        }

        /// <summary>
        /// 選択したスケジュールが変更されたイベント
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void setScheduleSelected(object sender, EventArgs e)
        {
            // The chooser passes the chosen ScheduleInfo as sender, not a control, hence this
            // cast; any other sender type throws.
            ScheduleInfo arg = (ScheduleInfo)sender;

            _selectSchedule = arg;
            ScheduleInfo schedule = arg;

            // The name is looked up from SettingIndex by range, as in the add methods, instead of
            // being read from the grid row.
            int getSettingIndex = int.Parse(arg.SettingIndex);
            string deviceName = string.Empty;
            if (getSettingIndex >= 10000 && getSettingIndex < 20000)
            {
                //機器の名前
                deviceName = _DataControl.ProjectorInfo.GetProjInfo(arg.SettingIndex).Name;
            }
            else if (getSettingIndex >= 20000 && getSettingIndex < 30000)
            {
                //機器の名前
                deviceName = _DataControl.ProjectorInfo.GetGroupInfo(arg.SettingIndex).Name;
            }
            else if (getSettingIndex >= 30000 && getSettingIndex < 40000)
            {
                //機器の名前
                deviceName = _DataControl.ProjectorInfo.GetKeywordInfo(arg.SettingIndex).Name;
            }
            else
            {
                //機器の名前
                deviceName = _DataControl.ProjectorInfo.GetBrightnessControlInfo(arg.SettingIndex).Name;
            }

            lblDeviceName.Text = deviceName;
            // Same date text rule as CellClick: every-day label, weekly label, or the schedule's
            // own date.
            if (schedule.RepeatIndex == "1")
            {
                lblDate.Text = ClsZendaRa.GetString("FrmScheduleSettingTimeline.EveryDay");
            }
            else if (schedule.RepeatIndex == "2")
            {
                lblDate.Text = ClsZendaRa.GetString("FrmScheduleSettingTimeline.Week");
            }
            else
            {
                lblDate.Text = schedule.Date.ToString("yyyy/MM/dd");
            }
            lblTime.Text = schedule.Time.ToString("HH:mm");

            string commandStr = string.Empty;
            //上にスクロールして、入力切替に対する入力Index設定が行の先頭になった場合に
            //入力Indexが前の入力切替と入れ替えってしまい、表示できないバグ対応
            string inputIndex = schedule.InputIndex;
            // Same input index resolution as CellClick and the add methods, so the chosen entry
            // shows the input its cell text used.
            foreach (ScheduleCommandInfo info in schedule.CommandInfos)
            {
                string cmdStr = info.CmdStr;
                if (ClsBRIRORENMisc.IsInputByDirectButtonPJLinkFromCmdStr(cmdStr))
                {
                    inputIndex = ClsBRIRORENMisc.ToDirectButtonPJLinkIndexFromCmdStr(cmdStr);
                    if (!string.IsNullOrEmpty(inputIndex))
                    {
                        break;
                    }
                }
                else if (ClsBRIRORENMisc.IsInputByDirectButtonDigitalLinkBoxFromCmdStr(cmdStr))
                {
                    inputIndex = ClsBRIRORENMisc.ToDirectButtonDigitalLinkBoxIndexFromCmdStr(cmdStr);
                    if (!string.IsNullOrEmpty(inputIndex))
                    {
                        break;
                    }
                }
            }
            // At least three command strings are needed, one for each command label.
            string[] setCommand = ClsBRIRORENMisc.GetCommandStrs(schedule.CommandInfos, inputIndex);

            lblCommand1.Text = setCommand[0];
            lblCommand2.Text = setCommand[1];
            lblCommand3.Text = setCommand[2];
        }

        /// <summary>
        /// 指定した日付が変更された時の処理
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void dateTimeSetting_ValueChanged(object sender, EventArgs e)
        {
            // Only target-date mode follows the picker here. In the other modes the value is read
            // later, when the weekly or target-date handler runs.
            if (!rbtnTargetDateSetting.Checked)
            {
                return;
            }

            tbxScheduleData.Text = dateTimeSetting.Text;

            btnNext.Enabled = true;
            btnPrev.Enabled = true;

            // 時刻を設定する
            string dateStr = dateTimeSetting.Value.Date.ToString("yyyy/MM/dd HH:mm:ss");

            // Start and end become midnight of the picked day, the single-day range that the
            // target-date filters compare against.
            _startDate = System.DateTime.Parse(dateStr);
            _endDate = System.DateTime.Parse(dateStr);

            // Rebuilds the 25-column hourly layout from scratch, as
            // rbtnTargetDateSetting_CheckedChanged does. This handler also runs when Load,
            // btnPrev_Click or btnNext_Click assign the picker value.
            dataGridView_ScheduleTimeLine.Columns.Clear();
            dataGridView_ScheduleTimeLine.Rows.Clear();

            tbxScheduleData.Text = dateTimeSetting.Value.ToString("yyyy/MM/dd");
            tbxScheduleData.ReadOnly = true;

            lblDeviceName.Text = "---";
            lblDate.Text = "---";
            lblTime.Text = "---";
            lblCommand1.Text = "---";
            lblCommand2.Text = "---";
            lblCommand3.Text = "---";

	        btnScheduleEdit.Enabled = false;
            btnScheduleEdit.BackColor = SystemColors.Control;
            btnScheduleEdit.ForeColor = Color.DimGray;
	        btnScheduleDelete.Enabled = false;
            btnScheduleDelete.BackColor = SystemColors.Control;
            btnScheduleDelete.ForeColor = Color.DimGray;

            for (int time = 0; time < 25; time++)
            {
                string column = string.Format("Column_{0}dHour", time);
                string header = string.Format("{0}:00", time-1);
                if (time == 0)
                {
                    column = "Column_DeviceName";
                    header = ClsZendaRa.GetString("FrmScheduleSettingTimeline.Label_DeviceName");
                }
                else
                {
                    column = string.Format("Column_{0}Hour", time);
                    header = string.Format("{0}:00", time - 1);
                }

                dataGridView_ScheduleTimeLine.Columns.Add(column, header);
                dataGridView_ScheduleTimeLine.Columns[time].Width = SCHEDULE_CELL_WIDTH;
                if (time != 0)
                {
                    dataGridView_ScheduleTimeLine.Columns[time].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
                }

                dataGridView_ScheduleTimeLine.Columns[time].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                dataGridView_ScheduleTimeLine.Columns[time].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            dataGridView_ScheduleTimeLine.Columns[0].Frozen = true;
            dataGridView_ScheduleTimeLine.GridColor = Color.DimGray;

            // Rows are built for the picked day. The scroll that follows uses the clock hour, not
            // the picked date, so the same hour column comes first on every day shown.
            if (_lstSelectProjList.Count > 0 || _lstSelectGroupList.Count > 0)
            {
                // スケジュールリストを更新する
                MakeScheduleMapListView(_startDate, _endDate);
            }
            else
            {
                // スケジュールを作る
                MakeScheduleListView(_startDate, _endDate);
            }

            // 時刻の位置に移動させる
            dataGridView_ScheduleTimeLine.HorizontalScrollingOffset = DateTime.Now.Hour * SCHEDULE_CELL_WIDTH;

            //DataGridViewの選択状態を解除
            dataGridView_ScheduleTimeLine.CurrentCell = null;
        }

        #endregion
    }
}
