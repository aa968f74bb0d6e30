/*
 * A modal dialog where the user types an AES key into an embedded input view and confirms with OK.
 * On OK, a 16-character entry is stored as the uppercase hex of its ASCII bytes, and any other
 * length is stored as typed. The result goes into the shared data-control instance. bSettingFlag
 * is set only by OK; the closing handler uses it to report Cancel for every other way of closing.
 */
using System;
using System.Text;
using System.Windows.Forms;
using BRIROREN.View;
using BRIROREN.Resource;
using TALTEREL.Gui.Window;

namespace BRIROREN.Window
{
    /// <summary>
    /// AESKey入力画面
    /// </summary>
    public partial class AESKeyInputForm : AdvanceWarningBaseForm
    {
        #region "変数"

        /// <summary>
        /// Static, so every instance of this form shares the same field; each constructor reassigns
        /// it from GetInstance.
        /// </summary>
        private static ClsBRIRORENDataControl _DataControl;
        
        /// <summary>AESKey入力決定済みフラグ</summary>
        private bool bSettingFlag;

        /// <summary>AESKey</summary>
        private string _AESKeyInput = string.Empty;

        #endregion

        #region "コンストラクタ"

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AESKeyInputForm()
        {
            InitializeComponent();

            //言語情報の設定
            this.SetLocalizeString();

            //フォントの設定
            SetLocalizeFont();

            // データコントロールを取得
            _DataControl = ClsBRIRORENDataControl.GetInstance();
        }
        #endregion

        #region "外部プロパティ"

        #endregion

        #region "public メソッド"

        #endregion

        #region "private メソッド"

        /// <summary>
        /// 言語情報の設定
        /// </summary>
        private void SetLocalizeString()
        {
            //見出し
            this.Text = ClsZendaRa.GetString("AESKeyInputForm.Title");
            // The OK button caption is localized too, replacing the designer's fixed text.
            this._btnAESKeyInputOK.Text = ClsZendaRa.GetString("AESKeyInputForm.InputOK");
        }

        /// <summary>
        /// AESKey入力情報初期化設定
        /// </summary>
        /// <param name="key">AESKeyの文字列</param>
        public void SetAESKeyInput(string key) 
        {
            // The OK handler overwrites this value with whatever the view returns.
            _AESKeyInput = key;
        }
        #endregion

        #region "フォームクローズ設定"
        /// <summary>
        /// AESKey入力決定ボタンクリック時
        /// </summary>
        private void _btnAESKeyInputOK_Click(object sender, EventArgs e)
        {
            // Length counts UTF-16 characters, not bytes, so the 16 test applies to characters as
            // typed.
            string inputString = _ucnAESKeyInputView.GetAESKeyInput();
            //16バイトの文字列の場合
            if (inputString.Length == 16)
            {
                //サーバー側で文字列をHEX値に変換して格納しているので変換して格納する
                string aeskeyTmp = BitConverter.ToString(Encoding.ASCII.GetBytes(inputString)).Replace("-", string.Empty);
                _AESKeyInput = aeskeyTmp;
            }
            else
            {
                _AESKeyInput = inputString;
            }
            //データコントロールに保持
            _DataControl.SetAESKeyInput(_AESKeyInput);
            
            // The flag must be set before DialogResult. Setting DialogResult closes the modal form
            // and raises FormClosing, which checks this flag.
            bSettingFlag = true;
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// クローズイベント
        /// </summary>
        private void AESKeyInputForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            //AESKey入力の終了：保持は何もせずに終了
            if (!bSettingFlag)
            {
                // Closing by any route other than OK leaves the data control unchanged and reports
                // Cancel to the caller.
                this.DialogResult = DialogResult.Cancel;
            }
        }
        #endregion
    }
}
