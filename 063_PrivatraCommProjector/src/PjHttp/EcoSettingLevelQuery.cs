/*
 * Sends a fixed binary request and reads a percent value from byte 4 of a reply whose marker bytes
 * match.
 */
namespace Privatra.Comm.Projector.PjHttp
{
 public class EcoSettingLevelQuery : PjHttpBinCommandBase
 {
  private int _percent = -1;
  public int Percent { get => _percent; }

  public override string GetCommandBody()
  {
   return "0200a2e00003";
  }

  public override bool OnSetBinResponse(byte[] response)
  {
   try
   {
    // When the marker bytes don't match, Percent keeps its previous value (initially -1) and true
    // is still returned; a short or null reply throws and returns false.
    if (2 == response[0] && 163 == response[2] && 224 == response[3] && 3 == response[5])
    {
     _percent = response[4];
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
