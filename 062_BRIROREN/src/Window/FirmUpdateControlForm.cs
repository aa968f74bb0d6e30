/*
 * Dialog that shows the projectors passed to SetTargetProjectorList in the firmware-update view
 * and, on OK, collects the update entries chosen there. Callers set the targets before showing it
 * and read GetFirmUpdateList after it closes with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using BRIROREN.Resource;
using BRIROREN.View;
using BRIROREN.Data;

namespace BRIROREN.Window
{
    public partial class FirmUpdateControlForm : Form
    {
        public FirmUpdateControlForm()
        {
            InitializeComponent();

            SetLocalizeString();
        }

        /// <summary>
        /// 対象プロジェクター情報
        /// </summary>
        private List<ClsProjectorInfo> _lstTargetProjInfo = new List<ClsProjectorInfo>();
        /// <summary>
        /// ファームアップデート対象情報
        /// </summary>
        private List<FirmwareUpdate> _lstFirmUpdateInfo = new List<FirmwareUpdate>();

        /// <summary>
        /// 対象プロジェクター情報セット
        /// </summary>
        public void SetTargetProjectorList(List<ClsProjectorInfo> list)
        {
            // The caller's list object itself is kept, not copied, and is passed straight to the
            // view.
            _lstTargetProjInfo = list;
            ucnFirmUpdateControlList.SetTargetList(_lstTargetProjInfo);
        }
        /// <summary>
        /// ファームアップデート対象情報取得
        /// </summary>
        public List<FirmwareUpdate> GetFirmUpdateList()
        {
            // Holds the view's entries only after OK was clicked; until then it is the empty list
            // created with the form.
            return _lstFirmUpdateInfo;
        }

        private void SetLocalizeString()
        {
            //Title
            this.Text = ClsZendaRa.GetString("FirmUpdateControlForm.Title");
            btnOK.Text = ClsZendaRa.GetString("FirmUpdateControlForm.OK");
        }

        private void FirmUpdateControlForm_Load(object sender, EventArgs e)
        {
            btnOK.Enabled = true;
            btnOK.BackColor = Color.Black;
            btnOK.ForeColor = Color.White;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // An entry whose ToolPath is "---" counts as having no update chosen.
            _lstFirmUpdateInfo = this.ucnFirmUpdateControlList.GetTartgetModel();
            int blankCount = 0;

            for (int i = 0; i < _lstFirmUpdateInfo.Count; i++)
            {
                if (_lstFirmUpdateInfo[i].ToolPath == "---")
                {
                    blankCount++;
                }
            }

            // When every entry is "---", which is also true for an empty list (0 == 0), the user
            // must confirm, with Cancel as the default; Cancel leaves the form open. With 3
            // entries of which 2 are "---", the form closes at once.
            if (_lstFirmUpdateInfo.Count == blankCount)
            {
                if (ClsBRIRORENMisc.ShowMessage("FirmUpdateControlForm.NotSelect", "Msg.Title", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.OK)
                {
                    //OKボタン押した時
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            else
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }
    }
}
