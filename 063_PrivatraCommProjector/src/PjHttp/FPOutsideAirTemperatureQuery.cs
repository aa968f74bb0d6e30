/*
 * Sends a QVX request built from the base class's _reqKey, and supplies TMOS as the command header
 * through setCommandHeader.
 */
using System;

namespace Privatra.Comm.Projector.PjHttp
{
 public class FPOutsideAirTemperatureQuery : FPTemperatureQueryBase
 {

  public FPOutsideAirTemperatureQuery() : base()
  { }

  public override string GetCommandBody()
  {
   return String.Format("QVX:{0}", _reqKey);
  }

  protected override void setCommandHeader()
  {
   _cmdHeader = "TMOS";
  }

 }
}
