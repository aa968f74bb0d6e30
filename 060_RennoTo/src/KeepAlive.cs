using RennoTo.Data;

namespace RennoTo
{
  /// <summary>
  /// KeepAliveを行うクラスです。
  /// </summary>
  public class KeepAlive
  {
    public static KeepAlive Instance = new KeepAlive();

    /// <summary>
    /// インスタンスを生成します。
    /// </summary>
    private KeepAlive()
    {
    }

    /// <summary>
    /// KeepAliveを送信します。
    /// </summary>
    public bool Send(DataSender dataSender)
    {
      return dataSender.Send(CommandType.KeepAlive, new AllDataForSend());
    }
  }
}
