/*
 * A modal yes/no choice about judgment images, raised by a camera judgment error handler. The
 * choice is returned to the caller through DialogResult: Yes or No from Start depending on the
 * radio button, or Cancel from Cancel. There is no control box, so these two buttons are the way
 * out.
 */
using System;
using System.Windows.Forms;
using BRIROREN.Properties;
using System.Xml.Serialization;
using BRIROREN.Resource;

namespace BRIROREN.Window
{
    /// <summary>
    /// カメラ判定画面エラーハンドラーの判定画像処理選択画面
    /// </summary>
    public partial class CameraJudgmentImageSelectForm : TALTEREL.Gui.Window.AdvanceWarningBaseForm
    {
        public CameraJudgmentImageSelectForm()
        {
            InitializeComponent();
            // Localized texts replace the designer's placeholder captions before the font is
            // applied.
            this.setLocalizeString();
            SetLocalizeFont();
        }

        #region 言語情報の設定
        /// <summary>
        /// 言語情報の設定
        /// </summary>
        private void setLocalizeString()
        {
            //見出し
            lblMessage.Text = ClsZendaRa.GetString("CameraJudgmentImageSelectForm.Message");

            //見出し
            lblMessageSelect.Text = ClsZendaRa.GetString("CameraJudgmentImageSelectForm.MessageSelect");
            //見出し
            rbtnMoveYes.Text = ClsZendaRa.GetString("CameraJudgmentImageSelectForm.MoveYes");
            //見出し
            rbtnMoveNo.Text = ClsZendaRa.GetString("CameraJudgmentImageSelectForm.MoveNo");
            //見出し
            btnStart.Text = ClsZendaRa.GetString("CameraJudgmentImageSelectForm.Button_Start");
            //見出し
            btnCancel.Text = ClsZendaRa.GetString("CameraJudgmentImageSelectForm.Button_Cancel");
        }
        #endregion

        private void CameraJudgmentImageSelectForm_Load(object sender, EventArgs e)
        {
            // This gives the Yes option focus when the form opens; the designer already marks it
            // as checked.
            this.rbtnMoveYes.Select();
        }

        /// <summary>
        /// 決定ボタン
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            if (this.rbtnMoveYes.Checked == true)
            {
                // The caller tells the two choices apart by Yes versus No, so both branches set a
                // result distinct from Cancel.
                this.DialogResult = System.Windows.Forms.DialogResult.Yes;
            }
            else
            {
                this.DialogResult = System.Windows.Forms.DialogResult.No;
            }

            //閉じる
            this.Close();
        }
        /// <summary>
        /// キャンセルボタン
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel is distinct from No, so a caller can tell declining the operation from
            // choosing the No option.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            //閉じる
            this.Close();
        }
    }
}
