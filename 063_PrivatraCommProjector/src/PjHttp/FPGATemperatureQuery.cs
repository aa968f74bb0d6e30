/*
 * Keeps InputAirTemperatureQuery's behaviour but sends QTM:21 as the request.
 */
namespace Privatra.Comm.Projector.PjHttp
{
 public class FPGATemperatureQuery : InputAirTemperatureQuery
 {
  public override string GetCommandBody()
  {
   return "QTM:21";
  }
 }
}
