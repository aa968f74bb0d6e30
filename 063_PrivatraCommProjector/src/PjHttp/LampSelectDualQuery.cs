/*
 * Adds only a parameterless constructor, so everything else comes from LampSelectQueryBase.
 */
namespace Privatra.Comm.Projector.PjHttp
{
 /// <summary>
 ///光源選択Qryクラス
 ///</summary>
 internal class LampSelectDualQuery : LampSelectQueryBase
 {
  public LampSelectDualQuery() : base() { }
 }
}
