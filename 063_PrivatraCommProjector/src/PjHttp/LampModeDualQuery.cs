/*
 * Adds only a parameterless constructor, so all querying comes from LampModeQueryBase.
 */
namespace Privatra.Comm.Projector.PjHttp
{
 /// <summary>
 ///光源モード
 ///</summary>
 internal class LampModeDualQuery : LampModeQueryBase
 {

  public LampModeDualQuery() : base() { }
 }
}
