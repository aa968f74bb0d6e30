/*
 * Sends QVX:MSTI1 and stores in State the reply text that comes after the key and two more
 * characters.
 */
using System;

namespace Privatra.Comm.Projector.PjHttp
{
 public class UsbConditionQuery : PjHttpMisCommandBase
 {
  private string _reqKey = "MSTI1";
  private string _state = string.Empty;
  public string State { get => _state; }

  //コマンド文字列を返す[虚]
  public override string GetCommandBody()
  {
   return String.Format("QVX:{0}", _reqKey);
  }

  //応答文字列をメンバー変数にセットする[虚]
  public override bool OnSetMisResponse(string misResponse)
  {
   try
   {
    if (!misResponse.StartsWith(this._reqKey))
    {
     return false;
    }
    // The text is cut from index 7: an 8-character reply leaves one character, and a 5- or
    // 6-character reply throws inside the try and gives false.
    _state = misResponse.Substring(this._reqKey.Length + 2);
    return true;
   }
   catch { }
   return false;
  }
 }
}
