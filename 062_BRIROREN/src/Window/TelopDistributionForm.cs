/*
 * Shows the telop distribution view for one named contents list and closes in one of two ways: the
 * close button ends with Cancel, and the setting button saves the telop management list and, only
 * if that save succeeds, records the view's selected list index and ends with OK.
 * bButtonActionFlag records that a button handler has already started the shutdown. Any other way
 * of closing the window goes through the close handler, so the view is always closed before the
 * form. After an OK result, callers read the index with GetSelectedListIndex.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace BRIROREN.Window
{
    /// <summary>
    /// Telops情報画面クラス
    /// </summary>
    public partial class TelopDistributionForm : Form
    {
        /// <summary>
        /// リスト選択インデックス
        /// </summary>
        private int _selectedListIndex;

        /// <summary>
        /// ボタンクック判定フラグ
        /// </summary>
        bool bButtonActionFlag;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TelopDistributionForm(string contentsListName)
        {
            InitializeComponent();
            this.setLocalizeString();
            _ucnTelopDistributionView.SetFPTelopInfo(contentsListName);
            // Stays false until a button handler runs; FormClosing uses it to tell a button close
            // from any other close.
            bButtonActionFlag = false;
        }

        /// <summary>
        /// ローカライズ対応
        /// </summary>
        private void setLocalizeString()
        {
            this.Text = BRIROREN.Resource.ClsZendaRa.GetString("TelopDistributionForm.Title");

            _btnTelopSetting.Text = BRIROREN.Resource.ClsZendaRa.GetString("TelopDistributionForm.TelopSetting");
            _btnClose.Text = BRIROREN.Resource.ClsZendaRa.GetString("TelopDistributionForm.Close");
        }

        /// <summary>
        /// とじるボタンクリックイベント
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void _btnClose_Click(object sender, EventArgs e)
        {
            // Set before this.Close(), because Close raises FormClosing, which would otherwise
            // call this handler a second time.
            this.bButtonActionFlag = true;

            DialogResult = DialogResult.Cancel;

            _ucnTelopDistributionView.Close();

            this.Close();
        }

        /// <summary>
        /// せっていボタンクリックイベント
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void _btnTelopSetting_Click(object sender, EventArgs e)
        {
            this.bButtonActionFlag = true;

            _ucnTelopDistributionView.SetListNameChange(true);

            // If the save fails, the form stays open and no index is recorded.
            if (_ucnTelopDistributionView.SaveTelopManegementList(true) == true)
            {
                _selectedListIndex = _ucnTelopDistributionView.GetSelectListIndex();
                this.DialogResult = DialogResult.OK;

                _ucnTelopDistributionView.Close();

                this.Close();
            }
        }

        /// <summary>
        /// 選択したリストインデックス取得処理イベント
        /// </summary>
        public int GetSelectedListIndex()
        {
            // Only the successful setting path assigns this, so after a Cancel it keeps its
            // default of 0.
            return _selectedListIndex;
        }

        private void TelopDistributionForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (bButtonActionFlag == false)
            {
                // Passing null as the event argument is fine because the close handler never reads
                // e.
                this._btnClose_Click(sender, null);
            }
        }
    }
}
