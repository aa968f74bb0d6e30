/*
 * Interprets the reply code of a control command: only an exact RES_OK counts as success, and each
 * recognised error code is recorded in _result.
 */
namespace Privatra.Comm.Projector.PjLink
{
  public abstract class PjLinkCtrlCommand : PjLinkCommand
  {
    /// <summary>
    /// 結果コードのチェック.
    /// </summary>
    /// <param name="param">パラメータストリング.</param>
    /// <returns>true:指定パラメータストリング一致.</returns>
    protected override bool checkResultCode(string param)
    {
      bool ret = false;

      // This is set before matching, so any reply other than RES_OK is flagged as an error, even
      // one that matches none of the codes. Such an unmatched reply also leaves _result as it was.
      _isError = true;

      if (param == RES_OK)
      {
        _result = ResultCode.Ok;
        _isError = false;
        ret = true;
      }
      else if (param == RES_UNDEFINED)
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
      return ret;
    }
  }
}
