/*
 * Adds only a parameterless constructor, so everything else comes from
 * LampPowerExtensibleQueryBase.
 */
namespace Privatra.Comm.Projector.PjHttp
{
 /// <summary>
 /// 拡張パワーのレベルを取得する(RZ470用)
 /// </summary>
 internal class LampPowerExQueryForRZ470 : LampPowerExtensibleQueryBase
 {
  public LampPowerExQueryForRZ470() : base() { }
 }

}
