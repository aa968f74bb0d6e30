/*
 * Shows every projector's schedules in one read-only grid, 100 projectors per page. Load takes the
 * shared data-control instance and works out the page count. MakeScheduleListView then goes
 * through the current page's projectors. For each one, MakeIndexList collects every setting index
 * that can carry a schedule for it. MakeScheduleList turns the matching schedules into rows and
 * colours rows red where two of them collide. Prev and Next move _ProjList_Offset and _PageIndex
 * by one page, clear the grid and rebuild it, because the build only ever appends rows.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using BRIROREN.Common;
using BRIROREN.Resource;
using TALTEREL.Gui.Window;

namespace BRIROREN
{
    public partial class FrmScheduleList : AdvanceWarningBaseForm
    {
        #region 定数定義

        /// <summary>プロジェクター情報を保持できるページ最大数</summary>
        private const int PROJINFO_PAGE_MAX = 100;

        /// <summary>日数</summary>
        private const int WEEK_COUNT = 7;

        #endregion

        #region staticフィールド

        /// <summary>情報管理</summary>
        private static ClsBRIRORENDataControl _DataControl;

        #endregion

        #region フィールド

        /// <summary>スケジュールチェック用ﾘｽﾄ</summary>
        private List<ScheduleInfo> _ScheduleCheckList = new List<ScheduleInfo>();

        /// <summary>排他用ﾛｯｸｵﾌﾞｼﾞｪｸﾄ</summary>
        private Object _AccessLock = new Object();

        ///<summary>プロジェクター一覧ｵﾌｾｯﾄ</summary>
        private int _ProjList_Offset;

        ///<summary>ページ数</summary>
        private int _PageTotal;

        ///<summary>ページｲﾝﾃﾞｯｸｽ</summary>
        private int _PageIndex;

        #endregion

        #region コンストラクタ

        public FrmScheduleList()
        {
            InitializeComponent();

            // Localized text is written only after InitializeComponent, because that call creates
            // the columns and buttons that receive it.
            SetLocalizeString();
            SetLocalizeFont();
        }

        #endregion

        #region プライベートメソッド

        /// <summary>
        /// 表示文字列をﾛｰｶﾗｲｽﾞする
        /// </summary>
        private void SetLocalizeString()
        {
            Text = ClsZendaRa.GetString("FrmScheduleList.Title");

            Column_ProjectorName.HeaderText = ClsZendaRa.GetString("FrmScheduleList.Column_ProjectorName");
            Column_SetPosition.HeaderText = ClsZendaRa.GetString("FrmScheduleList.Column_SetPosition");
            Column_Date.HeaderText = ClsZendaRa.GetString("FrmScheduleList.Column_Date");
            Column_Command1.HeaderText = ClsZendaRa.GetString("FrmScheduleList.Column_Command1");
            Column_Command2.HeaderText = ClsZendaRa.GetString("FrmScheduleList.Column_Command2");
            Column_Command3.HeaderText = ClsZendaRa.GetString("FrmScheduleList.Column_Command3");
            Button_Prev.Text = ClsZendaRa.GetString("FrmScheduleList.Button_Prev");
            Button_Next.Text = ClsZendaRa.GetString("FrmScheduleList.Button_Next");
            // The Close caption comes from a shared key, not a form-specific one.
            Button_Close.Text = ClsZendaRa.GetString("BRIROREN.Button_Close");
        }

        #region イベントハンドラ

        private void FrmScheduleList_Load(object sender, EventArgs e)
        {
            // _DataControl is static and is assigned only here. Every helper below reads it, so
            // none of them may run before Load.
            _DataControl = ClsBRIRORENDataControl.GetInstance();

            // With 100 or fewer projectors everything fits on one page. _PageIndex, _PageTotal and
            // _ProjList_Offset stay 0, and the paging controls stay hidden.
            if (_DataControl.ProjectorInfo.ProjectorList.Count <= PROJINFO_PAGE_MAX)
            {
                this.Button_Prev.Visible = false;
                this.Button_Next.Visible = false;
                this.Label_ListPageInfo.Visible = false;
            }
            else
            {
                // Ceiling division. For example, 200 projectors give 2 pages, while 250 give 250 /
                // 100 = 2 plus 1 for the remaining 50, so 3 pages.
                if (_DataControl.ProjectorInfo.ProjectorList.Count % PROJINFO_PAGE_MAX == 0)
                {
                    _PageTotal = _DataControl.ProjectorInfo.ProjectorList.Count / PROJINFO_PAGE_MAX;
                }
                else
                {
                    _PageTotal = (_DataControl.ProjectorInfo.ProjectorList.Count / PROJINFO_PAGE_MAX) + 1;
                }

                // Page numbers start at 1, while the offset stays 0, so the first page covers list
                // positions 0 to 99.
                _PageIndex = 1;

                this.ButtonPrevEnabled(false);
                this.ButtonNextEnabled(true);
                this.Label_ListPageInfo.Text = GetPageInfoStr();
            }

            //スケジュールﾘｽﾄ表示作成
            this.MakeScheduleListView();
        }

        private void FrmScheduleList_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void Button_Prev_Click(object sender, EventArgs e)
        {
            // Prev is enabled only when _PageIndex is above 1, so the offset never drops below 0.
            _ProjList_Offset = _ProjList_Offset - PROJINFO_PAGE_MAX;

            //ﾍﾟｰｼﾞを戻す
            _PageIndex--;

            //ﾎﾞﾀﾝを一旦ｸﾞﾚｰｱｳﾄさせる
            this.ButtonPrevEnabled(false);
            // Both buttons are greyed first and then re-enabled below according to the new page.
            this.ButtonNextEnabled(false);

            //1ﾍﾟｰｼﾞ目の場合
            if (_PageIndex == 1)
            {
                this.ButtonPrevEnabled(false);
            }
            else
            {
                this.ButtonPrevEnabled(true);
            }

            // Going back always leaves a later page, so Next can always be enabled here.
            this.ButtonNextEnabled(true);
            this.Label_ListPageInfo.Text = GetPageInfoStr();

            //DataGridViewの行をｸﾘｱ
            DataGridView_AllScheduleList.Rows.Clear();

            // The grid rows were cleared just before this call, because MakeScheduleListView only
            // adds rows.
            this.MakeScheduleListView();
        }

        private void Button_Next_Click(object sender, EventArgs e)
        {
            // Next is enabled only while _PageIndex is below _PageTotal, so the new offset still
            // points inside the projector list.
            _ProjList_Offset = _ProjList_Offset + PROJINFO_PAGE_MAX;

            //ﾍﾟｰｼﾞを進める
            _PageIndex++;

            //ﾎﾞﾀﾝを一旦ｸﾞﾚｰｱｳﾄさせる
            this.ButtonPrevEnabled(false);
            // Both buttons are greyed first and then re-enabled below according to the new page.
            this.ButtonNextEnabled(false);

            //最終ﾍﾟｰｼﾞの場合
            if (_PageIndex == _PageTotal)
            {
                this.ButtonNextEnabled(false);
            }
            else
            {
                this.ButtonNextEnabled(true);
            }

            // After advancing, the page is at least 2, so Prev is always enabled.
            this.ButtonPrevEnabled(true);
            this.Label_ListPageInfo.Text = GetPageInfoStr();

            //DataGridViewの行をｸﾘｱ
            DataGridView_AllScheduleList.Rows.Clear();

            this.MakeScheduleListView();
        }

        private void Button_Close_Click(object sender, EventArgs e)
        {
            // Closing the form goes through FormClosing, whose handler does nothing.
            this.Close();
        }

        #endregion // イベントハンドラ

        /// <summary>
        /// ページ情報文字列を取得する
        /// </summary>
        /// <returns></returns>
        private String GetPageInfoStr()
        {
            // Gives text such as "2 / 3" (current page / total pages). In the single-page case the
            // label showing it is hidden.
            return _PageIndex.ToString() + " / " + _PageTotal.ToString();
        }

        /// <summary>
        /// 概要欄表示用の設定位置文字列を取得する
        /// </summary>
        /// <param name="setPositionIndex">設定位置ｲﾝﾃﾞｯｸｽ</param>
        /// <returns></returns>
        private String GetSetPositionStr(String setPositionIndex)
        {
            // Builds a one-letter kind prefix plus the name of the target the schedule is set on.
            // A group and a root group both get "G". Any other tree kind gives an empty string.
            StringBuilder set_position_str = new StringBuilder();
            switch (ClsBRIRORENMisc.GetTreeKind(setPositionIndex))
            {
                case EnuTreeKind.GROUP:
                case EnuTreeKind.GROUP_ROOT:
                    set_position_str.Append("G : ");
                    set_position_str.Append(_DataControl.ProjectorInfo.GetGroupName(setPositionIndex));
                    break;
                case EnuTreeKind.KEYWORD:
                    set_position_str.Append("K : ");
                    set_position_str.Append(_DataControl.ProjectorInfo.GetKeywordName(setPositionIndex));
                    break;
                case EnuTreeKind.PROJECTOR:
                    set_position_str.Append("P : ");
                    set_position_str.Append(_DataControl.ProjectorInfo.GetProjectorName(setPositionIndex));
                    break;
                case EnuTreeKind.BRIGHTNESSCONTROL:
                    set_position_str.Append("B : ");
                    set_position_str.Append(_DataControl.ProjectorInfo.GetBrightnessControlName(setPositionIndex));
                    break;
                default:
                    break;
            }

            return set_position_str.ToString();
        }

        /// <summary>
        /// ｲﾝﾃﾞｯｸｽﾘｽﾄを作成する
        /// </summary>
        /// <param name="projInfo">ﾌﾟﾛｼﾞｪｸﾀｰ情報</param>
        /// <param name="indexList">ｲﾝﾃﾞｯｸｽﾘｽﾄ</param>
        private void MakeIndexList(ClsProjectorInfo projInfo, List<string> indexList)
        {

            // indexList is reused for every projector, so it is cleared first. Its order is the
            // projector, then its ancestor groups from nearest upward, then its keys, then its
            // brightness controls.
            string index = string.Empty;
            indexList.Clear();

            //ﾌﾟﾛｼﾞｪｸﾀｰ
            indexList.Add(projInfo.Index);

            // Only a non-empty parent starts the walk up the group tree.
            index = projInfo.ParentGroupIndex;
            if (index != string.Empty)
            {
                do
                {
                    //親ｸﾞﾙｰﾌﾟ(ｷｰもﾌﾞﾗｲﾄﾈｽも無い場合はnull)
                    indexList.Add(index);
                    // The walk stops at the first group whose parent is null or empty. For
                    // example, a projector P in group B, whose parent A has no parent, yields P,
                    // B, A, then P's keys and brightness controls.
                    index = _DataControl.ProjectorInfo.GetGroupInfo(index).ParentGroupIndex;
                } while (!String.IsNullOrEmpty(index));
            }

            //ｷｰ
            foreach (ClsKeyRelationInfo info in _DataControl.KeyRelation.KeyRelationList)
            {
                if (info.ProjIndex == projInfo.Index)
                {
                    indexList.Add(info.KeyIndex);
                }
            }

            //ﾌﾞﾗｲﾄﾈｽ
            foreach (ClsBrightnessControlRelationInfo info in _DataControl.BrightnessRelation.RelationList)
            {
                if (info.ProjIndex == projInfo.Index)
                {
                    indexList.Add(info.BrightnessControlIndex);
                }
            }
        }

        /// <summary>
        /// 同時刻にスケジュールが重複しているかどうか
        /// </summary>
        /// <param name="scheduleInfo1">比較元スケジュール</param>
        /// <param name="scheduleInfo2">比較先スケジュール</param>
        /// <returns>
        ///  true:重複している
        /// false:重複していない
        /// </returns>
        private bool CheckSameStartTime(ScheduleInfo scheduleInfo1, ScheduleInfo scheduleInfo2)
        {
            // Two schedules collide only at the same Time. RepeatIndex "1" is treated as daily and
            // collides with anything, "0" is a single date, and "2" is weekly. For weekly
            // schedules, Week holds a '1' or '0' flag per day, indexed by DayOfWeek with Sunday as
            // 0. Any other combination of repeat values gives false.
            if (scheduleInfo1.Time == scheduleInfo2.Time)  //同時刻の場合
            {
                //見た目が毎日は同じ日になり得る
                if ((scheduleInfo1.RepeatIndex == "1") || (scheduleInfo2.RepeatIndex == "1"))  //どちらかが毎日の場合
                {
                    return true;
                }

                if (scheduleInfo1.RepeatIndex == "0")  //単日
                {
                    if (scheduleInfo2.RepeatIndex == "0") //単日
                    {
                        // Only the calendar date is compared; any time-of-day part of Date is
                        // dropped.
                        if (DateTime.Equals(scheduleInfo1.Date.Date, scheduleInfo2.Date.Date))  //同日の場合
                        {
                            return true;
                        }
                    }
                    else if (scheduleInfo2.RepeatIndex == "2")  //週
                    {
                        try
                        {
                            // For example, a single date on a Wednesday (DayOfWeek 3) collides
                            // with a weekly "0001000", because Week[3] is '1'. An exception here,
                            // such as a Week string too short, is swallowed and the result is
                            // false.
                            if (scheduleInfo2.Week[(int)scheduleInfo1.Date.DayOfWeek] == '1')  //週が一致する場合
                            {
                                return true;
                            }
                        }
                        catch //Dispose時のエラーを防ぐためthrowしない
                        {
                        }
                    }
                }
                else if (scheduleInfo1.RepeatIndex == "2")  //週
                {
                    if (scheduleInfo2.RepeatIndex == "0")  //単日
                    {
                        try
                        {
                            // Same test as above with the roles swapped: the weekly flags of
                            // scheduleInfo1 are checked against the weekday of scheduleInfo2's
                            // single date.
                            if (scheduleInfo1.Week[(int)scheduleInfo2.Date.DayOfWeek] == '1')  //週が一致する場合
                            {
                                return true;
                            }
                        }
                        catch //Dispose時のエラーを防ぐためthrowしない
                        {
                        }
                    }
                    else if (scheduleInfo2.RepeatIndex == "2")  //週
                    {
                        try
                        {
                            // Two weekly schedules collide if any of the seven weekdays is flagged
                            // in both.
                            for (int i = 0; i < WEEK_COUNT; i++)
                            {
                                if (scheduleInfo1.Week[i] == '1' && scheduleInfo2.Week[i] == '1')
                                {
                                    return true;
                                }
                            }
                        }
                        catch //Dispose時のエラーを防ぐためthrowしない
                        {
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// 無効対象のｸﾞﾙｰﾌﾟかどうか調べる
        /// </summary>
        /// <param name="scheduleInfo">確認するｽｹｼﾞｭｰﾙ</param>
        /// <param name="projInfo">確認するﾌﾟﾛｼﾞｪｸﾀｰ</param>
        /// <returns>
        /// true:無効対象のｸﾞﾙｰﾌﾟである
        /// false:無効対象のｸﾞﾙｰﾌﾟではない
        /// </returns>
        private bool CheckGroupInvalid(ScheduleInfo scheduleInfo, ClsProjectorInfo projInfo)
        {
            //ﾌﾟﾛｼﾞｪｸﾀｰが対象になっているか確認
            if (scheduleInfo.InvalidIndexList.Contains(projInfo.Index))
            {
                // An invalid list that names the projector itself excludes it whatever group the
                // schedule targets.
                return true;
            }

            //（自身を含め）親ｸﾞﾙｰﾌﾟを辿って対象になっているか確認
            string parentGroup = projInfo.ParentGroupIndex;
            // The walk starts at the projector's parent group and climbs until it reaches the
            // schedule's own SettingIndex. So only groups between the projector and the scheduled
            // group are checked, and the loop relies on that group being an ancestor.
            while (true)
            {
                // 無効ｸﾞﾙｰﾌﾟのﾘｽﾄに入っているか
                if (scheduleInfo.InvalidIndexList.Contains(parentGroup))
                {
                    return true;
                }

                // 選択しているｽｹｼﾞｭｰﾙのｸﾞﾙｰﾌﾟに含まれているか(ﾙｰﾄｸﾞﾙｰﾌﾟのｽｹｼﾞｭｰﾙが選択されている時にここにくる)
                if (scheduleInfo.SettingIndex == parentGroup)
                {
                    break;
                }

                // Moves one level up by reading the current group's parent.
                parentGroup = _DataControl.ProjectorInfo.GetGroupInfo(parentGroup).ParentGroupIndex;
            }

            return false;
        }

        /// <summary>
        /// 無効対象のスケジュールになるかどうか調べる
        /// </summary>
        /// <param name="scheduleInfo">確認するｽｹｼﾞｭｰﾙ</param>
        /// <param name="projInfo">確認するﾌﾟﾛｼﾞｪｸﾀｰ</param>
        /// <returns>
        /// true:無効対象のｽｹｼﾞｭｰﾙになる
        /// false:無効対象のｽｹｼﾞｭｰﾙにならない
        /// </returns>
        private bool CheckInvalidEnable(ScheduleInfo scheduleInfo, ClsProjectorInfo projInfo)
        {
            // With an empty invalid list nothing is excluded.
            bool invalidEnable = false;

            //無効化ﾘｽﾄに登録ｱﾘの場合
            if (scheduleInfo.InvalidIndexList.Count > 0)
            {
                //ｸﾞﾙｰﾌﾟの場合
                //自身を含め、親ｸﾞﾙｰﾌﾟが対象に設定されているかどうか調べる
                switch (ClsBRIRORENMisc.GetTreeKind(scheduleInfo.SettingIndex))
                {
                    case EnuTreeKind.GROUP:
                    case EnuTreeKind.GROUP_ROOT:
                        // For group schedules, exclusion depends on the projector or any group
                        // between it and the scheduled group being listed.
                        invalidEnable = this.CheckGroupInvalid(scheduleInfo, projInfo);
                        break;
                    //ﾌﾟﾛｼﾞｪｸﾀｰ・ｷｰの場合は
                    //設定されている場合は無効とする
                    case EnuTreeKind.PROJECTOR:
                    case EnuTreeKind.KEYWORD:
                        // For a projector or keyword schedule, the schedule is dropped only if its
                        // own setting index is listed. Brightness-control schedules and other
                        // kinds are never dropped here.
                        if (scheduleInfo.InvalidIndexList.Contains(scheduleInfo.SettingIndex))
                        {
                            invalidEnable = true;
                        }
                        break;
                    default:
                        // 何もしない
                        break;
                }
            }

            return invalidEnable;
        }

        /// <summary>
        /// ｽｹｼﾞｭｰﾙﾘｽﾄを作成する
        /// </summary>
        /// <param name="projInfo">ﾌﾟﾛｼﾞｪｸﾀｰ情報</param>
        /// <param name="indexList">ｲﾝﾃﾞｯｸｽﾘｽﾄ</param>
        private void MakeScheduleList(ClsProjectorInfo projInfo, List<string> indexList)
        {
            //前回ﾘｽﾄをｸﾘｱ
            _ScheduleCheckList.Clear();

            // Fetches the schedules whose setting index is any of the collected indexes, so one
            // projector can show schedules set on it, its groups, its keys and its brightness
            // controls.
            List<ScheduleInfo> scheduleInfoList = _DataControl.Schedule.GetScheduleInfoListBySettingIndex(indexList);
            foreach (ScheduleInfo scheduleInfo in scheduleInfoList)
            {
                //EWSｻｰﾊﾞｰが無効状態かつｺﾏﾝﾄﾞが111、112、3001の場合
                if (!_DataControl.IsActiveEWS && scheduleInfo.CommandInfos.Length > 0)
                {
                    //PowerON、PowerOFF、ｵﾝﾗｲﾝ表示はｽｹｼﾞｭｰﾙ概要ﾘｽﾄに表示しない
                    if (scheduleInfo.CommandInfos[0].CmdStr == 111.ToString())
                    {
                        continue;
                    }
                    if (scheduleInfo.CommandInfos[0].CmdStr == 112.ToString())
                    {
                        continue;
                    }
                    if (scheduleInfo.CommandInfos[0].CmdStr == 3001.ToString())
                    {
                        continue;
                    }
                }

                //無効対象のｽｹｼﾞｭｰﾙになるかどうか調べる
                if (!this.CheckInvalidEnable(scheduleInfo, projInfo))
                {
                    // The row is added and the schedule is recorded in the same order. Entry i of
                    // _ScheduleCheckList therefore matches the i-th row added for this projector,
                    // provided each add produced exactly one row.
                    _AddScheduleListInvoke(projInfo, scheduleInfo);
                    _ScheduleCheckList.Add(scheduleInfo);
                }
            }

            //重複ｽｹｼﾞｭｰﾙのRowを赤色で表示
            for (int i = 0; i < _ScheduleCheckList.Count; i++)
            {
                // Each kept schedule is compared with every other kept schedule of the same
                // projector only, because the list is cleared for each projector.
                foreach (ScheduleInfo scheduleInfo in _ScheduleCheckList)
                {
                    //だぶり防止
                    if (_ScheduleCheckList[i].ScheduleIndex != scheduleInfo.ScheduleIndex)
                    {
                        //同時刻にスケジュールが重複しているかどうかチェック
                        if (CheckSameStartTime(_ScheduleCheckList[i], scheduleInfo))
                        {
                            // _ChangeRowColor counts from the end of the grid. For example, with
                            // 10 rows already present and 3 schedules here (rows 10 to 12), i = 1
                            // passes 3 - 1 = 2, and 13 - 2 = 11 is that schedule's row.
                            _ChangeRowColorInvoke(_ScheduleCheckList.Count - i);
                            // One collision is enough to colour the row, so the search stops
                            // there.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// ｽｹｼﾞｭｰﾙ概要ﾘｽﾄを作成する
        /// </summary>
        private void MakeScheduleListView()
        {
            // One index list is shared by all projectors on the page; MakeIndexList clears it each
            // time.
            List<string> indexList = new List<string>();

            List<ClsProjectorInfo> projectorInfoList = _DataControl.ProjectorInfo.ProjectorList;
            int endindex = 0;

            //最後のﾍﾟｰｼﾞだった場合
            if (projectorInfoList.Count - _ProjList_Offset < PROJINFO_PAGE_MAX)
            {
                endindex = projectorInfoList.Count;
            }
            else
            {
                endindex = _ProjList_Offset + PROJINFO_PAGE_MAX;
            }

            // Rows are appended in projector order, and each projector's schedules are handled
            // fully before the next begins. The red-row arithmetic depends on this.
            for (int i = _ProjList_Offset; i < endindex; i++)
            {

                //ｲﾝﾃﾞｯｸｽﾘｽﾄを作成する
                MakeIndexList(projectorInfoList[i], indexList);
                //ｽｹｼﾞｭｰﾙﾘｽﾄを作成する
                MakeScheduleList(projectorInfoList[i], indexList);
            }
        }

        ///<summary>
        ///ﾎﾞﾀﾝ表示切替ﾒｿｯﾄﾞ
        ///</summary>
        ///<param name="enabled">
        ///true:押下可状態にする
        ///false:押下不可状態にする
        ///</param>
        private void ButtonPrevEnabled(bool enabled)
        {
            // An enabled button is black with white text; a disabled one uses the system control
            // colour with dim grey text.
            this.Button_Prev.Enabled = enabled;
            this.Button_Prev.BackColor = enabled ?
                System.Drawing.Color.Black : System.Drawing.SystemColors.Control;
            this.Button_Prev.ForeColor = enabled ?
                System.Drawing.Color.White : System.Drawing.Color.DimGray;
        }

        ///<summary>
        ///ﾎﾞﾀﾝ表示切替ﾒｿｯﾄﾞ
        ///</summary>
        ///<param name="enabled">
        ///true:押下可状態にする
        ///false:押下不可状態にする
        ///</param>
        private void ButtonNextEnabled(bool enabled)
        {
            // Uses the same colour scheme as ButtonPrevEnabled, applied to Next.
            this.Button_Next.Enabled = enabled;
            this.Button_Next.BackColor = enabled ?
                System.Drawing.Color.Black : System.Drawing.SystemColors.Control;
            this.Button_Next.ForeColor = enabled ?
                System.Drawing.Color.White : System.Drawing.Color.DimGray;
        }

        #region invoke経由の処理

        /// <summary>
        /// ｽｹｼﾞｭｰﾙ概要ﾘｽﾄにｽｹｼﾞｭｰﾙを追加する
        /// </summary>
        /// <param name="projInfo">追加するﾌﾟﾛｼﾞｪｸﾀｰ情報</param>
        /// <param name="scheduleInfo">追加するｽｹｼﾞｭｰﾙ情報</param>
        private void _AddScheduleList(ClsProjectorInfo projInfo, ScheduleInfo scheduleInfo)
        {
            Object[] columns;
            // The device index defaults to the schedule's input. The first numeric command that
            // switches input by direct button, through PJLink or a DigitalLinkBox, replaces it,
            // and the search stops there.
            String deviceIndex = scheduleInfo.InputIndex;

            foreach (ScheduleCommandInfo cmdInfo in scheduleInfo.CommandInfos)
            {
                //ｺﾏﾝﾄﾞが数値かどうか
                if (!int.TryParse(cmdInfo.CmdStr, out int cmdcode))
                {
                    // Commands that are not integers are passed over.
                    continue;
                }

                //ｺﾏﾝﾄﾞが直接指定ﾎﾞﾀﾝによる入力切替の場合
                if (ClsBRIRORENMisc.IsInputByDirectButtonPJLinkFromCmdStr(cmdcode))
                {
                    deviceIndex = ClsBRIRORENMisc.ToDirectButtonPJLinkIndexFromCmdStr(cmdInfo.CmdStr);
                    break;
                }

                //ｺﾏﾝﾄﾞが直接指定ﾎﾞﾀﾝによる入力切替の場合
                if (ClsBRIRORENMisc.IsInputByDirectButtonDigitalLinkBoxFromCmdStr(cmdcode))
                {
                    deviceIndex = ClsBRIRORENMisc.ToDirectButtonDigitalLinkBoxIndexFromCmdStr(cmdInfo.CmdStr);
                    break;
                }
            }

            try
            {
                // The three command strings fill the last three columns. Any exception while
                // building or adding the row, including too few strings, is swallowed, and no row
                // is added.
                string[] cmdStrs = ClsBRIRORENMisc.GetCommandStrs(scheduleInfo.CommandInfos, deviceIndex);

                // The value order must match the grid's column order: name, set position, date,
                // then commands 1 to 3.
                columns = new Object[]{
                    projInfo.Name,
                    this.GetSetPositionStr(scheduleInfo.SettingIndex),
                    ClsBRIRORENMisc.GetDateStr(scheduleInfo),
                    cmdStrs[0],
                    cmdStrs[1],
                    cmdStrs[2]
                };

                DataGridView_AllScheduleList.Rows.Add(columns);
            }
            catch//Dispose時のエラーを防ぐためthrowしない
            {
            }
        }

        /// <summary>
        /// ｽｹｼﾞｭｰﾙ概要ﾘｽﾄにｽｹｼﾞｭｰﾙを追加する
        /// _AddScheduleListをinvoke経由で実行する
        /// </summary>
        /// <param name="projInfo">追加するﾌﾟﾛｼﾞｪｸﾀｰ情報</param>
        /// <param name="scheduleInfo">追加するｽｹｼﾞｭｰﾙ情報</param>
        private delegate void AddScheduleListDelegate(ClsProjectorInfo projInfo, ScheduleInfo scheduleInfo);
        private void _AddScheduleListInvoke(ClsProjectorInfo projInfo, ScheduleInfo scheduleInfo)
        {
            try
            {
                // Off the UI thread, the add is queued with BeginInvoke and runs later; on the UI
                // thread it runs at once. Errors from either path are ignored.
                if (this.InvokeRequired) { this.BeginInvoke(new AddScheduleListDelegate(_AddScheduleList), projInfo, scheduleInfo); } else { _AddScheduleList(projInfo, scheduleInfo); };
            }
            catch
            {
            }
        }

        /// <summary>
        /// ｺﾝﾎﾟｰﾈﾝﾄのｻｲｽﾞを自動で調整する
        /// </summary>
        private void _SetAutoSizeColumnsMode(DataGridView dataGridView)
        {
            try
            {
                // Column sizing is delegated to the shared helper, and any exception it throws is
                // ignored.
                ClsBRIRORENMisc.SetAutoSizeColumnsMode(dataGridView);
            }
            catch//Dispose時のエラーを防ぐためthrowしない
            {
            }
        }

        /// <summary>
        /// ｺﾝﾎﾟｰﾈﾝﾄのｻｲｽﾞを自動で調整する
        /// </summary>
        private delegate void SetAutoSizeColumnsModeDelegate(DataGridView dataGridView);
        private void _SetAutoSizeColumnsModeInvoke(DataGridView dataGridView)
        {
            try
            {
                // Uses the same thread-marshalling pattern as _AddScheduleListInvoke.
                if (this.InvokeRequired) { this.BeginInvoke(new SetAutoSizeColumnsModeDelegate(_SetAutoSizeColumnsMode), dataGridView); } else { _SetAutoSizeColumnsMode(dataGridView); };
            }
            catch
            {
            }
        }

        /// <summary>
        /// 重複ｽｹｼﾞｭｰﾙのRowを赤色で表示
        /// </summary>
        /// <param name="rowIndex">表示するRowのIndex</param>
        private void _ChangeRowColor(int rowIndex)
        {
            try
            {
                // rowIndex counts back from the last row, so 1 colours the last row. An
                // out-of-range value is swallowed.
                DataGridView_AllScheduleList.Rows[DataGridView_AllScheduleList.Rows.Count - rowIndex].DefaultCellStyle.BackColor = System.Drawing.Color.Red;
            }
            catch//Dispose時のエラーを防ぐためthrowしない
            {
            }
        }
        /// <summary>
        /// 重複ｽｹｼﾞｭｰﾙのRowを赤色で表示
        /// _ChangeRowColorをinvoke経由で実行する
        /// </summary>
        private delegate void ChangeRowColorDelegate(int rowIndex);
        private void _ChangeRowColorInvoke(int rowIndex)
        {
            try
            {
                // Uses the same thread-marshalling pattern. When queued, the colour change runs
                // after the rows already queued before it.
                if (this.InvokeRequired) { this.BeginInvoke(new ChangeRowColorDelegate(_ChangeRowColor), rowIndex); } else { _ChangeRowColor(rowIndex); };
            }
            catch
            {
            }
        }
        #endregion

        #endregion

    }
}
