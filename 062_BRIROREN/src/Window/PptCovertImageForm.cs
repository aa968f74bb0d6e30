/*
 * Hosts a PptTransformView in a fixed dialog, and the caller reads the view's list back through
 * GetPPTConvertList. Clicking close runs the view's close check and then ends the dialog with OK.
 * The constructor calls InitializeComponent first because it creates the controls that the
 * localizing steps then change.
 */
namespace BRIROREN.Window
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using BRIROREN.Resource;
    using TALTEREL.Gui.Window;

    public partial class PptCovertImageForm : AdvanceWarningBaseForm
    {
        public PptCovertImageForm()
        {
            InitializeComponent();
            this.setLocalizeString();
            this.SetLocalizeFont();
            this._btnClose.Enabled = true;
            // The designer gives this button a background image and white text but no BackColor,
            // so black is set here.
            _btnClose.BackColor = System.Drawing.Color.Black;
            _btnClose.ForeColor = System.Drawing.Color.White;
        }

        /// <summary>
        /// 表示文字列を設定します。
        /// </summary>
        private void setLocalizeString()
        {
            this.Text = ClsZendaRa.GetString("PptConvertImageForm.Title");
            _btnClose.Text = ClsZendaRa.GetString("PptConvertImageForm.Close");
        }

        /// <summary>
        /// 閉じるボタン押下時のイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void _btnClose_Click(object sender, System.EventArgs e)
        {
            //形式変換タスク終了
            _ucnPptTransformView1.PptCloseCheck();
            // Setting DialogResult on a modal form closes it, so PptCloseCheck has to run before
            // this line to finish before the dialog ends.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 形式変換タスクの終了対象表示リストを取得します。
        /// </summary>
        /// <returns>形式変換タスクの終了対象表示リスト</returns>
        public List<string> GetPPTConvertList()
        {
            // The list comes straight from the view when this is called; the form keeps no copy of
            // it.
            return _ucnPptTransformView1.GetConvertList();
        }

        private void _ucnPptTransformView1_Load(object sender, System.EventArgs e)
        {

        }
    }
}
