using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BRIROREN.Resource;
using BRIROREN.View;

namespace BRIROREN.Window
{
    /// <summary>
    /// 電力モニター画面: 取得済みの消費電力ログ（ECO 値、使用時間）をプロジェクタごとのタブで表示し、
    /// 選択中のプロジェクタのログを CSV に保存する。
    /// </summary>
    public class ElectricPowerMonitorForm : Form
    {
        /// <summary>表示する日数（ElectricPowerLogDataManager の表示範囲）</summary>
        private const int REQUEST_DAYS = 30;

        private TabControl _tbcProjectors;
        private Button _btnSave;
        private Button _btnClose;
        private List<ClsProjectorInfo> _pjInfoList = new List<ClsProjectorInfo>();

        public ElectricPowerMonitorForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 表示するプロジェクタを設定する。表示するものが無ければ false
        /// </summary>
        public bool SetProjectorInfoList(List<ClsProjectorInfo> pjInfoList)
        {
            _pjInfoList.Clear();
            _tbcProjectors.TabPages.Clear();
            if (pjInfoList == null || pjInfoList.Count == 0)
            {
                return false;
            }

            ClsBRIRORENDataControl dataControl = ClsBRIRORENDataControl.GetInstance();
            foreach (ClsProjectorInfo pjInfo in pjInfoList)
            {
                ElectricPowerMonitorView view = new ElectricPowerMonitorView();
                view.ProjInfo = pjInfo;
                view.ElectricPowerLogDataView = dataControl.ElectricPowerLog.GetElectricLogData(pjInfo, REQUEST_DAYS);

                TabPage page = new TabPage(pjInfo.Name);
                page.Controls.Add(view);
                _tbcProjectors.TabPages.Add(page);
                _pjInfoList.Add(pjInfo);
            }
            return true;
        }

        private void _btnSave_Click(object sender, EventArgs e)
        {
            int index = _tbcProjectors.SelectedIndex;
            if (index < 0 || _pjInfoList.Count <= index)
            {
                return;
            }
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "CSV (*.csv)|*.csv";
                dialog.FileName = string.Format("ElectricPowerLog_{0}.csv", _pjInfoList[index].Name);
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                try
                {
                    ClsBRIRORENDataControl.GetInstance().ElectricPowerLog.SaveLog(dialog.FileName, _pjInfoList[index], REQUEST_DAYS);
                }
                catch (Exception ex)
                {
                    IxritecMessageBox.Show(ex.Message, ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void InitializeComponent()
        {
            this._tbcProjectors = new TabControl();
            this._btnSave = new Button();
            this._btnClose = new Button();
            this.SuspendLayout();
            // 
            // _tbcProjectors
            // 
            this._tbcProjectors.Location = new System.Drawing.Point(10, 10);
            this._tbcProjectors.Name = "_tbcProjectors";
            this._tbcProjectors.Size = new System.Drawing.Size(450, 345);
            // 
            // _btnSave
            // 
            this._btnSave.Location = new System.Drawing.Point(220, 365);
            this._btnSave.Name = "_btnSave";
            this._btnSave.Size = new System.Drawing.Size(115, 28);
            this._btnSave.Text = "CSV";
            this._btnSave.Click += new EventHandler(this._btnSave_Click);
            // 
            // _btnClose
            // 
            this._btnClose.DialogResult = DialogResult.OK;
            this._btnClose.Location = new System.Drawing.Point(345, 365);
            this._btnClose.Name = "_btnClose";
            this._btnClose.Size = new System.Drawing.Size(115, 28);
            this._btnClose.Text = ClsZendaRa.GetString("BRIROREN.Button_OK");
            // 
            // ElectricPowerMonitorForm
            // 
            this.AcceptButton = this._btnClose;
            this.ClientSize = new System.Drawing.Size(470, 403);
            this.Controls.Add(this._tbcProjectors);
            this.Controls.Add(this._btnSave);
            this.Controls.Add(this._btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ElectricPowerMonitorForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = ClsZendaRa.GetString("BRIROREN.AppName");
            this.ResumeLayout(false);
        }
    }
}
