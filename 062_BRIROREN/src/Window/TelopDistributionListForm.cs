/*
 * Lets the user work on the list of target devices, handed to the view in NewFile mode, and then
 * either distribute or save it. When the target list is empty, the distribute and save buttons are
 * disabled and greyed out. Both buttons save the device info list. Distribute always closes the
 * form, but sets OK only when the save succeeds. Save sets Yes only on success, and under
 * ShowDialog, assigning DialogResult ends the dialog. Close sets Cancel, so the caller can tell
 * the three outcomes apart.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace BRIROREN.Window
{
    /// <summary>
    /// Telops情報画面クラス
    /// </summary>
    public partial class TelopDistributionListForm : Form
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TelopDistributionListForm(List<ClsProjectorInfo> target)
        {
            InitializeComponent();
            this.setLocalizeString();
            _ucntelopDistributionListView.SetFPTelopOperationType(TelopDataManager.TelopOperationType.NewFile);
            _ucntelopDistributionListView.setFPTargetList(target);
            // target must not be null, since Count is read on it here. The button state depends
            // only on whether the list has any entries.
            if (target.Count == 0)
            {
                _btnTelopDistribution.Enabled = false;
                _btnTelopDistribution.ForeColor = Color.DimGray;
                _btnTelopDistribution.BackColor = SystemColors.Control;
                _btnSave.Enabled = false;
                _btnSave.ForeColor = Color.DimGray;
                _btnSave.BackColor = SystemColors.Control;
            }
            else
            {
                _btnTelopDistribution.Enabled = true;
                _btnTelopDistribution.ForeColor = Color.White;
                _btnTelopDistribution.BackColor = Color.Black;
                _btnSave.Enabled = true;
                _btnSave.ForeColor = Color.White;
                _btnSave.BackColor = Color.Black;
            }
        }

        /// <summary>
        /// ローカライズ対応
        /// </summary>
        private void setLocalizeString()
        {
            this.Text = BRIROREN.Resource.ClsZendaRa.GetString("TelopDistributionListForm.Title"); ;
            //てろっぷせっていボタン
            _btnTelopDistribution.Text = BRIROREN.Resource.ClsZendaRa.GetString("TelopDistributionListForm.TelopSetting");
            //保存ボタン  
            _btnSave.Text = BRIROREN.Resource.ClsZendaRa.GetString("TelopDistributionListForm.Save");
            //とじるボタン
            _btnClose.Text = BRIROREN.Resource.ClsZendaRa.GetString("TelopDistributionListForm.Close");
        }

        /// <summary>
        /// Load処理
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void TelopDistributionListForm_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Telops配信ボタンクリックイベント
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void _btnTelopDistribution_Click(object sender, EventArgs e)
        {
            // 配信情報保存
            // 保存成功したら
            if (_ucntelopDistributionListView.SaveDeviceInfoList(false) == true)
            {
                // If the save fails, DialogResult is left unchanged, so the caller sees OK only
                // after a successful save.
                this.DialogResult = DialogResult.OK;
            }
            // Runs whether or not the save succeeded, so this button never leaves the form open.
            this.Close();
        }

        /// <summary>
        /// 保存ボタンクリックイベント
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void _btnSave_Click(object sender, EventArgs e)
        {
            // 配信先機器リスト保存処理
            // 保存成功したら
            if (_ucntelopDistributionListView.SaveDeviceInfoList(false) == true)
            {
                // Yes marks a plain save, as distinct from the OK that distribution returns. If
                // the save fails, nothing is set and the form stays open.
                this.DialogResult = DialogResult.Yes;
            }
        }

        private void _btnClose_Click(object sender, EventArgs e)
        {
            // Set explicitly so the caller sees Cancel for this button.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
