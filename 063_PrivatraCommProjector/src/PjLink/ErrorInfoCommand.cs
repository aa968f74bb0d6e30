namespace Privatra.Comm.Projector.PjLink
{
  /// <summary>
  /// エラー状態問い合わせCommand.
  /// </summary>
  public class ErrorInfoCommand : PjLinkInfoCommand
  {
    #region メンバ変数

    /// <summary>
    /// エラー情報文字列.
    /// </summary>
    private string _errInfo = string.Empty;

    #endregion


    #region プロパティ

    /// <summary>
    /// エラー情報文字列.
    /// </summary>
    public string ErrInfo { get { return _errInfo; } }

    #endregion


    /// <summary>
    /// コンストラクタ.
    /// </summary>
    public ErrorInfoCommand()
    {
      // This builds the ERST query; the reply's parameter text is the error-state string.
      makeCommandString("ERST ?");
    }


    /// <summary>
    /// コマンドへの返答パラメータ文字列の取り込み.
    /// </summary>
    /// <param name="param">パラメータ文字列.</param>
    /// <returns>処理に成功したかどうか.</returns>
    protected override bool onSetResParam(string param)
    {
      // The reply is stored as received and never rejected, so any text the base class passes
      // through becomes ErrInfo.
      _errInfo = param;
      return true;
    }
  }
}
