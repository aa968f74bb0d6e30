/*
 * Sends VXX:HPLI1 and counts the reply as success only when it repeats that exact command text.
 */
using System;

namespace Privatra.Comm.Projector.PjHttp
{
 public class HotPlugCommand : PjHttpMisCommandBase
 {
  private string _reqKey = "HPLI1";
  //コマンド文字列を返す[虚]
  public override string GetCommandBody()
  {
   return String.Format("VXX:{0}", _reqKey);
  }

  //応答文字列をメンバー変数にセットする[虚]
  public override bool OnSetMisResponse(string misResponse)
  {
   try
   {
    // A null reply throws inside the try and returns false.
    if (!misResponse.Equals(this.GetCommandBody()))
    {
     return false;
    }
    return true;
   }
   catch
   {

   }
   return false;
  }
 }
}
