using System;
using System.Diagnostics;
using System.Windows.Forms;
using BRIROREN.Resource;
using BRIROREN.Window;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace BRIROREN.View
{
    public partial class PptTransformView
    {
        /// <summary>
        /// 新規ボタン: PowerPoint に新しいプレゼンテーションを開かせる。保存されると
        /// PresentationSave からそのファイルが選択され、閉じられると PresentationClose で後始末する。
        /// </summary>
        private void _btnPPTNew_Click(object sender, EventArgs e)
        {
            _lblProcess.Text = "";

            if (Type.GetTypeFromProgID("Powerpoint.Application") == null)
            {
                IxritecMessageBox.Show(String.Format(ClsZendaRa.GetString("Msg.FlatContentsView.PowerPoint_notInstall")),
                    ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // One presentation at a time, as the select button allows.
            if (this._ppt != null || Process.GetProcessesByName("POWERPNT").Length > 0)
            {
                ClsBRIRORENMisc.ShowMessage("Msg.TransformView.AlreadyPPT",
                    "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                this.bPPTCloseEvent = false;
                this._app = new PowerPoint.Application();
                this._app.PresentationOpen += new PowerPoint.EApplication_PresentationOpenEventHandler(PresentationOpen);
                this._app.PresentationSave += new PowerPoint.EApplication_PresentationSaveEventHandler(PresentationSave);
                this._app.PresentationClose += new PowerPoint.EApplication_PresentationCloseEventHandler(PresentationClose);
                this._ppt = this._app.Presentations.Add(Microsoft.Office.Core.MsoTriState.msoTrue);
            }
            catch
            {
                if (this._app != null)
                {
                    this._app.Quit();
                    this._app = null;
                }
                this._ppt = null;
                IxritecMessageBox.Show(String.Format(ClsZendaRa.GetString("Msg.FlatContentsView.PowerPoint_notInstall")),
                    ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
    }
}
