namespace Privatra.Comm.Projector.PushNotityComm.ErrorCommand
{
  /// <summary>
  /// プッシュ通知(エラー)情報取得コマンドクラス
  /// </summary>
  public class PushNotifyErrorCommand : PushNotifyCommandBase
  {
    # region コンストラクタ
    /// <summary>
    /// コンストラクタ.
    /// </summary>
    public PushNotifyErrorCommand()
    {
    }
    #endregion
  }
}
