/*
 * A small borderless list that opens at the mouse cursor and lists schedules supplied through
 * SetScheduleList, one line per schedule. The lines are built in the Load handler, so the list
 * must be set before the form is shown. Choosing a line raises SchduleSelectedEvent with the
 * matching ScheduleInfo and closes the form. Moving the pointer off the form also closes it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TALTEREL.Gui.Window;


namespace BRIROREN
{
    /// <summary>
    /// ﾀｲﾑﾗｲﾝ設定画面 拡張画面基底
    /// ※単一オブジェクト生成不可
    /// </summary>
    public partial class FrmScheduleSettingTimelineSub : AdvanceWarningBaseForm
    {
        #region ﾓｰﾀﾞﾙ起動

        /// <summary>表示位置のｶｰｿﾙからのｵﾌｾｯﾄ</summary>
        private const int DEF_OFFSET = 10;

        private FrmScheduleSettingTimeline _scheduleTimeline = new FrmScheduleSettingTimeline();
        // ↑はｸﾗｲｱﾝﾄがFrmScheduleSettingTimelineよりも下の階層になるための記述※必須
        private List<ScheduleInfo> _lstScheduleInfo = new List<ScheduleInfo>();

        /// <summary>
        /// ﾀｲﾑﾗｲﾝ設定画面 拡張画面ｺﾝｽﾄﾗｸﾀ
        /// </summary>
        public FrmScheduleSettingTimelineSub()
        {
            this.InitializeComponent();
            // Manual is needed for the Location set below to take effect instead of a
            // Windows-chosen start position.
            this.StartPosition = FormStartPosition.Manual;
            // Subtracting 10 from both cursor coordinates puts the cursor 10 pixels inside the
            // form's top-left corner, so the form opens under the pointer and the form's
            // MouseLeave handler closes it only once the pointer moves away.
            this.Location = new System.Drawing.Point(Cursor.Position.X - DEF_OFFSET, Cursor.Position.Y - DEF_OFFSET);
            SetLocalizeFont();
        }

        /// <summary>
        /// 設定されたｽｹｼﾞｭｰﾙ一覧を設定します
        /// </summary>
        /// <param name="list">設定対象の一覧</param>
        public void SetScheduleList(List<ScheduleInfo> list)
        {
            // The caller's list itself is stored. Its order decides the order of the lines and the
            // mapping from a selected index back to a ScheduleInfo.
            this._lstScheduleInfo = list;
        }
        #endregion

        #region イベント

        /// <summary>
        /// ｽｹｼﾞｭｰﾙ選択ｲﾍﾞﾝﾄ 親画面に表示ｽｹｼﾞｭｰﾙを渡す為に使用
        /// </summary>
        public event SelectedScheduleEventHandler SchduleSelectedEvent;

        /// <summary>
        /// ｽｹｼﾞｭｰﾙ一覧の項目を選択した場合に実行
        /// </summary>
        /// <param name="o"></param>
        /// <param name="e"></param>
        public delegate void SelectedScheduleEventHandler(object o, EventArgs e);
        #endregion

        #region メソッド
        #endregion

        #region 画面ﾛｰﾄﾞ
        // 画面ﾛｰﾄﾞ
        private void FrmScheduleSettingTimelineSub_Load(object sender, EventArgs e)
        {
            // ﾘｽﾄ項目にｽｹｼﾞｭｰﾙを順番に設定
            if (this._lstScheduleInfo.Count == 0)
            {
                // With no schedules the list box stays empty and no selection can be raised.
                return;
            }
            // Items are added in list order, one per ScheduleInfo, so list box index i corresponds
            // to _lstScheduleInfo[i].
            foreach (ScheduleInfo scInfo in this._lstScheduleInfo)
            {
                // 入力位置を決める
                string inputIndex = scInfo.InputIndex;
                foreach (ScheduleCommandInfo schCommand in scInfo.CommandInfos)
                {
                    var cmdStr = schCommand.CmdStr;
                    if (ClsBRIRORENMisc.IsInputByDirectButtonPJLinkFromCmdStr(cmdStr))
                    {
                        // The schedule's own InputIndex is the default, but the first command
                        // recognised as a PJLink direct-button input that yields a non-empty index
                        // replaces it and ends the scan. An empty result still overwrites the
                        // variable, and scanning continues.
                        inputIndex = ClsBRIRORENMisc.ToDirectButtonPJLinkIndexFromCmdStr(cmdStr);
                        if (!string.IsNullOrEmpty(inputIndex))
                        {
                            break;
                        }
                    }
                    else if (ClsBRIRORENMisc.IsInputByDirectButtonDigitalLinkBoxFromCmdStr(cmdStr))
                    {
                        // Same rule for Digital Link Box direct-button commands; whichever
                        // recognised command comes first with a non-empty index wins.
                        inputIndex = ClsBRIRORENMisc.ToDirectButtonDigitalLinkBoxIndexFromCmdStr(cmdStr);
                        if (!string.IsNullOrEmpty(inputIndex))
                        {
                            break;
                        }
                    }
                }
                var lstCmd = ClsBRIRORENMisc.GetCommandStrs(scInfo.CommandInfos, inputIndex);
                string str_time = scInfo.Time.ToString("HH:mm");
                // Only the first command string is shown after the time. For example, 9:05 formats
                // as 09:05 and the line reads 09:05 followed by that command.
                string str_method = string.Format("{0} {1}", str_time, lstCmd[0]);
                this.lstboxSchedule.Items.Add(str_method);
            }
        }

        /// <summary>
        /// 項目選択時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstboxSchedule_SelectedIndexChanged(object sender, EventArgs e)
        {
            // ﾘｽﾄ項目が選択された時点でﾀｲﾑﾗｲﾝ設定画面に表示させるｽｹｼﾞｭｰﾙを送る
            if (this.lstboxSchedule.SelectedIndex >= 0)
            {
                // This guards against a list that was replaced with a shorter one after the items
                // were built.
                if (_lstScheduleInfo.Count > this.lstboxSchedule.SelectedIndex)
                {
                    // The selected ScheduleInfo is passed as the event's sender argument rather
                    // than this form. The form then closes, so at most one selection is reported
                    // per opening.
                    SchduleSelectedEvent(_lstScheduleInfo[this.lstboxSchedule.SelectedIndex], e);
                    this.Close();
                }
            }
        }
        #endregion

        #region ｺﾝﾎﾟｰﾈﾝﾄへの依頼ｲﾍﾞﾝﾄ(ﾏｳｽﾎﾞﾀﾝ離し、ﾀｲﾑｱｳﾄによるﾌｫｰﾑﾃｨｯﾌﾟ)

        private void lstboxSchedule_MouseLeave(object sender, EventArgs e)
        {
        }

        // ﾌｫｰﾑ自体から離れた場合はﾌｫｰﾑをﾃｨｯﾌﾟする
        private void FrmScheduleSettingTimelineSub_MouseLeave(object sender, EventArgs e)
        {
            // Leaving the form dismisses it without raising the selection event.
            this.Close();
        }
        #endregion

        #region デザイナで編集したイベント

        #endregion
    }
}
