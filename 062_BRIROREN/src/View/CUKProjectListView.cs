/*
 * Shows a grid of CUK projects with mode radio buttons and adjustment-type check boxes, and turns
 * what the user picks into values other code reads. The project list comes in through
 * SetCUKProjectorList, and the grid is built from it both then and again when the control loads;
 * each row keeps its project object in its Tag. Clicking a row marks it as the only ticked row,
 * stores that project as the current selection and loads its adjustment bits into the check boxes
 * through SetAdjustmentItems. Callers then read the selection, the mode and the packed bit mask
 * through the public getters.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;

using BRIROREN.Resource;
using BRIROREN.Common;

namespace BRIROREN.View
{
    /// <summary>
    /// CUKプロジェクト一覧表示ユーザーコントロール。
    /// </summary>
    public partial class CUKProjectListView : UserControl
    {
        #region コンストラクタ
        /// <summary>
        /// CUKプロジェクト一覧表示クラスのコンストラクタ。
        /// </summary>
        public CUKProjectListView()
        {
            // InitializeComponent has to run first, because SetLocalizeString and the lines below
            // use the controls it creates.
            InitializeComponent();
            // Header texts and control captions come from resource keys, so any text set in the
            // designer is replaced here.
            SetLocalizeString();
            // The data-control field is static, so every instance of this view shares it, and each
            // new instance assigns it again from GetInstance.
            _DataControl = ClsBRIRORENDataControl.GetInstance();
            //for CUK
            this.lblSeperator.Visible = true;
            // The designer leaves the mode and adjustment controls hidden, and these lines show
            // them; the Load handler and GetRMIANewVersionCheck both read lblType.Visible.
            this.lblMode.Visible = true;
            this.lblType.Visible = true;
            this.rbtnCheckMisalgnment.Visible = true;
            this.rbtnRecalib.Visible = true;
            this.cbxAutoFocus.Visible = true;
            this.cbxBlackLevel.Visible = true;
            this.cbxColorMatching.Visible = true;
            this.cbxGeoEdgeBlending.Visible = true;
            this.cbxWhiteBalance.Visible = true;
        }
        #endregion コンストラクタ

        #region メンバ変数

        /// <summary>
        /// データ制御クラス。
        /// </summary>
        private static ClsBRIRORENDataControl _DataControl;

        /// <summary>
        /// 補正パラメータ。
        /// </summary>
        private int _adjustmentParam;

        /// <summary>
        /// プロジェクター情報。
        /// </summary>
        private CUKWebProjectListInfo _cukProjectList = new CUKWebProjectListInfo();

        /// <summary>
        /// 選択されているCUKプロジェクター情報。
        /// </summary>
        private CUKWebProjectInfo _selectCukProject = new CUKWebProjectInfo();

        #endregion メンバ変数

        #region パブリックメソッド
        /// <summary>
        /// プロジェクター情報を設定
        /// </summary>
        public void SetCUKProjectorList(CUKWebProjectListInfo info)
        {
            // The given list replaces the current one, and the grid is rebuilt from it straight
            // away.
            _cukProjectList = info;
            // The Load handler builds the grid again from the same list, but it clears the rows
            // first, so calling this before load does not duplicate rows.
            CreateProjectListView();
        }

        /// <summary>
        /// 補正パラメータ取得
        /// </summary>
        public int GetAdjustmentParam()
        {
            // The field is reset on each call, so the result depends only on the current check box
            // states.
            _adjustmentParam = 0;
            // Each box adds its own bit, and because the bits never overlap the sum equals a
            // bitwise OR; for example, Geometry and White Balance checked give 1 + 4 = 5.
            _adjustmentParam += cbxGeoEdgeBlending.Checked ? 0x00000001 : 0x00000000;
            _adjustmentParam += cbxColorMatching.Checked ? 0x00000002 : 0x00000000;
            _adjustmentParam += cbxWhiteBalance.Checked ? 0x00000004 : 0x00000000;
            _adjustmentParam += cbxBlackLevel.Checked ? 0x00000008 : 0x00000000;
            _adjustmentParam += cbxAutoFocus.Checked ? 0x00000010 : 0x00000000;
            return _adjustmentParam;
        }

        /// <summary>
        /// 補正パラメータcheckboxを更新するため
        /// return値がcheckboxの状態。
        /// </summary>
        public EnuAdjustmentMode GetAdjustmentMode()
        {
            // Recalibration is the fallback, so any state other than the misalignment radio being
            // checked reports Recalibration.
            EnuAdjustmentMode adjMode = EnuAdjustmentMode.Recalibration;
            
            if (rbtnCheckMisalgnment.Checked)
            {
                adjMode = EnuAdjustmentMode.CheckMisalignment;
            }

            return adjMode;
        }

        /// <summary>
        /// CUKWebProjectListInfoの補正パラメータをセック
        /// </summary>
        public void SetDefaultAdjustmentItems(CUKWebProjectInfo info)
        {
            // Copies the project's bit mask into the check boxes before the mode is set.
            SetAdjustmentItems(info.adjustmentItems);
            if (info.mode == EnuAdjustmentMode.Recalibration)
            {
                rbtnRecalib.Checked = true;
            }
            else
            {
                rbtnCheckMisalgnment.Checked = true;
            }

            // A mask of zero is not left as all boxes unchecked; only Geometry & Edge Blending is
            // checked, the same default the click handlers use.
            if (info.adjustmentItems == 0x00000000)
            {
                cbxGeoEdgeBlending.Checked = true;
                cbxBlackLevel.Checked = false;
                cbxColorMatching.Checked = false;
                cbxWhiteBalance.Checked = false;
                cbxAutoFocus.Checked = false;
            }
            else
            {
                SetAdjustmentItems(info.adjustmentItems);
            }
        }
        /// <summary>
        /// cukプロジェクト当は最新バージョン（2.6.0.0）
        /// falseは古いバージョンで、RMINA2.6.0.0アップグレード案内を画面表示のため。
        /// </summary>
        /// <returns></returns>
        public bool GetRMIANewVersionCheck()
        {
            // Returns the visibility of the adjustment-type label, which the constructor always
            // sets to true.
            return lblType.Visible;
        }
        /// <summary>
        /// 選択したcukプロジェクト情報を返送します。
        /// </summary>
        /// <returns></returns>
        public CUKWebProjectInfo GetCUKProject()
        {
            // Can return the initial empty object, a project taken from a row Tag, or null once
            // the data-control branch in the list-building code has run.
            return _selectCukProject;
        }

        #endregion パブリックメソッド

        #region プライベートメソッド

        /// <summary>
        /// 表示するラベル等を設定する。
        /// </summary>
        private void SetLocalizeString()
        {
            // The resource key strings are passed through unchanged; each key names the control it
            // labels.
            this.Column_Select.HeaderText = ClsZendaRa.GetString("CUKProjectListView.Column_Select");
            // The column is found by its Name, which has to match the name given in the designer.
            this.DataGridView_ProjectList.Columns["Column_Select"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.Column_ProjectName.HeaderText = ClsZendaRa.GetString("CUKProjectListView.Column_ProjectName");
            this.Column_LastResult.HeaderText = ClsZendaRa.GetString("CUKProjectListView.Column_LastResult");
            this.Column_LastTime.HeaderText = ClsZendaRa.GetString("CUKProjectListView.Column_LastTime");
            this._gbxCUKProjectList.Text = ClsZendaRa.GetString("CUKProjectListView.List");
            //for CUK
            lblMode.Text = ClsZendaRa.GetString("CUKProjectListView.lblAdjMode");
            rbtnCheckMisalgnment.Text = ClsZendaRa.GetString("CUKProjectListView.AdjMode_Misalign");
            rbtnRecalib.Text = ClsZendaRa.GetString("CUKProjectListView.AdjMode_Recalib");
            lblType.Text = ClsZendaRa.GetString("CUKProjectListView.lblAdj");
            cbxGeoEdgeBlending.Text = ClsZendaRa.GetString("CUKProjectListView.Adj_Geo");
            cbxColorMatching.Text = ClsZendaRa.GetString("CUKProjectListView.Adj_Color");
            cbxWhiteBalance.Text = ClsZendaRa.GetString("CUKProjectListView.Adj_White");
            cbxBlackLevel.Text = ClsZendaRa.GetString("CUKProjectListView.Adj_Black");
            cbxAutoFocus.Text = ClsZendaRa.GetString("CUKProjectListView.Adj_Focus");
        }
        #endregion プライベートメソッド

        #region イベントハンドラー

        /// <summary>
        /// CUKプロジェクト一覧表示画面ロード。
        /// </summary>
        /// <param name="sender">イベント送信元。</param>
        /// <param name="e">イベント引数。</param>
        private void CUKProjectListView_Load(object sender, EventArgs e)
        {
            //for CUK
            if (lblType.Visible)
            {
                // With the adjustment controls visible, a height of 190 puts the grid's bottom
                // edge at 36 + 190 = 226, just above the separator at y 232.
                Size s = new Size(660, 190);
                DataGridView_ProjectList.Size = s;
            }
            else
            {
                // When the adjustment controls are hidden, the grid grows to 270 and takes over
                // the space they would use.
                Size s = new Size(660, 270);
                DataGridView_ProjectList.Size = s;
            }
            //添付table作成
            if (_cukProjectList.result == "0")
            {
                // Rows are rebuilt only when the list's result is "0"; for any other result the
                // grid keeps its existing rows.
                DataGridView_ProjectList.Rows.Clear();

                for (int p = 0; p < _cukProjectList.project.Count; p++)
                {
                    // A new row is added at index p, so the indexer [column, p] on the next lines
                    // writes into that row; the columns are 0 select, 1 name, 2 last result and 3
                    // last time.
                    DataGridView_ProjectList.Rows.Add();

                    // An empty name or result is shown as "---" rather than as a blank cell.
                    DataGridView_ProjectList[1, p].Value = _cukProjectList.project[p].projectName != string.Empty ? _cukProjectList.project[p].projectName : "---";
                    DataGridView_ProjectList[2, p].Value = _cukProjectList.project[p].lastResult != string.Empty ? _cukProjectList.project[p].lastResult : "---";

                    // The time string is parsed with exact formats and then shown in the current
                    // culture's default date and time format.
                    string strLastTime = string.Empty;
                    if (_cukProjectList.project[p].lastTime != string.Empty)
                    {
                        try
                        {
                            string strFormat = "yyyyMMddHHmmss";
                            // The first format is fourteen packed digits with no separators, year
                            // through seconds.
                            DateTime lastTime = DateTime.ParseExact(_cukProjectList.project[p].lastTime, strFormat, null);
                            strLastTime = lastTime.ToString();
                        }
                        catch
                        {
                            // If the packed form fails, the slash-and-colon form is tried; if that
                            // fails too, the exception leaves the loop and the rest of the rows
                            // are not added.
                            string strFormat = "yyyy/MM/dd HH:mm:ss";
                            strLastTime = (DateTime.ParseExact(_cukProjectList.project[p].lastTime, strFormat, null)).ToString();
                        }
                    }
                    else
                    {

                        strLastTime = "---";
                    }
                    DataGridView_ProjectList[3, p].Value = strLastTime;
                    //プロジェクター情報を設定する
                    DataGridView_ProjectList.Rows[p].Tag = _cukProjectList.project[p];
                }
                //default選択したものを設定
                if (_cukProjectList.project.Count > 0)
                {
                    // The first project becomes the default selection, though the grid does not
                    // tick its check box cell.
                    _selectCukProject = _cukProjectList.project[0];
                }
            }
            //PCTプロジェクター情報があるかどうか
            //PCTプロジェクタが使えます
            if (_DataControl != null)
            {
                // The value returned by this call is not used here.
                _DataControl.ProjectorInfo.GetCUKProjectInfo();
                // Right after the call the selection is cleared to null, so GetCUKProject returns
                // null until a row is clicked.
                _selectCukProject = null;
            }
        }
        /// <summary>
        /// プロジェクター情報設定後にプロジェクト情報を
        /// </summary>
        private void CreateProjectListView()
        {
            // Same steps as the Load handler, run when a new list is set through
            // SetCUKProjectorList.
            if (_cukProjectList.result == "0")
            {
                DataGridView_ProjectList.Rows.Clear();

                for (int p = 0; p < _cukProjectList.project.Count; p++)
                {
                    DataGridView_ProjectList.Rows.Add();

                    // Empty fields are shown as "---", the same as in the Load handler.
                    DataGridView_ProjectList[1, p].Value = _cukProjectList.project[p].projectName != string.Empty ? _cukProjectList.project[p].projectName : "---";
                    DataGridView_ProjectList[2, p].Value = _cukProjectList.project[p].lastResult != string.Empty ? _cukProjectList.project[p].lastResult : "---";

                    string strLastTime = string.Empty;
                    if (_cukProjectList.project[p].lastTime != string.Empty)
                    {
                        try
                        {
                            string strFormat = "yyyyMMddHHmmss";
                            // The packed fourteen-digit format is tried first; a parse failure
                            // falls through to the slash-and-colon format.
                            DateTime lastTime = DateTime.ParseExact(_cukProjectList.project[p].lastTime, strFormat, null);
                            strLastTime = lastTime.ToString();
                        }
                        catch
                        {
                            string strFormat = "yyyy/MM/dd HH:mm:ss";
                            // A second parse failure is not caught here, so the exception reaches
                            // the caller of SetCUKProjectorList.
                            strLastTime = (DateTime.ParseExact(_cukProjectList.project[p].lastTime, strFormat, null)).ToString();
                        }
                    }
                    else
                    {

                        strLastTime = "---";
                    }
                    DataGridView_ProjectList[3, p].Value = strLastTime;
                    //プロジェクター情報を設定する
                    DataGridView_ProjectList.Rows[p].Tag = _cukProjectList.project[p];
                }
                //default選択したものを設定
                if (_cukProjectList.project.Count > 0)
                {
                    // The first project is picked as the default selection.
                    _selectCukProject = _cukProjectList.project[0];
                }
            }
            //PCTプロジェクター情報があるかどうか
            //PCTプロジェクタが使えます
            if (_DataControl != null)
            {
                // As in the Load handler, the returned value is ignored and the selection is reset
                // to null.
                _DataControl.ProjectorInfo.GetCUKProjectInfo();
                _selectCukProject = null;
            }
        }

        /// <summary>
        /// プロジェクター一覧のselect列のセルが押されている時実行されるメソッド。
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">e.</param>
        private void DataGridView_ProjectList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index means the column header was clicked, so there is no row Tag to
            // read.
            if (e.RowIndex < 0)
            {
                return;
            }

            //行が選択された場合
            if (e.RowIndex < DataGridView_ProjectList.Rows.Count)
            {
                //選択したCUKプロジェクター情報取得
                _selectCukProject = (CUKWebProjectInfo)(DataGridView_ProjectList.Rows[e.RowIndex].Tag);
                //cukの補正用パラメータ取得
                //モード再設定
                if (_selectCukProject.mode == EnuAdjustmentMode.Recalibration)
                {
                    // Unlike the single-click handler, this handler also copies the project's mode
                    // into the radio buttons.
                    rbtnRecalib.Checked = true;
                }
                else
                {
                    rbtnCheckMisalgnment.Checked = true;
                }

                //補正パラメータ再アップして
                if (_selectCukProject.adjustmentItems == 0x00000000)
                {

                    // A zero mask falls back to Geometry & Edge Blending only, the same default
                    // used by SetDefaultAdjustmentItems.
                    cbxGeoEdgeBlending.Checked = true;
                    cbxBlackLevel.Checked = false;
                    cbxColorMatching.Checked = false;
                    cbxWhiteBalance.Checked = false;
                    cbxAutoFocus.Checked = false;
                }
                else
                {
                    // A nonzero mask sets each check box from its own bit.
                    SetAdjustmentItems(_selectCukProject.adjustmentItems);
                }
            }
            
        }

        /// <summary>
        /// プロジェクター一覧のセルが押されている時実行されるメソッド。
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">e.</param>
        private void DataGridView_ProjectList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks report row -1 and are ignored.
            if (e.RowIndex < 0)
            {
                return;
            }

            //すぐ選択したものをカーソル位置にする
            DataGridView_ProjectList.BeginEdit(true);
            //選択計算が必要、ちょっと面倒くさい汗
            for (int i = 0; i < DataGridView_ProjectList.Rows.Count; i++)
            {
                // Every select cell is cleared first, so that only one row is ever ticked, like a
                // radio group.
                DataGridView_ProjectList[0, i].Value = false;
            }

            // The clicked row is then ticked, whichever column was clicked.
            DataGridView_ProjectList[0, e.RowIndex].Value = true;
            // The row's Tag was set when the grid was built; the cast assumes it holds a
            // CUKWebProjectInfo.
            _selectCukProject = (CUKWebProjectInfo)DataGridView_ProjectList.Rows[e.RowIndex].Tag;
            // Ending the edit commits the check box value that was set while the cell was in edit
            // mode.
            DataGridView_ProjectList.EndEdit();

            //cukの補正用パラメータ取得
            //補正パラメータ再アップして
            if (_selectCukProject.adjustmentItems == 0x00000000)
            {

                // The mode radio buttons are not changed here; only the adjustment boxes follow
                // the clicked project.
                cbxGeoEdgeBlending.Checked = true;
                cbxBlackLevel.Checked = false;
                cbxColorMatching.Checked = false;
                cbxWhiteBalance.Checked = false;
                cbxAutoFocus.Checked = false;
            }
            else
            {
                // Loads the clicked project's bit mask into the five check boxes.
                SetAdjustmentItems(_selectCukProject.adjustmentItems);
            }
                
        }

        /// <summary>
        /// プロジェクター一覧のセルがダブルクリックされている時実行されるメソッド。
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">e.</param>
        private void DataGridView_ProjectList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header double-clicks report row -1 and are ignored.
            if (e.RowIndex < 0)
            {
                return;
            }

            //すぐ選択したものをカーソル位置にする
            DataGridView_ProjectList.BeginEdit(true);
            //選択計算が必要、ちょっと面倒くさい汗
            for (int i = 0; i < DataGridView_ProjectList.Rows.Count; i++)
            {
                // Only the tick is moved on double-click; the stored selection and the check boxes
                // stay as they were.
                DataGridView_ProjectList[0, i].Value = false;
            }

            // Ticks only the double-clicked row, so at most one row is ever marked.
            DataGridView_ProjectList[0, e.RowIndex].Value = true;

            DataGridView_ProjectList.EndEdit();
        }

        /// <summary>
        /// 補正パラメータチェックボックスを更新する
        /// </summary>
        private void SetAdjustmentItems(int items)
        {
            // Each of the five low bits drives one check box and higher bits are ignored; for
            // example, 0x0A (8 + 2) checks Color Matching and Black Level and clears the other
            // three.
            int algorithms = items;
            //Geometry Adjustment & Edge Blending
            if ((items & 0x00000001) == 0x00000001)
            {
                // Bit 0x01 stands for Geometry & Edge Blending, the same bit GetAdjustmentParam
                // adds for this box.
                cbxGeoEdgeBlending.Checked = true;
            }
            else
            {
                cbxGeoEdgeBlending.Checked = false;
            }
            //Color Matching
            if ((algorithms & 0x00000002) == 0x00000002)
            {
                // Bit 0x02 is tested on the same value, copied into a second variable.
                cbxColorMatching.Checked = true;
            }
            else
            {
                cbxColorMatching.Checked = false;
            }
            //White Balance
            if ((algorithms & 0x00000004) == 0x00000004)
            {
                // Bit 0x04 is White Balance.
                cbxWhiteBalance.Checked = true;
            }
            else
            {
                cbxWhiteBalance.Checked = false;
            }
            //Black Level Shading
            if ((algorithms & 0x00000008) == 0x00000008)
            {
                // Bit 0x08 is Black Level.
                cbxBlackLevel.Checked = true;
            }
            else
            {
                cbxBlackLevel.Checked = false;
            }
            //Auto Focus
            if ((algorithms & 0x00000010) == 0x00000010)
            {
                // Bit 0x10 is Focus, the highest bit this view reads or writes.
                cbxAutoFocus.Checked = true;
            }
            else
            {
                cbxAutoFocus.Checked = false;
            }
        }

        #endregion イベントハンドラー
    }
}
