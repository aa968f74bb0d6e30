/*
 * Sends QVX:OPEI1 and stores in Mode the reply text that comes after the key and two more
 * characters.
 */
using System;

namespace Privatra.Comm.Projector.PjHttp
{
 public class OperatingModeQuery : PjHttpMisCommandBase
 {
  private string _mode = string.Empty;
  public string Mode { get => _mode; }

  private string _reqKey = "OPEI1";
  //コマンド文字列を返す[虚]
  public override string GetCommandBody()
  {
   return String.Format("QVX:{0}", _reqKey);
  }

  //応答文字列をメンバー変数にセットする[虚]
  public override bool OnSetMisResponse(string misResponse)
  {
   // With no try here, a null reply, or a matching one shorter than 7 characters, throws to the
   // caller instead of returning false.
   if (!misResponse.StartsWith(this._reqKey))
   {
    return false;
   }
   var tmp = misResponse.Substring(this._reqKey.Length + 2);
   _mode = tmp;
   return true;
  }
 }
}
