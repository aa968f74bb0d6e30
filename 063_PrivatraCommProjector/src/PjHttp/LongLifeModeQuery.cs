/*
 * Sends QVX:ECSI2 and stores in Mode the reply text that comes after the key and two more
 * characters.
 */
using System;

namespace Privatra.Comm.Projector.PjHttp
{
 public class LongLifeModeQuery : PjHttpMisCommandBase
 {
  private string _mode = string.Empty;
  public string Mode { get => _mode; }
  private string _reqKey = "ECSI2";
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
    // The text is cut from index 7: a 9-character reply leaves its last 2 characters, a
    // 7-character reply leaves an empty Mode, and a 5- or 6-character reply throws and gives
    // false.
    _mode = misResponse.Substring(this._reqKey.Length + 2);
    return true;
   }
   catch{}
   return false;
  }
 }
}
