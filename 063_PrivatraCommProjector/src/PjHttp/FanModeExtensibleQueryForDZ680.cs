/*
 * Adds nothing to FanModeExtensibleQuery, so all of its behaviour comes from the base class.
 */
namespace Privatra.Comm.Projector.PjHttp
{
 internal class FanModeExtensibleQueryForDZ680 : FanModeExtensibleQuery
 {
  public FanModeExtensibleQueryForDZ680() : base()
  {
  }
 }
}
