namespace Privatra.Comm.Projector.PushNotityComm
{
  /// <summary>
  /// プッシュ通知基底クラス
  /// </summary>
  public abstract class PushNotifyCommandBase
  {
    # region コンストラクタ
    /// <summary>
    /// コンストラクタ.
    /// </summary>
    protected PushNotifyCommandBase()
    {
    }
    #endregion
  }
}
