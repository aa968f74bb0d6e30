/*
 * Shows a list of CUK projects in an embedded list view and returns the user's choice through
 * DialogResult and two getters. The caller passes the list in with SetCUKProjectorList, shows the
 * form as a dialog, then reads GetSelectCUKProject and GetAdjustmentParam. On load, the list
 * view's new-version check decides whether the misalignment button is hidden and the OK button
 * relabelled, and stores a flag that later steers btnOK_Click. Both click handlers grey out both
 * buttons, copy the selection from the view, and on an invalid selection show a message and
 * restore the buttons; otherwise they set DialogResult to OK or Yes and close.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BRIROREN.Resource;
using BRIROREN.Properties;
using BradeFen;

namespace BRIROREN.Window
{
    /// <summary>
    /// CUKプロジェクトリストフォームクラス
    /// </summary>
    public partial class CUKProjectListForm : Form
    {
        /// <summary>CUKプロジェクター情報</summary>
        private CUKWebProjectListInfo _cukProjectList = new CUKWebProjectListInfo();
        /// <summary>選択したCUKプロジェクター情報</summary>
        private CUKWebProjectInfo _selectCukProject = new CUKWebProjectInfo();
        /// <summary>調整値パラメータ</summary>
        private int _adjustmentParam;
        /// <summary>調整モード</summary>
        private EnuAdjustmentMode _adjustmentMode;
        /// <summary> RMIAが新規格かの判別フラグ </summary>
        private bool _rmiaNewVersion;

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CUKProjectListForm()
        {
            // InitializeComponent must run first because SetLocalizeString writes to btnOK and
            // btnMisalignment, which do not exist until it has created them.
            this.InitializeComponent();
            this.SetLocalizeString();
        }

        #endregion

        #region メソッド

        /// <summary>
        /// CUKプロジェクターリストを設定する
        /// </summary>
        /// <param name="info">CUKプロジェクターリスト</param>
        public void SetCUKProjectorList(CUKWebProjectListInfo info)
        {
            // Replaces the empty list made by the field initializer, and the view receives this
            // same reference.
            this._cukProjectList = info;
            this.ucnCUKProjectListView.SetCUKProjectorList(this._cukProjectList);
        }

        /// <summary>
        /// 選択したCUKプロジェクター情報を取得する
        /// </summary>
        /// <returns>CUKプロジェクター情報</returns>
        public CUKWebProjectInfo GetSelectCUKProject()
        {
            // Holds whatever the last button click read from the view. Before any click it is the
            // empty instance from the field initializer, and after a click with no project
            // selected it is null.
            return this._selectCukProject;
        }

        /// <summary>
        /// 調整値パラメータを取得する
        /// </summary>
        /// <returns>調整値パラメータ</returns>
        public int GetAdjustmentParam()
        {
            // Stays 0 until a button click copies the value from the view.
            return this._adjustmentParam;
        }

        #endregion

        #region イベント

        #region ボタンイベント

        /// <summary>
        /// ローカライズ文字列を設定する
        /// </summary>
        private void SetLocalizeString()
        {
            //タイトル文字列設定
            this.Text = ClsZendaRa.GetString("CUKProjectListForm.Title");

            // Overwrites the designer's placeholder text with the localized string.
            btnMisalignment.Text = ClsZendaRa.GetString("CUKProjectListForm.Misalignment");

            // For the new version this label is replaced again in the Load handler with the
            // adjustment caption.
            btnOK.Text = ClsZendaRa.GetString("CUKProjectListForm.OK");
        }

        /// <summary>
        /// CUKプロジェクトリスト画面のLoadイベントハンドラ
        /// </summary>
        /// <param name="sender">フォームのオブジェクト</param>
        /// <param name="e">e</param>
        private void CUKProjectListForm_Load(object sender, EventArgs e)
        {
            // Sets the enabled look of the buttons; the click handlers switch between this look
            // and the greyed-out one.
            btnOK.Enabled = true;
            btnOK.BackColor = Color.Black;
            btnOK.ForeColor = Color.White;

            //0707新規格、校正・ずれ検出対応化により旧規格のボタンを非表示
            if (this.ucnCUKProjectListView.GetRMIANewVersionCheck())
            {
                // In the new version the misalignment choice comes from the adjustment mode chosen
                // in the view, so only the OK button stays.
                btnMisalignment.Visible = false;
                btnOK.Text = ClsZendaRa.GetString("CUKProjectListForm.Adjustment");
                // btnOK_Click reads this flag to decide whether the adjustment item must be
                // checked.
                this._rmiaNewVersion = true;
            }
            else
            {
                // In the old version both buttons stay visible and each leads straight to its own
                // result.
                btnMisalignment.Enabled = true;
                btnMisalignment.BackColor = Color.Black;
                btnMisalignment.ForeColor = Color.White;
                this._rmiaNewVersion = false;
            }
        }

        /// <summary>
        /// 決定ボタンのClickイベントハンドラ
        /// </summary>
        /// <param name="sender">OKボタンのオブジェクト</param>
        /// <param name="e">e</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Both buttons are greyed out while the selection is handled, and every path that
            // returns without closing the form restores them.
            btnOK.Enabled = false;
            btnOK.BackColor = SystemColors.Control;
            btnOK.ForeColor = Color.DimGray;
            btnMisalignment.Enabled = false;
            btnMisalignment.BackColor = SystemColors.Control;
            btnMisalignment.ForeColor = Color.DimGray;

            // The mode is read only in this handler; btnMisalignment_Click leaves _adjustmentMode
            // at its earlier value.
            this._selectCukProject = this.ucnCUKProjectListView.GetCUKProject();
            this._adjustmentParam = this.ucnCUKProjectListView.GetAdjustmentParam();
            this._adjustmentMode = this.ucnCUKProjectListView.GetAdjustmentMode();

            // The view returns null when no project is selected, and the field keeps that null
            // after the early return.
            if (this._selectCukProject == null)
            {
                IxritecMessageBox.Show(string.Format(ClsZendaRa.GetString("CUKProjectListForm.NotSelect_Project")),
                    ClsZendaRa.GetString("Msg.Title"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation
                    );

                btnOK.Enabled = true;
                btnOK.BackColor = Color.Black;
                btnOK.ForeColor = Color.White;

                btnMisalignment.Enabled = true;
                btnMisalignment.BackColor = Color.Black;
                btnMisalignment.ForeColor = Color.White;
                return;
            }

            //0707新規格に対応

            //新規格ではない場合飛ばす
            if (!this._rmiaNewVersion)
            {
                // In the old version OK closes with DialogResult.OK without checking the
                // adjustment item.
                this.DialogResult = DialogResult.OK;
                this.Close();
                return;
            }

            //選択した調整項目か否か
            bool SelectItemFlg;
            // Checks the selected parameter against the combinations the chosen project allows for
            // the current mode.
            SelectItemFlg = this.checkAdjustmentItem(this._adjustmentParam, this._adjustmentMode, this._selectCukProject);

            //OKボタンで校正のみか判定-調整項目が選択出来ているか
            if (SelectItemFlg)
            {
                //校正のみの場合、閉じる
                if (this._adjustmentMode == EnuAdjustmentMode.Recalibration)
                {
                    // Recalibration closes with OK, while any other mode closes with Yes, the same
                    // result the misalignment button gives.
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
                //ずれ補正の場合
                else
                {
                    this.DialogResult = DialogResult.Yes;
                    this.Close();
                }
            }
            else
            {
                //選択できない場合はメッセージを表示させて初期化
                IxritecMessageBox.Show(string.Format(ClsZendaRa.GetString("CUKProjectListForm.SelectItemError")),
                    ClsZendaRa.GetString("Msg.Title"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation
                    );

                // After a rejected item the buttons are restored and the view's adjustment items
                // are reset to the chosen project's defaults so the user can pick again.
                btnOK.Enabled = true;
                btnOK.BackColor = Color.Black;
                btnOK.ForeColor = Color.White;

                btnMisalignment.Enabled = true;
                btnMisalignment.BackColor = Color.Black;
                btnMisalignment.ForeColor = Color.White;

                //再度設定して選択できるようにする
                this.ucnCUKProjectListView.SetDefaultAdjustmentItems(this._selectCukProject);
                return;
            }
        }

        /// <summary>
        /// ずれ検出ボタン処理
        /// </summary>
        /// <param name="sender">ずれ検出ボタンのオブジェクト</param>
        /// <param name="e">e</param>
        private void btnMisalignment_Click(object sender, EventArgs e)
        {
            // Repeats the null check from btnOK_Click but skips the version flag, the mode and the
            // item check, so any selected project closes the form with Yes.
            btnOK.Enabled = false;
            btnOK.BackColor = SystemColors.Control;
            btnOK.ForeColor = Color.DimGray;
            btnMisalignment.Enabled = false;
            btnMisalignment.BackColor = SystemColors.Control;
            btnMisalignment.ForeColor = Color.DimGray;

            this._selectCukProject = this.ucnCUKProjectListView.GetCUKProject();
            this._adjustmentParam = this.ucnCUKProjectListView.GetAdjustmentParam();

            if (this._selectCukProject == null)
            {
                IxritecMessageBox.Show(string.Format(ClsZendaRa.GetString("CUKProjectListForm.NotSelect_Project")),
                    ClsZendaRa.GetString("Msg.Title"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation
                    );

                btnOK.Enabled = true;
                btnOK.BackColor = Color.Black;
                btnOK.ForeColor = Color.White;

                btnMisalignment.Enabled = true;
                btnMisalignment.BackColor = Color.Black;
                btnMisalignment.ForeColor = Color.White;
                return;
            }

            // Yes tells the caller to run misalignment detection; OK from btnOK_Click means the
            // other path.
            this.DialogResult = DialogResult.Yes;
            this.Close();
        }

        #endregion

        #region その他のイベント

        /// <summary>
        /// クローズ処理
        /// </summary>
        /// <param name="disposing">フラグ</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose call, not when disposing is
            // false.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// 選択した調整項目が正確かチェックする
        /// </summary>
        /// <param name="selectItem">選択した調整項目</param>
        /// <param name="mode">調整モード</param>
        /// <param name="cukInfo">Cuk演算済み情報</param>
        /// <returns>選択した調整項目が正確かどうか</returns>
        private bool checkAdjustmentItem(int selectItem, EnuAdjustmentMode mode, CUKWebProjectInfo cukInfo)
        {
            // 戻り値
            bool retflg = false;

            // 校正項目と比較
            if (mode == EnuAdjustmentMode.Recalibration)
            {
                // Only Recalibration is checked against lstRecalibComb. Every other mode falls through
                // to lstMisalignComb. A NONE entry also accepts a FOCUS selection, so focus alone
                // passes when the projector offers the no-compensation combination. An empty list
                // always returns false.
                foreach (int cParam in cukInfo.lstRecalibComb)
                {
                    // [なし]の場合、注目のレンズが含まれるかかチェック
                    if (selectItem == cParam ||
                        (cParam == (int)EnuAdjustmentCompRecalib.NONE && selectItem == (int)EnuAdjustmentFocusRecalib.FOCUS))
                    {
                        // The loop stops at the first match, so duplicate entries in the list do
                        // not change the result.
                        retflg = true;
                        break;
                    }
                }
            }
            else
            {
                // Every mode other than Recalibration is checked against the misalignment list
                // using the misalignment enum values.
                foreach (int cParam in cukInfo.lstMisalignComb)
                {
                    // [なし]の場合、注目のレンズが含まれるかかチェック
                    if (selectItem == cParam ||
                        (cParam == (int)EnuAdjustmentCompMis.NONE && selectItem == (int)EnuAdjustmentFocusMis.FOCUS))
                    {
                        retflg = true;
                        break;
                    }
                }
            }

            // Stays false when no entry matches, including when the list is empty, and btnOK_Click
            // then shows SelectItemError.
            return retflg;
        }
        #endregion
    }
}
