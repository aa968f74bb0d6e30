/*
 * Keeps InputAirTemperatureQuery's behaviour but sends QTM:13 as the request.
 */
namespace Privatra.Comm.Projector.PjHttp
{
 public class LD3TemperatureQuery : InputAirTemperatureQuery
 {
  public override string GetCommandBody()
  {
   return "QTM:13";
  }
 }
}
