/*
 * Sends QUS:MPT and stores whatever follows the MPT prefix of the reply in Result.
 */
using System;

namespace Privatra.Comm.Projector.PjHttp
{
 public class FPContentsQuery : PjHttpMisCommandBase
 {
  private string _reqKey = "MPT";
  private string _result = string.Empty;
  public string Result { get => _result; }
  //コマンド文字列を返す[虚]
  public override string GetCommandBody()
  {
   return String.Format("QUS:{0}", _reqKey);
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
    // A reply of exactly "MPT" yields an empty Result; a null reply throws inside the try and
    // gives false.
    _result = misResponse.Substring(this._reqKey.Length);
    return true;
   }
   catch
   {

   }
   return false;
  }
 }
}
