/*
 * Interprets the reply of an inquiry command, whose reply is normally data rather than an OK code,
 * so only the four known error codes count as failure.
 */
namespace Privatra.Comm.Projector.PjLink
{
  public abstract class PjLinkInfoCommand : PjLinkCommand
  {
    /// <summary>
    /// 結果コードのチェック.
    /// </summary>
    /// <param name="param">パラメータストリング.</param>
    /// <returns>true:指定パラメータストリング一致.</returns>
    protected override bool checkResultCode(string param)
    {
      bool ret = false;

      _isError = true;

      if (param == RES_UNDEFINED)
      {
        _result = ResultCode.Undefined;
      }
      else if (param == RES_BUSY)
      {
        _result = ResultCode.Busy;
      }
      else if (param == RES_PARAMERROR)
      {
        _result = ResultCode.ParamError;
      }
      else if (param == RES_ABNORMAL)
      {
        _result = ResultCode.Abnormal;
      }
      else
      {
        // Any other text, such as the error status string that ErrorInfoCommand keeps, is treated
        // as reply data and counts as Ok.
        _result = ResultCode.Ok;
        _isError = false;
        ret = true;
      }

      return ret;
    }
  }
}
