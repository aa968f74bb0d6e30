/*
 * Sends QOS and stores the reply unchanged in State, always reporting success without checking its
 * content.
 */
namespace Privatra.Comm.Projector.PjHttp
{
 public class OsdMenuSettingQuery : PjHttpMisCommandBase
 {
  private string _state = string.Empty;
  public string State { get => _state; }

  //コマンド文字列を返す[虚]
  public override string GetCommandBody()
  {
   return "QOS";
  }

  //応答文字列をメンバー変数にセットする[虚]
  public override bool OnSetMisResponse(string misResponse)
  {
   _state = misResponse;
   return true;
  }
 }
}
