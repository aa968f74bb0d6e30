/*
 * A dialog for editing three function command strings kept in the shared projector info. The
 * constructor loads the current Func1 to Func3 values into the three text boxes. Update copies the
 * box text into this window's own info object, stores it on the projector info, rebuilds the
 * direct command info from it and closes. Cancel reloads the stored values into the boxes and
 * closes, so edits are not saved.
 */
using System;
using System.Windows.Forms;
using BRIROREN.Resource;

namespace BRIROREN.Command
{
    /// <summary>
    /// コマンド、プロジェクター関数登録ウィンドウ
    /// </summary>
    public partial class CommandFunctionWnd : TALTEREL.Gui.Window.AdvanceWarningBaseForm
    {
        #region メンバ変数
        /// <summary>プロジェクタコントロール</summary>
		private static ClsBRIRORENDataControl _DataControl;

        ClsCommandFuncInfo _commandFuncInfo = new ClsCommandFuncInfo();

        #endregion // メンバ変数

        #region コンストラクタ

        /// <summary>
        /// 初期化処理を行います
        /// </summary>
        public CommandFunctionWnd()
        {
            InitializeComponent();

            // Must run after InitializeComponent, because the controls exist only from then; the
            // localized strings replace the designer's default texts.
            SetLocalizeString();
            base.SetLocalizeFont();

            // The field is static, so each newly created window reassigns it from GetInstance.
            _DataControl = ClsBRIRORENDataControl.GetInstance();
            _tbxFunction1.Text = _DataControl.ProjectorInfo.CommandFuncInfo.Func1;
            _tbxFunction2.Text = _DataControl.ProjectorInfo.CommandFuncInfo.Func2;
            _tbxFunction3.Text = _DataControl.ProjectorInfo.CommandFuncInfo.Func3;
        }
        #endregion // コンストラクタ

        #region プライベートメソッド

        /// <summary>
        /// ローカライズ文字列設定
        /// </summary>
        private void SetLocalizeString()
        {
            _lblCommandFunction.Text = ClsZendaRa.GetString("CommandFunctionWnd.Text");
            _btnFuncUpdate.Text = ClsZendaRa.GetString("CommandFunctionWnd.Update");
            _btnCancel.Text = ClsZendaRa.GetString("CommandFunctionWnd.Cancel");
        }
        #endregion // プライベートメソッド

        #region デリゲーション

        /// <summary>
        /// 更新ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _btnFuncUpdate_Click(object sender, EventArgs e)
        {
            _commandFuncInfo.Func1 = this._tbxFunction1.Text;
            _commandFuncInfo.Func2 = this._tbxFunction2.Text;
            _commandFuncInfo.Func3 = this._tbxFunction3.Text;
            
            // The new values are stored first, then the same object is passed on to build the
            // direct command info.
            _DataControl.ProjectorInfo.CommandFuncInfo = _commandFuncInfo;
            _DataControl.ProjectorInfo.CreateDirectCommandInfo(_commandFuncInfo);
            this.Close();
        }

        /// <summary>
        /// キャンセルボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _btnCancel_Click(object sender, EventArgs e)
        {
            // Restoring the stored values drops any unsaved edits in the boxes.
            _tbxFunction1.Text = _DataControl.ProjectorInfo.CommandFuncInfo.Func1;
            _tbxFunction2.Text = _DataControl.ProjectorInfo.CommandFuncInfo.Func2;
            _tbxFunction3.Text = _DataControl.ProjectorInfo.CommandFuncInfo.Func3;
            this.Close();
        }
        #endregion // デリゲーション
    }
}
